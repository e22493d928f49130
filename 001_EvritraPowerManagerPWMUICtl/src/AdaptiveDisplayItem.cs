/*
 * Describes one power setting for the UI: an option list shared by the AC and DC getters, plus a
 * support flag read once from WMI. The constructor builds the list first, then binds the
 * PS_AdaptiveDisplayBrightness query instance in root\WMI and copies its IsSupported property into
 * isCapable. Every later call only returns this cached state.
 */
using System;
using System.Management;
using System.Windows.Forms;

namespace Evritra.PowerManager.PWMUICtl
{
    public partial class AdaptiveDisplayItem:ValueWithIndexItem, IDisposable
    {
        private bool isCapable;
        private ValueWithIndex value;

        public AdaptiveDisplayItem()
        {
            CreateValue();

            using ManagementObject mgtclass = new ManagementObject(@"root\WMI",
                                                @"Evritra_WMIPowerSettingQuery.InstanceName='PS',PowerSettingConstName='PS_AdaptiveDisplayBrightness'",
                                                null);

            // Get must run before Properties is read. If the class or instance is missing, the
            // exception leaves the constructor and no item is created.
            mgtclass.Get();
            PropertyData curData = mgtclass.Properties["IsSupported"];
            // The unboxing cast throws if IsSupported is null or not a bool. Only a true value
            // marks the item capable.
            if ((bool)curData.Value == true)
                isCapable = true;
            else
                isCapable = false;
        }

        ~AdaptiveDisplayItem()
        {
        }

        /// <summary>
        /// Values 0 to 1 (off, on), labelled from the UI string table.
        /// </summary>
        private void CreateValue()
        {
            value = new ValueWithIndex(Resource.CreateUIStringTable(), 375, 2);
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
            // AC and DC hand out the same ValueWithIndex object, so a change made through one
            // getter's result is seen through the other.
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
