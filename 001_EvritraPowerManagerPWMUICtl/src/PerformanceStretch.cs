/*
 * Wraps a native performance-stretch object created in the constructor and released in Dispose.
 * Capability is read directly from the object's memory, while the enabled state and switching go
 * through native calls that take the same pointer. Every method besides Dispose dereferences or
 * passes that pointer, so none of them should be used after Dispose nulls it.
 */
using System;

namespace Evritra.PowerManager.PWMUICtl
{
    public partial class PerformanceStretch : IDisposable
    {
        public unsafe PerformanceStretch()
        {
            m_pPerformanceStretch = NativeMethods.CreatePerformanceStretch();
        }

        public unsafe bool IsCapable()
        {
            // Reads the 32-bit int at byte offset 0x1c of the native object; any non-zero value
            // counts as capable.
            return *(int*)((byte*)m_pPerformanceStretch + 0x1c) != 0;
        }

        public unsafe bool IsEnabled()
        {
            // The native call returns an int, and only 0 maps to false.
            return NativeMethods.IsPerformanceStretchEnabled(m_pPerformanceStretch) != 0;
        }

        public unsafe void Enable()
        {
            NativeMethods.EnablePerformanceStretch(m_pPerformanceStretch);
        }

        public unsafe void Disable()
        {
            NativeMethods.DisablePerformanceStretch(m_pPerformanceStretch);
        }

        protected virtual unsafe void Dispose(bool disposing)
        {
            NativeMethods.delete(m_pPerformanceStretch);
            // Clearing the field leaves no reference to the deleted native object.
            m_pPerformanceStretch = null;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private unsafe CPerformanceStretch* m_pPerformanceStretch;
    }
}
