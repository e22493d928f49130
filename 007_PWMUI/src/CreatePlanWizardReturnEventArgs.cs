/*
 * Immutable payload that holds one CreatePlanWizardResult, set by the constructor and exposed
 * read-only.
 */
namespace PWMUI
{
    public class CreatePlanWizardReturnEventArgs
    {
        private CreatePlanWizardResult result;

        public CreatePlanWizardReturnEventArgs(CreatePlanWizardResult result)
        {
            this.result = result;
        }

        /// <summary>
        /// Returns whatever result the constructor received, since nothing else assigns the field.
        /// </summary>
        public CreatePlanWizardResult Result
        {
            get
            {
                return result;
            }
        }
    }
}
