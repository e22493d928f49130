/*
 * Keeps a slider position that callers read and write freely, with no range check, and implements
 * IDisposable with an empty Dispose(bool) hook.
 */
using System;
using System.Runtime.InteropServices;

namespace Evritra.PowerManager.PWMUICtl
{
	public class PowerUseInformer : IDisposable
	{
		public uint SliderPosition
		{
			get
			{
				return this.sliderPosition;
			}
			set
			{
				this.sliderPosition = value;
			}
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
		{
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private Resource res;

		private uint sliderPosition;
	}
}
