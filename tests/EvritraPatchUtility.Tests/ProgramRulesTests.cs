/*
 * Unit tests for the patch utility's argument parsing, manifest matching, signing and resource
 * loading, run in-process against its classes. Each test instance gets a fresh temporary folder.
 * The constructor creates it and Dispose deletes it with its contents. Write and Sign put
 * manifests built by Manifests into that folder. Tests that read a manifest first set
 * ConfigManager.UpdateMode to that manifest's kind. The update test also checks that GetPatchInfo
 * changes ConfigManager settings.
 */
using System;
using System.IO;
using Evritra.EvritraPatchUtility;
using Evritra.EvritraPatchUtility.Core;
using Evritra.EvritraPatchUtility.Engine;
using Evritra.EvritraPatchUtility.GarteniaEnvironment;
using Evritra.EvritraPatchUtility.Gui.MessageBoxes;
using Xunit;

namespace EvritraPatchUtility.Tests
{
    /// <summary>
    /// The rules the flows rest on, through the program's own classes. ConfigManager is static, so
    /// these tests share one class and run one after another.
    /// </summary>
    public class ProgramRulesTests : IDisposable
    {
        /// <summary>
        /// One argument per crash field, in the order CrashInfo reports them. The Crash helper
        /// swaps a single entry, matched by the text before '='.
        /// </summary>
        private static readonly string[] CrashArgs =
        {
            "-appname=demo.exe", "-appversion=1.0.0.0", "-applinkdate=0x4A5B6C7D", "-modulename=demo.dll",
            "-moduleversion=2.0.0.0", "-modulelinkdate=0x1", "-offset=0x00001234", "-errorcode=0xc0000005",
        };

        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own GUID-named folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "epu-rules-" + Guid.NewGuid().ToString("N"));

        public ProgramRulesTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void ParameterParserReadsEverySwitchForm()
        {
            // Covers each switch form: -key=value, --key value, /key value, a bare switch, and a
            // single-quoted value with a space. Keys match without regard to case. Because -tvt
            // and -TVT are both given and AC is expected, the first value is kept. A leading token
            // with no switch prefix is ignored, and absent keys read as null.
            ParameterParser parser = new ParameterParser(new[]
            {
                "stray", "-tvt=AC", "-TVT=PM", "--Title", "Evritra Patch", "/calltype", "MANUAL", "-quiet",
                "-q='x y'", "-flag",
            });

            Assert.Equal("AC", parser["tvt"]);
            Assert.Equal("Evritra Patch", parser["title"]);
            Assert.Equal("MANUAL", parser["CallType"]);
            // A switch followed by another switch, or by the end of the list, reads as "true".
            Assert.Equal("true", parser["quiet"]);
            Assert.Equal("x y", parser["q"]);
            Assert.Equal("true", parser["flag"]);
            Assert.Null(parser["stray"]);
            Assert.Null(parser["manifest"]);
        }

        [Fact]
        public void SavedCommandLineIsSplitWithTheShellRules()
        {
            // The string is one saved command line whose first quoted token is the program path.
            // In -icon the line holds C:\x, two backslashes, a quote and y. Under the shell's
            // splitting rules, the two backslashes before a quote become one and the quote is
            // dropped, giving C:\x\y.
            ParameterParser parser = ParameterParser.GetParserFromCommandLine(
                "\"C:\\Program Files\\Evritra\\EvritraPatchUtility.exe\" -calltype=AUTO -title=\"Evritra Patch\" -manifest a.xml -icon=C:\\x\\\\\"y");

            Assert.Equal("AUTO", parser["calltype"]);
            Assert.Equal("Evritra Patch", parser["title"]);
            Assert.Equal("a.xml", parser["manifest"]);
            Assert.Equal("C:\\x\\y", parser["icon"]);
        }

        [Fact]
        public void CrashInformationNeedsEightFieldsWithHexValues()
        {
            CrashInformation info = CrashInformation.GetCrashInfoFromParameterParser(new ParameterParser(CrashArgs));
            // Every field is upper-cased, hex prefix included, so 0x1 is stored as 0X1.
            Assert.Equal(new[] { "DEMO.EXE", "1.0.0.0", "0X4A5B6C7D", "DEMO.DLL", "2.0.0.0", "0X1", "0X00001234", "0XC0000005" }, info.CrashInfo);

            // Each of these throws ArgumentException: a hex field without the 0x prefix, a non-hex
            // digit, a switch with no value, and a set with only one of the eight fields.
            Assert.Throws<ArgumentException>(() => Crash("-applinkdate=4A5B6C7D"));
            Assert.Throws<ArgumentException>(() => Crash("-offset=0xZZ"));
            Assert.Throws<ArgumentException>(() => Crash("-appname"));
            Assert.Throws<ArgumentException>(() => CrashInformation.GetCrashInfoFromParameterParser(new ParameterParser(new[] { "-appname=demo.exe" })));
        }

