using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace Evritra.PowerManager.PWMUICtl
{
	/// <summary>
	/// The library's string table and dialogs. Strings are looked up by their numeric ID; an ID
	/// the table lacks gives an empty string, as LoadString does.
	/// </summary>
	public class Resource
	{
		/// <summary>
		/// Product name, the caption of the library's dialogs.
		/// </summary>
		private const uint IDS_CAPTION = 100;

		/// <summary>
		/// The power manager UI's table, which labels the WMI setting items.
		/// </summary>
		internal const string UIStringTable = "Evritra.PowerManager.UI.Resources.UIStringTable";

		private ResourceManager	strings;

		public Resource()
			: this( "Evritra.PowerManager.PWMUICtl.StringTable", typeof( Resource ).Assembly )
		{
		}

		public Resource( string baseName, Assembly assembly )
		{
			strings = new ResourceManager( baseName, assembly );
		}

		internal static Resource CreateUIStringTable()
		{
			return new Resource( UIStringTable, typeof( Resource ).Assembly );
		}

		public string LoadStringW( uint id )
		{
			return strings.GetString( id.ToString( CultureInfo.InvariantCulture ) ) ?? "";
		}

		/// <summary>
		/// Replaces %1 and %2 in string id with the numbers given.
		/// </summary>
		public string Format( uint id, uint arg1 )
		{
			return LoadStringW( id ).Replace( "%1", arg1.ToString( CultureInfo.CurrentCulture ) );
		}

		public string Format( uint id, uint arg1, uint arg2 )
		{
			return Format( id, arg1 ).Replace( "%2", arg2.ToString( CultureInfo.CurrentCulture ) );
		}

		internal unsafe CAboutDlg2* CreateSplashWindow()
		{
			return Module1.AboutDlg_Create( LoadStringW( IDS_CAPTION ) );
		}

		internal unsafe void DestroySplashWindow( CAboutDlg2* dlg )
		{
			Module1.AboutDlg_Destroy( dlg );
		}

		public void ShowAboutDialog()
		{
			Module1.AboutDlg_DoModal( LoadStringW( IDS_CAPTION ) );
		}

		public void ShowBatteryStretchDialog()
		{
			Module1.BatteryStretchDlg_DoModal( LoadStringW( IDS_CAPTION ) );
		}

		public void ShowHiberDetailDialog( string rootPath, bool fileCreated, ulong driveSize, ulong fileSize, ulong freeSize )
		{
			Module1.HiberDetailDlg_DoModal( LoadStringW( IDS_CAPTION ), rootPath, fileCreated, driveSize, fileSize, freeSize );
		}

		/// <summary>
		/// Returns true when the user answers Yes.
		/// </summary>
		public bool ShowYesNoQuestionMessageBox( string message )
		{
			return MessageBox.Show( message, LoadStringW( IDS_CAPTION ), MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.Yes;
		}
	}
}
