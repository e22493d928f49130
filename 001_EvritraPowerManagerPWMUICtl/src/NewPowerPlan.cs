/*
 * A wizard power plan that reports it is not an export and adds nothing to disposal beyond
 * forwarding to the base class.
 */
namespace Evritra.PowerManager.PWMUICtl
{
    public sealed partial class NewPowerPlan : WizardPowerPlan
    {
        public sealed override bool IsExport()
        {
            return false;
        }

        #region Private section

        /// <summary>
        /// Both paths forward the flag unchanged to the base Dispose inside a finally block. The
        /// try blocks are empty, so the base call is all that runs.
        /// </summary>
        protected sealed override void Dispose(bool p)
        {
            if (p)
            {
                try
                {

                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }

            try
            {
            }
            finally
            {
                base.Dispose(false);
            }
        }

        #endregion
    }
}
