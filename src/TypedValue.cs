using System;

/// <summary>
/// A holder whose value is read and written through its own storage, with the CLR type it holds.
/// </summary>
internal abstract class TypedValue : ValueNode
{
	private Type clrType;

	public Type GetClrType()
	{
		return clrType;
	}

	public void SetClrType(Type value)
	{
		clrType = value;
	}

	public abstract object ReadValue();

	public abstract void WriteValue(object value);

	public abstract bool Matches(TypedValue source);

	public sealed override object GetValue()
	{
		return ReadValue();
	}

	public sealed override void SetValue(object value)
	{
		WriteValue(value);
	}
}
