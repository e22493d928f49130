/*
 * Holds a video-playback checkbox. On Apply it writes the checkbox to native code as 1 or 0
 * through VpcSetSystemSettingEx on the object from theVideoPlayback, and it skips the write when
 * the item is not capable.
 */
using System;

namespace Evritra.PowerManager.PWMUICtl
{
	public class VideoPlaybackItem : SettingItem, IDisposable
	{
		internal unsafe void Apply()
		{
			if (this.isCapable)
			{
				NativeMethods.VpcSetSystemSettingEx(NativeMethods.theVideoPlayback(), this.isChecked ? 1u : 0u);
			}
		}

		public bool IsChecked
		{
			get { return this.isChecked; }
			set { this.isChecked = value; }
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

		protected virtual void Dispose(bool disposing)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private bool isCapable;
		private bool isChecked;
	}
}
