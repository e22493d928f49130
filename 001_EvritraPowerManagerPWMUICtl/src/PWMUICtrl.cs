/*
 * These classes are setting items that each extend SettingItem and implement IDisposable, and they
 * keep their toggles and modes in private fields exposed through properties. Most of them only
 * hold values that callers set and read back, and each one's CanAccess returns true.
 * DynamicPowerManagementItem is different: it loads its state through Module1 calls in Refresh,
 * which the constructor runs, and writes it back in Apply. AmbientLightSensorItem instead resets a
 * shared Module1 flag when it is built. Disposal has the same shape in every class: Dispose()
 * calls Dispose(true), then OnDispose, then OnFinalize, which has an empty body.
 */
using System;
using System.Runtime.InteropServices;

namespace Evritra.PowerManager.PWMUICtl {


	
	public class ShowTrayIcon : SettingItem, System.IDisposable 
	{
		private bool isCapable;

		private bool isChecked;

		public ShowTrayIcon()
		{
		}

		private void OnDispose()
		{
			OnFinalize();
		}

		private void OnFinalize()
		{
		}

		public bool IsChecked
		{
			// U1 makes the bool cross to native code as a single byte, not as the default
			// four-byte Win32 BOOL.
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return isChecked;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				isChecked = value;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool IsCapable()
		{
			return isCapable;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool CanAccess()
		{
			return true;
		}

		/// <summary>
		/// Both branches end in OnFinalize, so explicit disposal and the false path run the same
		/// cleanup body. The only difference is that disposing first passes through OnDispose.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				OnDispose();
				return;
			}
			OnFinalize();
		}

		public void Dispose()
		{
			Dispose(true);
			// This runs after Dispose(true) and tells the runtime not to finalize the object once
			// it has been disposed explicitly.
			GC.SuppressFinalize(this);
		}
	}
	
	public class CtrlF3 : SettingItem, IDisposable 
	{
		/// <summary>
		/// The values are given explicitly, and ChoosePowerPlanMenu is 0. A new CtrlF3 whose
		/// MyAction was never assigned therefore reports ChoosePowerPlanMenu, not PowerOffDisplay
		/// (1).
		/// </summary>
		public enum Action : int
		{
			PowerOffDisplay = 1,

			ChoosePowerPlanMenu = 0
		}

		private bool isCapable;

		private bool isChecked;

		/// <summary>
		/// This field starts at the enum's zero value, ChoosePowerPlanMenu, until MyAction is set.
		/// </summary>
		private Action myAction;

		public CtrlF3()
		{
		}

		private void OnDispose()
		{
			OnFinalize();
		}

		private void OnFinalize()
		{
		}

