using System;

/// <summary>
/// A holder that names its kind and copies through KindId and ReadFrom.
/// </summary>
internal abstract class ObjectBase : ValueNode
{
	public abstract int KindId();

	public abstract ValueNode ReadFrom(ValueNode source);

	public sealed override int GetKind()
	{
		return KindId();
	}

	public sealed override ValueNode CopyFrom(ValueNode source)
	{
		return ReadFrom(source);
	}

	// Nothing reads or writes a kind-18 holder as a plain object.
	public override object GetValue()
	{
		throw new NotSupportedException();
	}

	public override void SetValue(object value)
	{
		throw new NotSupportedException();
	}
}
