/*
 * Models the GPU switch setting as a two-option item with constants DISABLED (0) and ENABLED (1).
 * Unlike the other items, it loads its labels from its own Resource instance and adds each entry
 * by hand. The constructor builds the value list, then reads IsSupported from the
 * PS_MUXSwitchButton query instance in root\WMI into isCapable. After that, every getter returns
 * cached state.
 */
using System;
using System.Management;
using System.Windows.Forms;

namespace Evritra.PowerManager.PWMUICtl
{
    public class GpuSwitchItem:ValueWithIndexItem, IDisposable
    {
        public const uint DISABLED = 0;
        public const uint ENABLED = 1;

        /// <summary>
        /// The string table is bound to the UIStringTable resource in the assembly that defines
        /// Resource. CreateValue reads labels from it.
        /// </summary>
        private Resource res;
        private bool isCapable;
        private ValueWithIndex value;

        public GpuSwitchItem()
        {
            res = new Resource(@"Evritra.PowerManager.UI.Resources.UIStringTable",
                     System.Reflection.Assembly.GetAssembly(typeof(Resource)));
            // The empty ValueWithIndex must exist before CreateValue runs, because CreateValue
            // calls Add on it; reversing these two lines would throw a NullReferenceException.
            value = new ValueWithIndex();
            CreateValue();

            using ManagementObject mgtclass = new ManagementObject(@"root\WMI",
                                                @"Evritra_WMIPowerSettingQuery.InstanceName='PS',PowerSettingConstName='PS_MUXSwitchButton'",
                                                null);
                                             
            // Get binds the instance path; a missing namespace, class or instance surfaces here as a
            // ManagementException out of the constructor.
            mgtclass.Get();
            PropertyData curData =  mgtclass.Properties["IsSupported"];
            // Unboxing a null or non-bool IsSupported throws here. Only true sets isCapable.
            if ((bool)curData.Value == true)
                isCapable = true;
            else
                isCapable = false;
        }

        ~GpuSwitchItem()
        {
        }
        private void CreateValue()
        {
            // The keys are the public constants, so a caller can compare a stored index against
            // DISABLED or ENABLED instead of literal 0 and 1.
            value.Add(DISABLED, res.LoadStringW(375)); //disabled
            value.Add(ENABLED, res.LoadStringW(376)); //enabled
        }

        private ValueWithIndex GetSettableValue()
        {
            return value;
        }
        /// <summary>
        /// check the item wether capable
        /// </summary>
        /// <returns>
        /// return true, if capable; otherwise return false
        /// </returns>
        public override bool IsCapable()
        {
            return isCapable;
        }
        public override bool CanAccess()
        {
            return true;
        }
        public override ValueWithIndex GetSettableValueAC()
        {
            // One list object serves both AC and DC. Entries added by CreateValue appear in both.
            return value;
        }
        public override ValueWithIndex GetSettableValueDC()
        {
            return value;
        }

        protected virtual void Dispose(bool p)
        {
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
