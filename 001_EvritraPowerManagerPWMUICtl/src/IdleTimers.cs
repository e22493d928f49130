/*
 * Mirrors sixteen idle and display timer values between managed uint fields and a native power
 * scheme record. Refresh reads each value from a fixed byte offset, and ToPowerSchemeItemIBM
 * writes it back to the same offset, so the two methods must stay in step field for field. Every
 * value has an AC and a DC variant in adjacent four-byte slots, with AC first. The offsets used,
 * 0x298–0x2b7 and 0x2f8–0x317, don't overlap the 0x2b8–0x2f7 range that SystemSettings uses in the
 * same record.
 */
using System;

namespace Evritra.PowerManager.PWMUICtl
{
    public class IdleTimers : IDisposable
    {
        public IdleTimers()
        {
        }

        /// <summary>
        /// Each read offsets a byte pointer into item, reinterprets the slot as a 32-bit int and
        /// casts it to uint. The cast keeps the bit pattern, so an int of -1 becomes 4294967295.
        /// The record must be at least 0x318 bytes long, since the highest slot read starts at
        /// 0x314.
        /// </summary>
        internal unsafe void Refresh(_POWERSCHEME_ITEM_IBM* item)
        {
            // The lower-brightness time sits at 0x300 for AC and 4 bytes later at 0x304 for DC.
            // The brightness levels themselves sit just below, at 0x2f8 and 0x2fc.
            valueOfLowerBrightnessTimeAC = (uint)*(int*)((byte*)item + 0x300);
            valueOfLowerBrightnessTimeDC = (uint)*(int*)((byte*)item + 0x304);
            valueOfLowerBrightnessAC = (uint)*(int*)((byte*)item + 0x2f8);
            valueOfLowerBrightnessDC = (uint)*(int*)((byte*)item + 0x2fc);
            // The refresh-rate pairs follow the brightness block, with times at 0x310/0x314 and
            // levels at 0x308/0x30c.
            valueOfLowerRefreshRateTimeAC = (uint)*(int*)((byte*)item + 0x310);
            valueOfLowerRefreshRateTimeDC = (uint)*(int*)((byte*)item + 0x314);
            valueOfLowerRefreshRateAC = (uint)*(int*)((byte*)item + 0x308);
            valueOfLowerRefreshRateDC = (uint)*(int*)((byte*)item + 0x30c);
            // The timeout block lies lower in the record: suspend at 0x298, HDD at 0x2a0, video at
            // 0x2a8 and hibernate at 0x2b0, each as an AC/DC pair. Together they fill 0x298
            // through 0x2b7 with no gaps.
            valueOfVideoTimeoutAC = (uint)*(int*)((byte*)item + 0x2a8);
            valueOfVideoTimeoutDC = (uint)*(int*)((byte*)item + 0x2ac);
            valueOfHddTimeoutAC = (uint)*(int*)((byte*)item + 0x2a0);
            valueOfHddTimeoutDC = (uint)*(int*)((byte*)item + 0x2a4);
            valueOfSuspendTimeoutAC = (uint)*(int*)((byte*)item + 0x298);
            valueOfSuspendTimeoutDC = (uint)*(int*)((byte*)item + 0x29c);
            valueOfHiberTimeoutAC = (uint)*(int*)((byte*)item + 0x2b0);
            valueOfHiberTimeoutDC = (uint)*(int*)((byte*)item + 0x2b4);
        }

        /// <summary>
        /// Apply does nothing beyond the write-back. Unlike SystemSettings.Apply, it has no step
        /// that runs before writing.
        /// </summary>
        internal unsafe void Apply(_POWERSCHEME_ITEM_IBM* item)
        {
            ToPowerSchemeItemIBM(item);
        }

        /// <summary>
        /// Writes each field to the offset Refresh reads it from, casting uint to int; the cast
        /// keeps the bit pattern. A Refresh followed by this method, with no setter call in
        /// between, leaves every slot unchanged. Only these sixteen slots are touched, and all
        /// other bytes of the record stay as they were.
        /// </summary>
        internal unsafe void ToPowerSchemeItemIBM(_POWERSCHEME_ITEM_IBM* item)
        {
            *(int*)((byte*)item + 0x300) = (int)valueOfLowerBrightnessTimeAC;
            *(int*)((byte*)item + 0x304) = (int)valueOfLowerBrightnessTimeDC;
            *(int*)((byte*)item + 0x2f8) = (int)valueOfLowerBrightnessAC;
            *(int*)((byte*)item + 0x2fc) = (int)valueOfLowerBrightnessDC;
            *(int*)((byte*)item + 0x310) = (int)valueOfLowerRefreshRateTimeAC;
            *(int*)((byte*)item + 0x314) = (int)valueOfLowerRefreshRateTimeDC;
            *(int*)((byte*)item + 0x308) = (int)valueOfLowerRefreshRateAC;
            *(int*)((byte*)item + 0x30c) = (int)valueOfLowerRefreshRateDC;
            *(int*)((byte*)item + 0x2a8) = (int)valueOfVideoTimeoutAC;
            *(int*)((byte*)item + 0x2ac) = (int)valueOfVideoTimeoutDC;
            *(int*)((byte*)item + 0x2a0) = (int)valueOfHddTimeoutAC;
            *(int*)((byte*)item + 0x2a4) = (int)valueOfHddTimeoutDC;
            *(int*)((byte*)item + 0x298) = (int)valueOfSuspendTimeoutAC;
            *(int*)((byte*)item + 0x29c) = (int)valueOfSuspendTimeoutDC;
            *(int*)((byte*)item + 0x2b0) = (int)valueOfHiberTimeoutAC;
            *(int*)((byte*)item + 0x2b4) = (int)valueOfHiberTimeoutDC;
        }

