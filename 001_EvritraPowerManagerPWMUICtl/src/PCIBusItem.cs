using System;

namespace Evritra.PowerManager.PWMUICtl
{
	/// <summary>
	/// Bus option with two choices, keys 0 and 1.
	/// </summary>
	public class PCIBusItem : ValueWithIndexItem, IDisposable
	{
		public PCIBusItem()
		{
			this.res = new Resource();
			this.value = new ValueWithIndex();
			this.CreateValue();
		}

		private void CreateValue()
		{
			uint index = 0;
			do
			{
				// Shares strings 590 and 591 with CPUItem; give this item its own IDs before
				// changing either label.
				string s = this.res.LoadStringW(590 + index);
				this.value.Add(index, s);
				index++;
			} while (index < 2);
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
