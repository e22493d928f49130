/*
 * Setting item that keeps a checked flag and a capability flag in fields, always accessible and
 * never exported. Because IsChecked is declared new rather than override, calls through a base
 * reference do not reach these accessors. Disposing only suppresses finalization.
 */
using System;
using System.Runtime.InteropServices;

namespace Evritra.PowerManager.PWMUICtl
{
	public class ShowGauge : SettingItem, IDisposable
	{
		private bool isCapable;
		private bool isChecked;

		public new bool IsChecked
		{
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

		/// <summary>
		/// Resource Free
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

}
