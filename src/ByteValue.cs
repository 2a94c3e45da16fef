using System;

internal sealed class ByteValue : ValueNode
{
	private byte value;

	public byte GetByteValue()
	{
		return value;
	}

	public override object GetValue()
	{
		return value;
	}

	public override void SetValue(object value)
	{
		this.value = Convert.ToByte(value);
	}

	public override int GetKind()
	{
		return 10;
	}

	// Only its own kind and the object holder (23) are accepted, as in the other holders.
	public override ValueNode CopyFrom(ValueNode source)
	{
		SetTargetType(source.GetTargetType());
		int kind = source.GetKind();
		if (kind == 10)
		{
			value = ((ByteValue)source).GetByteValue();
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
		ByteValue copy = new ByteValue();
		copy.value = value;
		copy.SetTargetType(GetTargetType());
		return copy;
	}
}
