using System;


namespace Evritra.PowerManager.PWMUICtl
{
    public partial class PowerPlanInformer : IDisposable
    {
        private Resource res;
        private unsafe SchemeItemList* schemeItems;
        /// <summary>
        /// A plan made with the plain constructor has isValid set to false until UpdateInternalData
        /// runs.
        /// </summary>
        private PowerPlan CreateInvalidPlan()
        {
            PowerPlan tempSchemeItem = new PowerPlan();
            return tempSchemeItem;
        }

        /// <summary>
        /// Returns the wizard's result code unchanged.
        /// </summary>
        public uint ShowNewPowerPlanWizard()
        {
            uint result = res.ShowNewPowerPlanWizard();
            return result;
        }

        #region IDisposable 成员

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
