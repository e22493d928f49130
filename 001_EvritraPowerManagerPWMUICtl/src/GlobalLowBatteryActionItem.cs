/*
 * Provides a low-battery action setting that always reports itself capable and returns one list
 * for both AC and DC. Unlike the similar items, the constructor adds no entries, so the list
 * starts empty.
 */
using System;

namespace Evritra.PowerManager.PWMUICtl
{
	public class GlobalLowBatteryActionItem : ValueWithIndexItem, IDisposable
	{
		/// <summary>
		/// 0xFFFFFFFF is the largest uint value, 4294967295.
		/// </summary>
		public const uint MAX_BATTERY_SETTING_VALUE = 0xFFFFFFFF;

		public GlobalLowBatteryActionItem()
		{
			this.value = new ValueWithIndex();
			this.CheckCapability();
		}

		private void CheckCapability()
		{
			this.isCapable = true;
		}

		private ValueWithIndex GetSettableValue()
		{
			return this.value;
		}

		public override bool IsCapable()
		{
			return this.isCapable;
		}

		public override bool CanAccess()
		{
			return true;
		}

		public override bool CanShowExport()
		{
			return false;
		}

		public override ValueWithIndex GetSettableValueAC()
		{
			return this.value;
		}

		public override ValueWithIndex GetSettableValueDC()
		{
			return this.value;
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private Resource res;
		private bool isCapable;
		private ValueWithIndex value;
	}
}
