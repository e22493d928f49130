/*
 * Holds the advanced power options. Whether any advanced item is available is decided once, in the
 * constructor, and four uint values are stored for callers to read and write. The capability check
 * creates four item objects, queries them and disposes them at once. The result is therefore a
 * snapshot taken at construction, and nothing later in the class re-evaluates it.
 */
using System;

namespace Evritra.PowerManager.PWMUICtl
{
    public class AdvancedOptions : IDisposable
    {
        public AdvancedOptions()
        {
            CheckCapability();
        }

        private void CheckCapability()
        {
            using (UndockActionItem myUndockAction = new UndockActionItem())
            using (CDROMSpeedItem myCDROMSpeed = new CDROMSpeedItem())
            using (CPUItem myCPU = new CPUItem())
            using (PCIBusItem myPCIBus = new PCIBusItem())
            {
                // Because || short-circuits, once one item reports capable, the items after it are
                // not queried. All four were already constructed, and all four are still disposed
                // when the using block ends.
                isCapable = myUndockAction.IsCapable() || myCDROMSpeed.IsCapable() || myCPU.IsCapable() || myPCIBus.IsCapable();
            }
        }

        public bool IsCapable()
        {
            return isCapable;
        }
        public uint ValueOfUndockAction
        {
            get { return valueOfUndockAction; }
            set { valueOfUndockAction = value; }
        }
        public uint ValueOfCDROMSpeed
        {
            get { return valueOfCDROMSpeed; }
            set { valueOfCDROMSpeed = value; }
        }
        public uint ValueOfCPU
        {
            get { return valueOfCPU; }
            set { valueOfCPU = value; }
        }
        public uint ValueOfPCIBus
        {
            get { return valueOfPCIBus; }
            set { valueOfPCIBus = value; }
        }
        public bool IsEnabled
        {
            get { return isEnabled; }
        }

        #region IDisposable 成员
        protected virtual void Dispose(Boolean disposing)
        {
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        private bool isCapable;
        private bool isEnabled;

        private uint valueOfUndockAction;
        private uint valueOfCDROMSpeed;
        private uint valueOfCPU;
        private uint valueOfPCIBus;
    }
}
