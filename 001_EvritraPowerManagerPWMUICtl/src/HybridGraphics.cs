/*
 * Opens the hybrid graphics help page through a short-lived PWMUICtlDll instance. The rest is an
 * empty IDisposable pattern.
 */
using System;

namespace Evritra.PowerManager.PWMUICtl
{
    public class HybridGraphics : IDisposable
    {
        public void ShowHelpFile()
        {
            // The DLL wrapper is disposed as soon as the help call returns.
            using (PWMUICtlDll dll = new PWMUICtlDll())
            {
                dll.ShowHelpFile("PWMPG.HTM");
            }
        }

        public HybridGraphics()
        {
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
    }
}
