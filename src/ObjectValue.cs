
/// <summary>
/// Holds any object as a kind-23 value node; CopyFrom takes the source's boxed GetValue result
/// whatever its kind, and the other nodes' CopyFrom methods accept kind 23 by reading this content
/// back.
/// </summary>
internal sealed class ObjectValue : ValueNode
{
	private object content;

	public object GetContent()
	{
		return content;
	}

	public void SetContent(object value)
	{
		content = value;
	}

	public override object GetValue()
	{
		return GetContent();
	}

	public override void SetValue(object value)
	{
		SetContent(value);
	}

	public override int GetKind()
	{
		return 23;
	}

	public override ValueNode CopyFrom(ValueNode source)
	{
		SetTargetType(source.GetTargetType());
		SetContent(source.GetValue());
		return this;
	}

	public override ValueNode Clone()
	{
		ObjectValue copy = new ObjectValue();
		copy.SetContent(content);
		copy.SetTargetType(GetTargetType());
		return copy;
	}
}
