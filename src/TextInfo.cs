/// <summary>
/// Details of a Text record. The form sees it as KindDDetails, PitGeometry, MassEffectData
/// and Info, the report as Laser.
/// </summary>
internal sealed class TextInfo
{
    public long Id;

    public long RecordId;

    public string Text1;
    public string Text2;
    public string Text3;
    public string Text4;
    public string Text5;
    public string Text6;

    public Direction Mode;

    public ShapeKind Shape1;
    public double Length1;
    public double Width1;
    public double Diameter1;

    public ShapeKind Shape2;
    public double Length2;
    public double Width2;
    public double Diameter2;

    public ShapeKind Shape3;
    public double Length3;
    public double Width3;
    public double Diameter3;

    public double HoseDiameter;

    public double HoseLength;

    public double UpperDiameter;

    public double UpperHeight;

    public double MiddleHeight;

    public double LowerDiameter;

    public double ConeHeight;

    // Read with GetInt32 (PageCacheDatabase), so an int in millimetres.
    public int BaseOffset;

    public double SurfaceArea;

    public int VolumeLimit;

    // Not mapped to a column.
    public JaNein Refill;
    public int RefillVolume;
    public int Version;
    public double AtmosPressure;
}
