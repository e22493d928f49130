/*
 * Three plain holders, AdvancedSettings, Alarms and Events, each keep a set of uint power-setting
 * values in AC and DC pairs and expose every one through a get/set property. Nothing in these
 * classes reads or writes WMI or the item classes: a caller fills the properties and reads them
 * back. Setters store the number unchanged, with no range check. All three share the same empty
 * constructor, empty finalizer and Dispose pattern, so disposing only suppresses finalization.
 */
using System;
using System.Management;
using System.Windows.Forms;

namespace Evritra.PowerManager.PWMUICtl
{
    public class AdvancedSettings:IDisposable
    {
        /// <summary>
        /// No constructor assigns these fields, so each starts at the uint default of 0 until its
        /// setter runs. A fresh AdvancedSettings reads 0 for all fourteen values.
        /// </summary>
        uint valueOfHibridSleepAC;
        uint valueOfHibridSleepDC;
        uint valueOfWirelessPowerSavingMondeAC;
        uint valueOfWirelessPowerSavingMondeDC;
        uint valueOfLinkStateAC;
        uint valueOfLinkStateDC;
        uint valueOfSharingMediaAC;
        uint valueOfSharingMediaDC;
        /// <summary>
        /// The adaptive display pair is kept as a raw uint. AdaptiveDisplayItem offers only values
        /// 0 and 1, but nothing here rejects a value such as 5.
        /// </summary>
        uint valueOfAdaptiveDisplayAC;
        uint valueOfAdaptiveDisplayDC;
        uint valueOfSearchAndSavingModeAC;
        uint valueOfSearchAndSavingModeDC;
        uint valueOfUsbSelectiveSuspendAC;
        uint valueOfUsbSelectiveSuspendDC;

        /// <summary>
        /// Empty body: the object is usable at once, with every property reading 0.
        /// </summary>
        public AdvancedSettings()
        {
        }
        /// <summary>
        /// The finalizer has no body. Dispose suppresses it, so disposed instances are not queued
        /// for finalization.
        /// </summary>
        ~AdvancedSettings()
        {
        }

        /// <summary>
        /// The getter and setter pass the field straight through. The AC and DC properties of one
        /// setting are independent: setting ValueOfHibridSleepAC to 1 leaves ValueOfHibridSleepDC
        /// at whatever it held before.
        /// </summary>
        public uint ValueOfHibridSleepAC
        {
            get
            {
                return valueOfHibridSleepAC;
            }
            set
            {
                valueOfHibridSleepAC = value;
            }
        }

        public uint ValueOfHibridSleepDC
        {
            get
            {
                return valueOfHibridSleepDC;
            }
            set
            {
                valueOfHibridSleepDC = value; ;
            }
        }

        /// <summary>
        /// Values go in and come out untouched. WirelessPowerSavingModeItem lists 0 to 3, yet a
        /// setter call with 10 is stored and returned as 10.
        /// </summary>
        public uint ValueOfWirelessPowerSavingMondeAC
        {
            get
            {
                return valueOfWirelessPowerSavingMondeAC;
            }
            set
            {
                valueOfWirelessPowerSavingMondeAC = value;
            }
        }

        public uint ValueOfWirelessPowerSavingMondeDC
        {
            get
            {
                return valueOfWirelessPowerSavingMondeDC;
            }
            set
            {
                valueOfWirelessPowerSavingMondeDC = value; ;
            }
        }

        /// <summary>
        /// LinkStateItem offers three entries, 0 to 2. This pair neither consults that list nor
        /// clamps to it.
        /// </summary>
        public uint ValueOfLinkStateAC
        {
            get
            {
                return valueOfLinkStateAC;
            }
            set
            {
                valueOfLinkStateAC = value;
            }
        }

        public uint ValueOfLinkStateDC
        {
            get
            {
                return valueOfLinkStateDC;
            }
            set
            {
                valueOfLinkStateDC = value; ;
            }
        }

        /// <summary>
        /// Same pass-through pattern. SharingMediaItem lists 0 to 2, and values outside that range
        /// are kept as given.
        /// </summary>
        public uint ValueOfSharingMediaAC
        {
            get
            {
                return valueOfSharingMediaAC;
            }
            set
            {
                valueOfSharingMediaAC = value;
            }
        }

        public uint ValueOfSharingMediaDC
        {
            get
            {
                return valueOfSharingMediaDC;
            }
            set
            {
                valueOfSharingMediaDC = value; ;
            }
        }

