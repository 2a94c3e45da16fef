/*
 * Stores a double as a kind-5 value node; CopyFrom widens numeric nodes into it by switching on
 * the source kind and casting the source to the node class for that kind.
 */
using System;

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

	public override object GetValue()
	{
		return GetNumber();
	}

	public override void SetValue(object value)
	{
		SetNumber(Convert.ToDouble(value));
	}

	public override ValueNode Clone()
	{
		DoubleValue copy = new DoubleValue();
		copy.SetNumber(number);
		copy.SetTargetType(GetTargetType());
		return copy;
	}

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
			SetNumber(((Int32Value)source).GetInt32Value());
			break;
		case 4:
			SetNumber(((FloatSource)source).GetLongValue());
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
			SetNumber(((SByteValue)source).GetSByteValue());
			break;
		case 15:
			SetNumber(((CharValue)source).GetCharValue());
			break;
		case 19:
			SetNumber(((UIntValue)source).GetUIntValue());
			break;
		case 23:
			SetNumber(Convert.ToDouble(((ObjectValue)source).GetContent()));
			break;
		case 24:
			SetNumber(((ExtendedNumber)source).Value);
			break;
		// Kinds with no case, such as the array kinds 7 and 8, throw.
		default:
			throw new ArgumentOutOfRangeException();
		}
		return this;
	}
}
