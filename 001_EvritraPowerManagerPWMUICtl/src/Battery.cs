/*
 * Reads one battery, or the total of all batteries, from the native power manager module and turns
 * the readings into typed values and display strings. The constructor loads shared strings and
 * then calls Refresh. Refresh updates the native battery object, copies the smart battery status
 * into an unmanaged block that this object allocates, and formats every field. Refresh is private
 * and is called only from the constructor, so the properties keep the readings taken at
 * construction. Each internal Get...Message method tests a flag or bit field and returns either ""
 * or a resource text ending in MSG_DIVIDER.
 */
using System;
using System.Runtime.InteropServices;

namespace Evritra.PowerManager.PWMUICtl
{
	/// <summary>
	/// Battery Class
	/// </summary>
	public class Battery : IDisposable
	{
		/// <summary>
		/// Every non-empty message this class returns ends with this divider, so messages joined
		/// one after another are separated by a blank line.
		/// </summary>
		public const string MSG_DIVIDER = "\r\n\r\n";

		private Resource	res;

		private BatteryNo				batteryNo;
		private unsafe CPwrMgrBattery*	myBattery;
		private unsafe CPwrMgrBatteryScale*	batteryScale;
		/// <summary>
		/// The constructor allocates this block and Refresh fills it. The smart battery strings,
		/// SetDeviceChemistry and SetLastGaugeReset all read it, and both cleanup paths delete it.
		/// </summary>
		private unsafe _SMART_BATTERY_STATUS *sbs;

		private string invalidString;

		private string titleMessage;
		private string invitation1Message;
		private string invitation2Message;
		private string invitation3Message;

		private bool	isInstalled;
		private BatteryCondition	condition;
		private BatteryRemainingTime	remainingTime;
		private BatteryCompletionTime	completionTime;
		private BatteryRemainingPercent	remainingPercent;
		private BatteryStatus	status;

		/// <summary>
		/// Refresh sets these display strings; each one holds invalidString when the smart battery
		/// data is not valid.
		/// </summary>
		private string	remainingCapacity;
		private string	fullChargeCapacity;
		private string	designCapacity;
		private string	wattage;
		private string	current;
		private string	voltage;
		private string	temperature;
		private string	cycleCount;
		private string	manufactureName;
		private string	manufactureDate;
		private string	firstUsedDate;
		private string	serialNumber;
		private string	barCodingNumber;
		private string	deviceName;
		private string	designVoltage;
		private string	deviceChemistry;
		private string	lastGaugeReset;
		private string	reconditioningDate;

		/// <summary>
		/// Reads the battery from the power manager driver: the sum of all batteries for
		/// BatteryNo.total, else the one battery. Only a single battery's messages start with its
		/// title.
		/// </summary>
		public unsafe Battery( BatteryNo batteryNo )
		{
			res = new Resource();
			this.batteryNo = batteryNo;
			myBattery = Module1.thePwrMgrBattery( (int)batteryNo );
			sbs = Module1.New<_SMART_BATTERY_STATUS>();

			// invalidString is loaded before Refresh because Refresh's helpers return it for any
			// value they cannot read.
			invalidString = res.LoadStringW( 616 );
			titleMessage = ( batteryNo == BatteryNo.total ) ? "" : res.Format( 615, (uint)batteryNo );
			invitation3Message = res.LoadStringW( 706 );

			// Refresh runs last because it needs res, myBattery, sbs and invalidString in place.
			Refresh();
		}