        public uint ValueOfAdaptiveDisplayAC
        {
            get
            {
                return valueOfAdaptiveDisplayAC;
            }
            set
            {
                valueOfAdaptiveDisplayAC = value;
            }
        }

        public uint ValueOfAdaptiveDisplayDC
        {
            get
            {
                return valueOfAdaptiveDisplayDC;
            }
            set
            {
                valueOfAdaptiveDisplayDC = value; ;
            }
        }

        /// <summary>
        /// SearchPowerSavingModeItem lists 0 to 2. This property stores any uint, including the
        /// maximum 4294967295, without change.
        /// </summary>
        public uint ValueOfSearchAndSavingModeAC
        {
            get
            {
                return valueOfSearchAndSavingModeAC;
            }
            set
            {
                valueOfSearchAndSavingModeAC = value;
            }
        }

        public uint ValueOfSearchAndSavingModeDC
        {
            get
            {
                return valueOfSearchAndSavingModeDC;
            }
            set
            {
                valueOfSearchAndSavingModeDC = value; ;
            }
        }

        /// <summary>
        /// The USB pair follows the same rule: UsbSelectiveSuspendItem lists 0 and 1, but the
        /// setter copies any number into the field.
        /// </summary>
        public uint ValueOfUsbSelectiveSuspendAC
        {
            get
            {
                return valueOfUsbSelectiveSuspendAC;
            }
            set
            {
                valueOfUsbSelectiveSuspendAC = value;
            }
        }

        public uint ValueOfUsbSelectiveSuspendDC
        {
            get
            {
                return valueOfUsbSelectiveSuspendDC;
            }
            set
            {
                valueOfUsbSelectiveSuspendDC = value; ;
            }
        }

        /// <summary>
        /// Empty hook. A derived class may override it to release its own resources; the public
        /// Dispose passes true to signal an explicit call.
        /// </summary>
        protected virtual void Dispose(bool p)
        {
        }
        /// <summary>
        /// Calls Dispose(true) first, then tells the GC not to run the finalizer. Calling it twice
        /// just repeats both steps, since neither changes any field.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Holds the values for the low-battery and critical entries, each in AC and DC form. It uses
    /// the same pass-through properties and disposal pattern as AdvancedSettings.
    /// </summary>
    public class Alarms : IDisposable
    {
        /// <summary>
        /// Ten fields, all 0 until set. Nothing enforces an ordering between them, so a critical
        /// value larger than the low-battery value is stored as given.
        /// </summary>
        uint valueOfLowBatteryAtAC;
        uint valueOfLowBatteryAtDC;
        uint valueOfLowBatteryNotfyAC;
        uint valueOfLowBatteryNotfyDC;
        /// <summary>
        /// LowBatteryActionItem lists values 0 to 3. This pair accepts any uint and never checks
        /// against that list.
        /// </summary>
        uint valueOfLowBatteryActionAC;
        uint valueOfLowBatteryActionDC;
        uint valueOfCriticalAtAC;
        uint valueOfCriticalAtDC;
        uint valueOfCriticalActionAC;
        uint valueOfCriticalActionDC;

        public Alarms()
        {
        }
        ~Alarms()
        {
        }

        /// <summary>
        /// Each property reads or writes its own field only. Setting the AC value never touches the
        /// DC one.
        /// </summary>
        public uint ValueOfLowBatteryAtAC
        {
            get
            {
                return valueOfLowBatteryAtAC;
            }
            set
            {
                valueOfLowBatteryAtAC = value;
            }
        }

        public uint ValueOfLowBatteryAtDC
        {
            get
            {
                return valueOfLowBatteryAtDC;
            }
            set
            {
                valueOfLowBatteryAtDC = value; ;
            }
        }

        public uint ValueOfLowBatteryNotfyAC
        {
            get
            {
                return valueOfLowBatteryNotfyAC;
            }
            set
            {
                valueOfLowBatteryNotfyAC = value;
            }
        }

        public uint ValueOfLowBatteryNotfyDC
        {
            get
            {
                return valueOfLowBatteryNotfyDC;
            }
            set
            {
                valueOfLowBatteryNotfyDC = value; ;
            }
        }
        public uint ValueOfLowBatteryActionAC
        {
            get
            {
                return valueOfLowBatteryActionAC;
            }
            set
            {
                valueOfLowBatteryActionAC = value;
            }
        }

