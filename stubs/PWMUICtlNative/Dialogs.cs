// Stand-in for the native dialogs of the original mixed-mode DLL: the about box and splash
// window (CAboutDlg2), the battery stretch settings and the hibernation detail. They are drawn
// with Windows Forms; their texts are this stand-in's own.
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Evritra.PowerManager.PWMUICtl
{
	internal static unsafe partial class Module1
	{
		/// <summary>
		/// Opens the splash window without waiting; AboutDlg_Destroy closes it.
		/// </summary>
		internal static CAboutDlg2* AboutDlg_Create( string product )
		{
			Form splash = CreateDialog( product, AboutLines( product ), false );
			splash.FormBorderStyle = FormBorderStyle.None;
			splash.StartPosition = FormStartPosition.CenterScreen;
			splash.Show();
			splash.Refresh();
			CAboutDlg2* dlg = New<CAboutDlg2>();
			dlg->window = GCHandle.ToIntPtr( GCHandle.Alloc( splash ) );
			return dlg;
		}

		internal static void AboutDlg_Destroy( CAboutDlg2* dlg )
		{
			GCHandle handle = GCHandle.FromIntPtr( dlg->window );
			( (Form)handle.Target ).Dispose();
			handle.Free();
			delete( dlg );
		}

		internal static void AboutDlg_DoModal( string product )
		{
			using( Form about = CreateDialog( product, AboutLines( product ), false ) )
			{
				about.ShowDialog();
			}
		}

		/// <summary>
		/// One check box for battery stretch; OK turns it on or off through the driver.
		/// </summary>
		internal static void BatteryStretchDlg_DoModal( string caption )
		{
			using( Form dialog = CreateDialog( caption, new string[0], true ) )
			{
				CheckBox use = new CheckBox { Text = "Use Battery Stretch", AutoSize = true, Checked = ExtremeBatteryLife_IsEnabled( theExtremeBatteryLife() ) != 0 };
				dialog.Controls[0].Controls.Add( use );
				if( dialog.ShowDialog() == DialogResult.OK )
				{
					if( use.Checked )
					{
						ExtremeBatteryLife_Enable( theExtremeBatteryLife() );
					}
					else
					{
						ExtremeBatteryLife_Disable( theExtremeBatteryLife() );
					}
				}
			}
		}

		internal static void HiberDetailDlg_DoModal( string caption, string rootPath, bool fileCreated, ulong driveSize, ulong fileSize, ulong freeSize )
		{
			string[] lines =
			{
				"Drive of the hibernation file: " + rootPath,
				"Hibernation file: " + ( fileCreated ? "created" : "not created" ),
				"Drive size: " + ( driveSize >> 20 ) + " MB",
				"Hibernation file size: " + ( fileSize >> 20 ) + " MB",
				"Free space: " + ( freeSize >> 20 ) + " MB"
			};
			using( Form dialog = CreateDialog( caption, lines, false ) )
			{
				dialog.ShowDialog();
			}
		}

		private static string[] AboutLines( string product )
		{
			return new[] { product, "Version " + typeof( Module1 ).Assembly.GetName().Version };
		}

		/// <summary>
		/// A fixed dialog: the lines from top to bottom in one flow panel (Controls[0]), then OK,
		/// and Cancel when asked for.
		/// </summary>
		private static Form CreateDialog( string caption, string[] lines, bool withCancel )
		{
			Form dialog = new Form
			{
				Text = caption,
				FormBorderStyle = FormBorderStyle.FixedDialog,
				StartPosition = FormStartPosition.CenterScreen,
				MinimizeBox = false,
				MaximizeBox = false,
				ShowInTaskbar = false,
				AutoSize = true,
				AutoSizeMode = AutoSizeMode.GrowAndShrink,
				Padding = new Padding( 12 )
			};
			FlowLayoutPanel panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Dock = DockStyle.Fill };
			foreach( string line in lines )
			{
				panel.Controls.Add( new Label { Text = line, AutoSize = true, Margin = new Padding( 3, 3, 3, 6 ) } );
			}
			FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft };
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
			buttons.Controls.Add( ok );
			dialog.AcceptButton = ok;
			if( withCancel )
			{
				Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
				buttons.Controls.Add( cancel );
				dialog.CancelButton = cancel;
			}
			dialog.Controls.Add( panel );
			dialog.Controls.Add( buttons );
			dialog.MinimumSize = new Size( 280, 0 );
			return dialog;
		}
	}
}
