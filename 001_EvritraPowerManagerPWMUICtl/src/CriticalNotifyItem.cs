/*
 * Offers four labelled choices, loaded in the constructor and returned for both AC and DC.
 * Capability is set to true during construction.
 */
using System;

namespace Evritra.PowerManager.PWMUICtl
{
	public class CriticalNotifyItem : ValueWithIndexItem, IDisposable
	{
		public CriticalNotifyItem()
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
		/// Keys run 0 to 3. Key 0 reuses resource 500, the string CriticalActionItem puts under key
		/// 1, and keys 1 to 3 use resources 510 to 512.
		/// </summary>
		private void CreateValue()
		{
			this.value.Add(0, this.res.LoadStringW(500));
			this.value.Add(1, this.res.LoadStringW(510));
			this.value.Add(2, this.res.LoadStringW(511));
			this.value.Add(3, this.res.LoadStringW(512));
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
