/*
 * Holds a wake-on-grab checkbox value that callers can get and set, and reports capability from a
 * private flag. Access is always allowed and export is never shown.
 */
using System;

namespace Evritra.PowerManager.PWMUICtl
{
	public class WakeOnGrabItem : SettingItem, IDisposable
	{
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
		private bool isRemoval;
		private bool isTabletMode;
	}
}
