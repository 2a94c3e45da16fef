/// <summary>
/// A child of a settings node.
/// </summary>
internal sealed class ChildEntry
{
}
