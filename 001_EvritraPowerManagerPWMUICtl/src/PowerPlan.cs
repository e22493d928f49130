/*
 * Represents one power scheme backed by a native record that the item pointer refers to.
 * UpdateInternalData decodes the record header (id, name, description and prohibit flags) and has
 * each settings group read its own slots. Refresh goes the other way for system settings and idle
 * timers, writing their values back before reloading effect settings from the record. Prohibit
 * bits gate renaming, deleting and editing, and a plan counts as preset when its name maps to a
 * predefined section number. Dispose deletes the native record.
 */
using System;

namespace Evritra.PowerManager.PWMUICtl
{
    public partial class PowerPlan : IDisposable
    {
        /// <summary>
        /// 0xFFFFFFFF equals uint.MaxValue and marks a plan that has no predefined section.
        /// </summary>
        public const uint INVALID_SECTION_NO = 0xFFFFFFFF;

        #region Public Function

        public bool IsValid
        {
            get { return isValid; }
        }
        public bool IsPresetScheme()
        {
            return sectionNumberOfPredefined != INVALID_SECTION_NO;
        }
        /// <summary>
        /// Bit 2 of prohibit blocks renaming. The value is shifted right by 2, inverted and masked
        /// with 1, so the result is true only when that bit is 0. For example, prohibit 4 (binary
        /// 100) gives false and prohibit 3 gives true.
        /// </summary>
        public bool CanRename()
        {
            return (~(prohibit >> 2) & 1u) != 0;
        }
        /// <summary>
        /// Bit 0 blocks deletion: prohibit 1 gives false and prohibit 6 (binary 110) gives true.
        /// </summary>
        public bool CanDelete()
        {
            return (~prohibit & 1u) != 0;
        }
        /// <summary>
        /// Bit 1 blocks editing: prohibit 2 gives false and prohibit 5 (binary 101) gives true.
        /// </summary>
        public bool CanEdit()
        {
            return (~(prohibit >> 1) & 1u) != 0;
        }

        public uint SchemeId
        {
            get { return schemeId; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        public uint Prohibit
        {
            get { return prohibit; }
            set { prohibit = value; }
        }

        public uint SectionNumberOfPredefined
        {
            get { return sectionNumberOfPredefined; }
        }
        /// <summary>
        /// The method is virtual so subclasses can change when a restore is allowed; here it gives
        /// the same answer as IsPresetScheme.
        /// </summary>
        public virtual bool CanRestore()
        {
            return sectionNumberOfPredefined != INVALID_SECTION_NO;
        }

        public EffectSettings MyEffectSettings
        {
            get { return myEffectSettings; }
        }
        public SystemSettings MySystemSettings
        {
            get { return mySystemSettings; }
        }
        public IdleTimers MyIdleTimers
        {
            get { return myIdleTimers; }
        }

        /// <summary>
        /// System settings and idle timers are written into the record before effect settings read
        /// from it. Edits pending in the first two groups therefore land in the record before
        /// effect settings reload.
        /// </summary>
        public unsafe void Refresh()
        {
            mySystemSettings.ToPowerSchemeItemIBM(item);
            myIdleTimers.ToPowerSchemeItemIBM(item);
            myEffectSettings.Refresh(item);
        }

        #endregion

        #region Private section

        internal unsafe void UpdateInternalData()
        {
            isValid = true;
            // The record starts with a 32-bit scheme id at offset 0. A null-terminated UTF-16 name
            // follows at 4 and a description at 132, and the prohibit flags are at 656.
            schemeId = (uint)*(int*)item;
            name = new string((char*)((byte*)item + 4));
            // The section lookup uses the freshly decoded name, so it must come after the name is
            // read.
            sectionNumberOfPredefined = GetScetionNoOfPredefinedScheme(name);
            description = new string((char*)((byte*)item + 132));
            prohibit = (uint)*(int*)((byte*)item + 656);
            myEffectSettings.Refresh(item);
            mySystemSettings.Refresh(item);
            myIdleTimers.Refresh(item);
        }

        /// <summary>
        /// Both paths delete the native record; the branch on p doesn't change what is released.
        /// </summary>
        protected virtual unsafe void Dispose(bool p)
        {
            if (p)
            {
                NativeMethods.delete(item);
                return;
            }

            NativeMethods.delete(item);
        }

        #endregion

        #region IDisposable 成员

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Internal data

        private bool isValid;
        private uint schemeId;
        private uint sectionNumberOfPredefined;
        private EffectSettings myEffectSettings;
        private SystemSettings mySystemSettings;
        private IdleTimers myIdleTimers;

        protected Resource res;
        protected unsafe _POWERSCHEME_ITEM_IBM* item;
        private string name;
        private string description;
        private uint prohibit;
        #endregion
    }
}
