/*
 * Holds four uint values: system performance, CPU speed, CPU turbo and graphics power plan. Each
 * property stores and returns its value as given, and none is computed from another. Setting one
 * leaves the others as they were, and disposal releases nothing.
 */
using System;

namespace Evritra.PowerManager.PWMUICtl
{
    public class SystemPerformanceConverter : IDisposable
    {

        public SystemPerformanceConverter()
        {
        }

        public uint SystemPerformance
        {
            get { return systemPerformance; }
            set { systemPerformance = value; }
        }
        public uint CpuSpeed
        {
            get { return cpuSpeed; }
            set { cpuSpeed = value; }
        }
        public uint CpuTurbo
        {
            get { return cpuTurbo; }
            set { cpuTurbo = value; }
        }
        public uint GfxPowerPlan
        {
            get { return gfxPowerPlan; }
            set { gfxPowerPlan = value; }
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

        private uint systemPerformance;
        private uint cpuSpeed;
        private uint cpuTurbo;
        private uint gfxPowerPlan;
    }
}
