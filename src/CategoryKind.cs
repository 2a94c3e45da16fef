/// <summary>
/// Stored as a bool: true reads as Included.
/// </summary>
internal enum CategoryKind
{
    Included = 0,
    Excluded = 1
}
