/*
 * Specializes the wizard power plan for exporting: every name counts as valid and as not already
 * existing, and IsExport returns true.
 */
using System.Runtime.InteropServices;

namespace Evritra.PowerManager.PWMUICtl
{
	public sealed class ExportPowerPlan : WizardPowerPlan
	{
		[return: MarshalAs(UnmanagedType.U1)]
		public sealed override bool NameIsValid()
		{
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public sealed override bool NameIsExist()
		{
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public sealed override bool IsExport()
		{
			return true;
		}

		protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
		{
			// Both branches forward the same flag to the base class.
			if (p)
			{
				base.Dispose(true);
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
