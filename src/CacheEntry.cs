using System;

/// <summary>
/// One test record. The short fields are the database columns; every other name of the same
/// datum is a property over that field, so a value written under one name reads under all.
/// </summary>
internal sealed class CacheEntry
{
    public long amo;
    public long Id { get { return amo; } set { amo = value; } }
    public long RecordId { get { return amo; } set { amo = value; } }
    public long MeasurementId { get { return amo; } set { amo = value; } }

    public PaperSize amp;
    public PaperSize Paper { get { return amp; } set { amp = value; } }
    public PaperSize Status { get { return amp; } set { amp = value; } }

    public TestKind amq;
    public TestKind Kind { get { return amq; } set { amq = value; } }
    public TestKind TestType { get { return amq; } set { amq = value; } }

    public int amr;
    public int SubType { get { return amr; } set { amr = value; } }
    public int Variant { get { return amr; } set { amr = value; } }
    public int MeasurementMode { get { return amr; } set { amr = value; } }
    public int CalculationMode { get { return amr; } set { amr = value; } }

    public string ams;
    public string Name { get { return ams; } set { ams = value; } }

    public int amt;
    public int Count { get { return amt; } set { amt = value; } }
    public int UserNumber { get { return amt; } set { amt = value; } }

    public string amu;
    public string Remarks { get { return amu; } set { amu = value; } }

    public long amv;
    public long CategoryId { get { return amv; } set { amv = value; } }
    public long Profile { get { return amv; } set { amv = value; } }

    public string amw;
    public string DeviceName { get { return amw; } set { amw = value; } }

    public string amx;
    public string Note1 { get { return amx; } set { amx = value; } }

    public string amy;
    public string Note2 { get { return amy; } set { amy = value; } }

    public DateTime amz;
    public DateTime StartDate { get { return amz; } set { amz = value; } }
    public DateTime MeasurementDate { get { return amz; } set { amz = value; } }

    public string ana;
    public string Detail1 { get { return ana; } set { ana = value; } }
    public string HeaderText1 { get { return ana; } set { ana = value; } }

    public string anb;
    public string Detail2 { get { return anb; } set { anb = value; } }
    public string HeaderText2 { get { return anb; } set { anb = value; } }

    public DateTime anc;
    public DateTime EndDate { get { return anc; } set { anc = value; } }
    public DateTime SecondaryDate { get { return anc; } set { anc = value; } }

    public string ane;
    public string Detail3 { get { return ane; } set { ane = value; } }
    public string Description1 { get { return ane; } set { ane = value; } }

    public string anf;
    public string Detail4 { get { return anf; } set { anf = value; } }
    public string Description2 { get { return anf; } set { anf = value; } }

    public string ang;
    public string Detail5 { get { return ang; } set { ang = value; } }
    public string Description3 { get { return ang; } set { ang = value; } }

    public string anh;
    public string Detail6 { get { return anh; } set { anh = value; } }
    public string Description4 { get { return anh; } set { anh = value; } }

    public string ani;
    public string Detail7 { get { return ani; } set { ani = value; } }
    public string Remark1 { get { return ani; } set { ani = value; } }

    public string anj;
    public string Detail8 { get { return anj; } set { anj = value; } }
    public string Remark2 { get { return anj; } set { anj = value; } }

    public string ank;
    public string Detail9 { get { return ank; } set { ank = value; } }
    public string Remark3 { get { return ank; } set { ank = value; } }

    public string anl;
    public string Detail10 { get { return anl; } set { anl = value; } }
    public string Remark4 { get { return anl; } set { anl = value; } }

    public int anm;
    public int CalmingDuration { get { return anm; } set { anm = value; } }
    public int SettleSeconds { get { return anm; } set { anm = value; } }

    public int ann;
    public int TestDuration { get { return ann; } set { ann = value; } }
    public int CheckSeconds { get { return ann; } set { ann = value; } }

    public ToggleState ano;
    public ToggleState Toggle { get { return ano; } set { ano = value; } }
    public ToggleState DeviceKind { get { return ano; } set { ano = value; } }

    public double anp;
    public double CrossSection { get { return anp; } set { anp = value; } }
    public double CenterValue { get { return anp; } set { anp = value; } }
    public double WaterSurfaceArea { get { return anp; } set { anp = value; } }

