/*
 * Reports graphics configuration flags and owns a native turbo-boost object pointer that Dispose
 * releases. IsOptimus and IsWorkingNVIDIA always return false, and IsPureDiscrete returns a stored
 * flag.
 */
using System;

namespace Evritra.PowerManager.PWMUICtl
{
    public class GpuInformer : IDisposable
    {
        public unsafe bool IsPureDiscrete()
        {
            return isPureDiscrete;
        }
        public unsafe bool IsOptimus()
        {
            return false;
        }
        public unsafe bool IsWorkingNVIDIA()
        {
            return false;
        }


        /// <summary>
        /// Both branches delete the same native pointer, so what is released doesn't depend on
        /// disposing.
        /// </summary>
        protected virtual unsafe void Dispose(bool disposing)
        {
            if (!disposing)
            {
                NativeMethods.delete(m_pTurboBoost);
            }
            else
            {
                NativeMethods.delete(m_pTurboBoost);
            }
        }

        #region IDisposable 成员
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        private bool isPureDiscrete;
        private unsafe CIntelTurboBoost* m_pTurboBoost;
    }
}
