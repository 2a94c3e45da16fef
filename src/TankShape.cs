/// <summary>
/// Shape of the unstored flow geometry; the default 0 is "not tapered".
/// </summary>
internal enum TankShape
{
    Tapered = 2
}