    public double anq;
    public double StartValue { get { return anq; } set { anq = value; } }
    public double StartPressure { get { return anq; } set { anq = value; } }
    public double AmbientValue1 { get { return anq; } set { anq = value; } }
    public double Value1 { get { return anq; } set { anq = value; } }

    public double anr;
    public double AmbientValue2 { get { return anr; } set { anr = value; } }
    public double Value2 { get { return anr; } set { anr = value; } }

    public double ans;
    public double PressureDrop { get { return ans; } set { ans = value; } }
    public double PowerValue { get { return ans; } set { ans = value; } }

    public double ant;
    public double Value4 { get { return ant; } set { ant = value; } }
    public double RangeStart { get { return ant; } set { ant = value; } }
    public double LossVolume { get { return ant; } set { ant = value; } }
    public double Buoyancy { get { return ant; } set { ant = value; } }

    public double anu;
    public double Value5 { get { return anu; } set { anu = value; } }
    public double RangeEnd { get { return anu; } set { anu = value; } }

    public int anv;
    public int CalmingElapsed { get { return anv; } set { anv = value; } }
    public int SettleElapsed { get { return anv; } set { anv = value; } }

    public int anw;
    public int TestElapsed { get { return anw; } set { anw = value; } }
    public int CheckElapsed { get { return anw; } set { anw = value; } }

    public double anx;
    public double StartSecondary { get { return anx; } set { anx = value; } }
    public double StartMidReading { get { return anx; } set { anx = value; } }
    public double Angle1 { get { return anx; } set { anx = value; } }

    public double any;
    public double Angle2 { get { return any; } set { any = value; } }

    public DateTime anz;
    public DateTime LastModified { get { return anz; } set { anz = value; } }
    public DateTime CreatedAt { get { return anz; } set { anz = value; } }

    public string aoa;

    public ImageInfo aob;
    public ImageInfo Tank { get { return aob; } set { aob = value; } }
    public ImageInfo TankGeometry { get { return aob; } set { aob = value; } }
    public ImageInfo MassData { get { return aob; } set { aob = value; } }
    public ImageInfo Channel { get { return aob; } set { aob = value; } }
    public ImageInfo KindCDetails { get { return aob; } set { aob = value; } }

    public PageMeta aoc;
    public PageMeta GeneralDetails { get { return aoc; } set { aoc = value; } }
    public PageMeta Chart { get { return aoc; } set { aoc = value; } }

    public LinkInfo aod;
    public LinkInfo KindADetails { get { return aod; } set { aod = value; } }
    public LinkInfo Component { get { return aod; } set { aod = value; } }

    public LayoutInfo aoe;
    public LayoutInfo KindBDetails { get { return aoe; } set { aoe = value; } }
    public LayoutInfo Spectrum { get { return aoe; } set { aoe = value; } }

    public TextInfo aof;
    public TextInfo KindDDetails { get { return aof; } set { aof = value; } }
    public TextInfo Laser { get { return aof; } set { aof = value; } }
    public TextInfo PitGeometry { get { return aof; } set { aof = value; } }
    public TextInfo MassEffectData { get { return aof; } set { aof = value; } }
    public TextInfo Info { get { return aof; } set { aof = value; } }

    public LayerItem[] aog;
    public LayerItem[] Images { get { return aog; } set { aog = value; } }
    public LayerItem[] PrintAreas { get { return aog; } set { aog = value; } }
    public LayerItem[] Layers { get { return aog; } set { aog = value; } }

    // No column holds these: the report's image size limits and the run's unstored geometry.
    public int MaxWidth;
    public int MaxHeight;
    public FlowGeometry Geometry { get; } = new FlowGeometry();

    // Not mapped to a column. -1000 means "no reading".
    public double Value3 = -1000;
    public int Duration1;
    public int MeasuringDuration { get { return Duration1; } set { Duration1 = value; } }
    public int Duration2;
    public int TotalDuration;
    public int EvaluationDuration;
    public int PreparationDuration;
    public string Location;
    public string Comment;
    public string Author;
    public string Reviewer;
    public string ReferenceNumber;
}
