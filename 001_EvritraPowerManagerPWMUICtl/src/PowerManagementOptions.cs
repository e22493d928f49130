/*
 * Groups six power management items, each created once in the constructor and exposed through a
 * read-only property. Apply pushes every item in a fixed order, and only the password item
 * receives the global power policy pointer. ToGlobalPowerSettings likewise forwards the pointer to
 * the password item alone.
 */
using System;

namespace Evritra.PowerManager.PWMUICtl
{
    public class PowerManagementOptions : IDisposable
    {
        internal unsafe void Apply(_GLOBAL_POWER_POLICY* gpp)
        {
            // The five items that take no arguments run first: beep, hibernation, USB, video
            // playback, then brightness. The password item runs last, so it is applied after all
            // the others.
            beepPowerCtl.Apply();
            hibernation.Apply();
            alwaysOnUSB.Apply();
            videoPlayback.Apply();
            dynamicBrightness.Apply();
            requirePassword.Apply(gpp);
        }
        /// <summary>
        /// Of the six items, only the password item contributes to the policy structure here; the
        /// other five leave it untouched.
        /// </summary>
        internal unsafe void ToGlobalPowerSettings(_GLOBAL_POWER_POLICY* gpp)
        {
            requirePassword.ToGlobalPowerSettings(gpp);
        }

        public PowerManagementOptions()
        {
            // The properties have no setters, so these instances are never replaced. Callers
            // change state through the returned objects.
            beepPowerCtl = new BeepPowerCtlItem();
            requirePassword = new RequirePasswordItem();
            hibernation = new HibernationItem();
            alwaysOnUSB = new AlwaysOnUSBItem();
            videoPlayback = new VideoPlaybackItem();
            dynamicBrightness = new DynamicBrightnessItem();
        }

        /// <summary>
        /// GlobalPowerSettingInformer reads this item's lid-close flags and calls its Refresh after
        /// the lid-closed dialog closes.
        /// </summary>
        public BeepPowerCtlItem BeepPowerCtl
        {
            get { return beepPowerCtl; }
        }
        public RequirePasswordItem RequirePassword
        {
            get { return requirePassword; }
        }
        public HibernationItem Hibernation
        {
            get { return hibernation; }
        }
        public AlwaysOnUSBItem AlwaysOnUSB
        {
            get { return alwaysOnUSB; }
        }
        public VideoPlaybackItem VideoPlayback
        {
            get { return videoPlayback; }
        }
        public DynamicBrightnessItem DynamicBrightness
        {
            get { return dynamicBrightness; }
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

        private BeepPowerCtlItem beepPowerCtl;
        private RequirePasswordItem requirePassword;
        private HibernationItem hibernation;
        private AlwaysOnUSBItem alwaysOnUSB;
        private VideoPlaybackItem videoPlayback;
        private DynamicBrightnessItem dynamicBrightness;
        private bool isEnabled;
    }
}
