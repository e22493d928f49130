/*
 * Wraps the rapid resume settings: the dialog is shown through the shared Resource object, and
 * disposal splits managed and unmanaged cleanup.
 */
using System;
using System.Runtime.InteropServices;

namespace Evritra.PowerManager.PWMUICtl
{
	public partial class RapidResume : IDisposable
	{
		public void ShowSettingDialog([MarshalAs(UnmanagedType.U1)] bool showAll)
		{
			this.res.ShowRapidResumeDialog(showAll);
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
		{
			// A call with true releases only managed state and returns; a call with false releases
			// only unmanaged state.
			if (p)
			{
				this.ReleaseManaged();
				return;
			}
			this.ReleaseUnmanaged();
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private Resource res;

		private unsafe CEvent* m_pRapidResumeConfigChangeEvent;

		private unsafe CEvent* m_pRapidResumeDisabledEvent;
	}
}
