/*
 * Stores the settings for two battery alarms, low-battery and critical. Each has an enabled flag
 * plus three uint values named At, Notify and Action. The class is a plain property bag: setters
 * store what they are given without range checks, and nothing here reads from or writes to the
 * system.
 */
using System;

namespace Evritra.PowerManager.PWMUICtl
{
    public class GlobalAlarms : IDisposable
    {
        /// <summary>
        /// 3 is binary 11, so ANDing a value with this mask keeps only its two lowest bits. For
        /// example, 7 &amp; 3 gives 3 and 4 &amp; 3 gives 0.
        /// </summary>
        public const uint ALARM_NOTIFY_EVENT_MASK = 3;

        public GlobalAlarms()
        {
        }

        public bool LowBatteryIsEnabled
        {
            get { return lowBatteryIsEnabled; }
            set { lowBatteryIsEnabled = value; }
        }
        public uint ValueOfLowBatteryAt
        {
            get { return valueOfLowBatteryAt; }
            set { valueOfLowBatteryAt = value; }
        }
        public uint ValueOfLowBatteryNotify
        {
            get { return valueOfLowBatteryNotify; }
            set { valueOfLowBatteryNotify = value; }
        }
        public uint ValueOfLowBatteryAction
        {
            get { return valueOfLowBatteryAction; }
            set { valueOfLowBatteryAction = value; }
        }

        /// <summary>
        /// The critical-alarm group mirrors the low-battery group field for field, with its own
        /// flag and three values.
        /// </summary>
        public bool CriticalIsEnabled
        {
            get { return criticalIsEnabled; }
            set { criticalIsEnabled = value; }
        }
        public uint ValueOfCriticalAt
        {
            get { return valueOfCriticalAt; }
            set { valueOfCriticalAt = value; }
        }
        public uint ValueOfCriticalNotify
        {
            get { return valueOfCriticalNotify; }
            set { valueOfCriticalNotify = value; }
        }
        public uint ValueOfCriticalAction
        {
            get { return valueOfCriticalAction; }
            set { valueOfCriticalAction = value; }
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

        private bool lowBatteryIsEnabled;
        private uint valueOfLowBatteryAt;
        private uint valueOfLowBatteryNotify;
        private uint valueOfLowBatteryAction;

        private bool criticalIsEnabled;
        private uint valueOfCriticalAt;
        private uint valueOfCriticalNotify;
        private uint valueOfCriticalAction;
    }
}
