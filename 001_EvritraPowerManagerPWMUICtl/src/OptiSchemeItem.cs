/*
 * Setting item with separate AC and DC scheme tables plus a fan speed table; it is always
 * accessible and exportable. IsCapable reports a stored flag, while AdvancedATMIsCapable asks the
 * native module directly on each call.
 */
using System;
using System.Runtime.InteropServices;

namespace Evritra.PowerManager.PWMUICtl
{
	public class OptiSchemeItem : ValueWithIndexItem, IDisposable
	{
		public enum SettableValue
		{
			Undefined,
			MaximizePerformance,
			BallanceAllParam,
			MinimizeFanSpeed,
			MinimizeTemperature,
			/// <summary>
			/// AdvancedAtm is set to 100, apart from the 0 to 4 run of the other choices, so
			/// counting up from them never reaches it.
			/// </summary>
			AdvancedAtm = 100
		}

		private Resource res;

		private bool isCapable;
		private ValueWithIndex valueOptiSchemeAC;
		private ValueWithIndex valueOptiSchemeDC;
		private ValueWithIndex valueFanSpeed;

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

		public override ValueWithIndex GetSettableValueAC()
		{
			return valueOptiSchemeAC;
		}

		public override ValueWithIndex GetSettableValueDC()
		{
			return valueOptiSchemeDC;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool AdvancedATMIsCapable()
		{
			// Any non-zero native result counts as capable.
			return Module1.OptiScheme_IsAdvancedAtmCapable() != 0;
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
