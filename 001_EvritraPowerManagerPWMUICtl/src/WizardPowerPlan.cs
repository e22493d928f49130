/*
 * An abstract power plan that requires subclasses to report whether the name is valid, whether it
 * already exists and whether the plan is an export. NewPowerPlan answers the last with false.
 */
namespace Evritra.PowerManager.PWMUICtl
{
    public abstract class WizardPowerPlan : PowerPlan
    {

        #region Public Section

        public unsafe abstract bool NameIsValid();
        public unsafe abstract bool NameIsExist();
        public unsafe abstract bool IsExport();

        public WizardPowerPlan()
        {
        }

        #endregion
    }
}
