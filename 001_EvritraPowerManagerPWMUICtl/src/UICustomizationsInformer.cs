using System;
using System.Runtime.InteropServices;

namespace Evritra.PowerManager.PWMUICtl
{
	public class UICustomizationsInformer : IDisposable
	{
		private Resource	res;

		private ShowGauge	myShowGauge;
		private AutoNotify	myAutoNotify;
		private FnF3	myFnF3;

		/// <summary>
		/// Each item is read once at construction so its values are current before the first
		/// access.
		/// </summary>
		public UICustomizationsInformer()
		{
			myShowGauge = new ShowGauge();
			myAutoNotify = new AutoNotify();
			myFnF3 = new FnF3();

			myShowGauge.Refresh();
			myAutoNotify.Refresh();
			myFnF3.Refresh();
		}

		/// <summary>
		/// Resources of Dispose
		/// </summary>
		private void ReleaseResources()
		{
		}

		/// <summary>
		/// Refresh infomation
		/// </summary>
		public void Refresh()
		{
			// Order matches Apply so each item is read and written in the same sequence.
			myShowGauge.Refresh();
			myAutoNotify.Refresh();
			myFnF3.Refresh();
		}

		/// <summary>
		/// Apply the settings
		/// </summary>
		public void Apply()
		{
			myShowGauge.Apply();
			myAutoNotify.Apply();
			myFnF3.Apply();
		}

		/// <summary>
		/// ShowGauge
		/// </summary>
		public ShowGauge MyShowGauge => myShowGauge;

		/// <summary>
		/// AutoNotify
		/// </summary>
		public AutoNotify MyAutoNotify => myAutoNotify;

		/// <summary>
		/// FnF3
		/// </summary>
		public FnF3 MyFnF3 => myFnF3;

		/// <summary>
		/// Dispose Function
		/// </summary>
		protected virtual void Dispose( [MarshalAs( UnmanagedType.U1 )] bool p )
		{
		}

		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}
	}

}
