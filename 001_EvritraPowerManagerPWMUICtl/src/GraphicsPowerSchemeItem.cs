/*
 * Setting item offering three plan choices. The constructor builds them once into one table, and
 * that table is returned for both AC and DC, so the two share the same object. The item is always
 * accessible and never offered for export.
 */
using System;
using System.Runtime.InteropServices;

namespace Evritra.PowerManager.PWMUICtl
{
	public class GraphicsPowerSchemeItem : ValueWithIndexItem, IDisposable
	{
		/// <summary>
		/// These enum numbers match the table indices: MaximumBatteryLife is 0, Balanced is 1 and
		/// MaximumPerformance is 2.
		/// </summary>
		public enum SettableValue
		{
			MaximumBatteryLife,
			Balanced,
			MaximumPerformance
		}

		private Resource res;
		private bool isCapable;
		private ValueWithIndex valueGfxPlan;

		public GraphicsPowerSchemeItem()
		{
			res = new Resource();
			valueGfxPlan = new ValueWithIndex();
			CreateValue();
		}

		/// <summary>
		/// Resources of Dispose
		/// </summary>
		private void ReleaseResources()
		{
		}

		/// <summary>
		/// Create value
		/// </summary>
		private void CreateValue()
		{
			uint i = 0;
			for (; i < 3; )
			{
				// Index i gets resource 375 + i, so indices 0, 1 and 2 map to resources 375, 376
				// and 377.
				string strText = res.LoadStringW((i + 375));
				valueGfxPlan.Add( i, strText );
				++i;
			}
		}

		/// <summary>
		/// Get Settable value
		/// </summary>
		private ValueWithIndex GetSettableValue()
		{
			return valueGfxPlan;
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
