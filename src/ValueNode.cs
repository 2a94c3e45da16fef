using System;

/// <summary>
/// Base of the value holders; GetKind names the concrete holder that CopyFrom casts to.
/// </summary>
internal abstract class ValueNode
{
	private Type targetType;

	public Type GetTargetType()
	{
		return targetType;
	}

	public void SetTargetType(Type value)
	{
		targetType = value;
	}

	public abstract object GetValue();

	public abstract void SetValue(object value);

	public abstract int GetKind();

	public abstract ValueNode CopyFrom(ValueNode source);

	public abstract ValueNode Clone();
}
