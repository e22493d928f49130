/*
 * Thin wrapper over the native extreme battery life object. It fetches that object again through
 * Module1.theExtremeBatteryLife on every call instead of keeping it in a field. The three Is
 * methods count only a native result of exactly 1 as true, while GetStatus, Enable and Disable
 * treat any non-zero result as enabled. GetStatus picks string 712 when enabled and 713 otherwise.
 */
using System;
using System.Runtime.InteropServices;

namespace Evritra.PowerManager.PWMUICtl
{
	public class BatteryStretch : IDisposable
	{
		private Resource	res;

		private string	estimateTime;
		private string	estimateTimeUnit;

		public BatteryStretch()
		{
			res = new Resource();

			estimateTime = "";
			estimateTimeUnit = "";
		}

		/// <summary>
		/// Resources of Dispose
		/// </summary>
		private void ReleaseResources()
		{
		}

		/// <summary>
		/// Resource Free
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsCapable()
		{
			return Module1.ExtremeBatteryLife_IsCapable( Module1.theExtremeBatteryLife() ) == 1;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsFirstUse()
		{
			return Module1.ExtremeBatteryLife_IsFirstUse( Module1.theExtremeBatteryLife() ) == 1;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsEnable()
		{
			return Module1.ExtremeBatteryLife_IsEnabled( Module1.theExtremeBatteryLife() ) == 1;
		}

		public unsafe string GetStatus()
		{
			uint	uID = ( Module1.ExtremeBatteryLife_IsEnabled( Module1.theExtremeBatteryLife() ) == 0 ) ? 713U : 712U;
			
			return res.LoadStringW( uID );
		}

		public unsafe void Enable()
		{
			// The state is checked first, so the native Enable runs only when the feature is off;
			// Disable below mirrors this.
			if( Module1.ExtremeBatteryLife_IsEnabled( Module1.theExtremeBatteryLife() ) == 0 )
			{
				Module1.ExtremeBatteryLife_Enable( Module1.theExtremeBatteryLife() );
			}
		}

		public unsafe void Disable()
		{
			if( Module1.ExtremeBatteryLife_IsEnabled( Module1.theExtremeBatteryLife() ) != 0 )
			{
				Module1.ExtremeBatteryLife_Disable( Module1.theExtremeBatteryLife() );
			}
		}

		/// <summary>
		/// Both estimate strings stay the empty strings set by the constructor, because nothing
		/// else in the class assigns them.
		/// </summary>
		public string GetEstimateTime()
		{
			return estimateTime;
		}

		public string GetEstimateTimeUnit()
		{
			return estimateTimeUnit;
		}

		public void ShowSettingDialog()
		{
			res.ShowBatteryStretchDialog();
		}
	}

}