        [Fact]
        public void UpdateInformationNeedsFourVersionParts()
        {
            // The leading space is trimmed, and ToString gives the parts upper-cased and joined
            // with dashes.
            UpdateInformation info = UpdateInformation.GetUpdateInfoFromParameterParser(new ParameterParser(new[] { "-appversion= evritra-hw1-fw1-d1" }));
            Assert.Equal("EVRITRA-HW1-FW1-D1", info.ToString());

            // Only four non-empty dash-separated parts are accepted. Three parts, five parts, or
            // an empty second part all throw.
            Assert.Throws<ArgumentException>(() => Update("a-b-c"));
            Assert.Throws<ArgumentException>(() => Update("a-b-c-d-e"));
            Assert.Throws<ArgumentException>(() => Update("a--c-d"));
        }

        [Fact]
        public void CrashManifestGivesTheFirstPatchWithAMatchingEvent()
        {
            ConfigManager.UpdateMode = UpdateModeEnum.WERPatch;
            string manifest = Write("AC.manifest.xml", Manifests.Patch("Other fix", Manifests.Event("other.exe", "1.0.0.0"), "other.exe", "Setup.exe 0")
                + Manifests.Patch("Demo fix", Manifests.Event("other.exe", "1.0.0.0") + Manifests.Event("DEMO.EXE", "9.9", ignoreAppVer: true),
                    "fix.exe", "\"Setup.exe\" 0 /quiet", ret: "0,3010", reboot: true, applicability: "ApplicabilityCheck.exe /etc"));
            ManifestParser parser = new ManifestParser(manifest);

            PatchInfo info = parser.GetPatchInfo(CrashInformation.GetCrashInfoFromParameterParser(new ParameterParser(CrashArgs)));

            Assert.Equal("Demo fix", info.Description);
            Assert.Equal("fix.exe", info.CabFilePath);
            // The quoted program name is split off and the arguments keep their leading space. The
            // unquoted applicability command's arguments have none.
            Assert.Equal("Setup.exe", info.InstallCommand.FileName);
            Assert.Equal(" 0 /quiet", info.InstallCommand.Arguments);
            Assert.Equal(new[] { 0, 3010 }, info.InstallCommand.ExpectedReturnCodes);
            // No retFailure attribute was written, so -100 comes from the parser's default.
            Assert.Equal(new[] { -100 }, info.InstallCommand.ExpectedFailureReturnCodes);
            Assert.Equal("/etc", info.ApplicabilityCommand.Arguments);
            Assert.True(info.NeedReboot);
            Assert.Null(info.Platform);

            // The same crash with a different offset matches no event and gives null.
            Assert.Null(parser.GetPatchInfo(new CrashInformation(new[] { "demo.exe", "1.0.0.0", "0x4A5B6C7D", "demo.dll", "2.0.0.0", "0x1", "0x9999", "0xc0000005" })));
        }

        [Fact]
        public void UpdateManifestGivesTheUpdateForTheDeviceVersion()
        {
            ConfigManager.UpdateMode = UpdateModeEnum.UpdatePatch;
            // Severity is written in lower case and reboot as ForceReboot. The first update's
            // version differs, so only the second can match.
            string manifest = Write("updates.xml", Manifests.Update("OTHER-HW-FW-D", "Recommended", false, "false")
                + Manifests.Update("EVRITRA-HW1-FW1-D1", "critical", true, "ForceReboot", test: true, retFailure: "1603,1618"));
            ManifestParser parser = new ManifestParser(manifest);

            PatchInfo info = parser.GetPatchInfo(new UpdateInformation(new[] { "evritra", "hw1", "fw1", "d1" }));

            // Besides returning the update, GetPatchInfo sets ConfigManager: the current
            // notification method becomes the critical one, and CustomMode and RebootType follow
            // the matched update.
            Assert.Equal(SeverityLevelEnum.CRITICAL, info.Severity);
            Assert.Equal(ConfigManager.NotificationMethodForCritical, ConfigManager.CurNotificationMethod);
            Assert.True(info.CustomMode);
            Assert.True(ConfigManager.CustomMode);
            Assert.Equal(RebootTypeForCustomModeEnum.FORCEREBOOT, ConfigManager.RebootType);
            Assert.True(info.Test);
            Assert.Equal(new[] { 1603, 1618 }, info.InstallCommand.ExpectedFailureReturnCodes);

            // A device version that differs in one part finds nothing.
            Assert.Null(parser.GetPatchInfo(new UpdateInformation(new[] { "evritra", "hw2", "fw1", "d1" })));
        }

