/*
 * Exposes beep settings as checkbox state. The main and lid-close flags can be set by callers,
 * while the enabled and capability flags have no setters.
 */
using System;

namespace Evritra.PowerManager.PWMUICtl
{
	public class BeepPowerCtlItem : SettingItem, IDisposable
	{
		public bool IsChecked
		{
			get { return this.isChecked; }
			set { this.isChecked = value; }
		}

		/// <summary>
		/// Read-only to callers; it can only change through the private field.
		/// </summary>
		public bool IsEnabled
		{
			get { return this.isEnabled; }
		}

		public bool LidCloseBeepIsCapable
		{
			get { return this.lidCloseBeepIsCapable; }
		}

		public bool LidCloseBeepIsChecked
		{
			get { return this.lidCloseBeepIsChecked; }
			set { this.lidCloseBeepIsChecked = value; }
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
		private bool isEnabled;
		private bool lidCloseBeepIsCapable;
		private bool lidCloseBeepIsChecked;
	}
}