		/// <summary>
		/// Status, condition, charge and times come from the driver's battery object; the rest
		/// from the smart battery data, shown as not available when that is not valid.
		/// </summary>
		private unsafe void Refresh()
		{
			// Update comes first, so the status copied into sbs and the fields read below both
			// reflect the current state.
			Module1.PwrMgrBattery_Update( myBattery );
			Module1.PwrMgrBattery_GetSmartBatteryStatus( myBattery, sbs );

			isInstalled = myBattery->installed != 0;
			// A battery that is not installed forces status 0 and string 600. An installed battery
			// with status 2 gets string 602.
			uint statusValue = isInstalled ? (uint)myBattery->status : 0U;
			status = new BatteryStatus( statusValue, res.LoadStringW( 600 + statusValue ) );
			// Condition 0 selects string 613 and any other value selects 614. The raw value is
			// kept next to the text.
			condition = new BatteryCondition( (uint)myBattery->condition, res.LoadStringW( ( myBattery->condition == 0 ) ? 613U : 614U ) );
			remainingPercent = new BatteryRemainingPercent( (uint)myBattery->remainingPercent, res.Format( 612, (uint)myBattery->remainingPercent ) );
			remainingTime = new BatteryRemainingTime( (uint)myBattery->remainingMinutes, GetTimeString( myBattery->remainingMinutes ) );
			completionTime = new BatteryCompletionTime( (uint)myBattery->completionMinutes, GetTimeString( myBattery->completionMinutes ) );

			remainingCapacity = GetSmartBatteryString( 606, sbs->ulRemainingCapacity );
			fullChargeCapacity = GetSmartBatteryString( 606, sbs->ulFullChargeCapacity );
			designCapacity = GetSmartBatteryString( 606, sbs->ulDesignCapacity );
			// Math.Abs drops the sign, so a rate of -15000 and a rate of 15000 both show as 15000.
			wattage = GetSmartBatteryString( 607, (uint)Math.Abs( sbs->lRate ) );
			current = GetSmartBatteryString( 608, (uint)Math.Abs( sbs->lCurrent ) );
			voltage = GetSmartBatteryString( 609, sbs->ulVoltage );
			// 0.1 K to whole degrees Celsius.
			temperature = GetSmartBatteryString( 610, (uint)Math.Max( 0.0, Math.Round( ( sbs->ulTemperature - 2731.5 ) / 10 ) ) );
			designVoltage = GetSmartBatteryString( 609, sbs->ulDesignVoltage );
			// The cycle count is shown as the plain number, not formatted through a resource
			// string.
			cycleCount = ( sbs->bValid != 0 ) ? sbs->ulCycleCount.ToString() : invalidString;
			// A text buffer whose first character is '\0' counts as unreadable, the same as
			// invalid data.
			manufactureName = GetSmartBatteryString( sbs->szManufactureName );
			deviceName = GetSmartBatteryString( sbs->szDeviceName );
			serialNumber = GetSmartBatteryString( sbs->szSerialNumber );
			barCodingNumber = GetSmartBatteryString( sbs->szBarCodingNumber );
			manufactureDate = GetDateString( sbs->ulManufactureDate );
			firstUsedDate = GetDateString( sbs->ulFirstUsedDate );
			reconditioningDate = GetDateString( sbs->ulReconditionDate );

			// Both setters read sbs, so they must run after GetSmartBatteryStatus above.
			SetDeviceChemistry();
			SetLastGaugeReset();
		}

		private string GetTimeString( int minutes )
		{
			// Any negative minute count, such as -1, gives invalidString. For 125 minutes, 2 and 5
			// are passed to string 611.
			return ( minutes < 0 ) ? invalidString : res.Format( 611, (uint)minutes / 60, (uint)minutes % 60 );
		}

		private unsafe string GetSmartBatteryString( uint uID, uint value )
		{
			// While bValid is non-zero, every value is formatted, including 0.
			return ( sbs->bValid != 0 ) ? res.Format( uID, value ) : invalidString;
		}

		private unsafe string GetSmartBatteryString( char* text )
		{
			// The && stops before text[0] is read when the data is invalid. new string(char*)
			// copies characters up to the first '\0'.
			return ( sbs->bValid != 0 && text[0] != '\0' ) ? new string( text ) : invalidString;
		}

		/// <summary>
		/// Smart battery dates pack day + month * 32 + (year - 1980) * 512; 0 is no date.
		/// </summary>
		private unsafe string GetDateString( uint date )
		{
			if( sbs->bValid == 0 || date == 0 )
			{
				return invalidString;
			}
			// For 10341: 10341 >> 9 is 20, which gives year 20 + 1980; (10341 >> 5) & 15 is 3; and
			// 10341 & 31 is 5. The result is shown in the current culture's short date format. A
			// non-zero value whose month or day field is 0 or out of range makes the DateTime
			// constructor throw ArgumentOutOfRangeException.
			return new DateTime( (int)( date >> 9 ) + 1980, (int)( ( date >> 5 ) & 15 ), (int)( date & 31 ) ).ToShortDateString();
		}

