/*
 * Answers two capability questions from native state. Either answer is true at once whenever
 * g_bNLSSimMode is nonzero. Otherwise battery stretch depends on flag bits in the IPM info block,
 * and battery replacement depends on the native battery-info instance.
 */
using System;
using System.Runtime.InteropServices;

namespace Evritra.PowerManager.PWMUICtl
{
	public class JumpListCtl : IDisposable
	{
		public JumpListCtl()
		{
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsCapableBatteryStretch()
		{
			if (NativeMethods.g_bNLSSimMode != 0)
			{
				return true;
			}
			// Flags are read only from a block that IPMInfo_IsValid accepts; an invalid block
			// yields false.
			if (NativeMethods.IPMInfo_IsValid(NativeMethods.theIPMInfo()) != 0)
			{
				// Reads the int at byte offset 8 of the block and succeeds if any of bits 1, 2,
				// 256 or 512 is set. For example, 0x100 passes and 0x4 fails.
				if ((*(int*)((nint)NativeMethods.theIPMInfo() + 8) & 1) != 0 || (*(int*)((nint)NativeMethods.theIPMInfo() + 8) & 2) != 0 || (*(int*)((nint)NativeMethods.theIPMInfo() + 8) & 256) != 0 || (*(int*)((nint)NativeMethods.theIPMInfo() + 8) & 512) != 0)
				{
					return true;
				}
			}
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsCapableReplaceBattery()
		{
			if (NativeMethods.g_bNLSSimMode != 0)
			{
				return true;
			}
			return NativeMethods.BatteryInfo_IsReplaceable(NativeMethods.BatteryInfo_Instance()) == 1;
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
