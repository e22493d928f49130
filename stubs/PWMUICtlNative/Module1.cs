// Stand-in for the native functions of the original mixed-mode DLL that the library calls as
// Module1 (its <Module> class), each named by what it does.
// Device state comes from the data file through NativeData.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Evritra.PowerManager.PWMUICtl
{
	internal static unsafe partial class Module1
	{
		private const string ExtremeBatteryLife = "ExtremeBatteryLife";
		private const string DynamicPowerManagement = "DynamicPowerManagement";

		private static IntPtr extremeBatteryLife;
		private static IntPtr dynamicPowerManagementControl;
		private static readonly IntPtr[] batteries = new IntPtr[3];
		private static readonly List<string> openHelpTopics = new List<string>();

		private static int dpmpsValid;
		private static uint dpmpsSystemLock;
		private static uint dpmpsScreenSaver;

		/// <summary>
		/// Set to 0 by each AmbientLightSensorItem; nothing reads it back.
		/// </summary>
		internal static int isAlsSupported;

		/// <summary>
		/// Zeroed native memory for one T; singletons keep it for the life of the process.
		/// </summary>
		internal static T* Instance<T>( ref IntPtr slot ) where T : unmanaged
		{
			if( slot == IntPtr.Zero )
			{
				slot = Marshal.AllocHGlobal( sizeof( T ) );
				for( int i = 0; i < sizeof( T ); i++ )
				{
					( (byte*)slot )[i] = 0;
				}
			}
			return (T*)slot;
		}

		/// <summary>
		/// A new zeroed T, released with delete.
		/// </summary>
		internal static T* New<T>() where T : unmanaged
		{
			IntPtr slot = IntPtr.Zero;
			return Instance<T>( ref slot );
		}

		internal static void delete( void* p )
		{
			if( p != null )
			{
				Marshal.FreeHGlobal( (IntPtr)p );
			}
		}

		/// <summary>
		/// CPwrMgrBatteryScale destructor; the scale holds nothing of its own.
		/// </summary>
		internal static void PwrMgrBatteryScale_Destruct( CPwrMgrBatteryScale* p )
		{
		}

		/// <summary>
		/// Non-zero for a built-in battery, which cannot be replaced by the user.
		/// </summary>
		internal static int PwrMgrBattery_IsBuiltIn( CPwrMgrBattery* p )
		{
			return p->builtIn;
		}

		/// <summary>
		/// Non-zero when the user has turned the non-genuine battery notice off.
		/// </summary>
		internal static int PwrMgrBattery_IsNonGenuineNoticeOff( CPwrMgrBattery* p )
		{
			return p->nonGenuineNoticeOff;
		}

		internal static CExtremeBatteryLife* theExtremeBatteryLife()
		{
			return Instance<CExtremeBatteryLife>( ref extremeBatteryLife );
		}

		internal static int ExtremeBatteryLife_IsCapable( CExtremeBatteryLife* p )
		{
			return NativeData.GetInt( ExtremeBatteryLife, "Capable" );
		}

		internal static int ExtremeBatteryLife_IsFirstUse( CExtremeBatteryLife* p )
		{
			return NativeData.GetInt( ExtremeBatteryLife, "FirstUse" );
		}

		internal static int ExtremeBatteryLife_IsEnabled( CExtremeBatteryLife* p )
		{
			return NativeData.GetInt( ExtremeBatteryLife, "Enabled" );
		}

		internal static void ExtremeBatteryLife_Enable( CExtremeBatteryLife* p )
		{
			NativeData.SetInt( ExtremeBatteryLife, "Enabled", 1 );
			NativeData.SetInt( ExtremeBatteryLife, "FirstUse", 0 );
		}

		internal static void ExtremeBatteryLife_Disable( CExtremeBatteryLife* p )
		{
			NativeData.SetInt( ExtremeBatteryLife, "Enabled", 0 );
		}

		/// <summary>
		/// Advanced adaptive thermal management, old and new query.
		/// </summary>
		internal static int OptiScheme_IsAdvancedAtmCapable()
		{
			return NativeData.GetInt( "OptiScheme", "AdvancedAtm" );
		}

		internal static int OptiSchemeExp_IsAdvancedAtmCapable()
		{
			return NativeData.GetInt( "OptiScheme", "AdvancedAtm" );
		}

		/// <summary>
		/// HTML Help API: command 0 (HH_DISPLAY_TOPIC) opens the topic named by file and returns
		/// the help window, 18 (HH_CLOSE_ALL) closes every help window of the process. No
		/// viewer exists here, so the open topics are only kept in a list.
		/// </summary>
		internal static nint HtmlHelpW( nint hwndCaller, nint file, uint command, nint data )
		{
			lock( openHelpTopics )
			{
				if( command == 18U )
				{
					openHelpTopics.Clear();
					return 0;
				}
				if( command != 0U || file == 0 )
				{
					return 0;
				}
				openHelpTopics.Add( Marshal.PtrToStringUni( file ) );
				return 0x10000 + openHelpTopics.Count;
			}
		}

		internal static CDynamicPowerManagementControl* theDynamicPowerManagementControl()
		{
			return Instance<CDynamicPowerManagementControl>( ref dynamicPowerManagementControl );
		}

		internal static void PPMapi_pickupDPMPSSetting( CDynamicPowerManagementControl* p )
		{
			dpmpsValid = NativeData.GetInt( DynamicPowerManagement, "Valid" );
			dpmpsSystemLock = (uint)NativeData.GetInt( DynamicPowerManagement, "SystemLock" );
			dpmpsScreenSaver = (uint)NativeData.GetInt( DynamicPowerManagement, "ScreenSaver" );
		}

		internal static int PPMapi_getDPMPSSettingIsValid( CDynamicPowerManagementControl* p )
		{
			return dpmpsValid;
		}

		internal static uint PPMapi_getDPMPSSettingForSystemLock( CDynamicPowerManagementControl* p )
		{
			return dpmpsSystemLock;
		}

		internal static uint PPMapi_getDPMPSSettingForScreenSaver( CDynamicPowerManagementControl* p )
		{
			return dpmpsScreenSaver;
		}

		internal static void PPMapi_setDPMPSSettingForSystemLock( CDynamicPowerManagementControl* p, int value )
		{
			NativeData.SetInt( DynamicPowerManagement, "SystemLock", value );
			dpmpsSystemLock = (uint)value;
		}

		internal static void PPMapi_setDPMPSSettingForScreenSaver( CDynamicPowerManagementControl* p, int value )
		{
			NativeData.SetInt( DynamicPowerManagement, "ScreenSaver", value );
			dpmpsScreenSaver = (uint)value;
		}

		/// <summary>
		/// The driver's battery object for BatteryNo total (0), main (1) or second (2); it lives
		/// as long as the process and is filled by PwrMgrBattery_Update.
		/// </summary>
		internal static CPwrMgrBattery* thePwrMgrBattery( int batteryNo )
		{
			return Instance<CPwrMgrBattery>( ref batteries[batteryNo] );
		}

		/// <summary>
		/// Reads the battery's section, [Battery.total], [Battery.main] or [Battery.second].
		/// A battery without a section is not installed.
		/// </summary>
		internal static void PwrMgrBattery_Update( CPwrMgrBattery* p )
		{
			string s = BatterySection( p );
			p->installed = NativeData.GetInt( s, "Installed" );
			p->status = NativeData.GetInt( s, "Status" );
			p->remainingPercent = NativeData.GetInt( s, "RemainingPercent" );
			p->remainingMinutes = NativeData.GetInt( s, "RemainingMinutes", -1 );
			p->completionMinutes = NativeData.GetInt( s, "CompletionMinutes", -1 );
			p->condition = NativeData.GetInt( s, "Condition" );
			p->builtIn = NativeData.GetInt( s, "BuiltIn" );
			p->state = NativeData.GetInt( s, "State" );
			p->nonGenuineNoticeOff = NativeData.GetInt( s, "NonGenuineNoticeOff" );
			p->trickleChargeError = NativeData.GetInt( s, "TrickleChargeError" );
			p->highTemperature = NativeData.GetInt( s, "HighTemperature" );
			p->unsupported = NativeData.GetInt( s, "Unsupported" );
			p->overheated = NativeData.GetInt( s, "Overheated" );
			p->permanentError = NativeData.GetInt( s, "PermanentError" );
			p->nonGenuine = NativeData.GetInt( s, "NonGenuine" );
			p->wrongAdapter = NativeData.GetInt( s, "WrongAdapter" );
			p->genuineFlags = NativeData.GetInt( s, "GenuineFlags" );
		}

		internal static void PwrMgrBattery_GetSmartBatteryStatus( CPwrMgrBattery* p, _SMART_BATTERY_STATUS* sbs )
		{
			string s = BatterySection( p );
			sbs->bValid = NativeData.GetInt( s, "SmartBattery" );
			sbs->ulSBSDeviceChemistry = (uint)NativeData.GetInt( s, "Chemistry" );
			sbs->ulRemainingCapacity = (uint)NativeData.GetInt( s, "RemainingCapacity" );
			sbs->ulFullChargeCapacity = (uint)NativeData.GetInt( s, "FullChargeCapacity" );
			sbs->ulDesignCapacity = (uint)NativeData.GetInt( s, "DesignCapacity" );
			sbs->lRate = NativeData.GetInt( s, "Rate" );
			sbs->lCurrent = NativeData.GetInt( s, "Current" );
			sbs->ulVoltage = (uint)NativeData.GetInt( s, "Voltage" );
			sbs->ulTemperature = (uint)NativeData.GetInt( s, "Temperature" );
			sbs->ulCycleCount = (uint)NativeData.GetInt( s, "CycleCount" );
			sbs->ulDesignVoltage = (uint)NativeData.GetInt( s, "DesignVoltage" );
			sbs->ulManufactureDate = PackDate( NativeData.GetString( s, "ManufactureDate", "" ) );
			sbs->ulFirstUsedDate = PackDate( NativeData.GetString( s, "FirstUsedDate", "" ) );
			sbs->ulReconditionDate = PackDate( NativeData.GetString( s, "ReconditionDate", "" ) );
			CopyText( NativeData.GetString( s, "ManufactureName", "" ), sbs->szManufactureName );
			CopyText( NativeData.GetString( s, "DeviceName", "" ), sbs->szDeviceName );
			CopyText( NativeData.GetString( s, "SerialNumber", "" ), sbs->szSerialNumber );
			CopyText( NativeData.GetString( s, "BarCodingNumber", "" ), sbs->szBarCodingNumber );
		}

		private static string BatterySection( CPwrMgrBattery* p )
		{
			int batteryNo = Array.IndexOf( batteries, (IntPtr)p );
			return "Battery." + ( (BatteryNo)batteryNo ).ToString();
		}

		/// <summary>
		/// yyyy-mm-dd to the smart battery date format; empty gives 0 (no date).
		/// </summary>
		private static uint PackDate( string text )
		{
			DateTime date;
			if( !DateTime.TryParseExact( text, "yyyy-MM-dd", null, System.Globalization.DateTimeStyles.None, out date ) )
			{
				return 0;
			}
			return (uint)( date.Day + date.Month * 32 + ( date.Year - 1980 ) * 512 );
		}

		/// <summary>
		/// Copies at most 15 characters and a terminating zero into a 16-character field.
		/// </summary>
		private static void CopyText( string text, char* field )
		{
			int length = Math.Min( text.Length, 15 );
			for( int i = 0; i < length; i++ )
			{
				field[i] = text[i];
			}
			field[length] = '\0';
		}
	}
}
