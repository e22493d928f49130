/*
 * Setting item over one range value. IsCapable returns a stored flag, access and export are always
 * allowed, and GetSettableValue returns the stored ValueWithRange object itself. Disposing
 * releases nothing beyond suppressing finalization.
 */
using System;
using System.Runtime.InteropServices;

namespace Evritra.PowerManager.PWMUICtl
{
	public class BrighenessItem : ValueWithRangeItem, IDisposable
	{
		private bool isCapable;
		private ValueWithRange value;

		/// <summary>
		/// Resources of Dispose
		/// </summary>
		private void ReleaseResources()
		{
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
			return true;
		}

		public override ValueWithRange GetSettableValue()
		{
			return value;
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
