/*
 * Builds a three-entry indexed setting from localized strings and turns it on only when the native
 * OS-version check passes. The constructor must create the Resource and the ValueWithIndex before
 * CreateValue fills them. After that, CheckCapability sets the flag. ValueOfMenuTextSize is stored
 * apart from the list, and the AC and DC getters return the same value field.
 */
using System;
using System.Runtime.InteropServices;

namespace Evritra.PowerManager.PWMUICtl
{
	public class MenuTextSize : ValueWithIndexItem, IDisposable
	{
		private Resource res;

		private bool isCapable;

		private ValueWithIndex value;

		private uint menuTextSize;

		public MenuTextSize()
		{
			res = new Resource();
			value = new ValueWithIndex();
			CreateValue();
			CheckCapability();
		}

		public uint ValueOfMenuTextSize
		{
			get
			{
				return menuTextSize;
			}
			set
			{
				menuTextSize = value;
			}
		}

		private unsafe void CheckCapability()
		{
			// A zero result leaves isCapable at its default of false.
			if (NativeMethods.OSVersion_IsWin7(NativeMethods.theOSVersion()) != 0)
			{
				isCapable = true;
			}
		}

		private void CreateValue()
		{
			uint num = 0u;
			string name;
			while (true)
			{
				// Entries get indexes 0, 1 and 2, paired with string resources 790, 791 and 792.
				// The loop ends once num passes 2.
				name = res.LoadStringW(num + 790);
				value.Add(num, name);
				num++;
				if (num > 2)
				{
					break;
				}
				
			}
		}

		private ValueWithIndex GetSettableValue()
		{
			return value;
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

		public override ValueWithIndex GetSettableValueAC()
		{
			return value;
		}

		public override ValueWithIndex GetSettableValueDC()
		{
			return value;
		}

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
