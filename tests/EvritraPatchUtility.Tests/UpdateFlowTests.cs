/*
 * End-to-end tests that run the utility through FlowRun, against a host that IClassFixture shares
 * across all tests of the class. Each test builds a run with a manifest and package and may set
 * machine registry values. It then starts the run in auto or manual mode and waits for named
 * screens or log lines before clicking. Each test ends by asserting the exit code, the log and the
 * installer output. The exit codes asserted are 11 to 15 after an install, 255 after a quiet run,
 * and 18 when the found update is refused.
 */
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace EvritraPatchUtility.Tests
{
    /// <summary>
    /// Update mode (/calltype with /manifest and the device version), from Main to the exit code.
    /// </summary>
    public class UpdateFlowTests : IClassFixture<FlowHost>
    {
        private readonly FlowHost host;

        public UpdateFlowTests(FlowHost host)
        {
            this.host = host;
        }

        [Fact]
        public void AutoCriticalUpdateOpensTheDialogAndInstalls()
        {
            // A critical, non-custom update opens the window at NOTIFICATION. Each click is paired
            // with what should follow it: here the success screen, then the exit.
            using (FlowRun run = FlowRun.WithUpdates(host, "auto", Manifests.Update(FlowRun.Device, "Critical", false, "false")))
            {
                run.Start(FlowRun.Auto);
                run.WaitScreen("NOTIFICATION");
                run.Click(369, 203, run.Logged("Showing screen RESULTSUCCESS"));
                run.Click(443, 203, run.Exited());

                // 11 is also what the custom-mode theory expects for NONE. The Setup line in the
                // output shows the installer ran.
                Assert.Equal(11, run.WaitExit());
                Assert.Contains("Setup: ran in ", run.Output);
            }
        }

        [Fact]
        public void AutoRecommendedUpdateWaitsInTheTrayUntilClicked()
        {
            // The tray gives the icon somewhere to sit, and DISPLAY points it at the host's
            // display. It is stopped in finally even when the run fails.
            Process tray = FlowHost.Spawn("trayer", "--edge top --align right --widthtype pixel --width 100 --height 24",
                new System.Collections.Generic.Dictionary<string, string> { { "DISPLAY", host.Display } });
            try
            {
                using (FlowRun run = FlowRun.WithUpdates(host, "balloon", Manifests.Update(FlowRun.Device, "Recommended", false, "false")))
                {
                    run.Start(FlowRun.Auto + " -icon=" + Paths.Utility("EvritraPatchUtility.exe"));
                    run.WaitLog("suitable update was found");
                    // The icon sits at the right end of the tray; the window opens on a click.
                    for (int i = 0; i < 20 && !run.Log.Contains("Showing screen NOTIFICATION"); i++)
                    {
                        // The click is retried every half second up to 20 times, about ten
                        // seconds, and stops once the log shows the window.
                        host.XDoTool("mousemove 1011 12 click 1");
                        Thread.Sleep(500);
                    }
                    run.WaitScreen("NOTIFICATION");
                    run.Click(369, 203, run.Logged("Showing screen RESULTSUCCESS"));
                    run.Click(443, 203, run.Exited());

                    Assert.Equal(11, run.WaitExit());
                    Assert.Contains("Setup: ran in ", run.Output);
                }
            }
            finally
            {
                FlowHost.Stop(tray);
            }
        }

        [Fact]
        public void AutoQuietUpdateOnlyLogs()
        {
            using (FlowRun run = FlowRun.WithUpdates(host, "quiet", Manifests.Update(FlowRun.Device, "Critical", false, "false")))
            {
                // The machine setting makes critical updates quiet before the run starts. No Setup
                // output is expected, so nothing is installed.
                run.Machine(@"Software\Evritra\GARTENIA\NotificationMethod", "Critical", "QUIET");
                run.Start(FlowRun.Auto);

                Assert.Equal(255, run.WaitExit());
                Assert.Contains("quiet mode finished", run.Log);
                Assert.DoesNotContain("Setup:", run.Output);
            }
        }

        [Fact]
        public void ManualUpdateAsksFirstThenSearchesAndInstalls()
        {
            // Manual mode starts at PRENOTIFICATION and shows SEARCH before offering the update.
            // Here the update's reboot is true and the run ends with 12.
            using (FlowRun run = FlowRun.WithUpdates(host, "manual", Manifests.Update(FlowRun.Device, "Critical", false, "true")))
            {
                run.Start(FlowRun.Manual);
                run.WaitScreen("PRENOTIFICATION");
                run.Click(369, 203, run.Logged("Showing screen NOTIFICATION"));
                run.Click(369, 203, run.Logged("Showing screen RESULTSUCCESS"));
                run.Click(347, 203, run.Exited());

                Assert.Equal(12, run.WaitExit());
                Assert.Contains("Showing screen SEARCH", run.Log);
                Assert.Contains("Setup: ran in ", run.Output);
            }
        }

        [Theory]
        [InlineData("NONE", 11)]
        [InlineData("NEEDREBOOT", 12)]
        [InlineData("NEEDSHUTDOWN", 13)]
        [InlineData("FORCEREBOOT", 14)]
        [InlineData("FORCESHUTDOWN", 15)]
        public void CustomModeInstallsWithoutResultPageAndReportsTheRebootType(string reboot, int exitCode)
        {
            // Custom mode leaves out the result screen, so the click on NOTIFICATION ends the run.
            // The exit code follows the reboot type listed in the InlineData.
            using (FlowRun run = FlowRun.WithUpdates(host, "custom", Manifests.Update(FlowRun.Device, "Critical", true, reboot)))
            {
                run.Start(FlowRun.Auto);
                run.WaitScreen("NOTIFICATION");
                run.Click(369, 203, run.Exited());

                Assert.Equal(exitCode, run.WaitExit());
                Assert.Contains("Successfully download and install update,return code:" + exitCode, run.Log);
                Assert.DoesNotContain("Showing screen RESULTSUCCESS", run.Log);
            }
        }

        [Fact]
        public void NewerBuildIsInstalledAndRestartedWithTheSavedArguments()
        {
            // A self updater newer than the build comes before the update. With quiet
            // notification, the first run installs it and exits with 255.
            using (FlowRun run = FlowRun.WithUpdates(host, "self", Manifests.SelfUpdator("99.0.0.0") + Manifests.Update(FlowRun.Device, "Critical", false, "false")))
            {
                run.Machine(@"Software\Evritra\GARTENIA\NotificationMethod", "Critical", "QUIET");
                run.Start(FlowRun.Auto);

                Assert.Equal(255, run.WaitExit());
                Assert.Contains("Self updating install result: True", run.Log);
                // The installer is handed /argsPath. After the restart, the saved arguments are
                // read back and the restarted run does not offer the self update again.
                // arguments.txt is also gone from the execute folder.
                Assert.Contains("/argsPath ", run.Output);
                run.WaitRestarted();
                // The restarted run's log is found by its -continueafterselfupdate argument, which
                // names the run's tmp folder.
                string restarted = run.OtherLog("-continueafterselfupdate=" + Path.Combine(run.Dir, "tmp"));
                Assert.Contains("The args file is ", restarted);
                Assert.Contains("quiet mode finished", restarted);
                Assert.DoesNotContain("A self updating patch is available", restarted);
                Assert.False(File.Exists(Path.Combine(run.ExecuteFolder, "arguments.txt")));
            }
        }

        [Fact]
        public void ApplicabilityCommandDecidesWhetherTheUpdateApplies()
        {
            // The run is built by hand instead of with WithUpdates, so the applicability program
            // can be copied into the site. Its argument is a folder that does not exist yet.
            using (FlowRun run = new FlowRun(host, "applicability"))
            {
                string product = Path.Combine(run.Dir, "product");
                run.Manifest("updates.xml", Manifests.Update(FlowRun.Device, "Critical", false, "false", applicability: "ApplicabilityCheck.exe " + product));
                run.Package("update.exe");
                File.Copy(Paths.Bin("ApplicabilityCheck.exe"), Path.Combine(run.Site, "ApplicabilityCheck.exe"));
                run.Machine(@"Software\Evritra\GARTENIA\NotificationMethod", "Critical", "QUIET");

                run.Start(FlowRun.Auto);
                // With the folder missing, the command fails, the update is refused and the exit
                // code is 18. Once the folder exists, the same start finds the update and the
                // check's output names the folder.
                Assert.Equal(18, run.WaitExit());
                Assert.Contains("ApplicabilityCMD failed.", run.Log);

                Directory.CreateDirectory(product);
                run.Start(FlowRun.Auto);
                Assert.Equal(255, run.WaitExit());
                Assert.Contains("suitable update was found", run.Log);
                Assert.Contains("ApplicabilityCheck: " + product + " exists", run.Output);
            }
        }

        [Fact]
        public void TestUpdateIsOfferedOnlyInTestMode()
        {
            // The update is marked TestMode. Under the default mode it is refused with 18. Once
            // the machine's Mode value is TEST, it is found and the quiet run ends with 255.
            using (FlowRun run = FlowRun.WithUpdates(host, "testmode", Manifests.Update(FlowRun.Device, "Critical", false, "false", test: true)))
            {
                run.Machine(@"Software\Evritra\GARTENIA\NotificationMethod", "Critical", "QUIET");
                run.Start(FlowRun.Auto);
                Assert.Equal(18, run.WaitExit());
                Assert.Contains("Test patch can not be downloaded in Active Mode.", run.Log);

                run.Machine(@"Software\Evritra\GARTENIA", "Mode", "TEST");
                run.Start(FlowRun.Auto);
                Assert.Equal(255, run.WaitExit());
                Assert.Contains("suitable update was found", run.Log);
            }
        }
    }
}
