/// <summary>
/// Details of a Layout record (form: KindBDetails, report: Spectrum).
/// </summary>
internal sealed class LayoutInfo
{
    public long ber;
    public long bes;

    public ComponentType bet;
    public ComponentType Component { get { return bet; } set { bet = value; } }
    public ComponentType ColorKind { get { return bet; } set { bet = value; } }

    public ChannelKind beu;
    public ChannelKind Channel { get { return beu; } set { beu = value; } }
    public ChannelKind Method { get { return beu; } set { beu = value; } }

    public double bev;
    public double bew;
    public double bex;

    public Activation bey;
    public Activation IndexKind { get { return bey; } set { bey = value; } }

    public int bez;
    public int IndexValue { get { return bez; } set { bez = value; } }

    public int bfa;
    public int Channel1Item { get { return bfa; } set { bfa = value; } }
    public double bfb;
    public double Channel1Power { get { return bfb; } set { bfb = value; } }
    public int bfc;
    public int Channel1Count { get { return bfc; } set { bfc = value; } }
    public double bfd;
    public double Channel1Current { get { return bfd; } set { bfd = value; } }
    public int bfe;
    public int Channel2Item { get { return bfe; } set { bfe = value; } }
    public double bff;
    public double Channel2Power { get { return bff; } set { bff = value; } }
    public int bfg;
    public int Channel2Count { get { return bfg; } set { bfg = value; } }
    public double bfh;
    public double Channel2Current { get { return bfh; } set { bfh = value; } }
    public int bfi;
    public int Channel3Item { get { return bfi; } set { bfi = value; } }
    public double bfj;
    public double Channel3Power { get { return bfj; } set { bfj = value; } }
    public int bfk;
    public int Channel3Count { get { return bfk; } set { bfk = value; } }
    public double bfl;
    public double Channel3Current { get { return bfl; } set { bfl = value; } }

    public ShapeKind bfm;
    public ShapeKind Shape { get { return bfm; } set { bfm = value; } }
    public double bfn;
    public double Length { get { return bfn; } set { bfn = value; } }
    public double bfo;
    public double Width { get { return bfo; } set { bfo = value; } }

    public double bfp;
    public double bfq;
    public double bfr;
    public double bfs;

    public StateKind bft;
    public StateKind FluxKind { get { return bft; } set { bft = value; } }
    public double bfu;
    public double FluxShell { get { return bfu; } set { bfu = value; } }
    public double bfv;
    public double FluxLength { get { return bfv; } set { bfv = value; } }
    public double bfw;
    public double FluxWidth { get { return bfw; } set { bfw = value; } }
    public double bfx;
    public double FluxVolume { get { return bfx; } set { bfx = value; } }

    public Orientation bfy;
    public Orientation GeometryKind { get { return bfy; } set { bfy = value; } }
    public double bfz;
    public double GeometryHeight { get { return bfz; } set { bfz = value; } }
    public double bga;
    public double GeometryWidth { get { return bga; } set { bga = value; } }
    public double bgb;
    public double GeometryArea { get { return bgb; } set { bgb = value; } }

    public double bgc;
    public double bgd;

    // Not mapped to a column.
    public double RangeLow;
    public double RangeHigh;
    public double MeanValue;
    public double Efficiency;
    public double Diameter;
    public double EmitterHeight;
    public double EmitterWidth;
    public double EmitterArea;
    public double EmitterAreaPower;
}