		public bool IsChecked
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return isChecked;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				isChecked = value;
			}
		}

		public Action MyAction
		{
			get
			{
				return myAction;
			}
			set
			{
				myAction = value;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool IsCapable()
		{
			return isCapable;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool CanAccess()
		{
			return true;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				OnDispose();
				return;
			}
			OnFinalize();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	
	public class MagicBrightnessControl : SettingItem, System.IDisposable 
	{
		private bool isCapable;

		private bool isChecked;

		public MagicBrightnessControl()
		{
		}

		private void OnDispose()
		{
			OnFinalize();
		}

		private void OnFinalize()
		{
		}

		public bool IsChecked
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return isChecked;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				isChecked = value;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool IsCapable()
		{
			return isCapable;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool CanAccess()
		{
			return true;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				OnDispose();
				return;
			}
			OnFinalize();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	
	public class ShowPowerOffMonitorMenu : SettingItem, System.IDisposable 
	{
		private bool isCapable;

		private bool isChecked;

		/// <summary>
		/// This flag becomes true the first time an assignment really changes isChecked, and
		/// nothing in this class clears it. For example, setting false, then true, then false again
		/// leaves isChanged true even though IsChecked is back where it started.
		/// </summary>
		private bool isChanged;

		public ShowPowerOffMonitorMenu()
		{
		}

		private void OnDispose()
		{
			OnFinalize();
		}

		private void OnFinalize()
		{
		}

		public bool IsChecked
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return isChecked;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				// Assigning the value the item already holds is ignored, so it neither marks the
				// item changed nor rewrites the field.
				if (isChecked != value)
				{
					isChanged = true;
					isChecked = value;
				}
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool IsCapable()
		{
			return isCapable;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool CanAccess()
		{
			return true;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				OnDispose();
				return;
			}
			OnFinalize();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	
	public class AmbientLightSensorItem : SettingItem, System.IDisposable 
	{
		private bool isCapable;

		private bool isChecked;

		/// <summary>
		/// The constructor sets this handle to null.
		/// </summary>
		private unsafe HINSTANCE__* hLib;

		public unsafe AmbientLightSensorItem()
		{
			hLib = null;
			// isAlsSupported lives on Module1, not on this instance. Constructing any
			// AmbientLightSensorItem sets it back to 0 for every reader, and each later instance
			// resets it again.
			Module1.isAlsSupported = 0;
		}

		private void OnDispose()
		{
			OnFinalize();
		}

		private void OnFinalize()
		{
		}

		public bool IsChecked
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return isChecked;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				isChecked = value;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool IsCapable()
		{
			return isCapable;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool CanAccess()
		{
			return true;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				OnDispose();
				return;
			}
			OnFinalize();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	
	public class USBChargeItem : SettingItem, System.IDisposable 
	{
		private bool isCapable;

		private bool isEnabledForS45;

		private bool isDCPSupported;

		private short mode;

		private bool isRapidChargeTillNextBoot;

		/// <summary>
		/// The initial state is not capable, S45 and DCP off, mode 1, and rapid charge until next
		/// boot on. Callers then change these through the properties.
		/// </summary>
		public USBChargeItem()
		{
			isCapable = false;
			isEnabledForS45 = false;
			isDCPSupported = false;
			mode = 1;
			isRapidChargeTillNextBoot = true;
		}

		private void OnDispose()
		{
			OnFinalize();
		}

		private void OnFinalize()
		{
		}

		public bool IsEnabledForS45
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return isEnabledForS45;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				isEnabledForS45 = value;
			}
		}

		public bool IsDCPSupported
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return isDCPSupported;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				isDCPSupported = value;
			}
		}

		/// <summary>
		/// The setter accepts any short, including zero and negative values, with no range check.
		/// </summary>
		public short Mode
		{
			get
			{
				return mode;
			}
			set
			{
				mode = value;
			}
		}

		public bool IsRapidChargeTillNextBoot
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return isRapidChargeTillNextBoot;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				isRapidChargeTillNextBoot = value;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool IsCapable()
		{
			return isCapable;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool CanAccess()
		{
			return true;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				OnDispose();
				return;
			}
			OnFinalize();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	
	/// <summary>
	/// This item mirrors a setting reached through Module1 functions. Each of those functions
	/// receives the handle from theDynamicPowerManagementControl. Refresh pulls values in and Apply
	/// pushes the two sub-flags back out.
	/// </summary>
	public class DynamicPowerManagementItem : SettingItem, System.IDisposable 
	{
		private bool isCapable;

		private bool isChecked;

		private bool systemLockIsChecked;

		private bool screenSaverIsChecked;

		public DynamicPowerManagementItem()
		{
			// Refresh runs in the constructor, so the capability and checked fields hold the
			// current setting as soon as the object exists.
			Refresh();
		}

		private void OnDispose()
		{
			OnFinalize();
		}

		private void OnFinalize()
		{
		}

		internal unsafe void Refresh()
		{
			// The pickup call comes before the getters, and every call uses the same control
			// handle.
			Module1.PPMapi_pickupDPMPSSetting(Module1.theDynamicPowerManagementControl());
			// Only a return of exactly 1 counts as capable. A validity result of 2 leaves
			// isCapable false, while the two checked flags below treat any nonzero value as true.
			isCapable = Module1.PPMapi_getDPMPSSettingIsValid(Module1.theDynamicPowerManagementControl()) == 1;
			systemLockIsChecked = Module1.PPMapi_getDPMPSSettingForSystemLock(Module1.theDynamicPowerManagementControl()) != 0u;
			screenSaverIsChecked = Module1.PPMapi_getDPMPSSettingForScreenSaver(Module1.theDynamicPowerManagementControl()) != 0u;
			// The combined flag is the OR of the two sub-flags. With lock off and screen saver on,
			// isChecked is true; it is false only when both are off.
			isChecked = systemLockIsChecked || screenSaverIsChecked;
		}

		/// <summary>
		/// Nothing is written when the item is not capable. The system-lock flag goes out before
		/// the screen-saver flag, each as 1 or 0. isChecked is never sent, so changing IsChecked
		/// alone changes nothing here.
		/// </summary>
		internal unsafe void Apply()
		{
			if (isCapable)
			{
				Module1.PPMapi_setDPMPSSettingForSystemLock(Module1.theDynamicPowerManagementControl(), systemLockIsChecked ? 1 : 0);
				Module1.PPMapi_setDPMPSSettingForScreenSaver(Module1.theDynamicPowerManagementControl(), screenSaverIsChecked ? 1 : 0);
			}
		}

		public bool IsChecked
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return isChecked;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				isChecked = value;
			}
		}

		/// <summary>
		/// Setting this does not recompute isChecked. The combined flag is derived only inside
		/// Refresh, so IsChecked can disagree with the sub-flags until the next Refresh.
		/// </summary>
		public bool SystemLockIsChecked
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return systemLockIsChecked;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				systemLockIsChecked = value;
			}
		}

		/// <summary>
		/// Like SystemLockIsChecked, this setter changes only this field, which reaches the setting
		/// when Apply runs on a capable item.
		/// </summary>
		public bool ScreenSaverIsChecked
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return screenSaverIsChecked;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				screenSaverIsChecked = value;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool IsCapable()
		{
			return isCapable;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool CanAccess()
		{
			return true;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				OnDispose();
				return;
			}
			OnFinalize();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
