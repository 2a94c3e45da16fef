/// <summary>
/// Shaft heights of a pit run; not stored.
/// </summary>
internal sealed class ShaftInfo
{
    public double ShaftHeight;
    public double NeckHeight;
}
