/// <summary>
/// Details of a Link record (form: KindADetails, report: Component).
/// </summary>
internal sealed class LinkInfo
{
    public long ha;
    public long hb;

    public ComponentType hc;
    public ComponentType Type { get { return hc; } set { hc = value; } }

    public LinkStyle hd;
    public LinkStyle Variant { get { return hd; } set { hd = value; } }

    public double he;
    public double NominalValue { get { return he; } set { he = value; } }

    public int hf;
    public int Count { get { return hf; } set { hf = value; } }

    public double hg;
    public double Ratio { get { return hg; } set { hg = value; } }
    public double Value { get { return hg; } set { hg = value; } }

    public double hh;
    public double Code { get { return hh; } set { hh = value; } }
}
