using System;

internal sealed class SByteValue : ValueNode
{
	private sbyte value;

	public sbyte alt()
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
		int num = source.GetKind();
		if (num == 14)
		{
			value = ((SByteValue)source).alt();
		}
		else if (num == 23)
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
