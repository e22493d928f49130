// Stand-in support for 003_BTWLyncIntf, compiled into the stack server and Lync stand-ins. Both
// load into the program's process and share its standard input: one reader hands each line to
// the stand-in named by its first word ("headset ...", "lync ..."), waiting until that stand-in
// exists, and lets the stand-ins finish the work the line started before it reads the next one.
// Every stand-in prints what the program asks of it on standard output.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace StandIn
{
    internal static class StandInConsole
    {
        // The routing table and the stand-ins' waits for their pending work live in the AppDomain,
        // so that every stand-in assembly finds the same ones.
        const string RoutesKey = "StandIn.StandInConsole.Routes";
        const string SettlersKey = "StandIn.StandInConsole.Settlers";

        // Registers a wait for a stand-in's pending work, run after each input line.
        internal static void Settle(Action waitUntilIdle)
        {
            AppDomain domain = AppDomain.CurrentDomain;
            lock (domain)
            {
                List<Action> settlers = (List<Action>)domain.GetData(SettlersKey) ?? new List<Action>();
                settlers.Add(waitUntilIdle);
                domain.SetData(SettlersKey, settlers);
            }
        }

        // Registers the handler of the lines that start with word; the first registration starts the reader.
        internal static void Listen(string word, Action<string> handler)
        {
            AppDomain domain = AppDomain.CurrentDomain;
            lock (domain)
            {
                Dictionary<string, Action<string>> routes = (Dictionary<string, Action<string>>)domain.GetData(RoutesKey);
                if (routes == null)
                {
                    routes = new Dictionary<string, Action<string>>(StringComparer.OrdinalIgnoreCase);
                    domain.SetData(RoutesKey, routes);
                    Thread reader = new Thread(() => Read(domain, routes));
                    reader.IsBackground = true;
                    reader.Name = "stand-in input";
                    reader.Start();
                }
                routes[word] = handler;
                Monitor.PulseAll(domain);
            }
        }

        static void Read(AppDomain domain, Dictionary<string, Action<string>> routes)
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                string[] parts = line.Split(new char[] { ' ' }, 2);
                string rest = parts.Length > 1 ? parts[1].Trim() : "";
                Action<string> handler;
                lock (domain)
                {
                    while (!routes.TryGetValue(parts[0], out handler))
                        Monitor.Wait(domain);
                }
                try
                {
                    handler(rest);
                }
                catch (Exception ex)
                {
                    // A failing handler answers the request with an error, as a COM call would.
                    if (ex is TargetInvocationException && ex.InnerException != null)
                        ex = ex.InnerException;
                    Print(parts[0] + "<", line + " failed: " + ex.GetType().Name + ": " + ex.Message);
                }
                List<Action> settlers;
                lock (domain)
                    settlers = new List<Action>((List<Action>)domain.GetData(SettlersKey) ?? new List<Action>());
                foreach (Action settle in settlers)
                    settle();
            }
        }

        // Prints one line, "who text", e.g. "headset> PhoneCallStatus(1)".
        internal static void Print(string who, string text)
        {
            Console.Out.WriteLine(who + " " + text);
            Console.Out.Flush();
        }

        // Formats call arguments: strings quoted, the rest as they print.
        internal static string Args(params object[] args)
        {
            string[] texts = new string[args.Length];
            for (int i = 0; i < args.Length; i++)
                texts[i] = args[i] is string || args[i] == null ? "\"" + args[i] + "\"" : args[i].ToString();
            return "(" + string.Join(", ", texts) + ")";
        }
    }
}
