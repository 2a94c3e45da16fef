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

	// Some holders override Clone and others the method below; each falls back on the other.
	public virtual ValueNode Clone()
	{
		return __n8cc6cdad7b2cf44d20ff106c();
	}

	public virtual ValueNode __n8cc6cdad7b2cf44d20ff106c()
	{
		return Clone();
	}
}
