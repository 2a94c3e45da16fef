/// <summary>
/// Details of an Image record. The form sees it as Tank, TankGeometry, MassData and
/// KindCDetails, the report as Channel; a name shared by several views is one member.
/// </summary>
internal sealed class ImageInfo
{
    public long bhf;
    public long SessionId { get { return bhf; } set { bhf = value; } }

    public long bhg;

    public string bhh;
    public string Text1 { get { return bhh; } set { bhh = value; } }
    public string Position { get { return bhh; } set { bhh = value; } }

    public string bhi;
    public string Text2 { get { return bhi; } set { bhi = value; } }
    public string PositionLayer { get { return bhi; } set { bhi = value; } }

    public ShapeKind bhj;
    public ShapeKind Shape { get { return bhj; } set { bhj = value; } }
    public ShapeKind Method { get { return bhj; } set { bhj = value; } }

    public double bhk;
    public double bhl;
    public double bhm;
    public double bhn;

    public ChannelKind bho;
    public ChannelKind CoatingMaterial { get { return bho; } set { bho = value; } }
    public ChannelKind Kind { get { return bho; } set { bho = value; } }
    public ChannelKind Mode { get { return bho; } set { bho = value; } }
    public ChamberKind ChamberType { get { return (ChamberKind)bho; } set { bho = (ChannelKind)value; } }

    public ComponentType bhp;
    public ComponentType Filter { get { return bhp; } set { bhp = value; } }

    public double bhq;
    public double NominalPower { get { return bhq; } set { bhq = value; } }
    public double PipeLength { get { return bhq; } set { bhq = value; } }

    public int bhr;
    public int FilterCount { get { return bhr; } set { bhr = value; } }
    public int PipeDiameter { get { return bhr; } set { bhr = value; } }

    public StateKind bhs;
    public StateKind BottomKind { get { return bhs; } set { bhs = value; } }
    public StateKind FluxKind { get { return bhs; } set { bhs = value; } }

    public double bht;
    public double BottomDiameter { get { return bht; } set { bht = value; } }
    public double FluxHeight { get { return bht; } set { bht = value; } }

    public double bhu;
    public double BottomLowerDiameter { get { return bhu; } set { bhu = value; } }
    public double TopDiameter { get { return bhu; } set { bhu = value; } }
    public double FluxWidth { get { return bhu; } set { bhu = value; } }

    public double bhv;
    public double BottomDepth { get { return bhv; } set { bhv = value; } }
    public double TransitionHeight { get { return bhv; } set { bhv = value; } }
    public double FluxVolume { get { return bhv; } set { bhv = value; } }

    public double bhw;
    public double BottomArea { get { return bhw; } set { bhw = value; } }
    public double LuminousEfficiency { get { return bhw; } set { bhw = value; } }

    public double bhx;
    public double bhy;
    public double bhz;

    public double bia;
    public double TotalMass { get { return bia; } set { bia = value; } }
    public double RangeLow { get { return bia; } set { bia = value; } }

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
    public double RangeHigh { get { return TotalFactor; } set { TotalFactor = value; } }
    public double PipeArea;
    public double WaveLength { get { return PipeArea; } set { PipeArea = value; } }
    public double PipeFactor;
    public double CenterHigh { get { return PipeFactor; } set { PipeFactor = value; } }
    public double PipeMass;
    public double CenterLow { get { return PipeMass; } set { PipeMass = value; } }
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