		/// <summary>
		/// Resources of Dispose
		/// </summary>
		private unsafe void ReleaseResources()
		{
			// Nothing is released when no scale object was created.
			if( batteryScale!=null )
			{
				// The native destructor runs before Module1.delete frees the memory; in the
				// reverse order the destructor would run on freed memory.
				Module1.PwrMgrBatteryScale_Destruct( batteryScale );
				Module1.delete( batteryScale );
			}
			// sbs is freed on this path whether or not a scale object exists.
			Module1.delete( sbs );
		}

		/// <summary>
		/// Resources of Finalize
		/// </summary>
		private unsafe void FinalizeResources()
		{
			if( batteryScale!=null )
			{
				Module1.PwrMgrBatteryScale_Destruct( batteryScale );
				Module1.delete( batteryScale );
			}
			Module1.delete( sbs );
		}

		/// <summary>
		/// Set string of DeviceChemistry
		/// </summary>
		private unsafe void SetDeviceChemistry()
		{
			deviceChemistry = invalidString;
			
			// The gate is the int at byte offset 120 from the start of the status block, read
			// directly instead of through a named member.
			if( *(int*)( (byte*)sbs + 120 ) != 0 )
			{
				// Six listed codes map to strings 618 through 623; any other code gets string 617.
				switch( sbs->ulSBSDeviceChemistry )
				{
				case 0x0001:
					deviceChemistry = res.LoadStringW( 618 );
					break;
				case 0x0010:
					deviceChemistry = res.LoadStringW( 619 );
					break;
				case 0x0100:
					deviceChemistry = res.LoadStringW( 620 );
					break;
				case 0x1000:
					deviceChemistry = res.LoadStringW( 621 );
					break;
				case 0xFFFFFFFF:
					deviceChemistry = res.LoadStringW( 622 );
					break;
				case 0x10000:
					deviceChemistry = res.LoadStringW( 623 );
					break;

				default:
					deviceChemistry = res.LoadStringW( 617 );
					break;
				}
			}
		}

		/// <summary>
		/// Set string of SetLastGaugeReset
		/// </summary>
		private unsafe void SetLastGaugeReset()
		{
			// Code 0x0010 selects string 605 and any other code selects 604. Unlike the other
			// fields, this choice ignores bValid.
			Int32	token = sbs[0].ulSBSDeviceChemistry == 0x0010 ? 1 : 0;

			lastGaugeReset = res.LoadStringW( (uint)( token + 604 ) );
		}

		internal unsafe string GetErrorMessage()
		{
			// Only this check requires the int at byte offset 28 to equal -1. The checks below
			// fire on any non-zero value at their offsets.
			if( *(int*)( (byte*)myBattery + 28 ) != -1 )
			{
				return "";
			}
			string message = res.LoadStringW( 700 );
			return string.Concat( string.Concat( titleMessage, message ), MSG_DIVIDER );
		}

		internal unsafe string GetTrickleChargeErrorMessage()
		{
			// Each getter from here through the wrong adapter one tests its own int in the native
			// battery object, at offsets 404 through 428, four bytes apart.
			if( *(int*)( (byte*)myBattery + 404 ) == 0 )
			{
				return "";
			}
			string message = res.LoadStringW( 701 );
			return string.Concat( string.Concat( titleMessage, message ), MSG_DIVIDER );
		}

		internal unsafe string GetHighTemperatureErrorMessage()
		{
			if( *(int*)( (byte*)myBattery + 408 ) == 0 )
			{
				return "";
			}
			// No title is prefixed, so this text is the same for every battery. The wrong adapter
			// message is built the same way.
			return string.Concat( res.LoadStringW( 702 ), MSG_DIVIDER );
		}

		internal unsafe string GetUnsupportBatteryErrorMessage()
		{
			if( *(int*)( (byte*)myBattery + 412 ) == 0 )
			{
				return "";
			}
			string message = res.LoadStringW( 703 );
			return string.Concat( string.Concat( titleMessage, message ), MSG_DIVIDER );
		}

