using System;

internal sealed class FloatSource : ValueNode
{
	// A long despite the name: callers read it as a long without a cast.
	private long value;

	public long GetLongValue()
	{
		return value;
	}

	public override object GetValue()
	{
		return value;
	}

	public override void SetValue(object value)
	{
		this.value = Convert.ToInt64(value);
	}

	public override int GetKind()
	{
		return 4;
	}

	// Only its own kind and the object holder (23) are accepted, as in the other holders.
	public override ValueNode CopyFrom(ValueNode source)
	{
		SetTargetType(source.GetTargetType());
		int kind = source.GetKind();
		if (kind == 4)
		{
			value = ((FloatSource)source).GetLongValue();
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
		FloatSource copy = new FloatSource();
		copy.value = value;
		copy.SetTargetType(GetTargetType());
		return copy;
	}
}
