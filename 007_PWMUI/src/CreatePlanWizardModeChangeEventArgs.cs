/*
 * Immutable payload that holds one CreatePlanWizardMode, set by the constructor and exposed
 * read-only.
 */
namespace PWMUI
{
    public class CreatePlanWizardModeChangeEventArgs
    {
        private CreatePlanWizardMode mode;

        public CreatePlanWizardModeChangeEventArgs(CreatePlanWizardMode mode)
        {
            this.mode = mode;
        }

        /// <summary>
        /// There is no setter, so the mode never changes after construction.
        /// </summary>
        public CreatePlanWizardMode Mode
        {
            get
            {
                return mode;
            }
        }
    }
}
