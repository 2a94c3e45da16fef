using System;

internal sealed class SByteValue : ValueNode
{
	private sbyte value;

	public sbyte GetSByteValue()
	{
		return value;
	}

	public override object GetValue()
	{
		return value;
	}

	public override void SetValue(object value)
	{
		this.value = Convert.ToSByte(value);
	}

	public override int GetKind()
	{
		return 14;
	}

	// Only its own kind and the object holder (23) are accepted, as in the other holders.
	public override ValueNode CopyFrom(ValueNode source)
	{
		SetTargetType(source.GetTargetType());
		int kind = source.GetKind();
		if (kind == 14)
		{
			value = ((SByteValue)source).GetSByteValue();
		}
		else if (kind == 23)
		{
			SetValue(((ObjectValue)source).GetContent());
		}
		else
		{
			throw new ArgumentOutOfRangeException();
		}
		return this;
	}

	public override ValueNode Clone()
	{
		SByteValue copy = new SByteValue();
		copy.value = value;
		copy.SetTargetType(GetTargetType());
		return copy;
	}
}
