using System;

internal sealed class FloatValue : ValueNode
{
	private float value;

	public float GetFloat()
	{
		return value;
	}

	public override object GetValue()
	{
		return value;
	}

	public override void SetValue(object value)
	{
		this.value = Convert.ToSingle(value);
	}

	public override int GetKind()
	{
		return 1;
	}

	// Only its own kind and the object holder (23) are accepted, as in the other holders.
	public override ValueNode CopyFrom(ValueNode source)
	{
		SetTargetType(source.GetTargetType());
		int kind = source.GetKind();
		if (kind == 1)
		{
			value = ((FloatValue)source).GetFloat();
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
		FloatValue copy = new FloatValue();
		copy.value = value;
		copy.SetTargetType(GetTargetType());
		return copy;
	}
}
