/*
 * Airplane-mode setting item that stores a checked flag read and written through IsChecked,
 * reports capability from a stored flag, allows access and hides export, with Dispose running an
 * empty disposing path.
 */
using System;
using System.Runtime.InteropServices;

namespace Evritra.PowerManager.PWMUICtl
{
	public class AirplaneModeItem : SettingItem, IDisposable
	{
		private bool isCapable;
		private bool isChecked;

		private void ReleaseManaged()
		{
		}

		private void ReleaseUnmanaged()
		{
		}

		public bool IsChecked
		{
			// MarshalAs U1 makes this bool cross to native code as a single byte, the same as the
			// overrides below.
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return isChecked;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				isChecked = value;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool IsCapable()
		{
			return isCapable;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool CanAccess()
		{
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool CanShowExport()
		{
			return false;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
