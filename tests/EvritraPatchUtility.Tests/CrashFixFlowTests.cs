using System.IO;
using Xunit;

namespace EvritraPatchUtility.Tests
{
    /// <summary>
    /// Crash-fix mode (/tvt and the crash fields), from Main to the exit code.
    /// </summary>
    public class CrashFixFlowTests : IClassFixture<FlowHost>
    {
        /// <summary>
        /// Created once by xUnit for the whole class and handed to every test through the
        /// constructor.
        /// </summary>
        private readonly FlowHost host;

        public CrashFixFlowTests(FlowHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// Each case pairs the reboot flag with the x coordinate of the result-page button to click
        /// and the exit code expected after that click: with a reboot, x=347 ends with 10 and x=443
        /// ends with 0; without a reboot, x=443 ends with 0.
        /// </summary>
        [Theory]
        [InlineData(true, 347, 10)]
        [InlineData(true, 443, 0)]
        [InlineData(false, 443, 0)]
        public void FoundFixIsDownloadedInstalledAndReported(bool reboot, int resultButton, int exitCode)
        {
            using (FlowRun run = FixSite("fix", reboot))
            {
                // Set before Start so that the run goes straight to NOTIFICATION, whereas the
                // no-fix test, which leaves this value unset, first shows PRENOTIFICATION.
                run.User(@"Software\Evritra\GARTENIA", "AskBeforeSearch", "NO");
                run.Start("-tvt=AC " + FlowRun.Crash);
                run.WaitScreen("NOTIFICATION");
                run.Click(369, 173, run.Logged("Showing screen RESULTSUCCESS"));
                run.Click(resultButton, 203, run.Exited());

                Assert.Equal(exitCode, run.WaitExit());
                // The packaged Setup's line reaches the captured output, which shows that the
                // package was really run.
                Assert.Contains("Setup: ran in ", run.Output);
                // After a successful install the extract folder is gone; the failing-setup test in
                // FailureFlowTests expects it to stay.
                Assert.False(Directory.Exists(Path.Combine(run.ExecuteFolder, "ExtractFolder")));
            }
        }

        [Fact]
        public void NoFixFoundShowsTheBoxThenTheFailPageAndEndsWithTwo()
        {
            using (FlowRun run = FixSite("nofix", false))
            {
                // Only the offset changes, and the test expects no patch in the manifest to match
                // it.
                run.Start("-tvt=AC " + FlowRun.Crash.Replace("-offset=0x00001234", "-offset=0x00009999"));
                run.WaitScreen("PRENOTIFICATION");
                // A done() that holds at once makes ClickWindow return right after the first
                // click, without waiting for any effect.
                run.Click(62, 102, () => true);
                run.Click(369, 203, run.Logged("Showing screen SEARCH"));
                run.ClickBox(330, 105, run.Logged("Showing screen RESULTFAIL"));
                run.Click(450, 203, run.Exited());

                Assert.Equal(2, run.WaitExit());
                Assert.Contains("No patch is found in manifest file that matches the WER event", run.Log);
                // The test never sets this value, so finding it afterwards shows the flow stored
                // it; \s+ allows any whitespace between the attributes.
                Assert.Matches("name=\"AskBeforeSearch\"\\s+type=\"string\">NO<", run.UserValues(@"Software\Evritra\GARTENIA"));
            }
        }

        [Fact]
        public void BadCrashDataEndsWithThree()
        {
            using (FlowRun run = new FlowRun(host, "badcrash"))
            {
                // Dropping the 0x prefix makes the link date fail validation before any screen
                // opens, so this run needs no manifest or package and makes no clicks.
                run.Start("-tvt=AC " + FlowRun.Crash.Replace("-applinkdate=0x4A5B6C7D", "-applinkdate=4A5B6C7D"));

                Assert.Equal(3, run.WaitExit());
                Assert.Contains("AppLinkDate 4A5B6C7D is not in valid HEX string.", run.Log);
            }
        }

        /// <summary>
        /// Signs and serves the manifest and packs fix.exe into the run's site before the test
        /// calls Start.
        /// </summary>
        private FlowRun FixSite(string name, bool reboot)
        {
            FlowRun run = new FlowRun(host, name);
            run.Manifest("AC.manifest.xml", Manifests.Patch("Demo fix", Manifests.Event("demo.exe", "1.0.0.0"), "fix.exe", "Setup.exe 0", reboot: reboot));
            run.Package("fix.exe");
            return run;
        }
    }
}
