/*
 * Holds the global event settings: three uint values and a WakeOnGrabItem. Apply passes the global
 * power policy pointer to ToGlobalPowerSettings first and only then calls Apply on the wake item.
 */
using System;

namespace Evritra.PowerManager.PWMUICtl
{
    public partial class GlobalEvents : IDisposable
    {
        /// <summary>
        /// gpp is used only by ToGlobalPowerSettings; the wake item's Apply takes no arguments.
        /// </summary>
        internal unsafe void Apply(_GLOBAL_POWER_POLICY* gpp)
        {
            ToGlobalPowerSettings(gpp);
            wakeOnGrab.Apply();
        }

        public GlobalEvents()
        {
            // The wake item is created once here and exposed read-only, so callers change it
            // through the returned object rather than replacing it.
            wakeOnGrab = new WakeOnGrabItem();
        }

        public WakeOnGrabItem WakeOnGrab
        {
            get { return wakeOnGrab; }
        }
        public uint ValueOfFnf4
        {
            get { return valueOfFnf4; }
            set { valueOfFnf4 = value; }
        }
        public uint ValueOfPowerButton
        {
            get { return valueOfPowerButton; }
            set { valueOfPowerButton = value; }
        }
        public uint ValueOfLidClose
        {
            get { return valueOfLidClose; }
            set { valueOfLidClose = value; }
        }
        public bool IsEnabled
        {
            get { return isEnabled; }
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

        private bool isEnabled;
        private WakeOnGrabItem wakeOnGrab;
        private uint valueOfFnf4;
        private uint valueOfPowerButton;
        private uint valueOfLidClose;
    }
}
