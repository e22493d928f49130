/*
 * Typed read and write helpers over the registry. GetRegistryValue opens a hive in the default
 * view, reads one value and converts it to T with the invariant culture, but only when its stored
 * kind equals the requested kind. A missing key, a missing value or a kind mismatch returns false
 * with data left at default(T). SetRegistryValue creates the key path if needed, opens it for
 * writing and stores the value with the given kind, logging and returning false when that fails.
 * Every key it opens is disposed through using.
 */
using System;
using Microsoft.Win32;
using Evritra.EvritraPatchUtility.Util.Logging;
using System.Security.Permissions;
using System.Globalization;
using System.Security;

namespace Evritra.EvritraPatchUtility.Util
{
    class RegistryUtil
    {

        public static bool GetRegistryValue<T>(RegistryHive hive, string key, string name, RegistryValueKind kind, out T data)
        {
            bool isSuccessful = false;
            // Assigned first so callers get default(T) on every false return.
            data = default(T);
            // The hive of the local machine, in the default view.
            using (RegistryKey keyBase = RegistryKey.OpenBaseKey(hive, RegistryView.Default))
            {
                if (keyBase != null)
                {
                    using (RegistryKey rkEntry = keyBase.OpenSubKey(key, RegistryKeyPermissionCheck.ReadSubTree))
                    {
                        if (rkEntry != null)
                        {
                            // The null default tells a missing value apart from a present one.
                            object objValue = rkEntry.GetValue(name, null);
                            if (null != objValue)
                            {
                                RegistryValueKind retKind = rkEntry.GetValueKind(name);
                                // Kinds must match exactly: a DWORD requested as String returns
                                // false even though it could be converted.
                                if (retKind == kind)
                                {
                                    // A value that cannot convert to T throws from
                                    // Convert.ChangeType, and nothing here catches it.
                                    data = (T)Convert.ChangeType(objValue, typeof(T), CultureInfo.InvariantCulture);
                                    isSuccessful = true;
                                }

                            }
                        }
                    }
                }
            }
            return isSuccessful;
        }

        public static bool SetRegistryValue<T>(RegistryHive hive, string key, string name, RegistryValueKind kind, T data)
        {
            bool isSuccessful = false;
            // A null reference returns false without touching the registry; for value types this
            // test always passes.
            if (null != data)
            {
                // Writes use the same default view as reads, so a 32-bit process on 64-bit Windows
                // reads and writes the redirected 32-bit view.
                using (RegistryKey keyBase = RegistryKey.OpenBaseKey(hive, RegistryView.Default))
                {
                    if (null != keyBase)
                    {
                        // Failures here are only logged; the open below then either finds no key,
                        // so the method returns false, or throws into the catch.
                        CreateRegistryKey(keyBase, key);

                        try
                        {
                            using (RegistryKey keyEntry = keyBase.OpenSubKey(key, RegistryKeyPermissionCheck.ReadWriteSubTree))
                            {
                                if (null != keyEntry)
                                {
                                    keyEntry.SetValue(name, data, kind);
                                    isSuccessful = true;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            EventLogger.WriteException(string.Format("Failed to set value {0} to registry key {1}. Error message: {2}",
                                data.ToString(), hive.ToString() + @"\" + key + @"\" + name, e.Message));
                        }
                    }
                }
            }
            return isSuccessful;
        }

        private static void CreateRegistryKey(RegistryKey key, string stringSubKey)
        {
            if(null != key && !string.IsNullOrEmpty(stringSubKey))
            {
                try
                {
                    // The key is created only when it cannot be opened, and CreateSubKey also
                    // creates any missing parent keys.
                    if (key.OpenSubKey(stringSubKey) == null)
                    {
                        key.CreateSubKey(stringSubKey);
                    }
                }
                catch(SecurityException e)
                {
                    EventLogger.WriteException(string.Format("Failed to create registry key {0}. Error message: {1}",
                         key.Name + @"\" + stringSubKey, e.Message));
                }
                catch (Exception e)
                {
                    EventLogger.WriteException(string.Format("Failed to create registry key {0}. Error message: {1}",
                         key.Name + @"\" + stringSubKey, e.Message));
                }
            }
        }
    }
}