        public uint ValueOfLowBatteryActionDC
        {
            get
            {
                return valueOfLowBatteryActionDC;
            }
            set
            {
                valueOfLowBatteryActionDC = value; ;
            }
        }
        public uint ValueOfCriticalAtAC
        {
            get
            {
                return valueOfCriticalAtAC;
            }
            set
            {
                valueOfCriticalAtAC = value;
            }
        }

        public uint ValueOfCriticalAtDC
        {
            get
            {
                return valueOfCriticalAtDC;
            }
            set
            {
                valueOfCriticalAtDC = value; ;
            }
        }
        public uint ValueOfCriticalActionAC
        {
            get
            {
                return valueOfCriticalActionAC;
            }
            set
            {
                valueOfCriticalActionAC = value;
            }
        }

        public uint ValueOfCriticalActionDC
        {
            get
            {
                return valueOfCriticalActionDC;
            }
            set
            {
                valueOfCriticalActionDC = value; ;
            }
        }


        protected virtual void Dispose(bool p)
        {
        }
        /// <summary>
        /// Runs the empty Dispose(bool), then suppresses the empty finalizer, the same as
        /// AdvancedSettings.Dispose.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Holds ten event-related uint values in AC and DC pairs: ReqPass, Fnf4, PowerButton, LidClose
    /// and StartMenu. It follows the same plain get/set and dispose pattern as the other two
    /// holders.
    /// </summary>
    public class Events : IDisposable
    {
        /// <summary>
        /// Every field defaults to 0, so a new Events instance reports 0 for each pair until a
        /// setter runs.
        /// </summary>
        uint valueOfReqPassAC;
        uint valueOfReqPassDC;
        uint valueOfFnf4AC;
        uint valueOfFnf4DC;
        uint valueOfPowerButtonAC;
        uint valueOfPowerButtonDC;
        uint valueOfLidCloseAC;
        uint valueOfLidCloseDC;
        /// <summary>
        /// StartMenuItem lists 0 to 2, and ReqPassItem lists 0 and 1. These fields store any uint
        /// and do not consult either item.
        /// </summary>
        uint valueOfStartMenuAC;
        uint valueOfStartMenuDC;

        public Events()
        {
        }
        ~Events()
        {
        }

        /// <summary>
        /// Direct read and write of the backing field, with no validation and no change
        /// notification.
        /// </summary>
        public uint ValueOfReqPassAC
        {
            get
            {
                return valueOfReqPassAC;
            }
            set
            {
                valueOfReqPassAC = value;
            }
        }

        public uint ValueOfReqPassDC
        {
            get
            {
                return valueOfReqPassDC;
            }
            set
            {
                valueOfReqPassDC = value; ;
            }
        }

        public uint ValueOfFnf4AC
        {
            get
            {
                return valueOfFnf4AC;
            }
            set
            {
                valueOfFnf4AC = value;
            }
        }

        public uint ValueOfFnf4DC
        {
            get
            {
                return valueOfFnf4DC;
            }
            set
            {
                valueOfFnf4DC = value; ;
            }
        }
        public uint ValueOfPowerButtonAC
        {
            get
            {
                return valueOfPowerButtonAC;
            }
            set
            {
                valueOfPowerButtonAC = value;
            }
        }

        public uint ValueOfPowerButtonDC
        {
            get
            {
                return valueOfPowerButtonDC;
            }
            set
            {
                valueOfPowerButtonDC = value; ;
            }
        }
        public uint ValueOfLidCloseAC
        {
            get
            {
                return valueOfLidCloseAC;
            }
            set
            {
                valueOfLidCloseAC = value;
            }
        }

        public uint ValueOfLidCloseDC
        {
            get
            {
                return valueOfLidCloseDC;
            }
            set
            {
                valueOfLidCloseDC = value; ;
            }
        }
        public uint ValueOfStartMenuAC
        {
            get
            {
                return valueOfStartMenuAC;
            }
            set
            {
                valueOfStartMenuAC = value;
            }
        }

        public uint ValueOfStartMenuDC
        {
            get
            {
                return valueOfStartMenuDC;
            }
            set
            {
                valueOfStartMenuDC = value; ;
            }
        }


        protected virtual void Dispose(bool p)
        {
        }
        /// <summary>
        /// Same two-step disposal: the virtual hook with true, then finalizer suppression.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

}
