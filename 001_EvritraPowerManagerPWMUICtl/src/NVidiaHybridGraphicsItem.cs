/*
 * Serves one indexed setting through ValueWithIndexItem and publishes the NVIDIA_GPU constant.
 * IsCapable reports the stored flag, and CanAccess always allows access. The AC, DC and private
 * getters all return the single value field.
 */
using System;
using System.Runtime.InteropServices;

namespace Evritra.PowerManager.PWMUICtl
{
	public class NVidiaHybridGraphicsItem : ValueWithIndexItem, IDisposable
	{
		public const uint NVIDIA_GPU = 1u;

		private bool isCapable;

		private ValueWithIndex value;

		private ValueWithIndex GetSettableValue()
		{
			return value;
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

		/// <summary>
		/// AC and DC share one value field, so both present the same list.
		/// </summary>
		public override ValueWithIndex GetSettableValueAC()
		{
			return value;
		}

		public override ValueWithIndex GetSettableValueDC()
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
