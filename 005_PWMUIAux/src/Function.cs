using System.Threading;

using Evritra.PowerManager.PWMUICtl;

namespace PWMUIAux
{
    /// <summary>
    /// Provides methods to expose to MSI custom action.
    /// </summary>
    public class Function
    {
        /// <summary>
        /// Load PWMUIAux.dll.
        /// </summary>
        /// <param name="pwzArgument">Unused parameter</param>
        /// <returns>Returns 0</returns>
        public static int LoadAssembly(string pwzArgument)
        {

            // The tray menu window is created on this thread, and UI windows need a
            // single-threaded apartment.
            Thread.CurrentThread.SetApartmentState(ApartmentState.STA);

            PWMUICtlDll pwmuictl = new PWMUICtlDll();
            pwmuictl.InitializeCompulsorily();

            TaskTrayMenu taskTrayMenu = new TaskTrayMenu();
            // Set before Show, so the window closes again at once rather than staying open.
            taskTrayMenu.WindowIsClosedImmediately = true;
            taskTrayMenu.Show();

            return 0;
        }

        /// <summary>
        /// Show window "PMTaskTrayMenu" to user.
        /// </summary>
        /// <param name="pwzArgument">Unused parameter</param>
        /// <returns>Returns 0</returns>
        public static int ShowTrayMenu(string pwzArgument)
        {
            // The menu is built on this thread, so it must be STA here too.
            Thread.CurrentThread.SetApartmentState(ApartmentState.STA);

            TaskTrayMenu taskTrayMenu = new TaskTrayMenu();

            taskTrayMenu.ShowMenu();

            return 0;
        }
    }
}
