using System;

internal sealed class CharValue : ValueNode
{
	private char value;

	public char gv()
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
		int num = source.GetKind();
		if (num == 15)
		{
			value = ((CharValue)source).gv();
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
		CharValue copy = new CharValue();
		copy.value = value;
		copy.SetTargetType(GetTargetType());
		return copy;
	}
}
