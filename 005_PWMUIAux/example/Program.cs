using System;
using System.IO;
using System.Reflection;

namespace PWMUIAuxHost
{
    /// <summary>
    /// Does the part of the installer's custom action, which hosts the CLR and calls
    /// ExecuteInDefaultAppDomain(path, "PWMUIAux.Function", method, argument): loads
    /// PWMUIAux.dll by its path, calls each public static int method(string) named on the
    /// command line (default: LoadAssembly, then ShowTrayMenu) and prints what it returns.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PWMUIAux.dll");
            Type function = Assembly.LoadFrom(path).GetType("PWMUIAux.Function", true);
            foreach (string name in args.Length > 0 ? args : new[] { "LoadAssembly", "ShowTrayMenu" })
            {
                MethodInfo method = function.GetMethod(name, new[] { typeof(string) });
                try
                {
                    Console.WriteLine("{0} returned {1}", name, method.Invoke(null, new object[] { "" }));
                }
                catch (TargetInvocationException e)
                {
                    Console.Error.WriteLine("{0} failed: {1}", name, e.InnerException);
                    return 1;
                }
            }
            return 0;
        }
    }
}
