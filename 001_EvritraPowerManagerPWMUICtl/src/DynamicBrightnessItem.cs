/*
 * Mirrors dynamic-brightness options held by native code. Refresh reads capability and four
 * per-event mode flags from the object returned by theDynamicBrightnessControl, and Apply writes
 * those four flags back. The constructor calls Refresh, so a new instance starts from the current
 * native state. Callers edit the properties in between; IsChecked is derived from the four flags
 * on refresh but is never passed to native code by Apply.
 */
using System;

namespace Evritra.PowerManager.PWMUICtl
{
	public class DynamicBrightnessItem : SettingItem, IDisposable
	{
		public DynamicBrightnessItem()
		{
			this.Refresh();
		}

		internal unsafe void Refresh()
		{
			// Detection is called on the control before any of the capability or mode queries
			// below.
			NativeMethods.DBSysDetect(NativeMethods.theDynamicBrightnessControl());
			// Capability needs a native result of exactly 1, while the mode queries below accept
			// any nonzero value. For example, a return of 2 means not capable here but would mean
			// "on" for a mode.
			this.isCapable = (NativeMethods.DBSysIsCapable(NativeMethods.theDynamicBrightnessControl()) == 1) ? true : false;
			this.shutDownIsChecked = (NativeMethods.DBIsShutDownMode(NativeMethods.theDynamicBrightnessControl()) != 0) ? true : false;
			this.logOffIsChecked = (NativeMethods.DBIsLogOffMode(NativeMethods.theDynamicBrightnessControl()) != 0) ? true : false;
			this.screenLockIsChecked = (NativeMethods.DBIsScreenLockMode(NativeMethods.theDynamicBrightnessControl()) != 0) ? true : false;
			this.screenSaverIsChecked = (NativeMethods.DBIsScreenSaverMode(NativeMethods.theDynamicBrightnessControl()) != 0);
			// The master flag is true when at least one of the four modes is on. For example, with
			// only screen saver on, isChecked becomes true.
			if (this.shutDownIsChecked == false && this.logOffIsChecked == false && this.screenLockIsChecked == false && this.screenSaverIsChecked == false)
			{
				this.isChecked = false;
			}
			else
			{
				this.isChecked = true;
			}
		}

		internal unsafe void Apply()
		{
			// Without capability nothing is written, so property changes on a system that lacks
			// the feature are dropped.
			if (this.isCapable)
			{
				// Each bool is passed to native code as 1 or 0.
				NativeMethods.DBSetShutDownMode(NativeMethods.theDynamicBrightnessControl(), this.shutDownIsChecked ? 1 : 0);
				NativeMethods.DBSetLogOffMode(NativeMethods.theDynamicBrightnessControl(), this.logOffIsChecked ? 1 : 0);
				NativeMethods.DBSetScreenLockMode(NativeMethods.theDynamicBrightnessControl(), this.screenLockIsChecked ? 1 : 0);
				NativeMethods.DBSetScreenSaverMode(NativeMethods.theDynamicBrightnessControl(), this.screenSaverIsChecked ? 1 : 0);
			}
		}

		public bool IsChecked
		{
			get { return this.isChecked; }
			set { this.isChecked = value; }
		}

		public bool ShutDownIsChecked
		{
			get { return this.shutDownIsChecked; }
			set { this.shutDownIsChecked = value; }
		}

		public bool LogOffIsChecked
		{
			get { return this.logOffIsChecked; }
			set { this.logOffIsChecked = value; }
		}

		public bool ScreenLockIsChecked
		{
			get { return this.screenLockIsChecked; }
			set { this.screenLockIsChecked = value; }
		}

		public bool ScreenSaverIsChecked
		{
			get { return this.screenSaverIsChecked; }
			set { this.screenSaverIsChecked = value; }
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
		private bool shutDownIsChecked;
		private bool logOffIsChecked;
		private bool screenLockIsChecked;
		private bool screenSaverIsChecked;
	}
}
