using System;

internal sealed class NativeIntValue : ValueNode
{
	private UIntPtr value;

	public UIntPtr GetUIntPtrValue()
	{
		return value;
	}

	public override object GetValue()
	{
		return value;
	}

	public override void SetValue(object value)
	{
		// Convert has no native-size integers, so only a boxed UIntPtr is taken.
		this.value = (UIntPtr)value;
	}

	public override int GetKind()
	{
		return 2;
	}

	// Only its own kind and the object holder (23) are accepted, as in the other holders.
	public override ValueNode CopyFrom(ValueNode source)
	{
		SetTargetType(source.GetTargetType());
		int kind = source.GetKind();
		if (kind == 2)
		{
			value = ((NativeIntValue)source).GetUIntPtrValue();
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
		NativeIntValue copy = new NativeIntValue();
		copy.value = value;
		copy.SetTargetType(GetTargetType());
		return copy;
	}
}
