/*
 * Holds checkbox and capability flags for several always-on USB ports, a USB2 mode number and a
 * list of mode choices as plain properties. Values are only read and written here; nothing is sent
 * to hardware or policy by this class.
 */
using System;

namespace Evritra.PowerManager.PWMUICtl
{
	public class AlwaysOnUSBItem : SettingItem, IDisposable
	{
		/// <summary>
		/// Explicit numbers let a mode be stored in or compared with the uint ModeOfAlwaysOnUSB2;
		/// Disable is 0 and Automatic is the highest at 4.
		/// </summary>
		public enum SettableValue
		{
			Automatic = 4,
			BlackBerryMode = 3,
			iPodMode = 2,
			AlwaysOnUSB1Mode = 1,
			Disable = 0
		}

		public bool IsChecked
		{
			get { return this.isChecked; }
			set { this.isChecked = value; }
		}

		public bool AlwaysOnUSB2IsChecked
		{
			get { return this.alwaysOnUSB2IsChecked; }
			set { this.alwaysOnUSB2IsChecked = value; }
		}

		public uint ModeOfAlwaysOnUSB2
		{
			get { return this.modeOfAlwaysOnUSB2; }
			set { this.modeOfAlwaysOnUSB2 = value; }
		}

		public bool AlwaysOnUSB4IsChecked
		{
			get { return this.alwaysOnUSB4IsChecked; }
			set { this.alwaysOnUSB4IsChecked = value; }
		}

		public bool AlwaysOnUSB4S4S5IsChecked
		{
			get { return this.alwaysOnUSB4S4S5IsChecked; }
			set { this.alwaysOnUSB4S4S5IsChecked = value; }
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

		/// <summary>
		/// True when either the USB2 or the USB3 capability flag is set, so the USB2 options count
		/// as available if either one reports support.
		/// </summary>
		public bool AlwaysOnUSB2IsCapable()
		{
			return (this.alwaysOnUSB2IsCapable || this.alwaysOnUSB3IsCapable) ? true : false;
		}

		public bool AlwaysOnUSB4IsCapable()
		{
			return this.alwaysOnUSB4IsCapable;
		}

		public ValueWithIndex GetSettableValueOfMode()
		{
			return this.valueOfMode;
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		/// <summary>
		/// Dispose(bool) does no cleanup in this class; SuppressFinalize tells the GC not to run a
		/// finalizer for this object.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private Resource res;
		private bool isCapable;
		private bool isChecked;
		private bool alwaysOnUSB3IsCapable;
		private bool alwaysOnUSB2IsCapable;
		private bool alwaysOnUSB2IsChecked;
		private bool alwaysOnUSB4IsCapable;
		private bool alwaysOnUSB4IsChecked;
		private bool alwaysOnUSB4S4S5IsChecked;
		private uint modeOfAlwaysOnUSB2;
		private ValueWithIndex valueOfMode;
	}
}
