/*
 * Setting item with separate AC and DC choice tables. The constructor builds each one with index 0
 * and index 1 mapped to string resources 371 and 372. The two tables hold the same entries but are
 * distinct objects, so changing one leaves the other as built. The item is always accessible and
 * exportable.
 */
using System;
using System.Runtime.InteropServices;

namespace Evritra.PowerManager.PWMUICtl
{
	public class C4Item : ValueWithIndexItem, IDisposable
	{
		/// <summary>
		/// These enum numbers run one above the table indices: Disabled is 1, while its table index
		/// DISABLED is 0.
		/// </summary>
		public enum SettableValue
		{
			Undefined,
			Disabled,
			Enabled
		}

		public const uint DISABLED = 0;
		public const uint ENABLED = 1;

		private Resource res;

		private bool isCapable;
		private ValueWithIndex valueAC;
		private ValueWithIndex valueDC;

		public C4Item()
		{
			res = new Resource();
			valueAC = new ValueWithIndex();
			valueDC = new ValueWithIndex();
			// Both fill calls use res and the two tables, so they run after those are created.
			CreateValueAC();
			CreateValueDC();
		}

		/// <summary>
		/// Resources of Dispose
		/// </summary>
		private void ReleaseResources()
		{
		}

		/// <summary>
		/// Create AC value
		/// </summary>
		private void CreateValueAC()
		{
			valueAC.Add(
				DISABLED,
				res.LoadStringW(371));
			valueAC.Add(
				ENABLED,
				res.LoadStringW(372));
		}

		/// <summary>
		/// Create DC value
		/// </summary>
		private void CreateValueDC()
		{
			valueDC.Add(
				DISABLED,
				res.LoadStringW(371));
			valueDC.Add(
				ENABLED,
				res.LoadStringW(372));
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
			return valueAC;
		}

		public override ValueWithIndex GetSettableValueDC()
		{
			return valueDC;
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
