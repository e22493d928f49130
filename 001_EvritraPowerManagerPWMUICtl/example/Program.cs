/*
 * Walks the power manager library from the console. Each wrapper is made in its own using block,
 * so it is disposed before the next one is created, and its answers are written with
 * Console.WriteLine before Main returns 0. The DLL wrapper gets InitializeCompulsorily before its
 * help, splash and about calls. Batteries are visited once per BatteryNo value, and the setting
 * items are read through their shared ValueWithIndexItem base.
 */
using System;
using Evritra.PowerManager.PWMUICtl;

namespace PWMUICtlExample
{
    /// <summary>
    /// Creates the library's entry classes and prints what they report. With "about" it also
    /// shows the splash window and the about box (needs a display).
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Marks the main thread as a single-threaded COM apartment, which the window and dialog
        /// calls made from it run under.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            using (PWMUICtlDll dll = new PWMUICtlDll())
            {
                dll.InitializeCompulsorily();
                // ShowHelpFile returns an IntPtr; ToInt64 widens it so the hex format gives the
                // same output in 32-bit and 64-bit processes.
                Console.WriteLine("Help window: 0x{0:X}", dll.ShowHelpFile().ToInt64());
                dll.CloseHelpFile();
                // Length is tested first so a run with no arguments never reads args[0]; the
                // string match is ordinal and case-sensitive, so "About" does not open the
                // dialogs.
                if (args.Length > 0 && args[0] == "about")
                {
                    // The splash window is started and ended back to back, with no work between,
                    // before the modal about box opens.
                    dll.StartSplashWindow();
                    dll.EndSplashWindow();
                    dll.ShowAboutDialog();
                }
            }

            using (PMWin7 os = new PMWin7())
                Console.WriteLine("Windows 7: {0}, x64: {1}", os.Is7(), os.IsX64());
            using (JumpListCtl jumpList = new JumpListCtl())
                Console.WriteLine("Jump list: battery stretch {0}, replace battery {1}",
                    jumpList.IsCapableBatteryStretch(), jumpList.IsCapableReplaceBattery());
            using (BatteryStretch batteryStretch = new BatteryStretch())
                Console.WriteLine("Battery stretch: capable {0}, first use {1}, {2}",
                    batteryStretch.IsCapable(), batteryStretch.IsFirstUse(), batteryStretch.GetStatus());
            using (PerformanceStretch performanceStretch = new PerformanceStretch())
                Console.WriteLine("Performance stretch: capable {0}, enabled {1}",
                    performanceStretch.IsCapable(), performanceStretch.IsEnabled());
            using (DynamicPowerManagementItem displayPowerSaving = new DynamicPowerManagementItem())
                Console.WriteLine("Dynamic display power saving: capable {0}, on {1}, system lock {2}, screen saver {3}",
                    displayPowerSaving.IsCapable(), displayPowerSaving.IsChecked,
                    displayPowerSaving.SystemLockIsChecked, displayPowerSaving.ScreenSaverIsChecked);

            // Enum.GetValues yields every declared BatteryNo value, so one Battery is built,
            // printed and disposed per value, including batteries that report as not installed.
            foreach (BatteryNo no in Enum.GetValues(typeof(BatteryNo)))
            {
                using (Battery battery = new Battery(no))
                {
                    Console.WriteLine("Battery {0}: installed {1}, {2}, {3}, condition {4}, remaining {5}, full in {6}",
                        no, battery.IsInstalled, battery.Status, battery.RemainingPercent, battery.Condition,
                        battery.RemainingTime, battery.CompletionTime);
                    Console.WriteLine("  capacity {0} of {1} (design {2}), {3}, {4}, {5}, {6}, {7} cycles",
                        battery.RemainingCapacity, battery.FullChargeCapacity, battery.DesignCapacity,
                        battery.Wattage, battery.Current, battery.Voltage, battery.Temperature, battery.CycleCount);
                    Console.WriteLine("  {0} {1} {2}, serial {3}, barcode {4}, made {5}, first used {6}, design {7}, gauge reset {8}, reconditioned {9}",
                        battery.ManufactureName, battery.DeviceName, battery.DeviceChemistry, battery.SerialNumber,
                        battery.BarCodingNumber, battery.ManufactureDate, battery.FirstUsedDate, battery.DesignVoltage,
                        battery.LastGaugeReset, battery.ReconditioningDate);
                }
            }

            ValueWithIndexItem[] items =
            {
                new CriticalActionItem(), new CriticalNotifyItem(), new GlobalLowBatteryActionItem(), new UndockActionItem(),
                new CDROMSpeedItem(), new CPUItem(), new PCIBusItem(), new C4Item(), new AutoOddItem(),
                new GraphicsPowerSchemeItem(), new OptiSchemeItemExp(), new MenuTextSize(), new SystemPerformanceItem(),
                new GpuSwitchItem(), new ReqPassItem(), new AdaptiveDisplayItem(), new LowBatteryActionItem(),
                new SharingMediaItem(), new StartMenuItem(), new UsbSelectiveSuspendItem(), new WirelessPowerSavingModeItem(),
                new HybridSleepItem(), new LinkStateItem(), new SearchPowerSavingModeItem()
            };
            foreach (ValueWithIndexItem item in items)
            {
                // Only the AC list of settable values is printed.
                ValueWithIndex values = item.GetSettableValueAC();
                string list = "";
                // Builds "index=text" pairs, with the comma only before the second and later
                // pairs: entries (0,"a") and (1,"b") give "0=a, 1=b", and an empty list leaves
                // nothing after the colon.
                for (int i = 0; i < values.Count; i++)
                    list += (i > 0 ? ", " : "") + values.GetIndex(i) + "=" + values.GetText(i);
                // GetType().Name prints each item's runtime class, such as CPUItem, not the
                // ValueWithIndexItem element type.
                Console.WriteLine("{0}: capable {1}, export {2}: {3}", item.GetType().Name, item.IsCapable(), item.CanShowExport(), list);
            }
            return 0;
        }
    }
}
