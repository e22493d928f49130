/*
 * Mirrors the system-level settings of a power scheme between uint fields and a native scheme
 * record. These are CPU speed, C4, opti scheme, brightness, graphics power scheme, auto ODD and
 * CPU turbo, each with AC and DC variants. Refresh reads fourteen record slots and then calls
 * RefreshSystemPerformance. Apply calls ApplySystemPerformance and then writes the slots back. The
 * slots lie in 0x2b8–0x2f7, between the two blocks IdleTimers uses in the same record.
 */
using System;

namespace Evritra.PowerManager.PWMUICtl
{
    public partial class SystemSettings : IDisposable
    {
        public SystemSettings()
        {
        }

        /// <summary>
        /// Each slot is read as a 32-bit int and cast to uint, which keeps the bit pattern. The
        /// record must reach at least 0x2f8 bytes.
        /// </summary>
        internal unsafe void Refresh(
            _POWERSCHEME_ITEM_IBM* item)
        {
            // The CPU speed pair sits at 0x2c0/0x2c4 and opti scheme at 0x2c8/0x2cc, directly
            // after brightness at 0x2b8. The eight bytes at 0x2d0–0x2d7 are neither read nor
            // written by this class.
            valueOfCpuSpeedAC = (uint)*(int*)((byte*)item + 0x2c0);
            valueOfCpuSpeedDC = (uint)*(int*)((byte*)item + 0x2c4);
            // C4 is read out of offset order. The order of the reads doesn't matter; only each
            // field's offset does.
            valueOfC4AC       = (uint)*(int*)((byte*)item + 0x2d8);
            valueOfC4DC       = (uint)*(int*)((byte*)item + 0x2dc);
            valueOfOptiSchemeAC = (uint)*(int*)((byte*)item + 0x2c8);
            valueOfOptiSchemeDC = (uint)*(int*)((byte*)item + 0x2cc);
            valueOfBrightnessAC = (uint)*(int*)((byte*)item + 0x2b8);
            valueOfBrightnessDC = (uint)*(int*)((byte*)item + 0x2bc);
            // Graphics power scheme, auto ODD and CPU turbo fill 0x2e0 through 0x2f7 in AC/DC
            // pairs.
            valueOfGraphicsPowerSchemeAC = (uint)*(int*)((byte*)item + 0x2e0);
            valueOfGraphicsPowerSchemeDC = (uint)*(int*)((byte*)item + 0x2e4);
            valueOfAutoOddAC = (uint)*(int*)((byte*)item + 0x2e8);
            valueOfAutoOddDC = (uint)*(int*)((byte*)item + 0x2ec);
            valueOfCpuTurboAC = (uint)*(int*)((byte*)item + 0x2f0);
            valueOfCpuTurboDC = (uint)*(int*)((byte*)item + 0x2f4);
            // This runs only after all fourteen fields are loaded, so it works on the fresh record
            // values.
            RefreshSystemPerformance();
        }

        /// <summary>
        /// ApplySystemPerformance runs before the write so that any field it changes is written
        /// with its new value. Swapping the two calls would write the values from before that step.
        /// </summary>
        internal unsafe void Apply(_POWERSCHEME_ITEM_IBM* item)
        {
            ApplySystemPerformance();
            ToPowerSchemeItemIBM(item);
        }

        /// <summary>
        /// Writes the fourteen fields to the offsets Refresh reads, as int casts that keep the bit
        /// pattern, so 4294967295 is stored as -1. Bytes outside these slots, including
        /// 0x2d0–0x2d7, are left as they were. PowerPlan.Refresh calls this method directly,
        /// without ApplySystemPerformance.
        /// </summary>
        internal unsafe void ToPowerSchemeItemIBM(
            _POWERSCHEME_ITEM_IBM* item)
        {
            *(int*)((byte*)item + 0x2c0) = (int)valueOfCpuSpeedAC;

            *(int*)((byte*)item + 0x2c4) = (int)valueOfCpuSpeedDC;

            *(int*)((byte*)item + 0x2d8) = (int)valueOfC4AC;

            *(int*)((byte*)item + 0x2dc) = (int)valueOfC4DC;

            *(int*)((byte*)item + 0x2c8) = (int)valueOfOptiSchemeAC;

            *(int*)((byte*)item + 0x2cc) = (int)valueOfOptiSchemeDC;

            *(int*)((byte*)item + 0x2b8) = (int)valueOfBrightnessAC;

            *(int*)((byte*)item + 0x2bc) = (int)valueOfBrightnessDC;

            *(int*)((byte*)item + 0x2e0) = (int)valueOfGraphicsPowerSchemeAC;

            *(int*)((byte*)item + 0x2e4) = (int)valueOfGraphicsPowerSchemeDC;

            *(int*)((byte*)item + 0x2e8) = (int)valueOfAutoOddAC;

            *(int*)((byte*)item + 0x2ec) = (int)valueOfAutoOddDC;

            *(int*)((byte*)item + 0x2f0) = (int)valueOfCpuTurboAC;

            *(int*)((byte*)item + 0x2f4) = (int)valueOfCpuTurboDC;

            return;
        }

