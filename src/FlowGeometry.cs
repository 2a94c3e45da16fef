/// <summary>
/// Tank geometry of a flow run; not stored.
/// </summary>
internal sealed class FlowGeometry
{
    public TankShape Shape;
    public double TaperHeight;
    public double BaseHeight;
    public double LowerDiameter;
    public double UpperDiameter;
}
