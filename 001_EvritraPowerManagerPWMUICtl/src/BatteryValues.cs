namespace Evritra.PowerManager.PWMUICtl
{
	/// <summary>
	/// A battery fact as a number and the text the UI shows for it.
	/// </summary>
	public abstract class BatteryValue
	{
		private uint	value;
		private string	text;

		protected BatteryValue( uint value, string text )
		{
			this.value = value;
			this.text = text;
		}

		public uint Value
		{
			get
			{
				return value;
			}
		}

		public string Text
		{
			get
			{
				return text;
			}
		}

		public override string ToString()
		{
			return text;
		}
	}

	/// <summary>
	/// 0 good, 1 needs attention.
	/// </summary>
	public sealed class BatteryCondition : BatteryValue
	{
		internal BatteryCondition( uint value, string text ) : base( value, text ) { }
	}

	/// <summary>
	/// Minutes until the battery is empty; 0xFFFFFFFF while unknown.
	/// </summary>
	public sealed class BatteryRemainingTime : BatteryValue
	{
		internal BatteryRemainingTime( uint value, string text ) : base( value, text ) { }
	}

	/// <summary>
	/// Minutes until the battery is full; 0xFFFFFFFF while unknown.
	/// </summary>
	public sealed class BatteryCompletionTime : BatteryValue
	{
		internal BatteryCompletionTime( uint value, string text ) : base( value, text ) { }
	}

	public sealed class BatteryRemainingPercent : BatteryValue
	{
		internal BatteryRemainingPercent( uint value, string text ) : base( value, text ) { }
	}

	/// <summary>
	/// 0 not installed, 1 charging, 2 discharging, 3 on AC power and not charging.
	/// </summary>
	public sealed class BatteryStatus : BatteryValue
	{
		internal BatteryStatus( uint value, string text ) : base( value, text ) { }
	}
}