        /// <summary>
        /// Setters store values without range checks. A value reaches the native record only when
        /// ToPowerSchemeItemIBM or Apply runs.
        /// </summary>
        public uint ValueOfLowerBrightnessTimeAC
        {
            get { return valueOfLowerBrightnessTimeAC; }
            set { valueOfLowerBrightnessTimeAC = value; }
        }
        public uint ValueOfLowerBrightnessTimeDC
        {
            get { return valueOfLowerBrightnessTimeDC; }
            set { valueOfLowerBrightnessTimeDC = value; }
        }
        public uint ValueOfLowerBrightnessAC
        {
            get { return valueOfLowerBrightnessAC; }
            set { valueOfLowerBrightnessAC = value; }
        }
        public uint ValueOfLowerBrightnessDC
        {
            get { return valueOfLowerBrightnessDC; }
            set { valueOfLowerBrightnessDC = value; }
        }
        public uint ValueOfLowerRefreshRateTimeAC
        {
            get { return valueOfLowerRefreshRateTimeAC; }
            set { valueOfLowerRefreshRateTimeAC = value; }
        }
        public uint ValueOfLowerRefreshRateTimeDC
        {
            get { return valueOfLowerRefreshRateTimeDC; }
            set { valueOfLowerRefreshRateTimeDC = value; }
        }
        public uint ValueOfLowerRefreshRateAC
        {
            get { return valueOfLowerRefreshRateAC; }
            set { valueOfLowerRefreshRateAC = value; }
        }
        public uint ValueOfLowerRefreshRateDC
        {
            get { return valueOfLowerRefreshRateDC; }
            set { valueOfLowerRefreshRateDC = value; }
        }
        public uint ValueOfVideoTimeoutAC
        {
            get { return valueOfVideoTimeoutAC; }
            set { valueOfVideoTimeoutAC = value; }
        }
        public uint ValueOfVideoTimeoutDC
        {
            get { return valueOfVideoTimeoutDC; }
            set { valueOfVideoTimeoutDC = value; }
        }
        public uint ValueOfHddTimeoutAC
        {
            get { return valueOfHddTimeoutAC; }
            set { valueOfHddTimeoutAC = value; }
        }
        public uint ValueOfHddTimeoutDC
        {
            get { return valueOfHddTimeoutDC; }
            set { valueOfHddTimeoutDC = value; }
        }
        public uint ValueOfSuspendTimeoutAC
        {
            get { return valueOfSuspendTimeoutAC; }
            set { valueOfSuspendTimeoutAC = value; }
        }
        public uint ValueOfSuspendTimeoutDC
        {
            get { return valueOfSuspendTimeoutDC; }
            set { valueOfSuspendTimeoutDC = value; }
        }
        public uint ValueOfHiberTimeoutAC
        {
            get { return valueOfHiberTimeoutAC; }
            set { valueOfHiberTimeoutAC = value; }
        }
        public uint ValueOfHiberTimeoutDC
        {
            get { return valueOfHiberTimeoutDC; }
            set { valueOfHiberTimeoutDC = value; }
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

        /// <summary>
        /// Each field holds whichever came later: the value read by Refresh or the value set
        /// through its property.
        /// </summary>
        private uint valueOfLowerBrightnessTimeAC;
        private uint valueOfLowerBrightnessTimeDC;
        private uint valueOfLowerBrightnessAC;
        private uint valueOfLowerBrightnessDC;
        private uint valueOfLowerRefreshRateTimeAC;
        private uint valueOfLowerRefreshRateTimeDC;
        private uint valueOfLowerRefreshRateAC;
        private uint valueOfLowerRefreshRateDC;
        private uint valueOfVideoTimeoutAC;
        private uint valueOfVideoTimeoutDC;
        private uint valueOfHddTimeoutAC;
        private uint valueOfHddTimeoutDC;
        private uint valueOfSuspendTimeoutAC;
        private uint valueOfSuspendTimeoutDC;
        private uint valueOfHiberTimeoutAC;
        private uint valueOfHiberTimeoutDC;
    }
}
