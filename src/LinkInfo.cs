/// <summary>
/// Details of a Link record (form: KindADetails, report: Component).
/// </summary>
internal sealed class LinkInfo
{
    public long Id;
    public long RecordId;

    public ComponentType Type;

    public LinkStyle Variant;

    public double AllowedDrop;

    public int Count;

    public double Ratio;
    public double Value { get { return Ratio; } set { Ratio = value; } }

    public double TestPressure;
}
