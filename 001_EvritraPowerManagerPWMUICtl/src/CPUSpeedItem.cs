/*
 * Setting item whose AC and DC requests both return the result of the same GetSettableValue call.
 * Its choices run from Undefined through Lowest. It is always accessible. Whether it is exported
 * depends on a PerformanceStretch check made on each call.
 */
using System;
using System.Runtime.InteropServices;

namespace Evritra.PowerManager.PWMUICtl
{
	public partial class CPUSpeedItem : ValueWithIndexItem, IDisposable
	{
		public enum SettableValue
		{
			Undefined,
			Highest,
			Adaptive,
			Low,
			Lowest
		}

		private Resource res;
		private bool isCapable;
		private ValueWithIndex value2K;
		private ValueWithIndex valueXP;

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
			// Each call creates a PerformanceStretch, and the using block disposes it. Export is
			// offered only when IsCapable on that object returns false.
			using (PerformanceStretch performanceStretch = new PerformanceStretch())
			{
				return !performanceStretch.IsCapable();
			}
		}

		public override ValueWithIndex GetSettableValueAC()
		{
			return GetSettableValue();
		}

		public override ValueWithIndex GetSettableValueDC()
		{
			return GetSettableValue();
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