		internal unsafe string GetOverheatedErrorMessage()
		{
			if( *(int*)( (byte*)myBattery + 416 ) == 0 )
			{
				return "";
			}
			string message = res.LoadStringW( 704 );
			return string.Concat( string.Concat( titleMessage, message ), MSG_DIVIDER );
		}

		internal unsafe string GetPermanentErrorMessage()
		{
			if( *(int*)( (byte*)myBattery + 420 ) == 0 )
			{
				return "";
			}
			uint	uID = 705;
			// A built-in battery gets string 719 instead of 705.
			if( Module1.PwrMgrBattery_IsBuiltIn( myBattery ) != 0 )
			{
				uID = 719;
			}
			string message = res.LoadStringW( uID );
			return string.Concat( string.Concat( titleMessage, message ), MSG_DIVIDER );
		}

		internal unsafe string GetNonThinkPadErrorMessage()
		{
			if( *(int*)( (byte*)myBattery + 424 ) == 0 )
			{
				return "";
			}
			int	flags = *(int*)( (byte*)myBattery + 532 );
			// All three tests must pass: bit 0 set, bit 1 or bit 2 set, and bit 4 set. Flags 0x13
			// passes; 0x11 returns "" because no bit in 6 is set.
			if( ( flags & 1 ) == 0 || ( flags & 6 ) == 0 || ( flags & 16 ) == 0 )
			{
				return "";
			}
			// Any non-zero answer from this call suppresses the message.
			if( Module1.PwrMgrBattery_IsNonGenuineNoticeOff( myBattery ) != 0 )
			{
				return "";
			}
			return invitation3Message + MSG_DIVIDER;
		}

		internal unsafe string GetWrongACAdapterErrorMessage()
		{
			if( *(int*)( (byte*)myBattery + 428 ) == 0 )
			{
				return "";
			}
			return string.Concat( res.LoadStringW( 707 ), MSG_DIVIDER );
		}

		internal string GetReconditionMessage( uint condition )
		{
			uint	uID = 0;

			// For the main battery, bit 4 must be set and bit 12 picks string 673 or 674;
			// condition 0x1010 gives 674.
			if( batteryNo == BatteryNo.main )
			{
				if( ( condition & 0x10 ) == 0 )
				{
					return "";
				}
				uID = ( ( condition >> 12 ) & 1 ) + 673;
			}
			// The second battery uses the bits 16 places higher, bit 20 and bit 28; condition
			// 0x10100000 gives 674.
			if( batteryNo == BatteryNo.second )
			{
				if( ( condition & 0x100000 ) == 0 )
				{
					return "";
				}
				uID = ( ( condition >> 28 ) & 1 ) + 673;
			}
			string message = res.LoadStringW( uID );
			return string.Concat( string.Concat( titleMessage, message ), MSG_DIVIDER );
		}

		internal string GetThresholdsMessage( uint condition, uint thresholds )
		{
			string	message = "";

			if( batteryNo == BatteryNo.main )
			{
				// For thresholds 0x5A28, the start is 0x28 (40) and the stop is 0x5A (90).
				message = GetConditionString( condition & 0x1FFF, thresholds & 0xFF, ( thresholds >> 8 ) & 0xFF );
			}
			if( batteryNo == BatteryNo.second )
			{
				// The second battery's condition bits sit 16 bits above the main battery's.
				message = GetConditionString( ( condition >> 16 ) & 0x1FFF, ( thresholds >> 16 ) & 0xFF, thresholds >> 24 );
			}
			if( message == "" )
			{
				return "";
			}
			return string.Concat( titleMessage + message, MSG_DIVIDER );
		}

		internal string GetConditionString( uint condition, uint thresholdStart, uint thresholdStop )
		{
			if( ( condition & 0x1000 ) != 0 )
			{
				return "";
			}
			// The mask clears only bit 4, the flag that GetReconditionMessage tests. So condition
			// 0x13 counts as 3 and gets string 672.
			switch( condition & 0x1FEF )
			{
			case 1:
				// The start is shown one higher than stored: a stored 40 appears as 41.
				return res.Format( 670U, thresholdStart + 1U );
			case 2:
				return res.Format( 671U, thresholdStop );
			case 3:
				return res.Format( 672U, thresholdStart + 1U, thresholdStop );
			}
			return "";
		}

