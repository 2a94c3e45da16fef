/*
 * Holds an Array as a kind-8 value node; Clone and CopyFrom share the same array instance, not
 * copies of its elements.
 */
using System;

internal sealed class ArrayReference : ValueNode
{
	private Array data;

	public Array GetData()
	{
		return data;
	}

	public void SetData(Array value)
	{
		data = value;
	}

	public override object GetValue()
	{
		return GetData();
	}

	public override void SetValue(object value)
	{
		SetData((Array)value);
	}

	public override ValueNode Clone()
	{
		ArrayReference copy = new ArrayReference();
		copy.SetData(data);
		copy.SetTargetType(GetTargetType());
		return copy;
	}

	public override int GetKind()
	{
		return 8;
	}

	public override ValueNode CopyFrom(ValueNode source)
	{
		SetTargetType(source.GetTargetType());
		int kind = source.GetKind();
		// Only kind 8, or an object node (kind 23) whose content is an Array, is accepted; any
		// other kind throws.
		if (kind != 8)
		{
			if (kind != 23)
			{
				throw new ArgumentOutOfRangeException();
			}
			SetData((Array)((ObjectValue)source).GetContent());
		}
		else
		{
			SetData(((ArrayReference)source).GetData());
		}
		return this;
	}
}
