/*
 * Provides the machinery the flow tests run on. FlowHost starts one Xvfb display and one python3
 * HTTP server per test class and removes them in Dispose. FlowRun builds a single run of the
 * utility: it writes Mono registry files, a home and a temp folder under its own directory, and
 * serves signed manifests and packages from a site subfolder. It starts mono with a unique -title,
 * which lets it find both the run's windows and its log file. Tests must set registry values and
 * site files before Start; clicks, log reads and WaitExit come after. StallingServer keeps a
 * download open until it is disposed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace EvritraPatchUtility.Tests
{
    /// <summary>
    /// What the flows of one test class share: a virtual display of their own (Xvfb on a free
    /// display number) and the stand-in patch server, python3's http.server on 127.0.0.1 serving
    /// one site folder per run.
    /// </summary>
    public sealed class FlowHost : IDisposable
    {
        /// <summary>
        /// Under /tmp, which every user may enter, for the run as nobody.
        /// </summary>
        public readonly string Root = Path.Combine("/tmp", "epu-flows-" + Guid.NewGuid().ToString("N").Substring(0, 8));
        /// <summary>
        /// Filled from the display number that Xvfb reports, e.g. "5" becomes ":5", and passed as
        /// DISPLAY to xdotool and to every run.
        /// </summary>
        public readonly string Display;
        /// <summary>
        /// The port that http.server chose; each FlowRun builds its ServerUrl from it.
        /// </summary>
        public readonly int Port;
        private readonly Process xvfb;
        private readonly Process server;

        public FlowHost()
        {
            // The server's --directory must exist before it starts; runs add their own subfolders
            // later.
            Directory.CreateDirectory(Path.Combine(Root, "site"));
            // -displayfd 1 makes Xvfb pick a free display number and print it on stdout, so
            // parallel test classes do not collide; -noreset keeps the server alive when its last
            // client disconnects.
            xvfb = Spawn("Xvfb", "-displayfd 1 -nolisten tcp -noreset -screen 0 1024x768x24", null);
            Display = ":" + xvfb.StandardOutput.ReadLine().Trim();
            // -u turns off Python's output buffering, so the "Serving HTTP on ... port N ..." line
            // can be read at once; port 0 lets the system choose.
            server = Spawn("python3", "-u -m http.server 0 --bind 127.0.0.1 --directory " + Quote(Path.Combine(Root, "site")), null);
            string line = server.StandardOutput.ReadLine();
            Port = int.Parse(line.Split(new[] { " port " }, StringSplitOptions.None)[1].Split(' ')[0]);
        }

        public void Dispose()
        {
            // The server is stopped before Root is deleted, so no process is still serving that
            // folder.
            Stop(server);
            Stop(xvfb);
            Directory.Delete(Root, true);
        }

        /// <summary>
        /// Runs xdotool on this display and returns what it printed.
        /// </summary>
        public string XDoTool(string args)
        {
            // ReadToEnd returns only when xdotool closes stdout, so the output is complete before
            // WaitForExit.
            Process p = Spawn("xdotool", args, new Dictionary<string, string> { { "DISPLAY", Display } });
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }

        /// <summary>
        /// Starts a child with stdout and stderr redirected. Stdout is left for the caller to read,
        /// while stderr is drained and thrown away.
        /// </summary>
        internal static Process Spawn(string file, string args, IDictionary<string, string> env)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(file, args);
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;
            foreach (string proxy in new[] { "http_proxy", "HTTP_PROXY", "https_proxy", "HTTPS_PROXY", "no_proxy", "NO_PROXY" })
            {
                startInfo.EnvironmentVariables.Remove(proxy);
            }
            if (env != null)
            {
                foreach (KeyValuePair<string, string> pair in env)
                {
                    startInfo.EnvironmentVariables[pair.Key] = pair.Value;
                }
            }
            Process process = Process.Start(startInfo);
            // An empty handler plus BeginErrorReadLine keeps reading stderr, so a chatty child
            // never blocks on a full pipe.
            process.ErrorDataReceived += delegate { };
            process.BeginErrorReadLine();
            return process;
        }

        /// <summary>
        /// Kills a child that is still running and waits up to 5 s; an InvalidOperationException
        /// from HasExited or Kill is ignored so Dispose can continue.
        /// </summary>
        internal static void Stop(Process process)
        {
            try
            {
                if (!process.HasExited)
                {
                    process.Kill();
                    process.WaitForExit(5000);
                }
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>
        /// Escapes backslashes and double quotes and wraps the whole in double quotes, e.g. a"b\c
        /// becomes "a\"b\\c", so a path with spaces stays one argument.
        /// </summary>
        internal static string Quote(string arg)
        {
            return "\"" + arg.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
    }

    /// <summary>
    /// One run of the utility as a user starts it (mono EvritraPatchUtility.exe ...) against its
    /// own site folder, Mono registry (MONO_REGISTRY_PATH and HOME) and temp folder. Its log is the
    /// one whose first line carries the run's unique title.
    /// </summary>
    public sealed class FlowRun : IDisposable
    {
        /// <summary>
        /// Tests edit this string with Replace on "-offset=0x00001234" and
        /// "-applinkdate=0x4A5B6C7D", so those pieces must stay exactly as written.
        /// </summary>
        public const string Crash = "-appname=demo.exe -appversion=1.0.0.0 -applinkdate=0x4A5B6C7D -modulename=demo.dll "
            + "-moduleversion=2.0.0.0 -modulelinkdate=0x1 -offset=0x00001234 -errorcode=0xc0000005";
        public const string Device = "EVRITRA-HW1-FW1-D1";
        /// <summary>
        /// Auto and Manual differ only in the call type; both ask for updates.xml, the file
        /// WithUpdates serves.
        /// </summary>
        public const string Auto = "-calltype=AUTO -manifest=updates.xml -appversion=" + Device;
        public const string Manual = "-calltype=MANUAL -manifest=updates.xml -appversion=" + Device;

        public readonly string Name;
        public readonly string Dir;
        public readonly string Site;
        public readonly string Title;
        private readonly FlowHost host;
        /// <summary>
        /// Holds every value written so far per key folder, because SetValue rewrites a folder's
        /// values.xml as a whole each time.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, string>> registry = new Dictionary<string, Dictionary<string, string>>();
        private readonly StringBuilder output = new StringBuilder();
        /// <summary>
        /// PIDs reported by WaitRestarted; Dispose kills any of them still running.
        /// </summary>
        private readonly List<int> restarted = new List<int>();
        private Process process;
        /// <summary>
        /// Log files that existed before the last Launch; FindLog skips them, so an older log with
        /// a similar first line is never taken.
        /// </summary>
        private HashSet<string> earlierLogs = new HashSet<string>();
        private string logFile;

        public FlowRun(FlowHost host, string name)
        {
            this.host = host;
            // A six-hex-digit suffix keeps names unique, e.g. "fix" becomes "fix-1a2b3c" and the
            // title "EPU-fix-1a2b3c".
            Name = name + "-" + Guid.NewGuid().ToString("N").Substring(0, 6);
            Title = "EPU-" + Name;
            Dir = Path.Combine(host.Root, Name);
            Site = Path.Combine(host.Root, "site", Name);
            Directory.CreateDirectory(Site);
            Directory.CreateDirectory(Path.Combine(Dir, "tmp"));
            // Both server paths point at this run's site by default; a test may overwrite either
            // one before Start.
            Machine(@"Software\Evritra\GARTENIA", "ServerPath", ServerUrl);
            Machine(@"Software\Evritra\GARTENIA", "ServerPathForUpdate", ServerUrl);
        }

        /// <summary>
        /// A run whose site serves updates.xml with the given updates, and update.exe.
        /// </summary>
        public static FlowRun WithUpdates(FlowHost host, string name, string updates)
        {
            FlowRun run = new FlowRun(host, name);
            run.Manifest("updates.xml", updates);
            run.Package("update.exe");
            return run;
        }

        public string ServerUrl
        {
            // Site is host.Root/site/Name and the server serves host.Root/site, so this URL maps
            // onto Site.
            get { return "http://127.0.0.1:" + host.Port + "/" + Name + "/"; }
        }

        /// <summary>
        /// The utility's %TEMP%\Evritra\GARTENIA.
        /// </summary>
        public string ExecuteFolder
        {
            get { return Path.Combine(Dir, "tmp", "Evritra", "GARTENIA"); }
        }

        public string Output
        {
            // Locked because the stdout handler appends on another thread.
            get { lock (output) { return output.ToString(); } }
        }

        public string Log
        {
            get
            {
                // Until the log file exists this lookup runs again on each read; once found, the
                // file is cached until the next Launch.
                if (logFile == null)
                {
                    logFile = FindLog("-title=" + Title);
                }
                return logFile == null ? "" : ReadShared(logFile);
            }
        }

        /// <summary>
        /// A string value under HKEY_LOCAL_MACHINE, as Mono keeps it under MONO_REGISTRY_PATH.
        /// </summary>
        public void Machine(string key, string name, string value)
        {
            // Tests call Machine and User before Start, because the utility reads these files when
            // it starts.
            SetValue(Path.Combine(Dir, "registry", "LocalMachine"), key, name, value);
        }

        /// <summary>
        /// A string value under HKEY_CURRENT_USER, as Mono keeps it under $HOME/.mono/registry.
        /// </summary>
        public void User(string key, string name, string value)
        {
            SetValue(Path.Combine(Dir, "home", ".mono", "registry", "CurrentUser"), key, name, value);
        }

        public string UserValues(string key)
        {
            // Key folders are lowercased with '/' separators, the same layout SetValue writes.
            string file = Path.Combine(Dir, "home", ".mono", "registry", "CurrentUser", key.ToLowerInvariant().Replace('\\', '/'), "values.xml");
            return File.Exists(file) ? File.ReadAllText(file) : "";
        }

        /// <summary>
        /// Serves the manifest signed with the stand-in server's key.
        /// </summary>
        public void Manifest(string file, string body)
        {
            // The unsigned copy stays in Dir, outside the served folder, and only the signed file
            // lands in Site.
            string unsigned = Path.Combine(Dir, file);
            File.WriteAllText(unsigned, Manifests.Document(body));
            ManifestSigner.Sign(Paths.PrivateKey, unsigned, Path.Combine(Site, file));
        }

        /// <summary>
        /// Serves a package: the stand-in self-extractor with the stand-in Setup inside.
        /// </summary>
        public void Package(string file)
        {
            SelfExtractor.Pack(Paths.Bin("SelfExtractor.exe"), Path.Combine(Site, file), Paths.Bin("Setup.exe"));
        }

        public void Start(string args)
        {
            Launch("mono", FlowHost.Quote(Paths.Utility("EvritraPatchUtility.exe")), args);
        }

        /// <summary>
        /// Runs a copy of the utility as the unprivileged user nobody, from a folder it may read.
        /// </summary>
        public void StartLimited(string args)
        {
            string utility = Path.Combine(Dir, "utility");
            // Both commands are awaited, so the copy and the permissions are in place before the
            // launch.
            FlowHost.Spawn("cp", "-r " + FlowHost.Quote(Paths.UtilityDir) + " " + FlowHost.Quote(utility), null).WaitForExit();
            // a+rwX on the whole Root lets uid 65534 read the copy and write its registry, home
            // and temp folders; X adds execute only to folders and files that already have it.
            FlowHost.Spawn("chmod", "-R a+rwX " + FlowHost.Quote(host.Root), null).WaitForExit();
            Launch("setpriv", "--reuid=65534 --regid=65534 --clear-groups mono " + FlowHost.Quote(Path.Combine(utility, "EvritraPatchUtility.exe")), args);
        }

        public int WaitExit(int seconds = 30)
        {
            // The timed wait fails the test after the given seconds, e.g. 30 s by default.
            Assert(process.WaitForExit(seconds * 1000), "the utility did not exit within " + seconds + " s");
            // The untimed wait also waits until the async stdout handler has received everything,
            // so Output is complete after WaitExit.
            process.WaitForExit();
            return process.ExitCode;
        }

        public void WaitLog(string text, int seconds = 20)
        {
            Wait(() => Log.Contains(text), seconds, "log line \"" + text + "\"");
        }

        public void WaitScreen(string screen)
        {
            WaitLog("Showing screen " + screen);
        }

        /// <summary>
        /// Clicks at (x, y) of the flow window until done() holds; a click that lands before the
        /// screen is drawn is repeated.
        /// </summary>
        public void Click(int x, int y, Func<bool> done)
        {
            ClickWindow(500, 230, x, y, done);
        }

        /// <summary>
        /// The same for the message box that the flow shows over its window.
        /// </summary>
        public void ClickBox(int x, int y, Func<bool> done)
        {
            ClickWindow(380, 130, x, y, done);
        }

        /// <summary>
        /// Answers the three retry boxes with Retry; the fourth failure ends on the fail page,
        /// which is closed.
        /// </summary>
        public void RetryThreeTimesThenClose()
        {
            ClickBox(243, 105, Logged("retry left:2 times"));
            ClickBox(243, 105, Logged("retry left:1 times"));
            ClickBox(243, 105, Logged("Showing screen RESULTFAILFORUPDATE"));
            Click(450, 203, Exited());
        }

        public Func<bool> Exited()
        {
            return () => process.HasExited;
        }

        public Func<bool> Logged(string text)
        {
            return () => Log.Contains(text);
        }

        /// <summary>
        /// The log of another process of this run, by a text on its first line.
        /// </summary>
        public string OtherLog(string firstLineText)
        {
            string file = FindLog(firstLineText);
            return file == null ? "" : ReadShared(file);
        }

        /// <summary>
        /// Waits for the utility that the stand-in Setup restarted after a self-update.
        /// </summary>
        public void WaitRestarted(int seconds = 30)
        {
            // The line's last space-separated token is taken as the PID; First throws if Setup
            // printed no such line.
            string line = Output.Split('\n').First(l => l.StartsWith("Setup: restarted "));
            int pid = int.Parse(line.Substring(line.LastIndexOf(' ') + 1));
            restarted.Add(pid);
            // The process counts as ended when its /proc entry is gone or its state field, the
            // first token after the ')' that closes the command name, starts with Z.
            Wait(() => !File.Exists("/proc/" + pid + "/stat") || File.ReadAllText("/proc/" + pid + "/stat").Split(')')[1].Trim().StartsWith("Z"),
                seconds, "the restarted utility to end");
        }

        public void Dispose()
        {
            if (process != null)
            {
                FlowHost.Stop(process);
            }
            // Failures are ignored because a restarted utility may have ended already.
            foreach (int pid in restarted)
            {
                try
                {
                    Process.GetProcessById(pid).Kill();
                }
                catch (Exception)
                {
                }
            }
            // The logs of this run's processes carry its unique name on their first line.
            foreach (string file in Directory.Exists(LogDir) ? Directory.GetFiles(LogDir, "*.log") : new string[0])
            {
                if (ReadShared(file).Split('\n')[0].Contains(Name))
                {
                    File.Delete(file);
                }
            }
        }

        private void Launch(string file, string program, string args)
        {
            Dictionary<string, string> env = new Dictionary<string, string>
            {
                { "DISPLAY", host.Display },
                { "MONO_IOMAP", "all" },
                { "MONO_REGISTRY_PATH", Path.Combine(Dir, "registry") },
                { "HOME", Path.Combine(Dir, "home") },
                { "TMPDIR", Path.Combine(Dir, "tmp") },
            };
            // Snapshots existing logs and resets the cached log, so Log and FindLog see only files
            // created after this launch.
            earlierLogs = new HashSet<string>(Directory.Exists(LogDir) ? Directory.GetFiles(LogDir, "*.log") : new string[0]);
            logFile = null;
            // -title=Title goes before the test's arguments; FindLog looks for it on the first log
            // line and FindWindow uses the title to find windows.
            process = FlowHost.Spawn(file, program + " -title=" + Title + " " + args, env);
            // Each stdout line is appended under the lock that Output also takes.
            process.OutputDataReceived += (sender, e) => { if (e.Data != null) { lock (output) { output.AppendLine(e.Data); } } };
            process.BeginOutputReadLine();
        }

        private void ClickWindow(int width, int height, int x, int y, Func<bool> done)
        {
            // Up to four rounds; each round finds the window, clicks once and then watches done()
            // for 4 s, so a click that landed too early is repeated.
            for (int attempt = 0; attempt < 4; attempt++)
            {
                string window = null;
                // Width and height tell windows apart: the flow window is 500x230 and the message
                // box 380x130, while the title is matched in both cases.
                Wait(() => (window = FindWindow(width, height)) != null, 20, "a " + width + "x" + height + " window titled " + Title);
                // A short pause after the window appears gives it time to draw before the click.
                Thread.Sleep(300);
                host.XDoTool("mousemove --window " + window + " " + x + " " + y + " click 1");
                DateTime until = DateTime.Now.AddSeconds(4);
                while (DateTime.Now < until)
                {
                    if (done())
                    {
                        return;
                    }
                    Thread.Sleep(100);
                }
            }
            // After four rounds without effect the test fails and the message includes the log.
            Assert(false, "clicking (" + x + ", " + y + ") had no effect. Log:\n" + Log);
        }

        private string FindWindow(int width, int height)
        {
            // The title is anchored with ^ and $, so a window whose title only contains Title is
            // not matched.
            foreach (string id in host.XDoTool("search --onlyvisible --name ^" + Title + "$").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string geometry = host.XDoTool("getwindowgeometry --shell " + id);
                // The trailing "\n" makes "WIDTH=500" match only 500, not 5000.
                if (geometry.Contains("WIDTH=" + width + "\n") && geometry.Contains("HEIGHT=" + height + "\n"))
                {
                    return id.Trim();
                }
            }
            return null;
        }

        /// <summary>
        /// The utility's %ProgramData%\Evritra\GARTENIA\Logs, one file per process.
        /// </summary>
        private static string LogDir
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Evritra", "GARTENIA", "Logs"); }
        }

        private string FindLog(string firstLineText)
        {
            if (!Directory.Exists(LogDir))
            {
                return null;
            }
            foreach (string file in Directory.GetFiles(LogDir, "*.log"))
            {
                // Only the first line is checked, and files from before the last Launch are
                // skipped.
                if (!earlierLogs.Contains(file) && ReadShared(file).Split('\n')[0].Contains(firstLineText))
                {
                    return file;
                }
            }
            return null;
        }

        /// <summary>
        /// The text of a log file; "" when another run removed it meanwhile.
        /// </summary>
        private static string ReadShared(string file)
        {
            try
            {
                // ReadWrite and Delete sharing let the read succeed while the utility still writes
                // the log or another run deletes it.
                using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                using (StreamReader reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (FileNotFoundException)
            {
                return "";
            }
        }

        private void SetValue(string hive, string key, string name, string value)
        {
            // The registry path is turned into a folder, e.g. Software\Evritra\GARTENIA becomes
            // software/evritra/gartenia under the hive.
            string dir = Path.Combine(hive, key.ToLowerInvariant().Replace('\\', '/'));
            Dictionary<string, string> values;
            if (!registry.TryGetValue(dir, out values))
            {
                registry[dir] = values = new Dictionary<string, string>();
            }
            values[name] = value;
            Directory.CreateDirectory(dir);
            // Each value is written as a string; the value text is HTML-encoded, the name is not.
            File.WriteAllText(Path.Combine(dir, "values.xml"), "<values>\n"
                + string.Concat(values.Select(v => "<value name=\"" + v.Key + "\" type=\"string\">" + WebUtility.HtmlEncode(v.Value) + "</value>\n")) + "</values>\n");
        }

        private void Wait(Func<bool> condition, int seconds, string what)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            // The condition is checked before the clock, so one that holds at once returns without
            // waiting; otherwise the check repeats every 100 ms.
            while (!condition())
            {
                // On timeout the message carries the current log and output.
                Assert(DateTime.Now < until, "timed out waiting for " + what + ". Log:\n" + Log + "\nOutput:\n" + Output);
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Throws XunitException so that xUnit reports a failed check with this message.
        /// </summary>
        private static void Assert(bool condition, string message)
        {
            if (!condition)
            {
                throw new Xunit.Sdk.XunitException(message);
            }
        }
    }

    /// <summary>
    /// A server that answers HEAD at once but sends a GET's body only in part, so a search or
    /// download stays in progress until the test cancels it.
    /// </summary>
    public sealed class StallingServer : IDisposable
    {
        /// <summary>
        /// Port 0 gets a free port; Url reads it back from LocalEndpoint.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly List<TcpClient> clients = new List<TcpClient>();

        public StallingServer()
        {
            listener.Start();
            // The accept loop runs on a background thread, so it does not keep the test process
            // alive.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Url
        {
            get { return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/"; }
        }

        public void Dispose()
        {
            // Stopping the listener makes AcceptTcpClient throw, which ends Serve through its
            // catch; closing the clients ends stalled transfers.
            listener.Stop();
            lock (clients)
            {
                clients.ForEach(c => c.Close());
            }
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    lock (clients)
                    {
                        clients.Add(client);
                    }
                    NetworkStream stream = client.GetStream();
                    StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                    // Only the request line matters; the loop below skips the headers up to the
                    // blank line.
                    string request = reader.ReadLine() ?? "";
                    while (!string.IsNullOrEmpty(reader.ReadLine()))
                    {
                    }
                    // Every answer promises 1000000 bytes; a GET gets just two, so the client
                    // keeps waiting for the rest.
                    byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: 1000000\r\n\r\n" + (request.StartsWith("HEAD") ? "" : "MZ"));
                    stream.Write(answer, 0, answer.Length);
                    // Only HEAD connections are closed; GET connections stay open until Dispose,
                    // and the loop accepts the next client meanwhile.
                    if (request.StartsWith("HEAD"))
                    {
                        client.Close();
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
