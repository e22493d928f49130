/*
 * Checks the power-manager UI library's setting items and native wrappers against data that the
 * MachineTest base writes to temporary files. Native supplies INI-style capability text and resets
 * the simulation flag to 0, and Wmi supplies one power-setting instance per name. Each test writes
 * its data before it constructs the objects it checks, because the objects are read against
 * whatever data is current at that point. Several tests call Native again partway through, so
 * everything that follows in the test sees the new data.
 */
using System;
using System.Management;
using Evritra.PowerManager.PWMUICtl;
using Xunit;

namespace PWMUICtl.Tests
{
    public class LibraryTests : MachineTest
    {
        private const string Features = @"
[OS]
Win7=1
[ExtremeBatteryLife]
Capable=1
Enabled=0
[PerformanceStretch]
Capable=1
Enabled=0
[IPMInfo]
Valid=1
Flags=0x200
";

        /// <summary>
        /// Flattens a value list into "index=text;" pairs in list order, so one string comparison
        /// checks both order and content. For example, entries (0, Disabled) and (1, Enabled) give
        /// "0=Disabled;1=Enabled;", and an empty list gives "".
        /// </summary>
        private static string Texts(ValueWithIndex values)
        {
            string list = "";
            for (int i = 0; i < values.Count; i++)
                list += values.GetIndex(i) + "=" + values.GetText(i) + ";";
            return list;
        }

        [Fact]
        public void PWMUICtlDll_InitialisesOpensHelpAndSplash()
        {
            Native(Features);
            using (PWMUICtlDll dll = new PWMUICtlDll())
            {
                dll.InitializeCompulsorily();
                Assert.NotEqual(IntPtr.Zero, dll.ShowHelpFile());
                dll.CloseHelpFile();
                dll.StartSplashWindow();
                // The second start and second end calls check that repeated splash calls are
                // tolerated and do not throw.
                dll.StartSplashWindow();
                dll.EndSplashWindow();
                dll.EndSplashWindow();
            }
            // Runs after the using block has disposed the DLL wrapper, so HybridGraphics opens
            // help on its own.
            new HybridGraphics().ShowHelpFile();
        }

        [Fact]
        public void WmiItems_AnswerPerSettingAndListTheirValues()
        {
            // HybridSleep is listed with IsSupported=false, so its item must report not capable
            // while the others report capable.
            Wmi(("PS_RequirePW", true), ("PS_HybridSleepEnableSet", false), ("PS_LowBatteryAction", true), ("PS_MUXSwitchButton", true));

            Assert.True(new ReqPassItem().IsCapable());
            Assert.False(new HybridSleepItem().IsCapable());
            LowBatteryActionItem lowBattery = new LowBatteryActionItem();
            Assert.Equal("0=Do nothing;1=Sleep;2=Hibernate;3=Shut down;", Texts(lowBattery.GetSettableValueAC()));
            Assert.Same(lowBattery.GetSettableValueAC(), lowBattery.GetSettableValueDC());
            GpuSwitchItem gpuSwitch = new GpuSwitchItem();
            Assert.True(gpuSwitch.IsCapable());
            Assert.Equal("0=Disabled;1=Enabled;", Texts(gpuSwitch.GetSettableValueAC()));
        }

        [Fact]
        public void WmiItems_ReadSupportFromTheirSettingsInstance()
        {
            Wmi(("PS_MUXSwitchButton", true), ("PS_RequirePW", true), ("PS_AdaptiveDisplayBrightness", true),
                ("PS_LowBatteryAction", true), ("PS_SharingMedia", true), ("PS_EnergyStarStartMenuSleepSet", true),
                ("PS_UsbSelectiveSuspend", true), ("PS_WPSAutoOptimization", true), ("PS_HybridSleepEnableSet", true),
                ("PS_PCIeLinkStatePowerManagement", true), ("PS_SearchPowerSavingMode", true));
            // Factories are used so that each constructor runs inside the loop, after the data
            // above is in place.
            Func<SettingItem>[] items =
            {
                () => new GpuSwitchItem(), () => new ReqPassItem(), () => new AdaptiveDisplayItem(),
                () => new LowBatteryActionItem(), () => new SharingMediaItem(), () => new StartMenuItem(),
                () => new UsbSelectiveSuspendItem(), () => new WirelessPowerSavingModeItem(), () => new HybridSleepItem(),
                () => new LinkStateItem(), () => new SearchPowerSavingModeItem()
            };
            foreach (Func<SettingItem> item in items)
                Assert.True(item().IsCapable());
        }

        [Fact]
        public void WmiItem_WithoutItsInstance_FailsToConstruct()
        {
            // Only PS_RequirePW exists, so StartMenuItem finds no PS_EnergyStarStartMenuSleepSet
            // instance and its constructor throws.
            Wmi(("PS_RequirePW", true));
            Assert.Throws<ManagementException>(() => new StartMenuItem());
        }

