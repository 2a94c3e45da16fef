/// <summary>
/// Base of the settings records; each subclass names its kind.
/// </summary>
internal abstract class BaseRecord
{
    public abstract byte GetKind();
}
