using System;

internal sealed class Int32Value : ValueNode
{
	private int value;

	public int GetInt32Value()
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
		return 3;
	}

	// Only its own kind and the object holder (23) are accepted, as in the other holders.
	public override ValueNode CopyFrom(ValueNode source)
	{
		SetTargetType(source.GetTargetType());
		int kind = source.GetKind();
		if (kind == 3)
		{
			value = ((Int32Value)source).GetInt32Value();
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
		Int32Value copy = new Int32Value();
		copy.value = value;
		copy.SetTargetType(GetTargetType());
		return copy;
	}
}
