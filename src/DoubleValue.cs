using System;
using System.Runtime.CompilerServices;

internal sealed class DoubleValue : ValueNode
{
	private double number;

	public double GetNumber()
	{
		return number;
	}

	public void SetNumber(double value)
	{
		number = value;
	}

	[SpecialName]
	public override object GetValue()
	{
		return GetNumber();
	}

	[SpecialName]
	public override void SetValue(object value)
	{
		SetNumber(Convert.ToDouble(value));
	}

	public override ValueNode __n8cc6cdad7b2cf44d20ff106c()
	{
		DoubleValue copy = new DoubleValue();
		copy.SetNumber(number);
		copy.SetTargetType(GetTargetType());
		return copy;
	}

	[SpecialName]
	public override int GetKind()
	{
		return 5;
	}

	public override ValueNode CopyFrom(ValueNode source)
	{
		SetTargetType(source.GetTargetType());
		switch (source.GetKind())
		{
		case 1:
			SetNumber(((FloatValue)source).GetFloat());
			break;
		case 3:
			SetNumber(((Int32Value)source).hk());
			break;
		case 4:
			SetNumber(((FloatSource)source).gy());
			break;
		case 5:
			SetNumber(((DoubleValue)source).GetNumber());
			break;
		case 6:
			SetNumber(((UShortValue)source).GetUShortValue());
			break;
		case 9:
			SetNumber(((IntValue)source).GetIntValue());
			break;
		case 14:
			SetNumber(((SByteValue)source).alt());
			break;
		case 15:
			SetNumber(((CharValue)source).gv());
			break;
		case 19:
			SetNumber(((UIntValue)source).bkh());
			break;
		case 23:
			SetNumber(Convert.ToDouble(((ObjectValue)source).GetContent()));
			break;
		case 24:
			SetNumber(((ExtendedNumber)source).bmp());
			break;
		default:
			throw new ArgumentOutOfRangeException();
		}
		return this;
	}
}
