/*
 * Wraps two native OS-version queries as booleans. Each one is true only when the native call
 * returns exactly 1, so any other nonzero result reads as false.
 */
using System;
using System.Runtime.InteropServices;

namespace Evritra.PowerManager.PWMUICtl
{
	public class PMWin7 : IDisposable
	{
		public PMWin7()
		{
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Is7()
		{
			return NativeMethods.OSVersion_IsWin7(NativeMethods.theOSVersion()) == 1;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsX64()
		{
			return NativeMethods.OSVersion_IsX64(NativeMethods.theOSVersion()) == 1;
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
