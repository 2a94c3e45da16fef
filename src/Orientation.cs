/// <summary>
/// Stored as a bool: true reads as Horizontal. Global, so it is the one PageCacheDatabase sees.
/// </summary>
internal enum Orientation
{
    Horizontal = 0,
    Vertical = 1
}
