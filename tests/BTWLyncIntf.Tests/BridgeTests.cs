/*
 * Runs the real program end to end through Bridge and checks what it sends. Each test starts a
 * fresh Bridge, which by default returns only after the program answers a headset request. The
 * test then scripts headset and Lync events with Do. Do always appends a marker request and
 * returns only the output since the previous call. Assertions match exact output lines, so call
 * numbering (c1, c2) and notification order are part of what is tested.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Xunit;

// The tests start the program, placeholder processes and the account's processes by name: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BTWLyncIntf.Tests
{
    // Each job of BTWLyncIntf, run from Main against the stand-ins; the assertions read what
    // reached the headset ("headset> ...", "headset< ...") and the Lync client ("lync> ...").
    public class BridgeTests
    {
        /// <summary>
        /// These addresses appear both in scripted commands and in expected output; dialing
        /// +15550101 looks up and adds the Bob address, as DialsANumber shows.
        /// </summary>
        const string Bob = "sip:bob@evritra.example";
        const string Carol = "sip:carol@evritra.example";

        /// <summary>
        /// Keeps only notifications the program pushed to the headset, in their original order, so
        /// tests can check First and Last. Answers ("headset&lt;"), client calls and stderr lines
        /// are dropped.
        /// </summary>
        static List<string> Headset(IEnumerable<string> lines)
        {
            return lines.Where(l => l.StartsWith("headset>")).ToList();
        }

        /// <summary>
        /// Killing the stack-server placeholder must make the program leave on its own with exit
        /// code 0 within 15 seconds.
        /// </summary>
        static void AssertEndsWithExit(Bridge bridge)
        {
            bridge.End("BTStackServer");
            Assert.True(bridge.Program.WaitForExit(15000), "the program did not end with BTStackServer");
            Assert.Equal(0, bridge.Program.ExitCode);
        }

        [Fact]
        public void ConnectsAndEndsWhenTheStackServerEnds()
        {
            using (Bridge bridge = Bridge.Start())
            {
                // Output holds everything since start, including what came before Start's own
                // marker answer, so the client lookup and the directory query must be the very
                // first two lines.
                Assert.Equal(new[] { "lync> GetClient()", "directory> FindOne(sAMAccountName=alice)" }, bridge.Output.Take(2));
                Assert.Contains("headset< GetNetStatus: netStatus=1", bridge.Do("headset GetNetStatus"));
                AssertEndsWithExit(bridge);
            }
        }

        [Fact]
        public void ExitsWhenAnotherCopyIsRunning()
        {
            using (Bridge bridge = Bridge.Start())
            {
                // Both copies run under the same process name, so the second must exit without
                // printing anything. The Do afterwards shows the first copy still serves the
                // headset.
                Process second = bridge.StartAnother();
                Assert.True(second.WaitForExit(15000), "the second copy kept running");
                Assert.Equal("", second.StandardOutput.ReadToEnd());
                Assert.Contains("headset< GetNetStatus: netStatus=1", bridge.Do("headset GetNetStatus"));
            }
        }

        [Theory]
        [InlineData(false, true)]
        [InlineData(true, false)]
        public void ExitsWithoutTheStackServerOrTheLyncClient(bool stackServer, bool lync)
        {
            // With one placeholder missing, Start does not wait for a headset answer. The program
            // must then exit with 0 before it ever asks for the Lync client.
            using (Bridge bridge = Bridge.Start(stackServer, lync))
            {
                Assert.True(bridge.Program.WaitForExit(15000), "the program kept running");
                Assert.Equal(0, bridge.Program.ExitCode);
                Assert.DoesNotContain("lync> GetClient()", bridge.Output);
            }
        }

        [Fact]
        public void TellsTheHeadsetAndEndsWhenTheLyncClientEnds()
        {
            using (Bridge bridge = Bridge.Start())
            {
                // Ending the client must reach the headset as exactly these two notifications
                // before the program exits.
                bridge.End("communicator");
                Assert.True(bridge.Program.WaitForExit(15000), "the program did not end with the Lync client");
                Assert.Equal(new[] { "headset> NetworkService(0)", "headset> NumberCallsChanged(0, 0, 0, 0)" }, Headset(bridge.Output));
            }
        }

        [Fact]
        public void TracesExchangeRequestsThroughItsTrace()
        {
            // With trace on, the program's registry reads come from the run folder's debug key and
            // trace output goes to standard output, so the Exchange lines show up in Output.
            using (Bridge bridge = Bridge.Start(trace: true))
            {
                List<string> lines = bridge.Output;
                Assert.Contains("BTWLyncIntf: EWS EwsRequest: <GetUserSettingsRequest Mailbox=\"alice@evritra.example\" />", lines);
                Assert.Contains("BTWLyncIntf: FindFolderByName() found Microsoft.OCS.Voice.Local.Missed Conversations", lines);
            }
        }

        [Fact]
        public void AnswersAnIncomingCall()
        {
            using (Bridge bridge = Bridge.Start())
            {
                // An incoming call must produce exactly these two headset notifications, with an
                // empty caller string.
                Assert.Equal(new[] { "headset> IncomingPhoneCall(\"\")", "headset> NumberCallsChanged(0, 0, 1, 0)" }, Headset(bridge.Do("lync incoming " + Carol)));
                List<string> lines = bridge.Do("headset AcceptPhone");
                Assert.Contains("lync> BeginConnect(c1 " + Carol + ")", lines);
                // Distinct allows a notification to repeat while the call connects; only which
                // ones arrive, and in what order they first appear, is pinned.
                Assert.Equal(new[] { "headset> PhoneCallStatus(6)", "headset> NumberCallsChanged(1, 0, 0, 0)" }, Headset(lines).Distinct());
            }
        }

        [Fact]
        public void DialsANumber()
        {
            using (Bridge bridge = Bridge.Start())
            {
                // A dialed number is first looked up. The contact found is added to a new
                // conversation c1, and connecting starts. The far side's answer then moves the
                // headset to the next status and counts.
                List<string> lines = bridge.Do("headset Call +15550101");
                Assert.Contains("lync> BeginLookup(\"+15550101\")", lines);
                Assert.Contains("lync> AddParticipant(c1, \"" + Bob + "\")", lines);
                Assert.Contains("lync> BeginConnect(c1 " + Bob + ")", lines);
                Assert.Equal(new[] { "headset> PhoneCallStatus(1)", "headset> NumberCallsChanged(0, 0, 0, 1)" }, Headset(lines).Distinct());
                Assert.Equal(new[] { "headset> PhoneCallStatus(2)", "headset> NumberCallsChanged(1, 0, 0, 0)" }, Headset(bridge.Do("lync answer " + Bob)).Distinct());
            }
        }

        [Fact]
        public void RedialsTheLastDialedContactAndReportsItAsARedial()
        {
            using (Bridge bridge = Bridge.Start())
            {
                // A dial with no number looks up the Bob address without its sip: prefix. It
                // reports status 4 where a dial with a number reports 1.
                List<string> lines = bridge.Do("headset Call", "lync answer " + Bob, "lync hangup " + Bob);
                Assert.Contains("lync> BeginLookup(\"bob@evritra.example\")", lines);
                // Only status lines are kept, and duplicates are dropped in first-seen order.
                // After the redial's status come the answer's and the hang-up's.
                Assert.Equal(new[] { "headset> PhoneCallStatus(4)", "headset> PhoneCallStatus(2)", "headset> PhoneCallStatus(5)" }, Headset(lines).Where(l => l.Contains("PhoneCallStatus")).Distinct());

                // A dial with a number afterwards is no redial.
                Assert.Contains("headset> PhoneCallStatus(1)", bridge.Do("headset Call " + Carol));
            }
        }

        [Fact]
        public void HangsUpAllCalls()
        {
            using (Bridge bridge = Bridge.Start())
            {
                // Two calls: c1 from the Carol address is accepted, then c2 to the Bob number is
                // dialed and answered. Both must end in the client, and the zero counts must be
                // the last headset line.
                bridge.Do("lync incoming " + Carol, "headset AcceptPhone", "headset Call +15550101", "lync answer " + Bob);
                List<string> lines = bridge.Do("headset DisconnectAllCalls");
                Assert.Contains("lync> End(c1 " + Carol + ")", lines);
                Assert.Contains("lync> End(c2 " + Bob + ")", lines);
                Assert.Contains("headset> PhoneCallStatus(7)", lines);
                Assert.Contains("headset> PhoneCallStatus(3)", lines);
                Assert.Equal("headset> NumberCallsChanged(0, 0, 0, 0)", Headset(lines).Last());
            }
        }

        [Fact]
        public void SendsDtmfTonesIntoTheConnectedCall()
        {
            using (Bridge bridge = Bridge.Start())
            {
                bridge.Do("lync incoming " + Carol, "headset AcceptPhone");
                // The headset passes the tone as a number; the client must receive it as the
                // one-character string shown, on the connected call c1.
                Assert.Contains("lync> BeginSendDtmf(c1 " + Carol + ", \"1\")", bridge.Do("headset SendDTMF 49"));
            }
        }

        [Fact]
        public void ChldZeroReleasesTheHeldCall()
        {
            using (Bridge bridge = Bridge.Start())
            {
                // Holding the only active call must report one call that is both counted and held.
                // Then 0 must end that held call, c1, and clear all counts.
                Assert.Contains("headset> NumberCallsChanged(1, 1, 0, 0)", bridge.Do("headset Call +15550101", "lync answer " + Bob, "headset SetCallHold 2"));
                List<string> lines = bridge.Do("headset SetCallHold 0");
                Assert.Contains("lync> End(c1 " + Bob + ")", lines);
                Assert.Equal("headset> NumberCallsChanged(0, 0, 0, 0)", Headset(lines).Last());
            }
        }

        [Fact]
        public void ChldOneEndsTheActiveCallAndTakesTheWaitingOne()
        {
            using (Bridge bridge = Bridge.Start())
            {
                bridge.Do("headset Call +15550101", "lync answer " + Bob, "lync incoming " + Carol);
                // The Carol call waits while c1 is active. Option 1 must end c1 and connect c2 and
                // leave one active call.
                List<string> lines = bridge.Do("headset SetCallHold 1");
                Assert.Contains("lync> End(c1 " + Bob + ")", lines);
                Assert.Contains("lync> BeginConnect(c2 " + Carol + ")", lines);
                Assert.Contains("headset> PhoneCallStatus(6)", lines);
                Assert.Equal("headset> NumberCallsChanged(1, 0, 0, 0)", Headset(lines).Last());
            }
        }

        [Fact]
        public void ChldTwoHoldsTheActiveCallAndTakesTheWaitingOne()
        {
            using (Bridge bridge = Bridge.Start())
            {
                bridge.Do("headset Call +15550101", "lync answer " + Bob, "lync incoming " + Carol);
                // Option 2 must put c1 on hold rather than end it, connect c2, and leave two calls
                // with one held.
                List<string> lines = bridge.Do("headset SetCallHold 2");
                Assert.Contains("lync> BeginHold(c1 " + Bob + ")", lines);
                Assert.Contains("lync> BeginConnect(c2 " + Carol + ")", lines);
                Assert.Equal("headset> NumberCallsChanged(2, 1, 0, 0)", Headset(lines).Last());
            }
        }

        [Fact]
        public void ChldThreeJoinsTheHeldCallToTheActiveOne()
        {
            using (Bridge bridge = Bridge.Start())
            {
                bridge.Do("headset Call +15550101", "lync answer " + Bob, "lync incoming " + Carol, "headset SetCallHold 2");
                // Joining merges the held c1 into the active c2. Afterwards the call list must
                // hold one entry, for the Carol address.
                Assert.Contains("lync> BeginMerge(c2 " + Carol + ", c1 " + Bob + ", AudioVideo)", bridge.Do("headset SetCallHold 3"));
                Assert.Contains("headset< GetCurrentCalls: curCallList=1", bridge.Do("headset GetCurrentCalls"));
                // CurrentCallsInfo lines come apart from the answer and may follow the marker.
                // WaitFor waits for them and counts across the whole output, not only since the
                // last Do.
                Assert.Equal(new[] { "headset> CurrentCallsInfo(1, 0, 0, 1, 0, \"" + Carol + "\")" }, bridge.WaitFor("headset> CurrentCallsInfo", 1));
            }
        }

        [Fact]
        public void ChldFourTransfersTheHeldCallToTheActiveOne()
        {
            using (Bridge bridge = Bridge.Start())
            {
                // Here c1 is the accepted and held Carol call and c2 the answered Bob call. The
                // merge therefore names c2 first, and c2 must then end, leaving no calls on the
                // headset.
                bridge.Do("lync incoming " + Carol, "headset AcceptPhone", "headset SetCallHold 2", "headset Call +15550101", "lync answer " + Bob);
                List<string> lines = bridge.Do("headset SetCallHold 4");
                Assert.Contains("lync> BeginMerge(c2 " + Bob + ", c1 " + Carol + ", AudioVideo)", lines);
                Assert.Contains("lync> End(c2 " + Bob + ")", lines);
                Assert.Equal("headset> NumberCallsChanged(0, 0, 0, 0)", Headset(lines).Last());
            }
        }

        [Fact]
        public void AnswersSubscriberNumberNetworkStatusAndOperator()
        {
            using (Bridge bridge = Bridge.Start())
            {
                List<string> lines = bridge.Do("headset GetSubscriberNumber", "headset GetNetStatus");
                Assert.Contains("headset< GetSubscriberNumber: subNumber=\"sip:alice@evritra.example\"", lines);
                Assert.Contains("headset< GetNetStatus: netStatus=1", lines);
                Assert.Contains("headset< GetNetworkOperator: PLMN=\"Microsoft Lync\"", lines);

                // After sign-out the subscriber number must be empty and the network status 0,
                // while the client keeps running.
                lines = bridge.Do("lync signout", "headset GetSubscriberNumber", "headset GetNetStatus");
                Assert.Contains("headset< GetSubscriberNumber: subNumber=\"\"", lines);
                Assert.Contains("headset< GetNetStatus: netStatus=0", lines);
            }
        }

        [Fact]
        public void ListsTheCurrentCalls()
        {
            using (Bridge bridge = Bridge.Start())
            {
                bridge.Do("lync incoming " + Carol, "headset AcceptPhone", "headset SetCallHold 2", "headset Call +15550101", "lync answer " + Bob);
                // Same setup as the transfer test: the list must give the held Carol call first
                // and the active Bob call second.
                Assert.Contains("headset< GetCurrentCalls: curCallList=2", bridge.Do("headset GetCurrentCalls"));
                Assert.Equal(new[] { "headset> CurrentCallsInfo(1, 1, 0, 0, 0, \"" + Carol + "\")", "headset> CurrentCallsInfo(2, 0, 1, 0, 0, \"" + Bob + "\")" },
                    bridge.WaitFor("headset> CurrentCallsInfo", 2));
            }
        }

        [Fact]
        public void SendsThePhoneBookCountAndContacts()
        {
            using (Bridge bridge = Bridge.Start())
            {
                // Asking for the count with type 1 and then the contacts must give the three
                // directory entries. Their ContactInfo lines come after the answer, hence WaitFor.
                List<string> lines = bridge.Do("headset GetPhoneBookCount 1", "headset GetPhoneBookContacts");
                Assert.Contains("headset< GetPhoneBookCount: Count=3", lines);
                Assert.Contains("headset< GetPhoneBookContacts: startFinish=3", lines);
                Assert.Equal(new[]
                {
                    "headset> ContactInfo(\"sip:bob@evritra.example\", \"Bob Builder\", \"+1 555 0102\", \"\", \"Bob Builder\", \"+1 555 0101\", \"\", \"+1 555 0102\", \"\")",
                    "headset> ContactInfo(\"sip:carol@evritra.example\", \"Carol Singer\", \"+1 555 0201\", \"\", \"Carol Singer\", \"\", \"+1 555 0201\", \"\", \"\")",
                    "headset> ContactInfo(\"sip:dave@evritra.example\", \"Dave Driver\", \"sip:dave@evritra.example\", \"\", \"Dave Driver\", \"\", \"\", \"\", \"\")",
                }, bridge.WaitFor("headset> ContactInfo", 3));
            }
        }

        /// <summary>
        /// Each log type must select two entries from the default mailbox data and send them newest
        /// first, as the first and second expected strings give.
        /// </summary>
        [Theory]
        [InlineData(2, "\"CONV-0006\", 46148, \"carol@evritra.example\", \"Carol Singer\"", "\"CONV-0003\", 46145, \"dave@evritra.example\", \"Dave Driver\"")]
        [InlineData(4, "\"CONV-0005\", 46147, \"carol@evritra.example\", \"Carol Singer\"", "\"CONV-0001\", 46143, \"bob@evritra.example\", \"Bob Builder\"")]
        [InlineData(8, "\"CONV-0004\", 46146, \"bob@evritra.example\", \"Bob Builder\"", "\"CONV-0002\", 46144, \"dave@evritra.example\", \"Dave Driver\"")]
        public void SendsTheCallLogCountAndLogs(int logType, string newest, string oldest)
        {
            using (Bridge bridge = Bridge.Start())
            {
                List<string> lines = bridge.Do("headset GetPhoneBookCount " + logType, "headset GetPhoneBookLogs " + logType);
                Assert.Contains("headset< GetPhoneBookCount: Count=2", lines);
                Assert.Contains("headset< GetPhoneBookLogs: logCount=2", lines);
                List<string> logs = bridge.WaitFor("headset> CallLogInfo", 2);
                Assert.Equal(new[] { "headset> CallLogInfo(" + newest + ")", "headset> CallLogInfo(" + oldest + ")" }, logs);
            }
        }

        [Fact]
        public void SendsCallLogsWhoseFarPartyHasNoNameOrIsTheUser()
        {
            // A mailbox with three voice items and an empty missed folder. The far party is
            // sometimes only the user, and sometimes has no name.
            const string mailbox = @"<mailboxes><mailbox address=""alice@evritra.example"">
                <folder name=""Microsoft.OCS.Voice.Local.Conversation History"">
                  <item class=""IPM.Note.Microsoft.Conversation.Voice"" received=""2026-05-01T09:00:00"" conversation=""CONV-0001"">
                    <from address=""erin@evritra.example"" /><to address=""alice@evritra.example"" name=""Alice Example"" /></item>
                  <item class=""IPM.Note.Microsoft.Conversation.Voice"" received=""2026-05-02T09:00:00"" conversation=""CONV-0002"">
                    <from address=""alice@evritra.example"" name=""Alice Example"" /><to address=""erin@evritra.example"" /></item>
                  <item class=""IPM.Note.Microsoft.Conversation.Voice"" received=""2026-05-03T09:00:00"" conversation=""CONV-0003"">
                    <from address=""alice@evritra.example"" name=""Alice Example"" /><to address=""alice@evritra.example"" name=""Alice Example"" /></item>
                </folder>
                <folder name=""Microsoft.OCS.Voice.Local.Missed Conversations"" /></mailbox></mailboxes>";
            using (Bridge bridge = Bridge.Start(mailbox: mailbox))
            {
                // When both ends are the user, the address and the name must both be empty.
                // Otherwise the far party's address is sent with an empty name. The order is again
                // newest first.
                Assert.Contains("headset< GetPhoneBookLogs: logCount=3", bridge.Do("headset GetPhoneBookLogs 12"));
                Assert.Equal(new[]
                {
                    "headset> CallLogInfo(\"CONV-0003\", 46145, \"\", \"\")",
                    "headset> CallLogInfo(\"CONV-0002\", 46144, \"erin@evritra.example\", \"\")",
                    "headset> CallLogInfo(\"CONV-0001\", 46143, \"erin@evritra.example\", \"\")",
                }, bridge.WaitFor("headset> CallLogInfo", 3));
            }
        }

        [Fact]
        public void CountsWhileEarlierLogsAreStillBeingSent()
        {
            using (Bridge bridge = Bridge.Start())
            {
                // Each round starts sending logs and asks for a count at once, while logs from
                // earlier rounds may still be in flight. The count must stay 2 every time.
                for (int i = 0; i < 3; i++)
                    Assert.Contains("headset< GetPhoneBookCount: Count=2", bridge.Do("headset GetPhoneBookLogs 14", "headset GetPhoneBookCount 2"));
            }
        }

        [Fact]
        public void ReportsEachStateOfADialedCallOnce()
        {
            using (Bridge bridge = Bridge.Start())
            {
                // No Distinct here: dialing, answering and hanging up must each report their
                // status exactly once.
                List<string> lines = Headset(bridge.Do("headset Call +15550101", "lync answer " + Bob, "lync hangup " + Bob));
                Assert.Equal(new[] { "headset> PhoneCallStatus(1)", "headset> PhoneCallStatus(2)", "headset> PhoneCallStatus(3)" }, lines.Where(l => l.Contains("PhoneCallStatus")));
            }
        }

        [Fact]
        public void SignsInBeforeTheHeadsetIsSetUp()
        {
            // With ready set to false, Start returns at once. Until waits only for the directory
            // query, so sign-in arrives before the headset is set up and must not make the client
            // report a failure.
            using (Bridge bridge = Bridge.Start(ready: false))
            {
                bridge.Until("directory> FindOne(sAMAccountName=alice)");
                List<string> lines = bridge.Do("lync signin", "headset GetNetStatus");
                Assert.DoesNotContain(lines, l => l.StartsWith("lync< failed"));
                Assert.Contains("headset< GetNetStatus: netStatus=1", lines);
            }
        }

        [Fact]
        public void TellsTheHeadsetOfSignInAndSignOut()
        {
            using (Bridge bridge = Bridge.Start())
            {
                // Sign-out must reset the headset with two notifications, and sign-in must send
                // only the network notification.
                Assert.Equal(new[] { "headset> NetworkService(0)", "headset> NumberCallsChanged(0, 0, 0, 0)" }, Headset(bridge.Do("lync signout")));
                Assert.Equal(new[] { "headset> NetworkService(1)" }, Headset(bridge.Do("lync signin")));
            }
        }

        [Fact]
        public void TellsTheHeadsetWhenTheFarEndEndsARingingCall()
        {
            using (Bridge bridge = Bridge.Start())
            {
                bridge.Do("lync incoming " + Carol);
                // When the far end hangs up while the call still rings, the headset must first get
                // status 7 and last get zero counts.
                List<string> lines = Headset(bridge.Do("lync hangup " + Carol));
                Assert.Equal("headset> PhoneCallStatus(7)", lines.First());
                Assert.Equal("headset> NumberCallsChanged(0, 0, 0, 0)", lines.Last());
            }
        }
    }
}
