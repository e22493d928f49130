/*
 * Setting item with two choices, index 0 and index 1, whose text comes from string resources 373
 * and 374. The constructor builds these into one table, and that same table object serves both AC
 * and DC. An entry added through one side is therefore seen through the other. The item is always
 * accessible and always exportable.
 */
using System;
using System.Runtime.InteropServices;

namespace Evritra.PowerManager.PWMUICtl
{
	public class AutoOddItem : ValueWithIndexItem, IDisposable
	{
		/// <summary>
		/// These enum numbers sit one above the table indices: Disabled is 1 here, while its table
		/// index DISABLED is 0.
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
		private ValueWithIndex value;

		public AutoOddItem()
		{
			res = new Resource();
			value = new ValueWithIndex();
			// CreateValue fills the table through res, so it must run after both are created.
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
			value.Add(
				DISABLED,
				res.LoadStringW(373));
			value.Add(
				ENABLED,
				res.LoadStringW(374));
		}

		/// <summary>
		/// Get Settable value
		/// </summary>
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

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool CanShowExport()
		{
			return true;
		}

		public override ValueWithIndex GetSettableValueAC()
		{
			return value;
		}

		public override ValueWithIndex GetSettableValueDC()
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