        [Fact]
        public void SelfUpdatorIsOfferedOnlyWhenNewerThanThisBuild()
        {
            ConfigManager.UpdateMode = UpdateModeEnum.UpdatePatch;
            string newer = Write("newer.xml", Manifests.SelfUpdator("999.0.0.0") + Manifests.Update("EVRITRA-HW1-FW1-D1", "Critical", false, "false"));
            string older = Write("older.xml", Manifests.SelfUpdator("0.0.0.1") + Manifests.Update("EVRITRA-HW1-FW1-D1", "Critical", false, "false"));

            PatchInfo info = new ManifestParser(newer).GetSelfUpdator();
            Assert.Equal("update.exe", info.CabFilePath);
            Assert.Equal("Setup.exe", info.InstallCommand.FileName);
            Assert.Null(new ManifestParser(older).GetSelfUpdator());
        }

        [Fact]
        public void CommandsKeepAllTheirArgumentsQuotedOrNot()
        {
            ConfigManager.UpdateMode = UpdateModeEnum.UpdatePatch;
            // Three install commands cover an unquoted self-update, a quoted program name, and an
            // unquoted name with a quoted argument that contains a space.
            string manifest = Write("commands.xml", Manifests.SelfUpdator("999.0.0.0").Replace("Setup.exe 0", "Setup.exe 0 /norestart")
                + Manifests.Update("EVRITRA-HW1-FW1-D1", "Critical", false, "false", install: "\"Setup.exe\" 0 /quiet \"/log:a b\"",
                    applicability: "ApplicabilityCheck.exe \"/a b\" /x")
                + Manifests.Update("EVRITRA-HW2-FW1-D1", "Critical", false, "false", install: "Setup.exe 0 /quiet \"/log:a b\""));
            ManifestParser parser = new ManifestParser(manifest);

            Command selfUpdate = parser.GetSelfUpdator().InstallCommand;
            PatchInfo quoted = parser.GetPatchInfo(new UpdateInformation(new[] { "evritra", "hw1", "fw1", "d1" }));
            PatchInfo unquoted = parser.GetPatchInfo(new UpdateInformation(new[] { "evritra", "hw2", "fw1", "d1" }));

            // An unquoted program name leaves the arguments without a leading space. A quoted name
            // leaves the space in, as in the crash test.
            Assert.Equal("0 /norestart", selfUpdate.Arguments);
            Assert.Equal("ApplicabilityCheck.exe", quoted.ApplicabilityCommand.FileName);
            Assert.Equal("\"/a b\" /x", quoted.ApplicabilityCommand.Arguments);
            Assert.Equal("Setup.exe", quoted.InstallCommand.FileName);
            Assert.Equal(" 0 /quiet \"/log:a b\"", quoted.InstallCommand.Arguments);
            Assert.Equal("Setup.exe", unquoted.InstallCommand.FileName);
            Assert.Equal("0 /quiet \"/log:a b\"", unquoted.InstallCommand.Arguments);
        }

        [Fact]
        public void EventIDsDifferWhenTheFieldsDiffer()
        {
            // Splitting the same characters differently and changing one accented letter must each
            // change the ID, so field boundaries and non-ASCII characters both count.
            Assert.NotEqual(EventIDGenerator.ComputeEventID(new[] { "AB", "C" }), EventIDGenerator.ComputeEventID(new[] { "A", "BC" }));
            Assert.NotEqual(EventIDGenerator.ComputeEventID(new[] { "d\u00e9mo.exe" }), EventIDGenerator.ComputeEventID(new[] { "d\u00e8mo.exe" }));
        }

