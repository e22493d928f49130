/*
 * A sealed plan type that adds no state. Its constructor does nothing, and its Dispose only
 * forwards the flag to PowerPlan, which deletes the native record either way.
 */
namespace Evritra.PowerManager.PWMUICtl
{
    public sealed class ThinkPadDefaultPlan : PowerPlan
    {
        public ThinkPadDefaultPlan()
        {
        }

        #region Private section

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
