// Stand-in for the second set of native functions of the original mixed-mode DLL (OS version,
// performance stretch, power management info, battery info, dynamic brightness, video
// playback). Device state comes from the data file through NativeData.
using System;

namespace Evritra.PowerManager.PWMUICtl
{
	internal static unsafe class NativeMethods
	{
		private const string DynamicBrightness = "DynamicBrightness";

		private static IntPtr osVersion;
		private static IntPtr ipmInfo;
		private static IntPtr batteryInfo;
		private static IntPtr dynamicBrightnessControl;
		private static IntPtr videoPlayback;

		private static int dbCapable;
		private static int dbShutDown;
		private static int dbLogOff;
		private static int dbScreenLock;
		private static int dbScreenSaver;

		/// <summary>
		/// Simulation mode of the original build: every capability query answers capable.
		/// </summary>
		internal static int g_bNLSSimMode = NativeData.GetInt( "Simulation", "Enabled" );

		internal static void delete( void* p )
		{
			Module1.delete( p );
		}

		internal static COSVersion* theOSVersion()
		{
			return Module1.Instance<COSVersion>( ref osVersion );
		}

		internal static int OSVersion_IsWin7( COSVersion* p )
		{
			return NativeData.GetInt( "OS", "Win7" );
		}

		internal static int OSVersion_IsX64( COSVersion* p )
		{
			return NativeData.GetInt( "OS", "X64" );
		}

		/// <summary>
		/// A new performance stretch object; its capable flag is read once, here.
		/// </summary>
		internal static CPerformanceStretch* CreatePerformanceStretch()
		{
			CPerformanceStretch* p = Module1.New<CPerformanceStretch>();
			p->capable = NativeData.GetInt( "PerformanceStretch", "Capable" );
			return p;
		}

		internal static int IsPerformanceStretchEnabled( CPerformanceStretch* p )
		{
			return NativeData.GetInt( "PerformanceStretch", "Enabled" );
		}

		internal static void EnablePerformanceStretch( CPerformanceStretch* p )
		{
			NativeData.SetInt( "PerformanceStretch", "Enabled", 1 );
		}

		internal static void DisablePerformanceStretch( CPerformanceStretch* p )
		{
			NativeData.SetInt( "PerformanceStretch", "Enabled", 0 );
		}

		/// <summary>
		/// Filled again on every call, so the flags at offset 8 are current.
		/// </summary>
		internal static CIPMInfo* theIPMInfo()
		{
			CIPMInfo* p = Module1.Instance<CIPMInfo>( ref ipmInfo );
			p->flags = NativeData.GetInt( "IPMInfo", "Flags" );
			return p;
		}

		internal static int IPMInfo_IsValid( CIPMInfo* p )
		{
			return NativeData.GetInt( "IPMInfo", "Valid" );
		}

		internal static CBatteryInfo* BatteryInfo_Instance()
		{
			return Module1.Instance<CBatteryInfo>( ref batteryInfo );
		}

		internal static int BatteryInfo_IsReplaceable( CBatteryInfo* p )
		{
			return NativeData.GetInt( "BatteryInfo", "Replaceable" );
		}

		internal static CDynamicBrightnessControl* theDynamicBrightnessControl()
		{
			return Module1.Instance<CDynamicBrightnessControl>( ref dynamicBrightnessControl );
		}

		/// <summary>
		/// Reads capability and the four modes; the queries below answer what was detected.
		/// </summary>
		internal static void DBSysDetect( CDynamicBrightnessControl* p )
		{
			dbCapable = NativeData.GetInt( DynamicBrightness, "Capable" );
			dbShutDown = NativeData.GetInt( DynamicBrightness, "ShutDown" );
			dbLogOff = NativeData.GetInt( DynamicBrightness, "LogOff" );
			dbScreenLock = NativeData.GetInt( DynamicBrightness, "ScreenLock" );
			dbScreenSaver = NativeData.GetInt( DynamicBrightness, "ScreenSaver" );
		}

		internal static int DBSysIsCapable( CDynamicBrightnessControl* p )
		{
			return dbCapable;
		}

		internal static int DBIsShutDownMode( CDynamicBrightnessControl* p )
		{
			return dbShutDown;
		}

		internal static int DBIsLogOffMode( CDynamicBrightnessControl* p )
		{
			return dbLogOff;
		}

		internal static int DBIsScreenLockMode( CDynamicBrightnessControl* p )
		{
			return dbScreenLock;
		}

		internal static int DBIsScreenSaverMode( CDynamicBrightnessControl* p )
		{
			return dbScreenSaver;
		}

		internal static void DBSetShutDownMode( CDynamicBrightnessControl* p, int value )
		{
			NativeData.SetInt( DynamicBrightness, "ShutDown", dbShutDown = value );
		}

		internal static void DBSetLogOffMode( CDynamicBrightnessControl* p, int value )
		{
			NativeData.SetInt( DynamicBrightness, "LogOff", dbLogOff = value );
		}

		internal static void DBSetScreenLockMode( CDynamicBrightnessControl* p, int value )
		{
			NativeData.SetInt( DynamicBrightness, "ScreenLock", dbScreenLock = value );
		}

		internal static void DBSetScreenSaverMode( CDynamicBrightnessControl* p, int value )
		{
			NativeData.SetInt( DynamicBrightness, "ScreenSaver", dbScreenSaver = value );
		}

		internal static CVideoPlayback* theVideoPlayback()
		{
			return Module1.Instance<CVideoPlayback>( ref videoPlayback );
		}

		internal static void VpcSetSystemSettingEx( CVideoPlayback* p, uint setting )
		{
			NativeData.SetInt( "VideoPlayback", "Setting", (int)setting );
		}
	}
}