        [Fact]
        public void SignatureAndSchemaChecksRejectTamperedAndMalformedManifests()
        {
            // Each manifest kind is checked against its own schema plus the signature schema.
            string[] werSchemas = { Paths.Utility("Manifest.xsd"), Paths.Utility("ManifestSignature.xsd") };
            string[] updateSchemas = { Paths.Utility("ManifestForUpdate.xsd"), Paths.Utility("ManifestSignature.xsd") };
            string wer = Sign("wer.xml", Manifests.Patch("Demo fix", Manifests.Event("demo.exe", "1.0.0.0"), "fix.exe", "Setup.exe 0"));
            string update = Sign("update.xml", Manifests.SelfUpdator("3.0.0.0") + Manifests.Update("EVRITRA-HW1-FW1-D1", "Critical", false, "false"));

            Assert.True(XmlValidator.VerifySignature(Paths.PublicKey, wer));
            Assert.True(XmlValidator.VerifySchema(werSchemas, wer));
            Assert.True(XmlValidator.VerifySignature(Paths.PublicKey, update));
            Assert.True(XmlValidator.VerifySchema(updateSchemas, update));

            // The text is edited after signing, so the signature no longer verifies.
            File.WriteAllText(update, File.ReadAllText(update).Replace("EVRITRA-HW1-FW1-D1", "EVRITRA-HW2-FW1-D1"));
            Assert.False(XmlValidator.VerifySignature(Paths.PublicKey, update));

            // The bad Size is written before signing, so the signature still holds and only the
            // schema check fails. A WER manifest also fails the update schemas.
            string malformed = Sign("malformed.xml", Manifests.Patch("Demo fix", Manifests.Event("demo.exe", "1.0.0.0"), "fix.exe", "Setup.exe 0").Replace("<Size>20480</Size>", "<Size>big</Size>"));
            Assert.True(XmlValidator.VerifySignature(Paths.PublicKey, malformed));
            Assert.False(XmlValidator.VerifySchema(werSchemas, malformed));
            Assert.False(XmlValidator.VerifySchema(updateSchemas, wer));
        }

        [Fact]
        public void EveryScreenAndMessageBoxLoadsItsResources()
        {
            ConfigManager.UpdateMode = UpdateModeEnum.UpdatePatch;
            // The indexer is asked for each screen name that the flow tests wait on.
            ChildFormCollection screens = new ChildFormCollection();
            foreach (string name in new[] { "PRENOTIFICATION", "SEARCH", "NOTIFICATION", "DOWNLOAD", "INSTALL", "RESULTSUCCESS", "RESULTFAIL", "RESULTFAILFORUPDATE" })
            {
                Assert.NotNull(screens[name]);
            }
            // Each message box is only constructed and disposed; the test passes if none throws.
            new DownloadFailMessageBox().Dispose();
            new InstallFailMessageBox().Dispose();
            new LimitUserMessageBox().Dispose();
            new NoPatchFoundMessageBox().Dispose();
            new SearchConnectionFailMessageBox().Dispose();
            // The expected text is the English string, so the test relies on the resource lookup
            // resolving to English on the machine running it.
            Assert.Equal("No update was found.", Evritra.EvritraPatchUtility.Resx.Resource.IDS_NOUPDATEFOUND);
        }

        private static CrashInformation Crash(string replacement)
        {
            // The name is the text before the first '='. With no '=' the whole argument is the
            // name, so "-appname" replaces -appname=demo.exe.
            string name = replacement.Split('=')[0];
            string[] args = Array.ConvertAll(CrashArgs, a => a.Split('=')[0] == name ? replacement : a);
            return CrashInformation.GetCrashInfoFromParameterParser(new ParameterParser(args));
        }

        private static UpdateInformation Update(string version)
        {
            // Only -appversion is passed, so each case differs only in the version string.
            return UpdateInformation.GetUpdateInfoFromParameterParser(new ParameterParser(new[] { "-appversion=" + version }));
        }

        private string Write(string name, string body)
        {
            // The body is wrapped with Manifests.Document before writing, so callers pass only
            // top-level elements.
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, Manifests.Document(body));
            return path;
        }

        private string Sign(string name, string body)
        {
            string path = Write(name, body);
            // Signs the file in place, using the same path as source and destination, with the
            // server's private key. The tests verify it with the public key from the utility
            // folder.
            ManifestSigner.Sign(Paths.PrivateKey, path, path);
            return path;
        }
    }
}
