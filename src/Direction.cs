/// <summary>
/// Stored as a bool: true reads as Forward.
/// </summary>
internal enum Direction
{
    Forward = 0,
    Backward = 1
}
