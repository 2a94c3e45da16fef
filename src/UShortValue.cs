using System;

internal sealed class UShortValue : ValueNode
{
	private ushort value;

	public ushort GetUShortValue()
	{
		return value;
	}

	public override object GetValue()
	{
		return value;
	}

	public override void SetValue(object value)
	{
		this.value = Convert.ToUInt16(value);
	}

	public override int GetKind()
	{
		return 6;
	}

	// Only its own kind and the object holder (23) are accepted, as in the other holders.
	public override ValueNode CopyFrom(ValueNode source)
	{
		SetTargetType(source.GetTargetType());
		int kind = source.GetKind();
		if (kind == 6)
		{
			value = ((UShortValue)source).GetUShortValue();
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
		UShortValue copy = new UShortValue();
		copy.value = value;
		copy.SetTargetType(GetTargetType());
		return copy;
	}
}
