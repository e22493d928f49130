// Stand-in for a patch's applicability check, which the patch utility downloads and runs as the
// manifest's ApplicabilityCmd. The patch applies when the file or folder given as the argument
// exists on this machine (the product it fixes is installed): exit code 0, else 1.
using System;
using System.IO;

public static class ApplicabilityCheck
{
    public static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.Error.WriteLine("usage: ApplicabilityCheck <file or folder>");
            return 2;
        }
        bool applies = File.Exists(args[0]) || Directory.Exists(args[0]);
        Console.WriteLine("ApplicabilityCheck: " + args[0] + (applies ? " exists" : " does not exist"));
        return applies ? 0 : 1;
    }
}
