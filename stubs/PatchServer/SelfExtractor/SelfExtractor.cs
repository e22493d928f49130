// Stand-in for a patch package: a self-extracting program, as the patch utility's PatchInstaller
// runs it with /T:"<folder>". The payload is a zip appended to this program file, followed by its
// length in 8 bytes; it is extracted into the folder. "/pack <package> <file>..." builds such a
// package from this program and the given files.
using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;

public static class SelfExtractor
{
    public static int Main(string[] args)
    {
        string self = Assembly.GetEntryAssembly().Location;
        if (args.Length >= 2 && args[0] == "/pack")
        {
            string[] files = new string[args.Length - 2];
            Array.Copy(args, 2, files, 0, files.Length);
            Pack(self, args[1], files);
            return 0;
        }
        string target = null;
        foreach (string arg in args)
        {
            if (arg.StartsWith("/T:", StringComparison.OrdinalIgnoreCase))
            {
                target = arg.Substring(3).Trim('"');
            }
        }
        if (target == null)
        {
            Console.Error.WriteLine("usage: <package> /T:\"<folder>\"  |  SelfExtractor /pack <package> <file>...");
            return 1;
        }
        try
        {
            Extract(self, target);
            Console.WriteLine("SelfExtractor: extracted " + Path.GetFileName(self) + " to " + target);
            return 0;
        }
        catch (Exception e)
        {
            Console.Error.WriteLine("SelfExtractor: " + e.Message);
            return 2;
        }
    }

    public static void Pack(string extractor, string package, params string[] files)
    {
        MemoryStream payload = new MemoryStream();
        using (ZipArchive zip = new ZipArchive(payload, ZipArchiveMode.Create, true))
        {
            foreach (string file in files)
            {
                zip.CreateEntryFromFile(file, Path.GetFileName(file));
            }
        }
        using (FileStream output = new FileStream(package, FileMode.Create, FileAccess.Write))
        {
            byte[] program = File.ReadAllBytes(extractor);
            output.Write(program, 0, program.Length);
            payload.Position = 0;
            payload.CopyTo(output);
            byte[] length = BitConverter.GetBytes(payload.Length);
            output.Write(length, 0, length.Length);
        }
    }

    private static void Extract(string package, string target)
    {
        byte[] bytes = File.ReadAllBytes(package);
        long length = BitConverter.ToInt64(bytes, bytes.Length - 8);
        if (length <= 0 || length > bytes.Length - 8)
        {
            throw new InvalidDataException("no payload in " + package);
        }
        Directory.CreateDirectory(target);
        using (MemoryStream payload = new MemoryStream(bytes, (int)(bytes.Length - 8 - length), (int)length))
        using (ZipArchive zip = new ZipArchive(payload, ZipArchiveMode.Read))
        {
            foreach (ZipArchiveEntry entry in zip.Entries)
            {
                entry.ExtractToFile(Path.Combine(target, entry.Name), true);
            }
        }
    }
}
