namespace PWMUI
{
    /// <summary>
    /// What the power plan wizard does: make a new plan or export one.
    /// </summary>
    public enum CreatePlanWizardMode
    {
        New,
        Export
    }

    /// <summary>
    /// How the power plan wizard ended.
    /// </summary>
    public enum CreatePlanWizardResult
    {
        Cancelled,
        Finished
    }
}
