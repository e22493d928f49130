/*
 * Builds a fixed list of three labelled choices in the constructor and returns that same field for
 * both the AC and the DC setting.
 */
using System;

namespace Evritra.PowerManager.PWMUICtl
{
	public class CDROMSpeedItem : ValueWithIndexItem, IDisposable
	{
		public CDROMSpeedItem()
		{
			this.res = new Resource();
			this.value = new ValueWithIndex();
			this.CreateValue();
		}

		/// <summary>
		/// Adds keys 0, 1 and 2 with labels from string resources 530, 531 and 532. The do-while
		/// runs its body before the test, so key 0 is added even before the bound is checked.
		/// </summary>
		private void CreateValue()
		{
			uint i = 0;
			do
			{
				string s = this.res.LoadStringW(530 + i);
				this.value.Add(i, s);
				i++;
			} while (i < 3);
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
