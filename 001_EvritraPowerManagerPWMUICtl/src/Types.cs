namespace Evritra.PowerManager.PWMUICtl
{
	public enum BatteryNo
	{
		/// <summary>
		/// total comes first, so its value is zero and it is the default.
		/// </summary>
		total,
		main,
		second
	}

	public enum IntelCpuArchitecture
	{
		WestmereOrEarlier,
		SandyBridge,
		/// <summary>
		/// Unknown is last, so it is not the default value.
		/// </summary>
		Unknown
	}

	public abstract class ValueWithIndexItem : SettingItem
	{
		public abstract ValueWithIndex GetSettableValueAC();

		public abstract ValueWithIndex GetSettableValueDC();
	}

	public abstract class ValueWithRangeItem : SettingItem
	{
		public abstract ValueWithRange GetSettableValue();
	}
}
