using System.Collections.Generic;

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

	/// <summary>
	/// Base of every setting item: whether the machine has the feature, whether the user may
	/// change it, and whether it is offered when a plan is exported.
	/// </summary>
	public abstract class SettingItem
	{
		public abstract bool IsCapable();

		public virtual bool CanAccess()
		{
			return true;
		}

		public virtual bool CanShowExport()
		{
			return false;
		}
	}

	/// <summary>
	/// Choices of a setting: the value stored for each (its index) and its label, in the order
	/// they were added, as a combo box shows them.
	/// </summary>
	public class ValueWithIndex
	{
		private List<uint>	indexes = new List<uint>();
		private List<string>	texts = new List<string>();

		public ValueWithIndex()
		{
		}

		/// <summary>
		/// Indexes 0 to count - 1, labelled with the strings firstId to firstId + count - 1.
		/// </summary>
		internal ValueWithIndex( Resource res, uint firstId, uint count )
		{
			for( uint i = 0; i < count; i++ )
			{
				Add( i, res.LoadStringW( firstId + i ) );
			}
		}

		public void Add( uint index, string text )
		{
			indexes.Add( index );
			texts.Add( text );
		}

		public int Count
		{
			get
			{
				return indexes.Count;
			}
		}

		public uint GetIndex( int position )
		{
			return indexes[position];
		}

		public string GetText( int position )
		{
			return texts[position];
		}
	}

	/// <summary>
	/// A setting that takes any value from Minimum to Maximum in steps of Step.
	/// </summary>
	public class ValueWithRange
	{
		public ValueWithRange( uint minimum, uint maximum, uint step )
		{
			Minimum = minimum;
			Maximum = maximum;
			Step = step;
		}

		public uint Minimum { get; }

		public uint Maximum { get; }

		public uint Step { get; }
	}

	/// <summary>
	/// A range counted in minutes.
	/// </summary>
	public class MinuteValue : ValueWithRange
	{
		public MinuteValue( uint minimum, uint maximum, uint step )
			: base( minimum, maximum, step )
		{
		}
	}
}
