/*
 * Holds a resource object and a pointer to a native scheme list. It opens the new power plan
 * wizard through the resource object and returns the wizard's uint result unchanged.
 */
using System;


namespace Evritra.PowerManager.PWMUICtl
{
    public partial class PowerPlanInformer : IDisposable
    {
        private Resource res;
        private unsafe SchemeItemList* schemeItems;
        private PowerPlan CreateInvalidPlan()
        {
            return new PowerPlan();
        }

        public uint ShowNewPowerPlanWizard()
        {
            return res.ShowNewPowerPlanWizard();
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
