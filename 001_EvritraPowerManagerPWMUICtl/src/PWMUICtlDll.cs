using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Evritra.PowerManager.PWMUICtl
{
	public partial class PWMUICtlDll : IDisposable
	{
		private Resource	res;
		private unsafe CAboutDlg2	*splashDlg;

		/// <summary>
		/// Starts with no splash so Dispose and EndSplashWindow do nothing until StartSplashWindow
		/// is called.
		/// </summary>
		public unsafe PWMUICtlDll()
		{
			splashDlg = null;
			res = new Resource();
		}

		/// <summary>
		/// Resources of Dispose
		/// </summary>
		private unsafe void ReleaseResources()
		{
			if( splashDlg!=null )
			{
				res.DestroySplashWindow( splashDlg );
				splashDlg = null;
			}
		}

		/// <summary>
		/// Resource Free
		/// </summary>
		protected virtual unsafe void Dispose( [MarshalAs( UnmanagedType.U1 )] bool p )
		{
			if( p )
			{
				if( splashDlg!=null )
				{
					res.DestroySplashWindow( splashDlg );
					splashDlg = null;
				}
			}
			else
			{
				ReleaseResources();
			}
		}

		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}


		public void ShowAboutDialog()
		{
			res.ShowAboutDialog();
		}

		public IntPtr ShowHelpFile()
		{
			return ShowHelpFile( "" );
		}

		/// <summary>
		/// Opens the help file at the given topic, or at its start page for "", and returns the
		/// help window.
		/// </summary>
		public unsafe IntPtr ShowHelpFile( string topic )
		{
			string file = Path.Combine( Path.GetDirectoryName( typeof( PWMUICtlDll ).Assembly.Location ), "PowerManager.chm" );
			if( topic != "" )
			{
				file += "::/" + topic;
			}
			IntPtr name = Marshal.StringToHGlobalUni( file );
			try
			{
				// Command 0 is HH_DISPLAY_TOPIC.
				return Module1.HtmlHelpW( 0, name, 0U, 0 );
			}
			finally
			{
				Marshal.FreeHGlobal( name );
			}
		}

		/// <summary>
		/// Creates the native objects and the string table now instead of at their first use, so
		/// that a window opened later comes up fast.
		/// </summary>
		public unsafe void InitializeCompulsorily()
		{
			NativeMethods.theOSVersion();
			NativeMethods.theIPMInfo();
			NativeMethods.BatteryInfo_Instance();
			Module1.theExtremeBatteryLife();
			Module1.thePwrMgrBattery( (int)BatteryNo.total );
			res.LoadStringW( 712 );
		}

		public unsafe void CloseHelpFile()
		{
			// Command 18 to HTML Help with no window or file closes all help windows the process
			// opened.
			Module1.HtmlHelpW( 0, 0, 18U, 0 );
		}

		/// <summary>
		/// Any existing splash is destroyed first so only one splash exists and its pointer is
		/// never lost.
		/// </summary>
		public unsafe void StartSplashWindow()
		{
			if( splashDlg!=null )
			{
				res.DestroySplashWindow( splashDlg );
				splashDlg = null;
			}

			splashDlg = res.CreateSplashWindow();
		}

		/// <summary>
		/// Safe to call repeatedly; the pointer is cleared after the first destroy.
		/// </summary>
		public unsafe void EndSplashWindow()
		{
			if( splashDlg!=null )
			{
				res.DestroySplashWindow( splashDlg );
				splashDlg = null;
			}
		}
	}

}
