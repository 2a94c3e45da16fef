using System;

internal sealed class IntValue : ValueNode
{
	private int value;

	public int GetIntValue()
	{
		return value;
	}

	public override object GetValue()
	{
		return value;
	}

	public override void SetValue(object value)
	{
		this.value = Convert.ToInt32(value);
	}

	public override int GetKind()
	{
		return 9;
	}

	// Only its own kind and the object holder (23) are accepted, as in the other holders.
	public override ValueNode CopyFrom(ValueNode source)
	{
		SetTargetType(source.GetTargetType());
		int kind = source.GetKind();
		if (kind == 9)
		{
			value = ((IntValue)source).GetIntValue();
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
		IntValue copy = new IntValue();
		copy.value = value;
		copy.SetTargetType(GetTargetType());
		return copy;
	}
}
