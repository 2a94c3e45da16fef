/// <summary>
/// Details of a Layout record (form: KindBDetails, report: Spectrum).
/// </summary>
internal sealed class LayoutInfo
{
    public long Id;
    public long RecordId;

    public ComponentType Component;

    public ChannelKind Channel;

    public double AddedVolume;
    public double Limit;
    public double bex;

    public Activation IndexKind;

    public int IndexValue;

    public int Channel1Item;
    public double Channel1Power;
    public int Channel1Count;
    public double Channel1Current;
    public int Channel2Item;
    public double Channel2Power;
    public int Channel2Count;
    public double Channel2Current;
    public int Channel3Item;
    public double Channel3Power;
    public int Channel3Count;
    public double Channel3Current;

    public ShapeKind Shape;
    public double Length;
    public double Width;

    public double bfp;
    public double bfq;
    public double bfr;
    public double bfs;

    public StateKind FluxKind;
    public double FluxShell;
    public double FluxLength;
    public double FluxWidth;
    public double FluxVolume;

    public Orientation GeometryKind;
    public double GeometryHeight;
    public double GeometryWidth;
    public double GeometryArea;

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
