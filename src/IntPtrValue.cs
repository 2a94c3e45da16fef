using System;

internal sealed class IntPtrValue : ValueNode
{
	private IntPtr value;

	public IntPtr GetIntPtrValue()
	{
		return value;
	}

	public override object GetValue()
	{
		return value;
	}

	public override void SetValue(object value)
	{
		// Convert has no native-size integers, so only a boxed IntPtr is taken.
		this.value = (IntPtr)value;
	}

	public override int GetKind()
	{
		return 12;
	}

	// Only its own kind and the object holder (23) are accepted, as in the other holders.
	public override ValueNode CopyFrom(ValueNode source)
	{
		SetTargetType(source.GetTargetType());
		int kind = source.GetKind();
		if (kind == 12)
		{
			value = ((IntPtrValue)source).GetIntPtrValue();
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
		IntPtrValue copy = new IntPtrValue();
		copy.value = value;
		copy.SetTargetType(GetTargetType());
		return copy;
	}
}