		internal string GetDualModeMessage( uint dualmode )
		{
			string	message = "";

			if( batteryNo == BatteryNo.main )
			{
				// Bit 1 of dualmode selects string 684 or 686. With a title, the next ID, 685 or
				// 687, is formatted with battery number 1.
				uint	uID = ( dualmode & 2 ) | 684;
				if( titleMessage == "" )
				{
					message = res.LoadStringW( uID );
				}
				else
				{
					message = res.Format( uID + 1U, 1U );
				}
			}
			if( batteryNo == BatteryNo.second )
			{
				// Bit 3 is shifted down to bit 1, so dualmode 8 gives 686 and 0 gives 684. The
				// titled form uses battery number 2.
				uint	uID = ( ( dualmode & 8 ) >> 2 ) | 684;
				if( titleMessage == "" )
				{
					message = res.LoadStringW( uID );
				}
				else
				{
					message = res.Format( uID + 1U, 2U );
				}
			}
			if( message == "" )
			{
				return "";
			}
			return string.Concat( message, MSG_DIVIDER );
		}

		/// <summary>
		/// These properties return what the constructor's Refresh stored; they do not read the
		/// native module again.
		/// </summary>
		public bool IsInstalled
		{
			[return: MarshalAs( UnmanagedType.U1 )]
			get
			{
				return isInstalled;
			}
		}

		public BatteryCondition Condition
		{
			get
			{
				return condition;
			}
		}

		public BatteryRemainingTime RemainingTime
		{
			get
			{
				return remainingTime;
			}
		}

		public BatteryCompletionTime CompletionTime
		{
			get
			{
				return completionTime;
			}
		}

		public BatteryRemainingPercent RemainingPercent
		{
			get
			{
				return remainingPercent;
			}
		}

		public BatteryStatus Status
		{
			get
			{
				return status;
			}
		}

		public string RemainingCapacity
		{
			get
			{
				return remainingCapacity;
			}
		}

		public string FullChargeCapacity
		{
			get
			{
				return fullChargeCapacity;
			}
		}

		public string DesignCapacity
		{
			get
			{
				return designCapacity;
			}
		}

		public string Wattage
		{
			get
			{
				return wattage;
			}
		}

		public string Current
		{
			get
			{
				return current;
			}
		}

		public string Voltage
		{
			get
			{
				return voltage;
			}
		}

		public string Temperature
		{
			get
			{
				return temperature;
			}
		}

		public string CycleCount
		{
			get
			{
				return cycleCount;
			}
		}

		public string ManufactureName
		{
			get
			{
				return manufactureName;
			}
		}

		public string ManufactureDate
		{
			get
			{
				return manufactureDate;
			}
		}

		public string FirstUsedDate
		{
			get
			{
				return firstUsedDate;
			}
		}

		public string SerialNumber
		{
			get
			{
				return serialNumber;
			}
		}

		public string BarCodingNumber
		{
			get
			{
				return barCodingNumber;
			}
		}

		public string DeviceName
		{
			get
			{
				return deviceName;
			}
		}

		public string DesignVoltage
		{
			get
			{
				return designVoltage;
			}
		}

		public string DeviceChemistry
		{
			get
			{
				return deviceChemistry;
			}
		}

		public string LastGaugeReset
		{
			get
			{
				return lastGaugeReset;
			}
		}

		public string ReconditioningDate
		{
			get
			{
				return reconditioningDate;
			}
		}

		/// <summary>
		/// Resource Free
		/// </summary>
		protected virtual unsafe void Dispose( [MarshalAs( UnmanagedType.U1 )] bool p )
		{
			// true frees through ReleaseResources and false through FinalizeResources; both take
			// the same steps.
			if( p )
			{
				ReleaseResources();
			}
			else
			{
				FinalizeResources();
			}
		}

		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}
	}
}
