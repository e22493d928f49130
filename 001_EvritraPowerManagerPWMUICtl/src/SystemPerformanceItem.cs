/*
 * Offers four performance levels, keyed 0 to 3 and labelled from resources 800 to 803, as one list
 * for AC and DC. Capability comes from a temporary PerformanceStretch, and the simulation flag can
 * force it on. CanShowExport asks a new PerformanceStretch on each call and ignores that flag.
 */
using System;

namespace Evritra.PowerManager.PWMUICtl
{
	public class SystemPerformanceItem : ValueWithIndexItem, IDisposable
	{
		/// <summary>
		/// The enum numbers match the list keys: MaximumTurbo is key 0 and Low is key 3.
		/// </summary>
		public enum SettableValue
		{
			Low = 3,
			Balanced = 2,
			Turbo = 1,
			MaximumTurbo = 0
		}

		public SystemPerformanceItem()
		{
			this.res = new Resource();
			this.value = new ValueWithIndex();
			this.CreateValue();
			this.CheckCapability();
		}

		private void CheckCapability()
		{
			using (PerformanceStretch p = new PerformanceStretch())
			{
				this.isCapable = p.IsCapable();
				// A nonzero g_bNLSSimMode overrides a false result from PerformanceStretch.
				if (NativeMethods.g_bNLSSimMode != 0)
				{
					this.isCapable = true;
				}
			}
		}

		private void CreateValue()
		{
			this.value.Add(0, this.res.LoadStringW(800));
			this.value.Add(1, this.res.LoadStringW(801));
			this.value.Add(2, this.res.LoadStringW(802));
			this.value.Add(3, this.res.LoadStringW(803));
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
			// The using block disposes the PerformanceStretch on both return paths.
			using (PerformanceStretch p = new PerformanceStretch())
			{
				if (p.IsCapable())
				{
					return true;
				}
				return false;
			}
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
