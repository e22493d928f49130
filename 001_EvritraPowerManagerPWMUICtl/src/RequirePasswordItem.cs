/*
 * Reads and writes one bit of a native global power policy through a pointer. Refresh marks the
 * item capable and takes the checkbox state from the bit. Apply and ToGlobalPowerSettings write
 * the state back into the same structure, whose pointer the caller must supply.
 */
using System;

namespace Evritra.PowerManager.PWMUICtl
{
	public class RequirePasswordItem : SettingItem, IDisposable
	{
		/// <summary>
		/// Bit mask 0x4 within GlobalFlags.
		/// </summary>
		private const uint EnablePasswordLogon = 0x4;

		internal unsafe void Refresh(_GLOBAL_POWER_POLICY* gpp)
		{
			this.isCapable = true;
			// Other bits are ignored. For example, flags 0x5 give true and 0x3 give false.
			this.isChecked = (gpp->user.GlobalFlags & EnablePasswordLogon) != 0;
		}

		internal unsafe void Apply(_GLOBAL_POWER_POLICY* gpp)
		{
			if (this.isCapable)
			{
				if (this.isChecked)
				{
					gpp->user.GlobalFlags |= EnablePasswordLogon;
				}
				else if ((gpp->user.GlobalFlags & EnablePasswordLogon) != 0)
				{
					// XOR clears the bit only because the test above shows it is set; on a clear
					// bit XOR would set it. Other bits stay as they are: 0x6 becomes 0x2.
					gpp->user.GlobalFlags ^= EnablePasswordLogon;
				}
			}
		}

		/// <summary>
		/// Makes the same change as Apply but without the capability check, so it writes even if
		/// Refresh has not run.
		/// </summary>
		internal unsafe void ToGlobalPowerSettings(_GLOBAL_POWER_POLICY* gpp)
		{
			if (this.isChecked)
			{
				gpp->user.GlobalFlags |= EnablePasswordLogon;
			}
			else if ((gpp->user.GlobalFlags & EnablePasswordLogon) != 0)
			{
				gpp->user.GlobalFlags ^= EnablePasswordLogon;
			}
		}

		public bool IsChecked
		{
			get { return this.isChecked; }
			set { this.isChecked = value; }
		}

		public override bool IsCapable()
		{
			return this.isCapable;
		}

		public override bool CanAccess()
		{
			return true;
		}

		public override bool CanShowExport()
		{
			return false;
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private bool isCapable;
		private bool isChecked;
	}
}
