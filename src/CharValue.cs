using System;

internal sealed class CharValue : ValueNode
{
	private char value;

	public char GetCharValue()
	{
		return value;
	}

	public override object GetValue()
	{
		return value;
	}

	public override void SetValue(object value)
	{
		this.value = Convert.ToChar(value);
	}

	public override int GetKind()
	{
		return 15;
	}

	// Only its own kind and the object holder (23) are accepted, as in the other holders.
	public override ValueNode CopyFrom(ValueNode source)
	{
		SetTargetType(source.GetTargetType());
		int kind = source.GetKind();
		if (kind == 15)
		{
			value = ((CharValue)source).GetCharValue();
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
		CharValue copy = new CharValue();
		copy.value = value;
		copy.SetTargetType(GetTargetType());
		return copy;
	}
}
