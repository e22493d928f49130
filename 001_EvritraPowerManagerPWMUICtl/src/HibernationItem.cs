/*
 * Keeps the hibernation checkbox state and facts about the hibernation file and its drive, and
 * passes those facts to the Resource helper to show a details dialog.
 */
using System;

namespace Evritra.PowerManager.PWMUICtl
{
	public class HibernationItem : SettingItem, IDisposable
	{
		public HibernationItem()
		{
			this.res = new Resource();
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

		public override bool CanShowExport()
		{
			return false;
		}

		/// <summary>
		/// Arguments go in this order: root path, file-created flag, drive size, file size, free
		/// size. Note that fileSize comes before freeSize, so keep this order matched to the
		/// dialog's parameter list.
		/// </summary>
		public void ShowHiberDetailDialog()
		{
			this.res.ShowHiberDetailDialog(this.rootPath, this.hiberFileCreated, this.driveSize, this.fileSize, this.freeSize);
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
		private bool isChecked;
		private string rootPath;
		private ulong driveSize;
		private ulong freeSize;
		private ulong fileSize;
		private bool hiberFileCreated;
	}
}
