/*
 * Offers four labelled choices, loaded in the constructor and returned for both AC and DC.
 * Capability is set to true during construction, before any caller can query it.
 */
using System;

namespace Evritra.PowerManager.PWMUICtl
{
	public class CriticalActionItem : ValueWithIndexItem, IDisposable
	{
		public CriticalActionItem()
		{
			this.res = new Resource();
			this.value = new ValueWithIndex();
			this.CreateValue();
			this.CheckCapability();
		}

		private void CheckCapability()
		{
			this.isCapable = true;
		}

		/// <summary>
		/// Keys are the single bits 1, 2, 4 and 8 rather than 0 to 3, so each choice has a distinct
		/// flag value. The labels come from resources 500 through 503.
		/// </summary>
		private void CreateValue()
		{
			this.value.Add(1, this.res.LoadStringW(500));
			this.value.Add(2, this.res.LoadStringW(501));
			this.value.Add(4, this.res.LoadStringW(502));
			this.value.Add(8, this.res.LoadStringW(503));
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
