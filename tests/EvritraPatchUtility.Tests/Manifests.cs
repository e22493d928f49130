/*
 * Builds manifest XML text for the tests by joining strings. Document wraps a body in the XML
 * declaration and the Manifest root. Patch, Update and SelfUpdator each give one top-level element
 * for that body, and Patch takes Event strings as its Fixes. Common and Commands supply the parts
 * Patch and Update share, so their element order is the order the parser reads. Values are
 * inserted without escaping, so callers pass text that is already valid XML content.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace EvritraPatchUtility.Tests
{
    /// <summary>
    /// Manifest text in the order ManifestParser reads it, one element per line.
    /// </summary>
    internal static class Manifests
    {
        public static string Document(string body)
        {
            // Every builder here ends its text with a newline, so a body can be several of their
            // results joined directly.
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Manifest>\n" + body + "</Manifest>\n";
        }

        /// <summary>
        /// An event for a crash in demo.dll that the crash arguments of the tests describe.
        /// </summary>
        public static string Event(string appName, string appVer, bool ignoreAppVer = false)
        {
            return "      <Event>\n        <AppName>" + appName + "</AppName>\n        <AppVer" + (ignoreAppVer ? " ignore=\"true\"" : "") + ">" + appVer + "</AppVer>\n"
                + "        <AppLinkDate>0x4A5B6C7D</AppLinkDate>\n        <ModName>demo.dll</ModName>\n        <ModVer>2.0.0.0</ModVer>\n"
                + "        <ModLinkDate>0x1</ModLinkDate>\n        <Offset>0x00001234</Offset>\n        <ErrorCode>0xC0000005</ErrorCode>\n      </Event>\n";
        }

        public static string Patch(string description, string events, string path, string install, string ret = null, string retFailure = null,
            bool reboot = false, string applicability = null)
        {
            // Fixes comes first, then the shared fields with Path, then the commands and Reboot;
            // reboot is written as the literal true or false.
            return "  <Patch>\n    <Fixes>\n" + events + "    </Fixes>\n" + Common(description, path)
                + Commands(applicability, install, ret, retFailure) + "    <Reboot>" + (reboot ? "true" : "false") + "</Reboot>\n  </Patch>\n";
        }

        public static string Update(string version, string severity, bool custom, string reboot, string path = "update.exe", string install = "Setup.exe 0",
            string ret = null, string retFailure = null, string applicability = null, bool test = false)
        {
            // reboot is passed as text, unlike in Patch, because update manifests carry reboot
            // types such as ForceReboot. Path is written here after Severity and Longtime, so
            // Common gets null and adds no Path of its own. TestMode appears only when test is
            // true.
            return "  <Update>\n    <Versions>\n      <Version>" + version + "</Version>\n    </Versions>\n"
                + Common("Demo update for " + version, null) + "    <Severity>" + severity + "</Severity>\n    <Longtime>false</Longtime>\n"
                + "    <Path>" + path + "</Path>\n" + Commands(applicability, install, ret, retFailure)
                + "    <CustomMode>" + (custom ? "true" : "false") + "</CustomMode>\n    <Reboot>" + reboot + "</Reboot>\n"
                + (test ? "    <TestMode>true</TestMode>\n" : "") + "  </Update>\n";
        }

        public static string SelfUpdator(string version)
        {
            // Only the version varies: the path is always update.exe and the install command is
            // Setup.exe 0 with expected return code 0.
            return "  <SelfUpdator>\n    <Version>" + version + "</Version>\n    <Path>update.exe</Path>\n"
                + "    <InstallCmd ret=\"0\">Setup.exe 0</InstallCmd>\n  </SelfUpdator>\n";
        }

        private static string Common(string description, string path)
        {
            // Size and ReleaseDate are fixed. The signature test replaces the Size text to make a
            // manifest fail its schema.
            return "    <Description>" + description + "</Description>\n    <Size>20480</Size>\n    <ReleaseDate>2024-05-01</ReleaseDate>\n"
                + (path == null ? "" : "    <Path>" + path + "</Path>\n");
        }

        private static string Commands(string applicability, string install, string ret, string retFailure)
        {
            // ret and retFailure are left out when null, so the parser's defaults apply; with no
            // retFailure the crash test expects -100. For example, ret "0,3010" gives <InstallCmd
            // ret="0,3010">.
            return (applicability == null ? "" : "    <ApplicabilityCmd ret=\"0\">" + applicability + "</ApplicabilityCmd>\n")
                + "    <InstallCmd" + (ret == null ? "" : " ret=\"" + ret + "\"") + (retFailure == null ? "" : " retFailure=\"" + retFailure + "\"")
                + ">" + install + "</InstallCmd>\n";
        }
    }

    /// <summary>
    /// The utility's output folder and the stand-in server's files.
    /// </summary>
    internal static class Paths
    {
        public static string UtilityDir
        {
            // The metadata value may be relative; GetFullPath resolves it against the current
            // directory.
            get { return Path.GetFullPath(Metadata("UtilityDir")); }
        }

        public static string PublicKey
        {
            get { return Utility("rsaKeyPublic.xml"); }
        }

        public static string PrivateKey
        {
            get { return Path.Combine(Path.GetFullPath(Metadata("PatchServerDir")), "rsaKeyPrivate.xml"); }
        }

        public static string Utility(string file)
        {
            return Path.Combine(UtilityDir, file);
        }

        /// <summary>
        /// The stand-in programs, copied beside the tests by their project references.
        /// </summary>
        public static string Bin(string file)
        {
            // Resolves against the test assembly's own location, so the result does not depend on
            // the current directory.
            return Path.Combine(Path.GetDirectoryName(typeof(Paths).Assembly.Location), file);
        }

        private static string Metadata(string key)
        {
            // First throws InvalidOperationException when no attribute has the key, so a missing
            // project setting fails the test at once.
            return typeof(Paths).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == key).Value;
        }
    }
}
