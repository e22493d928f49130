/*
 * Turns command-line arguments into a name-to-value lookup. The constructor walks the arguments in
 * order, splitting each on a leading "-", "--" or "/" and on "=". A switch followed by a plain
 * word takes that word as its value, "name=value" in one argument sets it at once, and a switch
 * with no value becomes "true". Only the first value seen for a name is kept.
 * GetParserFromCommandLine first splits a raw command line with shell32's CommandLineToArgvW and
 * then parses the result, and the indexer reads the stored values.
 */
using System;
using System.Runtime.InteropServices;

using System.Collections.Specialized;
using System.ComponentModel;
using System.Text.RegularExpressions;

using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Evritra.EvritraPatchUtility.Core
{
    class ParameterParser
    {
        /// <summary>
        /// StringDictionary matches names without regard to case, and its indexer returns null for
        /// a name that was never given.
        /// </summary>
        private StringDictionary Parameters;

        [DllImport("shell32.dll", SetLastError = true)]

        static extern IntPtr CommandLineToArgvW([MarshalAs(UnmanagedType.LPWStr)] string lpCmdLine, out int pNumArgs);

        public ParameterParser(string[] args)
        {
            Parameters = new StringDictionary();
            Regex Spliter = new Regex(@"^-{1,2}|^/|=", RegexOptions.IgnoreCase | RegexOptions.Compiled);


            // Strips one optional quote from each end, so 'abc' and "abc" both become abc.
            Regex Remover = new Regex(@"^['""]?(.*?)['""]?$",
            RegexOptions.IgnoreCase | RegexOptions.Compiled);


            string Parameter = null;
            string[] Parts;
            foreach (string Txt in args)
            {
                // The split is limited to three parts, so later "=" signs stay in the value:
                // "-a=b=c" gives "", "a" and "b=c". Trace for "-mode quiet /force --path=x":
                // "mode" gets "quiet", "force" gets "true" when "--path" arrives, and "path" gets
                // "x".
                Parts = Spliter.Split(Txt, 3);
                switch (Parts.Length)
                {
                    // A plain word with no switch pending is dropped.
                    case 1:
                        if (Parameter != null)
                        {
                            if (!Parameters.ContainsKey(Parameter))
                            {
                                Parts[0] = Remover.Replace(Parts[0], "$1");
                                Parameters.Add(Parameter, Parts[0]);
                            }
                            Parameter = null;
                        }
                        break;
                    case 2:
                        if (Parameter != null)
                        {
                            if (!Parameters.ContainsKey(Parameter))
                                Parameters.Add(Parameter, "true");
                        }
                        Parameter = Parts[1];
                        break;
                    case 3:
                        if (Parameter != null)
                        {
                            if (!Parameters.ContainsKey(Parameter))
                                Parameters.Add(Parameter, "true");
                        }

                        Parameter = Parts[1];


                        if (!Parameters.ContainsKey(Parameter))
                        {
                            Parts[2] = Remover.Replace(Parts[2], "$1");
                            Parameters.Add(Parameter, Parts[2]);
                        }

                        Parameter = null;
                        break;
                }
            }

            // A switch still pending at the end of the list also becomes "true".
            if (Parameter != null)
            {
                if (!Parameters.ContainsKey(Parameter))
                {
                    Parameters.Add(Parameter, "true");
                }
            }
        }

        private static string[] CommandLineToArgs(string commandLine)
        {
            int argc;
            IntPtr argv = CommandLineToArgvW(commandLine, out argc);
            if (argv == IntPtr.Zero)
                throw new Win32Exception();
            try
            {
                string[] args = new string[argc];
                for (int i = 0; i < args.Length; i++)
                {
                    // argv is an array of argc pointers to UTF-16 strings, so entry i sits i *
                    // IntPtr.Size bytes in.
                    IntPtr p = Marshal.ReadIntPtr(argv, i * IntPtr.Size);
                    args[i] = Marshal.PtrToStringUni(p);
                }

                return args;
            }
            finally
            {
                // The block returned by CommandLineToArgvW is freed in finally, after the strings
                // have been copied into managed memory.
                Marshal.FreeHGlobal(argv);
            }
        }


        public static ParameterParser GetParserFromCommandLine(string commandLine)
        {
            string[] args = CommandLineToArgs(commandLine);
            return new ParameterParser(args);
        }

        public string this[string Param]
        {
            get
            {
                return (Parameters[Param]);
            }
        }
    }
}
