/// <summary>
/// Details of an Image record. The form sees it as Tank, TankGeometry, MassData and
/// KindCDetails, the report as Channel; a name shared by several views is one member.
/// </summary>
internal sealed class ImageInfo
{
    public long Id;

    public long RecordId;

    public string Text1;

    public string Text2;

    public ShapeKind Shape;

    public double bhk;
    public double bhl;
    public double bhm;
    public double bhn;

    public ChannelKind CoatingMaterial;
    public ChannelKind Kind { get { return CoatingMaterial; } set { CoatingMaterial = value; } }
    public ChannelKind Mode { get { return CoatingMaterial; } set { CoatingMaterial = value; } }
    public ChamberKind ChamberType { get { return (ChamberKind)CoatingMaterial; } set { CoatingMaterial = (ChannelKind)value; } }

    public ComponentType PipeMaterial;

    public double PipeLength;

    public int PipeDiameter;

    public StateKind BottomKind;
    public StateKind FluxKind { get { return BottomKind; } set { BottomKind = value; } }

    public double BottomDiameter;
    public double FluxHeight { get { return BottomDiameter; } set { BottomDiameter = value; } }

    public double BottomLowerDiameter;
    public double TopDiameter { get { return BottomLowerDiameter; } set { BottomLowerDiameter = value; } }
    public double FluxWidth { get { return BottomLowerDiameter; } set { BottomLowerDiameter = value; } }

    public double BottomDepth;
    public double TransitionHeight { get { return BottomDepth; } set { BottomDepth = value; } }
    public double FluxVolume { get { return BottomDepth; } set { BottomDepth = value; } }

    public double BottomArea;

    public double bhx;
    public double bhy;
    public double bhz;

    public double TotalMass;

    public double bib;
    public double bic;
    public double bid;
    public double bie;
    public double bif;
    public double big;
    public double bih;

    // Not mapped to a column; paired names are one datum.
    public double Diameter;
    public double Length;
    public double Width;
    public double Height;
    public double FillHeight;
    public double FloorArea;
    public double UpperArea { get { return FloorArea; } set { FloorArea = value; } }
    public double WallArea;
    public double TotalArea;
    public double CoatingFactor;
    public double CoatingMass;
    public double TotalFactor;
    public double PipeArea;
    public double PipeFactor;
    public double PipeMass;
    public double RectLength;
    public double RectWidth;
    public double EmitterWidth;
    public double BandWidth;
    public double LimitWidth;
    public double Efficiency;
    public double FieldAngleLow;
    public double FieldAngleHigh;
    public double GbVolume;
    public double OutVolume;
    public double ExtraVolume;
}