        [Fact]
        public void IndexItems_ListTheirOwnChoices()
        {
            // No data is written here, so these lists come from the items themselves. The critical
            // action indexes are 1, 2, 4 and 8, unlike the 0 to 3 of the low-battery action.
            CriticalActionItem criticalAction = new CriticalActionItem();
            Assert.True(criticalAction.IsCapable());
            Assert.Equal("1=Do nothing;2=Sleep;4=Hibernate;8=Shut down;", Texts(criticalAction.GetSettableValueDC()));

            C4Item c4 = new C4Item();
            Assert.NotSame(c4.GetSettableValueAC(), c4.GetSettableValueDC());
            Assert.Equal("0=Disabled;1=Enabled;", Texts(c4.GetSettableValueDC()));

            Assert.Equal("1=Maximize performance;2=Balanced;3=Minimize fan noise;4=Minimize temperature;100=Advanced;",
                Texts(new OptiSchemeItemExp().GetSettableValueAC()));
        }

        [Fact]
        public void NativeCapabilities_DecideMenuTextSizeAndSystemPerformance()
        {
            // With Win7=0 and PerformanceStretch Capable=0, both items must report not capable.
            Native("[OS]\nWin7=0\n[PerformanceStretch]\nCapable=0\n");
            Assert.False(new MenuTextSize().IsCapable());
            Assert.False(new SystemPerformanceItem().IsCapable());

            NativeMethods.g_bNLSSimMode = 1;
            SystemPerformanceItem simulated = new SystemPerformanceItem();
            Assert.True(simulated.IsCapable());
            Assert.False(simulated.CanShowExport());

            Native(Features);
            MenuTextSize menuTextSize = new MenuTextSize();
            Assert.True(menuTextSize.IsCapable());
            Assert.Equal("0=Small;1=Medium;2=Large;", Texts(menuTextSize.GetSettableValueAC()));
            Assert.True(new SystemPerformanceItem().CanShowExport());
        }

        [Fact]
        public void DynamicBrightness_ReadsCapabilityAndModes()
        {
            // No ShutDown key is written, so ShutDownIsChecked is false, yet IsChecked is true
            // with only ScreenSaver set.
            Native("[DynamicBrightness]\nCapable=1\nScreenSaver=1\n");
            DynamicBrightnessItem item = new DynamicBrightnessItem();
            Assert.True(item.IsCapable());
            Assert.True(item.ScreenSaverIsChecked);
            Assert.False(item.ShutDownIsChecked);
            Assert.True(item.IsChecked);

            // Capable=2 is not read as capable, and IsChecked follows it to false.
            Native("[DynamicBrightness]\nCapable=2\n");
            item = new DynamicBrightnessItem();
            Assert.False(item.IsCapable());
            Assert.False(item.IsChecked);
        }

        [Fact]
        public void DynamicPowerManagement_ReadsValidityAndOptions()
        {
            Native("[DynamicPowerManagement]\nValid=1\nSystemLock=0\nScreenSaver=3\n");
            DynamicPowerManagementItem item = new DynamicPowerManagementItem();
            Assert.True(item.IsCapable());
            Assert.False(item.SystemLockIsChecked);
            Assert.True(item.ScreenSaverIsChecked);
            Assert.True(item.IsChecked);

            Native("[DynamicPowerManagement]\nValid=2\n");
            Assert.False(new DynamicPowerManagementItem().IsCapable());
        }

        [Fact]
        public void BatteryStretch_SwitchesAndReportsItsStatus()
        {
            Native(Features);
            using (BatteryStretch batteryStretch = new BatteryStretch())
            {
                Assert.True(batteryStretch.IsCapable());
                Assert.Equal("Battery Stretch is off", batteryStretch.GetStatus());
                batteryStretch.Enable();
                Assert.True(batteryStretch.IsEnable());
                Assert.Equal("Battery Stretch is on", batteryStretch.GetStatus());
                batteryStretch.Disable();
                Assert.False(batteryStretch.IsEnable());
            }
            Assert.True(new JumpListCtl().IsCapableBatteryStretch());

            Native(Features.Replace("Flags=0x200", "Flags=0x4"));
            Assert.False(new JumpListCtl().IsCapableBatteryStretch());
        }

        [Fact]
        public void PerformanceStretch_ReadsCapabilityAndSwitches()
        {
            Native(Features);
            using (PerformanceStretch performanceStretch = new PerformanceStretch())
            {
                Assert.True(performanceStretch.IsCapable());
                performanceStretch.Enable();
                Assert.True(performanceStretch.IsEnabled());
                performanceStretch.Disable();
                Assert.False(performanceStretch.IsEnabled());
            }

            // The match ends in [IPMInfo], so it changes only the PerformanceStretch section and
            // leaves the ExtremeBatteryLife pair, which is followed by [PerformanceStretch],
            // untouched.
            Native(Features.Replace("Capable=1\nEnabled=0\n[IPMInfo]", "Capable=0\nEnabled=0\n[IPMInfo]"));
            using (PerformanceStretch performanceStretch = new PerformanceStretch())
                Assert.False(performanceStretch.IsCapable());
        }
    }
}
