using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace BTWLyncIntf.Tests
{
    // Runs BTWLyncIntf as run.sh does: in a run folder with the stand-ins and their data, as the
    // local account EVRITRA\alice (so that its Windows identity has the DOMAIN\user form), beside
    // placeholder processes named BTStackServer and communicator, on the test run's display.
    sealed class Bridge : IDisposable
    {
        const string Account = @"EVRITRA\alice";
        const int Timeout = 20000;
        static readonly Lazy<string> runFolder = new Lazy<string>(Prepare);

        readonly Dictionary<string, Process> placeholders = new Dictionary<string, Process>();
        readonly List<string> output = new List<string>();
        int read;

        public Process Program { get; private set; }

        // mailbox: the Exchange mailbox's data in place of mailbox.xml; ready: false returns as soon
        // as the program has started, before it has subscribed to the headset.
        public static Bridge Start(bool stackServer = true, bool lync = true, bool trace = false, string mailbox = null, bool ready = true)
        {
            string run = runFolder.Value;
            if (mailbox == null)
                File.Copy(Path.Combine(Metadata("DataFolder"), "mailbox.xml"), Path.Combine(run, "mailbox.xml"), true);
            else
                File.WriteAllText(Path.Combine(run, "mailbox.xml"), mailbox);
            Bridge bridge = new Bridge();
            if (stackServer)
                bridge.placeholders["BTStackServer"] = StartAs("./BTStackServer 600", false, false);
            if (lync)
                bridge.placeholders["communicator"] = StartAs("./communicator 600", false, false);
            bridge.Program = StartAs("./BTWLyncIntf BTWLyncIntf.exe", true, trace);
            bridge.Program.OutputDataReceived += (sender, e) =>
            {
                if (e.Data == null)
                    return;
                lock (bridge.output)
                {
                    bridge.output.Add(e.Data);
                    Monitor.PulseAll(bridge.output);
                }
            };
            bridge.Program.ErrorDataReceived += (sender, e) =>
            {
                if (e.Data == null)
                    return;
                lock (bridge.output)
                    bridge.output.Add("stderr: " + e.Data);
            };
            bridge.Program.BeginOutputReadLine();
            bridge.Program.BeginErrorReadLine();
            // Once the headset answers, the program has subscribed to it and to the Lync client.
            try
            {
                if (stackServer && lync && ready)
                    bridge.Do();
            }
            catch
            {
                bridge.Dispose();
                throw;
            }
            return bridge;
        }

        // Starts a second copy of the program beside this one.
        public Process StartAnother()
        {
            return StartAs("./BTWLyncIntf BTWLyncIntf.exe", true, false);
        }

        // Sends the lines, then a headset request as a marker, and returns what the program did
        // with them: the output up to the marker's answer.
        public List<string> Do(params string[] lines)
        {
            foreach (string line in lines.Concat(new[] { "headset GetNetworkOperator" }))
                Program.StandardInput.WriteLine(line);
            Program.StandardInput.Flush();
            return Until("headset< GetNetworkOperator: PLMN=\"Microsoft Lync\"");
        }

        // Waits for the line and returns the output up to it that was not returned before.
        public List<string> Until(string line)
        {
            lock (output)
            {
                DateTime end = DateTime.Now.AddMilliseconds(Timeout);
                int found;
                while ((found = output.IndexOf(line, read)) < 0)
                {
                    if (!Monitor.Wait(output, Math.Max(1, (int)(end - DateTime.Now).TotalMilliseconds)) && DateTime.Now >= end)
                        throw new TimeoutException("No \"" + line + "\" in:\n" + string.Join("\n", output));
                }
                List<string> lines = output.GetRange(read, found + 1 - read);
                read = found + 1;
                return lines;
            }
        }

        // Waits until the output holds count lines that start with prefix, and returns them.
        public List<string> WaitFor(string prefix, int count)
        {
            lock (output)
            {
                DateTime end = DateTime.Now.AddMilliseconds(Timeout);
                while (output.Count(l => l.StartsWith(prefix)) < count)
                {
                    if (!Monitor.Wait(output, Math.Max(1, (int)(end - DateTime.Now).TotalMilliseconds)) && DateTime.Now >= end)
                        throw new TimeoutException("Fewer than " + count + " \"" + prefix + "\" lines in:\n" + string.Join("\n", output));
                }
                return output.Where(l => l.StartsWith(prefix)).ToList();
            }
        }

        public List<string> Output
        {
            get { lock (output) return output.ToList(); }
        }

        // Ends a placeholder process, as when the stack server or the Lync client exits.
        public void End(string placeholder)
        {
            placeholders[placeholder].Kill();
            placeholders[placeholder].WaitForExit();
        }

        public void Dispose()
        {
            foreach (Process process in placeholders.Values.Concat(new[] { Program }))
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
        }

        static Process StartAs(string command, bool program, bool trace)
        {
            string run = runFolder.Value;
            ProcessStartInfo start = new ProcessStartInfo("setpriv", "--reuid='" + Account + "' --regid='" + Account + "' --init-groups " + command);
            start.WorkingDirectory = run;
            start.UseShellExecute = false;
            start.RedirectStandardInput = program;
            start.RedirectStandardOutput = program;
            start.RedirectStandardError = program;
            start.EnvironmentVariables["HOME"] = run;
            if (File.Exists(Path.Combine(run, "Xauthority")))
                start.EnvironmentVariables["XAUTHORITY"] = Path.Combine(run, "Xauthority");
            if (trace)
            {
                start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(run, "registry");
                start.EnvironmentVariables["MONO_TRACE_LISTENER"] = "Console.Out";
            }
            return Process.Start(start);
        }

        // Lays out the run folder once for the test run and makes the account if it is missing.
        static string Prepare()
        {
            string run = Path.Combine(Path.GetTempPath(), "btwlyncintf-tests");
            if (Directory.Exists(run))
                Directory.Delete(run, true);
            Directory.CreateDirectory(run);
            string program = Metadata("ProgramFolder");
            foreach (string file in Directory.GetFiles(program, "*.exe").Concat(Directory.GetFiles(program, "*.dll")))
                File.Copy(file, Path.Combine(run, Path.GetFileName(file)), true);
            foreach (string name in new[] { "lync.xml", "mailbox.xml", "directory.txt" })
                File.Copy(Path.Combine(Metadata("DataFolder"), name), Path.Combine(run, name), true);
            // Mono names another process after its executable file: the program runs on a copy of
            // mono named BTWLyncIntf, the name of its own already-running check.
            File.Copy(Which("mono"), Path.Combine(run, "BTWLyncIntf"), true);
            File.Copy(Which("sleep"), Path.Combine(run, "BTStackServer"), true);
            File.Copy(Which("sleep"), Path.Combine(run, "communicator"), true);
            string debugKey = Path.Combine(run, "registry", "LocalMachine", "software", "talvalio", "btconfig", "debug");
            Directory.CreateDirectory(debugKey);
            File.WriteAllText(Path.Combine(debugKey, "values.xml"), "<values>\n<value name=\"BtwLyncTrace\"\ntype=\"string\">true</value>\n</values>\n");
            string xauthority = Environment.GetEnvironmentVariable("XAUTHORITY");
            if (!string.IsNullOrEmpty(xauthority) && File.Exists(xauthority))
                File.Copy(xauthority, Path.Combine(run, "Xauthority"), true);
            if (Run("id", "-u '" + Account + "'") != 0)
                Run("useradd", "--badname -M '" + Account + "'");
            Run("chmod", "-R a+rwX " + run);
            return run;
        }

        static string Metadata(string key)
        {
            return typeof(Bridge).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().Single(a => a.Key == key).Value;
        }

        static int Run(string file, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo(file, arguments);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            using (Process process = Process.Start(start))
            {
                process.StandardOutput.ReadToEnd();
                process.StandardError.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        static string Which(string name)
        {
            return Environment.GetEnvironmentVariable("PATH").Split(':').Select(dir => Path.Combine(dir, name)).First(File.Exists);
        }
    }
}
