/*
 * Builds a fixed list of three labelled choices in the constructor and returns that same field for
 * both the AC and the DC setting.
 */
using System;

namespace Evritra.PowerManager.PWMUICtl
{
	public class UndockActionItem : ValueWithIndexItem, IDisposable
	{
		public UndockActionItem()
		{
			this.res = new Resource();
			this.value = new ValueWithIndex();
			this.CreateValue();
		}

		/// <summary>
		/// Adds keys 0, 1 and 2 with labels from string resources 520, 521 and 522.
		/// </summary>
		private void CreateValue()
		{
			uint i = 0;
			do
			{
				string s = this.res.LoadStringW(520 + i);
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
