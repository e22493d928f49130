// Stand-in for the setup program inside a patch package, which the patch utility runs as the
// manifest's InstallCmd. It exits with the code given as its first argument (0 when none; off
// Windows only its low 8 bits), and prints the code it exits with, so the manifest's ret and
// retFailure lists decide the result. Given /argsPath "<folder>", it is the
// utility's self-update: the new build would be installed here, and the installed utility, found
// from the parent process, is started again with -continueafterselfupdate=<folder>.
using System;
using System.Diagnostics;
using System.IO;

public static class Setup
{
    public static int Main(string[] args)
    {
        int exitCode = 0;
        string argsPath = null;
        for (int i = 0; i < args.Length; i++)
        {
            if (string.Equals(args[i], "/argsPath", StringComparison.OrdinalIgnoreCase) && i + 1 < args.Length)
            {
                argsPath = args[++i].Trim('"');
            }
            else if (i == 0)
            {
                int.TryParse(args[0], out exitCode);
            }
        }
        // Off Windows a process exit code is 8 bits: asked for 1603, Setup exits with 67.
        int realExitCode = Environment.OSVersion.Platform == PlatformID.Unix ? exitCode & 0xFF : exitCode;
        Console.WriteLine("Setup: ran in " + Environment.CurrentDirectory + " with \"" + string.Join(" ", args) + "\", exit code " + realExitCode);
        if (argsPath != null)
        {
            string utility = ParentProgram();
            ProcessStartInfo startInfo = new ProcessStartInfo(utility, "-continueafterselfupdate=\"" + argsPath + "\"");
            startInfo.UseShellExecute = false;
            Process restarted = Process.Start(startInfo);
            Console.WriteLine("Setup: restarted " + utility + " as process " + restarted.Id);
        }
        return exitCode;
    }

    /// <summary>
    /// The program file of the parent process: the first .exe on its command line, since a runtime
    /// host such as mono may come first.
    /// </summary>
    private static string ParentProgram()
    {
        string stat = File.ReadAllText("/proc/self/stat");
        string[] fields = stat.Substring(stat.LastIndexOf(')') + 2).Split(' ');
        string[] cmdline = File.ReadAllText("/proc/" + fields[1] + "/cmdline").Split('\0');
        foreach (string arg in cmdline)
        {
            if (arg.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
            {
                return arg;
            }
        }
        throw new InvalidOperationException("the parent process runs no .exe");
    }
}
