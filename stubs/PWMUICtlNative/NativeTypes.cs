// Stand-in for the native classes and structs of the original mixed-mode DLL that the library
// reaches through pointers. Sizes and the offsets the library reads are kept; the other fields
// are this stand-in's own layout. Opaque classes are empty structs.
using System;
using System.Runtime.InteropServices;

namespace Evritra.PowerManager.PWMUICtl
{
	/// <summary>
	/// Power scheme record: id at 0, name at 4, description at 132, prohibit bits at 656, AC/DC
	/// int pairs from 0x298 to 0x317.
	/// </summary>
	[StructLayout( LayoutKind.Explicit, Size = 0x318 )]
	internal struct _POWERSCHEME_ITEM_IBM
	{
		[FieldOffset( 0 )] public int id;
	}

	/// <summary>
	/// Only the flags word the library reads (EnablePasswordLogon is bit 0x4).
	/// </summary>
	internal struct _GLOBAL_USER_POWER_POLICY
	{
		public uint Revision;
		public uint GlobalFlags;
	}

	internal struct _GLOBAL_POWER_POLICY
	{
		public _GLOBAL_USER_POWER_POLICY user;
	}

	/// <summary>
	/// Battery state kept by the power manager driver. Offsets 28 and 404 to 428 and 532 are the
	/// ones the library reads; the first seven ints are this stand-in's own.
	/// </summary>
	[StructLayout( LayoutKind.Explicit, Size = 536 )]
	internal struct CPwrMgrBattery
	{
		[FieldOffset( 0 )] public int installed;
		[FieldOffset( 4 )] public int status;
		[FieldOffset( 8 )] public int remainingPercent;
		[FieldOffset( 12 )] public int remainingMinutes;
		[FieldOffset( 16 )] public int completionMinutes;
		[FieldOffset( 20 )] public int condition;
		[FieldOffset( 24 )] public int builtIn;
		[FieldOffset( 28 )] public int state;
		[FieldOffset( 32 )] public int nonGenuineNoticeOff;
		[FieldOffset( 404 )] public int trickleChargeError;
		[FieldOffset( 408 )] public int highTemperature;
		[FieldOffset( 412 )] public int unsupported;
		[FieldOffset( 416 )] public int overheated;
		[FieldOffset( 420 )] public int permanentError;
		[FieldOffset( 424 )] public int nonGenuine;
		[FieldOffset( 428 )] public int wrongAdapter;
		[FieldOffset( 532 )] public int genuineFlags;
	}

	/// <summary>
	/// Smart battery data: chemistry at 0 and the valid flag at 120 are read by the library.
	/// Dates are packed as day + month * 32 + (year - 1980) * 512; temperature is in 0.1 K.
	/// </summary>
	[StructLayout( LayoutKind.Explicit, Size = 192 )]
	internal unsafe struct _SMART_BATTERY_STATUS
	{
		[FieldOffset( 0 )] public uint ulSBSDeviceChemistry;
		[FieldOffset( 4 )] public uint ulRemainingCapacity;
		[FieldOffset( 8 )] public uint ulFullChargeCapacity;
		[FieldOffset( 12 )] public uint ulDesignCapacity;
		[FieldOffset( 16 )] public int lRate;
		[FieldOffset( 20 )] public int lCurrent;
		[FieldOffset( 24 )] public uint ulVoltage;
		[FieldOffset( 28 )] public uint ulTemperature;
		[FieldOffset( 32 )] public uint ulCycleCount;
		[FieldOffset( 36 )] public uint ulManufactureDate;
		[FieldOffset( 40 )] public uint ulFirstUsedDate;
		[FieldOffset( 44 )] public uint ulDesignVoltage;
		[FieldOffset( 48 )] public uint ulReconditionDate;
		[FieldOffset( 52 )] public fixed char szManufactureName[16];
		[FieldOffset( 84 )] public fixed char szDeviceName[16];
		[FieldOffset( 120 )] public int bValid;
		[FieldOffset( 124 )] public fixed char szSerialNumber[16];
		[FieldOffset( 156 )] public fixed char szBarCodingNumber[16];
	}

	/// <summary>
	/// Capable flag at 0x1c, read by PerformanceStretch.IsCapable.
	/// </summary>
	[StructLayout( LayoutKind.Explicit, Size = 32 )]
	internal struct CPerformanceStretch
	{
		[FieldOffset( 0x1c )] public int capable;
	}

	/// <summary>
	/// Intelligent power management info: feature flags at 8, read by JumpListCtl.
	/// </summary>
	[StructLayout( LayoutKind.Explicit, Size = 12 )]
	internal struct CIPMInfo
	{
		[FieldOffset( 8 )] public int flags;
	}

	/// <summary>
	/// About box or splash window; holds the handle of the window that stands in for it.
	/// </summary>
	internal struct CAboutDlg2
	{
		public IntPtr window;
	}

	internal struct CPwrMgrBatteryScale { }
	internal struct CIntelTurboBoost { }
	internal struct HINSTANCE__ { }
	internal struct COSVersion { }
	internal struct CBatteryInfo { }
	internal struct CExtremeBatteryLife { }
	internal struct CDynamicBrightnessControl { }
	internal struct CDynamicPowerManagementControl { }
	internal struct CVideoPlayback { }
}
