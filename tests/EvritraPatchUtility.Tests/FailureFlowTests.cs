/*
 * Drives the utility through each way an update can end without a successful install, and checks
 * the exit code each one returns. Most runs come from FlowRun.WithUpdates, which serves
 * updates.xml and update.exe. A test then makes one step fail before starting or mid-flow: it
 * removes a file, points a server path at a closed port or at a StallingServer, sets a policy
 * value, or runs the utility unprivileged. The retry cases rely on
 * FlowRun.RetryThreeTimesThenClose and the clicks that start the search or download. The cancel
 * cases wait for a screen and then close it twice.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace EvritraPatchUtility.Tests
{
    /// <summary>
    /// The ways an update ends without an install, each with its exit code.
    /// </summary>
    public class FailureFlowTests : IClassFixture<FlowHost>
    {
        /// <summary>
        /// Shared by all tests in the class, so every run here uses the same display and HTTP
        /// server.
        /// </summary>
        private readonly FlowHost host;

        public FailureFlowTests(FlowHost host)
        {
            this.host = host;
        }

        [Fact]
        public void UnreachableServerIsRetriedThreeTimesThenManifestDownloadFailed()
        {
            using (FlowRun run = new FlowRun(host, "unreachable"))
            {
                // Binding port 0 gets a free port from the system; stopping at once leaves nothing
                // listening there, so each request to it is refused.
                TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                int closedPort = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                // Only the update server path is redirected; ServerPath keeps pointing at the
                // run's site.
                run.Machine(@"Software\Evritra\GARTENIA", "ServerPathForUpdate", "http://127.0.0.1:" + closedPort + "/");
                run.Start(FlowRun.Manual);
                run.WaitScreen("PRENOTIFICATION");
                // This click starts the search; the first failure is confirmed by the "retry
                // left:3 times" log line before the helper answers the retry boxes.
                run.Click(369, 203, run.Logged("retry left:3 times"));
                run.RetryThreeTimesThenClose();

                Assert.Equal(19, run.WaitExit());
            }
        }

        [Fact]
        public void MissingManifestEndsWithNoManifestFound()
        {
            using (FlowRun run = new FlowRun(host, "nomanifest"))
            {
                // The run's site folder is empty, so the manifest request finds nothing.
                run.Start(FlowRun.Auto);

                Assert.Equal(17, run.WaitExit());
                Assert.Contains("manifest file was not found on server", run.Log);
            }
        }

        [Fact]
        public void ManifestWithoutTheDeviceVersionEndsWithNoUpdateFound()
        {
            // The update is for HW2 while the run reports FlowRun.Device (HW1), so no entry
            // applies.
            using (FlowRun run = FlowRun.WithUpdates(host, "noupdate", Manifests.Update("EVRITRA-HW2-FW1-D1", "Critical", false, "false")))
            {
                run.Start(FlowRun.Auto);

                Assert.Equal(18, run.WaitExit());
                Assert.Contains("no suitable update was found", run.Log);
            }
        }

        [Fact]
        public void FailedDownloadIsRetriedThreeTimesThenUpdateDownloadFailed()
        {
            using (FlowRun run = FlowRun.WithUpdates(host, "download", Manifests.Update(FlowRun.Device, "Critical", false, "false")))
            {
                run.Start(FlowRun.Auto);
                run.WaitScreen("NOTIFICATION");
                // Deleting the package only after NOTIFICATION lets the manifest load normally, so
                // the failure happens in the download step.
                File.Delete(Path.Combine(run.Site, "update.exe"));
                run.Click(369, 203, run.Logged("retry left:3 times"));
                run.RetryThreeTimesThenClose();

                Assert.Equal(20, run.WaitExit());
            }
        }

        [Fact]
        public void SetupFailureCodeShowsTheBoxAndKeepsTheExtractFolder()
        {
            // Setup is told to exit with 1 and the manifest lists 1 as a failure code, so the code
            // counts as a known failure rather than an unexpected one.
            using (FlowRun run = FlowRun.WithUpdates(host, "install", Manifests.Update(FlowRun.Device, "Critical", false, "false", install: "Setup.exe 1", retFailure: "1")))
            {
                run.Start(FlowRun.Auto);
                run.WaitScreen("NOTIFICATION");
                run.Click(369, 203, run.Logged("Update installation failed"));
                run.ClickBox(330, 105, run.Logged("Showing screen RESULTFAILFORUPDATE"));
                run.Click(450, 203, run.Exited());

                Assert.Equal(21, run.WaitExit());
                // Removing '\r' lets the match require a line end right after the 1, so a code
                // such as 10 would not match.
                Assert.Contains("exit code 1\n", run.Output.Replace("\r", ""));
                Assert.DoesNotContain("does not match any of the expected return codes", run.Log);
                // On this failure the extracted files stay in place, unlike after a successful
                // install.
                Assert.True(Directory.Exists(Path.Combine(run.ExecuteFolder, "ExtractFolder")));
            }
        }

        [Theory]
        [InlineData("PRENOTIFICATION")]
        [InlineData("SEARCH")]
        [InlineData("NOTIFICATION")]
        [InlineData("DOWNLOAD")]
        public void CancelOnAScreenEndsWithUserCancel(string screen)
        {
            // The StallingServer matters in only two cases: for DOWNLOAD it serves the package and
            // for SEARCH the manifest. In both, the transfer never finishes and the screen stays
            // up until the cancel click; the other two cases do not use it.
            using (StallingServer stalling = new StallingServer())
            using (FlowRun run = FlowRun.WithUpdates(host, "cancel", Manifests.Update(FlowRun.Device, "Critical", false, "false",
                path: screen == "DOWNLOAD" ? stalling.Url + "update.exe" : "update.exe")))
            {
                if (screen == "SEARCH")
                {
                    run.Machine(@"Software\Evritra\GARTENIA", "ServerPathForUpdate", stalling.Url);
                }
                // A MANUAL start opens on PRENOTIFICATION and an AUTO start on NOTIFICATION, which
                // covers the two screens reached without clicks.
                run.Start(screen == "PRENOTIFICATION" || screen == "SEARCH" ? FlowRun.Manual : FlowRun.Auto);
                if (screen == "SEARCH")
                {
                    run.WaitScreen("PRENOTIFICATION");
                    run.Click(369, 203, run.Logged("Showing screen SEARCH"));
                }
                else if (screen == "DOWNLOAD")
                {
                    run.WaitScreen("NOTIFICATION");
                    run.Click(369, 203, run.Logged("Showing screen DOWNLOAD"));
                }
                run.WaitScreen(screen);
                // The first click cancels onto the fail page and the second closes that page,
                // which ends the process.
                run.Click(450, 203, run.Logged("Showing screen RESULTFAILFORUPDATE"));
                run.Click(450, 203, run.Exited());

                Assert.Equal(16, run.WaitExit());
                Assert.Contains("The flow ends without an install. return code:16", run.Log);
            }
        }

        [Fact]
        public void LimitedUserGetsTheBoxAndInvokedByLimitUser()
        {
            using (FlowRun run = new FlowRun(host, "limited"))
            {
                // The unprivileged run shows only a message box; clicking it ends the process.
                run.StartLimited(FlowRun.Manual);
                run.ClickBox(330, 105, run.Exited());

                Assert.Equal(22, run.WaitExit());
            }
        }

        [Fact]
        public void DisabledByPolicyEndsWithFour()
        {
            using (FlowRun run = new FlowRun(host, "disabled"))
            {
                // Written to the machine policy key before Start, so the run stops at the policy
                // check without opening any window.
                run.Machine(@"Software\Policies\Evritra\GARTENIA", "Enabled", "NO");
                run.Start(FlowRun.Auto);

                Assert.Equal(4, run.WaitExit());
                Assert.Contains("Gartenia is disabled by Active Directory.", run.Log);
            }
        }
    }
}
