/*
 * Serves one range-valued setting through ValueWithRangeItem. Its value is held as a MinuteValue
 * and returned as ValueWithRange. IsCapable reports a stored flag, and CanAccess grants access
 * unconditionally.
 */
using System;
using System.Runtime.InteropServices;

namespace Evritra.PowerManager.PWMUICtl
{
	public class VideoDimTimeoutItem : ValueWithRangeItem, IDisposable
	{
		private bool isCapable;

		private MinuteValue value;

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

		/// <summary>
		/// Returns the MinuteValue field through its ValueWithRange base type.
		/// </summary>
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
