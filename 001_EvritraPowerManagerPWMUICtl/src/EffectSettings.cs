/*
 * Holds eight effect ratings of a power setting: performance, system temperature, fan sound level
 * and power usage, each kept separately for AC and DC power. The constructor sets every one to
 * zero and the class has no setter, so callers can only read them. Dispose follows the standard
 * pattern and has nothing to release.
 */
using System;
using System.Runtime.InteropServices;

namespace Evritra.PowerManager.PWMUICtl
{
	public class EffectSettings : IDisposable
	{
		public EffectSettings()
		{
			// Explicit zeroing; fields of a new object already default to 0u.
			this.performanceAC = 0u;
			this.performanceDC = 0u;
			this.systemTempratureAC = 0u;
			this.systemTempratureDC = 0u;
			this.fanSoundLevelAC = 0u;
			this.fanSoundLevelDC = 0u;
			this.powerUsageAC = 0u;
			this.powerUsageDC = 0u;
		}

		public uint PerformanceAC
		{
			get
			{
				return this.performanceAC;
			}
		}

		public uint PerformanceDC
		{
			get
			{
				return this.performanceDC;
			}
		}

		public uint SystemTempratureAC
		{
			get
			{
				return this.systemTempratureAC;
			}
		}

		public uint SystemTempratureDC
		{
			get
			{
				return this.systemTempratureDC;
			}
		}

		public uint FanSoundLevelAC
		{
			get
			{
				return this.fanSoundLevelAC;
			}
		}

		public uint FanSoundLevelDC
		{
			get
			{
				return this.fanSoundLevelDC;
			}
		}

		public uint PowerUsageAC
		{
			get
			{
				return this.powerUsageAC;
			}
		}

		public uint PowerUsageDC
		{
			get
			{
				return this.powerUsageDC;
			}
		}

		/// <summary>
		/// Override hook for subclasses that does nothing here; U1 marshals the flag as a one-byte
		/// boolean.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
		{
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private uint performanceAC;

		private uint performanceDC;

		private uint systemTempratureAC;

		private uint systemTempratureDC;

		private uint fanSoundLevelAC;

		private uint fanSoundLevelDC;

		private uint powerUsageAC;

		private uint powerUsageDC;
	}
}
