using System;
using System.Collections.Generic;
using System.IO;
using Evritra.PowerManager.PWMUICtl;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PWMUICtl.Tests
{
    /// <summary>
    /// Base of the tests: points the native-half and WMI stand-ins at data files the test
    /// writes, and removes them afterwards.
    /// </summary>
    public abstract class MachineTest : IDisposable
    {
        private readonly List<string> files = new List<string>();

        protected void Native(string ini)
        {
            Environment.SetEnvironmentVariable("PWMUICTL_NATIVE_DATA", Write(ini));
            NativeMethods.g_bNLSSimMode = 0;
        }

        /// <summary>
        /// One instance of the vendor power-setting class per name, supported or not.
        /// </summary>
        protected void Wmi(params (string name, bool supported)[] settings)
        {
            string lines = "";
            foreach ((string name, bool supported) in settings)
                lines += @"root\WMI Evritra_WMIPowerSettingQuery.InstanceName='PS',PowerSettingConstName='" + name
                    + "' IsSupported=" + (supported ? "true" : "false") + Environment.NewLine;
            Environment.SetEnvironmentVariable("WMI_STANDIN_DATA", Write(lines));
        }

        private string Write(string text)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, text);
            files.Add(file);
            return file;
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("PWMUICTL_NATIVE_DATA", null);
            Environment.SetEnvironmentVariable("WMI_STANDIN_DATA", null);
            foreach (string file in files)
                File.Delete(file);
        }
    }
}
