/// <summary>
/// The item a DataClosure publishes to the form; nothing reads a member of it.
/// </summary>
internal sealed class FileItem
{
}
