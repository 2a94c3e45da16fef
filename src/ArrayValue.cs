/*
 * Addresses one element of an Array by an index vector, and reads and writes that element through
 * Array.GetValue and SetValue with those indices. Clone and CopyFrom share the same array and
 * index array objects, and Matches compares array identity plus index contents.
 */
using System;

internal sealed class ArrayValue : TypedValue
{
	private Array array;

	private int[] indices;

	public Array GetArray()
	{
		return array;
	}

	public void SetArray(Array value)
	{
		array = value;
	}

	public int[] GetIndices()
	{
		return indices;
	}

	public void SetIndices(int[] value)
	{
		indices = value;
	}

	public override object ReadValue()
	{
		// The index array's length must equal the array's rank, or Array.GetValue throws.
		return GetArray().GetValue(GetIndices());
	}

	public override void WriteValue(object value)
	{
		GetArray().SetValue(value, GetIndices());
	}

	public override ValueNode Clone()
	{
		ArrayValue copy = new ArrayValue();
		copy.SetArray(GetArray());
		copy.SetIndices(GetIndices());
		copy.SetClrType(GetClrType());
		copy.SetTargetType(GetTargetType());
		return copy;
	}

	public override int GetKind()
	{
		return 7;
	}

	public override ValueNode CopyFrom(ValueNode source)
	{
		SetTargetType(source.GetTargetType());
		int kind = source.GetKind();
		if (kind != 7)
		{
			throw new ArgumentOutOfRangeException();
		}
		var other = (ArrayValue)source;
		SetArray((Array)other.GetArray());
		SetIndices((int[])other.GetIndices());
		SetClrType(other.GetClrType());
		return this;
	}

	public override bool Matches(TypedValue source)
	{
		var other = (ArrayValue)source;
		// Arrays are compared by reference, not by elements, so two nodes match only when they
		// address the same array object at equal indices.
		return GetArray() == (Array)other.GetArray() && ArrayHelpers.ArraysEqual(GetIndices(), other.GetIndices());
	}
}
