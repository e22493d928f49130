using System.Collections.Generic;
using Microsoft.Win32;

namespace PWMUI
{
    /// <summary>
    /// The saved exceptions list, shared by ExceptionsLoader and ExceptionsInformer: under the
    /// product's key in the current user's registry, one numbered subkey per exception, in list
    /// order, holding the values Name and Manual.
    /// </summary>
    internal static class ExceptionsStore
    {
        internal static string KeyName = @"Software\Evritra\PowerManager\Exceptions";

        internal static List<ExceptionSettings> Read()
        {
            List<ExceptionSettings> exceptions = new List<ExceptionSettings>();
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyName))
            {
                if (key == null)
                    return exceptions;

                string[] numbers = key.GetSubKeyNames();
                System.Array.Sort(numbers, System.StringComparer.Ordinal);
                foreach (string number in numbers)
                {
                    using (RegistryKey entry = key.OpenSubKey(number))
                    {
                        exceptions.Add(new ExceptionSettings
                        {
                            Name = (string)entry.GetValue("Name", ""),
                            Manual = (string)entry.GetValue("Manual", "false")
                        });
                    }
                }
            }
            return exceptions;
        }

        /// <summary>
        /// Replaces the saved list with the one given.
        /// </summary>
        internal static void Write(IEnumerable<ExceptionListData> exceptions)
        {
            Registry.CurrentUser.DeleteSubKeyTree(KeyName, false);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName))
            {
                int number = 0;
                foreach (ExceptionListData exception in exceptions)
                {
                    using (RegistryKey entry = key.CreateSubKey((number++).ToString("D4")))
                    {
                        entry.SetValue("Name", exception.Name ?? "");
                        entry.SetValue("Manual", exception.Manual ?? "false");
                    }
                }
            }
        }
    }
}
