/*
 * Power-scheme setting item that, at construction, builds two matching value lists, one for AC and
 * one for DC power, and hands them out through the settable-value overrides. Each list pairs the
 * four basic scheme values with resource strings, then adds the advanced entry, and whether the
 * advanced mode is available comes from a native query.
 */
using System;
using System.Runtime.InteropServices;

namespace Evritra.PowerManager.PWMUICtl
{
	public class OptiSchemeItemExp : ValueWithIndexItem, IDisposable
	{
		public enum SettableValue
		{
			Undefined = 0,
			MaximizePerformance = 1,
			BallanceAllParam = 2,
			MinimizeFanSpeed = 3,
			MinimizeTemperature = 4,
			AdvancedAtm = 100
		}

		private Resource res;

		private bool isCapable;

		private ValueWithIndex valueOptiSchemeAC;

		private ValueWithIndex valueOptiSchemeDC;

		public OptiSchemeItemExp()
		{
			res = new Resource();
			valueOptiSchemeAC = new ValueWithIndex();
			valueOptiSchemeDC = new ValueWithIndex();
			CreateValueOptiSchemeAC();
			CreateValueOptiSchemeDC();
		}

		private void ReleaseManaged()
		{
		}

		private void ReleaseUnmanaged()
		{
		}

		private void CreateValueOptiSchemeAC()
		{
			// Keys 1 through 4 load string resources 351 to 354, so key 1 loads 351 and key 4
			// loads 354, matching MaximizePerformance through MinimizeTemperature.
			uint index = 1u;
			uint remaining = 4u;
			do
			{
				string text = res.LoadStringW(index + 350);
				valueOptiSchemeAC.Add(index, text);
				index++;
				remaining--;
			}
			while (remaining > 0);
			// The advanced entry uses resource 350 under key 100, so the list keys jump from 4 to
			// 100.
			string advancedText = res.LoadStringW(350u);
			valueOptiSchemeAC.Add((uint)SettableValue.AdvancedAtm, advancedText);
		}

		private void CreateValueOptiSchemeDC()
		{
			uint index = 1u;
			uint remaining = 4u;
			do
			{
				string text = res.LoadStringW(index + 350);
				valueOptiSchemeDC.Add(index, text);
				index++;
				remaining--;
			}
			while (remaining > 0);
			string advancedText = res.LoadStringW(350u);
			valueOptiSchemeDC.Add((uint)SettableValue.AdvancedAtm, advancedText);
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
			// A nonzero result from the native call means the advanced mode is available.
			return Module1.OptiSchemeExp_IsAdvancedAtmCapable() != 0;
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