        /// <summary>
        /// Unlike the other pairs, system performance is neither read from nor written to the
        /// record by Refresh or ToPowerSchemeItemIBM.
        /// </summary>
        public uint ValueOfSystemPerformanceAC
        {
            get { return valueOfSystemPerformanceAC; }
            set { valueOfSystemPerformanceAC = value; }
        }
        public uint ValueOfSystemPerformanceDC
        {
            get { return valueOfSystemPerformanceDC; }
            set { valueOfSystemPerformanceDC = value; }
        }
        /// <summary>
        /// Setters store values without range checks. Values reach the record only through
        /// ToPowerSchemeItemIBM, called directly or via Apply.
        /// </summary>
        public uint ValueOfCpuSpeedAC
        {
            get { return valueOfCpuSpeedAC; }
            set { valueOfCpuSpeedAC = value; }
        }
        public uint ValueOfCpuSpeedDC
        {
            get { return valueOfCpuSpeedDC; }
            set { valueOfCpuSpeedDC = value; }
        }
        public uint ValueOfC4AC
        {
            get { return valueOfC4AC; }
            set { valueOfC4AC = value; }
        }
        public uint ValueOfC4DC
        {
            get { return valueOfC4DC; }
            set { valueOfC4DC = value; }
        }
        public uint ValueOfOptiSchemeAC
        {
            get { return valueOfOptiSchemeAC; }
            set { valueOfOptiSchemeAC = value; }
        }
        public uint ValueOfOptiSchemeDC
        {
            get { return valueOfOptiSchemeDC; }
            set { valueOfOptiSchemeDC = value; }
        }
        public uint ValueOfBrightnessAC
        {
            get { return valueOfBrightnessAC; }
            set { valueOfBrightnessAC = value; }
        }
        public uint ValueOfBrightnessDC
        {
            get { return valueOfBrightnessDC; }
            set { valueOfBrightnessDC = value; }
        }
        public uint ValueOfGraphicsPowerSchemeAC
        {
            get { return valueOfGraphicsPowerSchemeAC; }
            set { valueOfGraphicsPowerSchemeAC = value; }
        }
        public uint ValueOfGraphicsPowerSchemeDC
        {
            get { return valueOfGraphicsPowerSchemeDC; }
            set { valueOfGraphicsPowerSchemeDC = value; }
        }
        public uint ValueOfAutoOddAC
        {
            get { return valueOfAutoOddAC; }
            set { valueOfAutoOddAC = value; }
        }
        public uint ValueOfAutoOddDC
        {
            get { return valueOfAutoOddDC; }
            set { valueOfAutoOddDC = value; }
        }
        public uint ValueOfCpuTurboAC
        {
            get { return valueOfCpuTurboAC; }
            set { valueOfCpuTurboAC = value; }
        }
        public uint ValueOfCpuTurboDC
        {
            get { return valueOfCpuTurboDC; }
            set { valueOfCpuTurboDC = value; }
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

        private uint valueOfSystemPerformanceAC;
        private uint valueOfSystemPerformanceDC;
        private uint valueOfCpuSpeedAC;
        private uint valueOfCpuSpeedDC;
        private uint valueOfC4AC;
        private uint valueOfC4DC;
        private uint valueOfOptiSchemeAC;
        private uint valueOfOptiSchemeDC;
        private uint valueOfBrightnessAC;
        private uint valueOfBrightnessDC;
        private uint valueOfGraphicsPowerSchemeAC;
        private uint valueOfGraphicsPowerSchemeDC;
        private uint valueOfAutoOddAC;
        private uint valueOfAutoOddDC;
        private uint valueOfCpuTurboAC;
        private uint valueOfCpuTurboDC;
    }
}
