/*
 * Aggregates the global power setting groups (management options, events, alarms and advanced
 * options), creating each in the constructor before calling Refresh. It also drives the advanced
 * lid-closed dialog. Beep state comes from the options group and the lid-close value from the
 * events group, and both are handed to the resource object.
 */
using System;

namespace Evritra.PowerManager.PWMUICtl
{
    public partial class GlobalPowerSettingInformer : IDisposable
    {
        public GlobalPowerSettingInformer()
        {
            res = new Resource();
            myPowerManagementOptions = new PowerManagementOptions();
            myGlobalEvents = new GlobalEvents();
            myGlobalAlarms = new GlobalAlarms();
            myAdvancedOptions = new AdvancedOptions();
            // Refresh runs only after the resource object and all four groups exist, so it can use
            // any of them.
            Refresh();
        }

        public void ShowAdvancedLidClosedDialog()
        {
            PowerManagementOptions opts = myPowerManagementOptions;
            bool beepIsChecked = opts.BeepPowerCtl.IsChecked;
            // Any lid-close value other than 1 sets this flag. For example, 0 or 2 gives true and
            // 1 gives false.
            bool lidCloseDoesSomething = myGlobalEvents.ValueOfLidClose != 1;

            var lidCloseBeepIsCapable = opts.BeepPowerCtl.LidCloseBeepIsCapable;
            // Ready only when beep is checked and the lid-close value isn't 1.
            bool valueLidClosedReady = beepIsChecked && lidCloseDoesSomething;
            var lidCloseBeepIsChecked = opts.BeepPowerCtl.LidCloseBeepIsChecked;

            // The checked state is passed by ref so the dialog can change it. The local result
            // isn't read afterwards; the beep item's Refresh is called instead to reload its
            // state.
            res.ShowAdvancedLidClosedDialog(lidCloseBeepIsCapable, valueLidClosedReady, ref lidCloseBeepIsChecked);

            myPowerManagementOptions.BeepPowerCtl.Refresh();
        }

        public PowerManagementOptions MyPowerManagementOptions
        {
            get { return myPowerManagementOptions; }
        }
        public GlobalEvents MyGlobalEvents
        {
            get { return myGlobalEvents; }
        }
        public GlobalAlarms MyGlobalAlarms
        {
            get { return myGlobalAlarms; }
        }
        public AdvancedOptions MyAdvancedOptions
        {
            get { return myAdvancedOptions; }
        }

        #region IDisposable 成员
        protected virtual void Dispose(Boolean disposing)
        {
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region 内部数据

        private Resource res;
        private PowerManagementOptions myPowerManagementOptions;
        private GlobalEvents myGlobalEvents;
        private GlobalAlarms myGlobalAlarms;
        private AdvancedOptions myAdvancedOptions;

        #endregion
    }
}
