/// <summary>
/// Stored as a bool: true reads as On.
/// </summary>
internal enum ToggleState
{
    On = 0,
    Ja = On,
    Off = 1,
    Nein = Off
}
