using System;

internal sealed class EnumValue : ValueNode
{
	private object value;

	public object GetEnumValue()
	{
		return value;
	}

	public override object GetValue()
	{
		return value;
	}

	public override void SetValue(object value)
	{
		this.value = value;
	}

	public override int GetKind()
	{
		return 11;
	}

	// Only its own kind and the object holder (23) are accepted, as in the other holders.
	public override ValueNode CopyFrom(ValueNode source)
	{
		SetTargetType(source.GetTargetType());
		int kind = source.GetKind();
		if (kind == 11)
		{
			value = ((EnumValue)source).GetEnumValue();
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
		EnumValue copy = new EnumValue();
		copy.value = value;
		copy.SetTargetType(GetTargetType());
		return copy;
	}
}
