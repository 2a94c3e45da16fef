using System;

internal sealed class UIntValue : ValueNode
{
	private uint value;

	public uint GetUIntValue()
	{
		return value;
	}

	public override object GetValue()
	{
		return value;
	}

	public override void SetValue(object value)
	{
		this.value = Convert.ToUInt32(value);
	}

	public override int GetKind()
	{
		return 19;
	}

	// Only its own kind and the object holder (23) are accepted, as in the other holders.
	public override ValueNode CopyFrom(ValueNode source)
	{
		SetTargetType(source.GetTargetType());
		int kind = source.GetKind();
		if (kind == 19)
		{
			value = ((UIntValue)source).GetUIntValue();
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
		UIntValue copy = new UIntValue();
		copy.value = value;
		copy.SetTargetType(GetTargetType());
		return copy;
	}
}
