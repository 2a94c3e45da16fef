/// <summary>
/// Details of a Text record. The form sees it as KindDDetails, PitGeometry, MassEffectData
/// and Info, the report as Laser.
/// </summary>
internal sealed class TextInfo
{
    public long bwd;
    public long PressureValue { get { return bwd; } set { bwd = value; } }

    public long bwe;

    public string bwf;
    public string Text1 { get { return bwf; } set { bwf = value; } }
    public string Method { get { return bwf; } set { bwf = value; } }
    public string bwg;
    public string Text2 { get { return bwg; } set { bwg = value; } }
    public string Center { get { return bwg; } set { bwg = value; } }
    public string bwh;
    public string Text3 { get { return bwh; } set { bwh = value; } }
    public string CenterDeviation { get { return bwh; } set { bwh = value; } }
    public string bwi;
    public string Text4 { get { return bwi; } set { bwi = value; } }
    public string TiltAngle { get { return bwi; } set { bwi = value; } }
    public string bwj;
    public string Text5 { get { return bwj; } set { bwj = value; } }
    public string GapAngleLeft { get { return bwj; } set { bwj = value; } }
    public string bwk;
    public string Text6 { get { return bwk; } set { bwk = value; } }
    public string GapAngleRight { get { return bwk; } set { bwk = value; } }

    public Direction bwl;
    public Direction Mode { get { return bwl; } set { bwl = value; } }
    public Direction Material { get { return bwl; } set { bwl = value; } }

    public ShapeKind bwm;
    public ShapeKind Shape1 { get { return bwm; } set { bwm = value; } }
    public double bwn;
    public double Length1 { get { return bwn; } set { bwn = value; } }
    public double bwo;
    public double Width1 { get { return bwo; } set { bwo = value; } }
    public double bwp;
    public double Diameter1 { get { return bwp; } set { bwp = value; } }

    public ShapeKind bwq;
    public ShapeKind Shape2 { get { return bwq; } set { bwq = value; } }
    public double bwr;
    public double Length2 { get { return bwr; } set { bwr = value; } }
    public double bws;
    public double Width2 { get { return bws; } set { bws = value; } }
    public double bwt;
    public double Diameter2 { get { return bwt; } set { bwt = value; } }

    public ShapeKind bwu;
    public ShapeKind Shape3 { get { return bwu; } set { bwu = value; } }
    public double bwv;
    public double Length3 { get { return bwv; } set { bwv = value; } }
    public double bww;
    public double Width3 { get { return bww; } set { bww = value; } }
    public double bwx;
    public double Diameter3 { get { return bwx; } set { bwx = value; } }

    public double bwy;
    public double CurrentLength { get { return bwy; } set { bwy = value; } }

    public double bwz;
    public double CenterRange { get { return bwz; } set { bwz = value; } }

    public double bxa;
    public double FieldCenter { get { return bxa; } set { bxa = value; } }
    public double UpperDiameter { get { return bxa; } set { bxa = value; } }

    public double bxb;
    public double LeftBorderCenter { get { return bxb; } set { bxb = value; } }
    public double UpperHeight { get { return bxb; } set { bxb = value; } }

    public double bxc;
    public double EmitterHeight { get { return bxc; } set { bxc = value; } }
    public double MiddleHeight { get { return bxc; } set { bxc = value; } }

    public double bxd;
    public double RightBorderCenter { get { return bxd; } set { bxd = value; } }
    public double LowerDiameter { get { return bxd; } set { bxd = value; } }

    public double bxe;
    public double LeftErrorCenter { get { return bxe; } set { bxe = value; } }
    public double ConeHeight { get { return bxe; } set { bxe = value; } }

    // Read with GetInt32 (PageCacheDatabase), so an int in millimetres.
    public int bxf;
    public int RightErrorCenter { get { return bxf; } set { bxf = value; } }
    public int BaseOffset { get { return bxf; } set { bxf = value; } }

    public double bxg;
    public double ColorTemperature { get { return bxg; } set { bxg = value; } }

    public int bxh;
    public int Sequence { get { return bxh; } set { bxh = value; } }

    // Not mapped to a column.
    public JaNein Refill;
    public int RefillVolume;
    public int Version;
    public double AtmosPressure;
}
