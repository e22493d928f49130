/*
 * Checks Battery's formatted text for the main battery, the second battery and the total. Each
 * test hands Native the values as key=value lines under a [Battery.main] section. It then reads
 * them through a Battery opened for one BatteryNo inside a using block. Only main has a section,
 * so in these tests the second battery reports itself not installed.
 */
using System;
using Evritra.PowerManager.PWMUICtl;
using Xunit;

namespace PWMUICtl.Tests
{
    public class BatteryTests : MachineTest
    {
        /// <summary>
        /// Values for the main battery only; the error test appends flag lines to this text.
        /// </summary>
        private const string MainBattery = @"
[Battery.main]
Installed=1
Status=1
RemainingPercent=80
CompletionMinutes=95
SmartBattery=1
Chemistry=0x1
RemainingCapacity=45120
Temperature=3041
SerialNumber=1436
ManufactureDate=2012-03-18
";

        [Fact]
        public void Battery_ReportsTheDriversFacts()
        {
            Native(MainBattery);
            using (Battery main = new Battery(BatteryNo.main))
            {
                Assert.True(main.IsInstalled);
                Assert.Equal("Charging", main.Status.Text);
                Assert.Equal("80%", main.RemainingPercent.Text);
                // RemainingTime is expected as N/A with Status 1 shown as Charging.
                // CompletionMinutes 95 is shown as 1 hr 35 min, that is 60 plus 35.
                Assert.Equal("N/A", main.RemainingTime.Text);
                Assert.Equal("1 hr 35 min", main.CompletionTime.Text);
                Assert.Equal("45120 mWh", main.RemainingCapacity);
                Assert.Equal("31 °C", main.Temperature);
                Assert.Equal("Lithium-ion", main.DeviceChemistry);
                Assert.Equal("1436", main.SerialNumber);
                Assert.Equal(new DateTime(2012, 3, 18).ToShortDateString(), main.ManufactureDate);
            }
            using (Battery second = new Battery(BatteryNo.second))
            {
                // With no section of its own, the second battery is not installed and its detail
                // fields read N/A.
                Assert.False(second.IsInstalled);
                Assert.Equal("Not installed", second.Status.Text);
                Assert.Equal("N/A", second.DesignCapacity);
                Assert.Equal("N/A", second.DeviceChemistry);
            }
        }

        [Fact]
        public void Battery_ErrorMessages_FollowTheDriversFlags()
        {
            // In the first set, the high temperature, unsupported, permanent-error and genuine
            // messages appear. The general and trickle-charge messages stay empty.
            Native(MainBattery + "HighTemperature=1\nUnsupported=1\nPermanentError=1\nBuiltIn=1\nNonGenuine=1\nGenuineFlags=0x13\n");
            using (Battery main = new Battery(BatteryNo.main))
            {
                Assert.Equal("", main.GetErrorMessage());
                Assert.Equal("", main.GetTrickleChargeErrorMessage());
                Assert.StartsWith("The battery is too hot", main.GetHighTemperatureErrorMessage());
                Assert.Equal("Battery 1: This battery is not supported by this computer and is not charged." + Battery.MSG_DIVIDER,
                    main.GetUnsupportBatteryErrorMessage());
                // With BuiltIn=1 the permanent-error text asks to contact service. The second set
                // has no BuiltIn line and expects the replace text instead.
                Assert.Contains("Contact service", main.GetPermanentErrorMessage());
                Assert.StartsWith("The installed battery is not a genuine battery", main.GetNonThinkPadErrorMessage());
            }

            // State=-1 brings the unreadable-information message. NonGenuine=1 is still set, but
            // with GenuineFlags 0x11 instead of 0x13 no genuine message is expected, so the flags
            // value decides it.
            Native(MainBattery + "State=-1\nTrickleChargeError=1\nPermanentError=1\nNonGenuine=1\nGenuineFlags=0x11\n");
            using (Battery main = new Battery(BatteryNo.main))
            {
                Assert.StartsWith("Battery 1: The battery information could not be read.", main.GetErrorMessage());
                Assert.NotEqual("", main.GetTrickleChargeErrorMessage());
                Assert.Equal("", main.GetHighTemperatureErrorMessage());
                Assert.Contains("Replace the battery", main.GetPermanentErrorMessage());
                Assert.Equal("", main.GetNonThinkPadErrorMessage());
            }
        }

        [Fact]
        public void Battery_ThresholdReconditionAndDualModeMessages()
        {
            Native(MainBattery);
            using (Battery main = new Battery(BatteryNo.main))
            {
                // Each message starts with the battery number and ends with MSG_DIVIDER. The same
                // second argument gives 51% to 100% for battery 1 and 41% to 80% for battery 2.
                // The first argument decides whether either battery gets a message.
                Assert.Equal("Battery 1: The battery starts charging when its charge falls below 51% and stops at 100%." + Battery.MSG_DIVIDER,
                    main.GetThresholdsMessage(3, 0x50286432));
                Assert.Equal("", main.GetThresholdsMessage(0x1003, 0x50286432));
                // 0x1010 reads as reconditioning for battery 1. 0x100000 gives nothing for battery
                // 1 but a schedule for battery 2.
                Assert.StartsWith("Battery 1: The battery is being reconditioned.", main.GetReconditionMessage(0x1010));
                Assert.Equal("", main.GetReconditionMessage(0x100000));
                // The same value 2 reads as on for battery 1, off for battery 2 and nothing for
                // the total.
                Assert.StartsWith("Battery 1: dual battery mode is on.", main.GetDualModeMessage(2));
            }
            using (Battery second = new Battery(BatteryNo.second))
            {
                Assert.Equal("Battery 2: The battery starts charging when its charge falls below 41% and stops at 80%." + Battery.MSG_DIVIDER,
                    second.GetThresholdsMessage(0x30000, 0x50286432));
                Assert.Equal("", second.GetThresholdsMessage(3, 0x50286432));
                Assert.StartsWith("Battery 2: Battery reconditioning is scheduled.", second.GetReconditionMessage(0x100000));
                Assert.StartsWith("Battery 2: dual battery mode is off.", second.GetDualModeMessage(2));
            }
            using (Battery total = new Battery(BatteryNo.total))
                Assert.Equal("", total.GetDualModeMessage(2));
        }
    }
}
