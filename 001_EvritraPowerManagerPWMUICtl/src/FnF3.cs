/*
 * Setting item holding one Action choice and a capability flag; it is always accessible and never
 * exported. MyAction is declared new, so only an FnF3 reference reaches these accessors.
 */
using System;
using System.Runtime.InteropServices;

namespace Evritra.PowerManager.PWMUICtl
{
	public class FnF3 : SettingItem, IDisposable
	{
		public enum Action
		{
			PowerOffDisplay = 1,
			ChoosePowerPlanMenu = 0
		}

		private bool isCapable;
		/// <summary>
		/// myAction starts at 0, which is ChoosePowerPlanMenu, until MyAction is set.
		/// </summary>
		private Action myAction;

		public new Action MyAction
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

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool CanShowExport()
		{
			return false;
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
	}

}
