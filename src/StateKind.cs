/// <summary>
/// Stored as a bool: true reads as Enabled (a cone bottom is present).
/// </summary>
internal enum StateKind
{
    Enabled = 0,
    Kegel = Enabled,
    Disabled = 1,
    ohne = Disabled
}
