/*
 * Serves one range-valued setting through ValueWithRangeItem. IsCapable reports a stored flag,
 * CanAccess grants access unconditionally, and GetSettableValue returns the held ValueWithRange
 * field.
 */
using System;
using System.Runtime.InteropServices;

namespace Evritra.PowerManager.PWMUICtl
{
	public class ReserveBatteryLevelItem : ValueWithRangeItem, IDisposable
	{
		private bool isCapable;

		private ValueWithRange value;

		/// <summary>
		/// The bool result is marshaled as a single byte for native callers.
		/// </summary>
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

		public override ValueWithRange GetSettableValue()
		{
			return value;
		}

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
