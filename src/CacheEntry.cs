using System;

/// <summary>
/// One test record. The fields are the database columns; every other name of the same
/// datum is a property over that field, so a value written under one name reads under all.
/// </summary>
internal sealed class CacheEntry
{
    public long Id;
    public long RecordId { get { return Id; } set { Id = value; } }
    public long MeasurementId { get { return Id; } set { Id = value; } }

    public PaperSize Status;

    public TestKind TestType;
    public TestKind Kind { get { return TestType; } set { TestType = value; } }

    public int SubType;
    public int Variant { get { return SubType; } set { SubType = value; } }
    public int MeasurementMode { get { return SubType; } set { SubType = value; } }
    public int CalculationMode { get { return SubType; } set { SubType = value; } }

    public string Name;

    public int UserNumber;
    public int Count { get { return UserNumber; } set { UserNumber = value; } }

    public string Remarks;

    public long CategoryId;
    public long Profile { get { return CategoryId; } set { CategoryId = value; } }

    public string DeviceName;

    public string Note1;

    public string Note2;

    public DateTime MeasurementDate;
    public DateTime StartDate { get { return MeasurementDate; } set { MeasurementDate = value; } }

    public string HeaderText1;
    public string Detail1 { get { return HeaderText1; } set { HeaderText1 = value; } }

    public string HeaderText2;
    public string Detail2 { get { return HeaderText2; } set { HeaderText2 = value; } }

    public DateTime SecondaryDate;
    public DateTime EndDate { get { return SecondaryDate; } set { SecondaryDate = value; } }

    public string Description1;
    public string Detail3 { get { return Description1; } set { Description1 = value; } }

    public string Description2;
    public string Detail4 { get { return Description2; } set { Description2 = value; } }

    public string Description3;
    public string Detail5 { get { return Description3; } set { Description3 = value; } }

    public string Description4;
    public string Detail6 { get { return Description4; } set { Description4 = value; } }

    public string Remark1;
    public string Detail7 { get { return Remark1; } set { Remark1 = value; } }

    public string Remark2;
    public string Detail8 { get { return Remark2; } set { Remark2 = value; } }

    public string Remark3;
    public string Detail9 { get { return Remark3; } set { Remark3 = value; } }

    public string Remark4;
    public string Detail10 { get { return Remark4; } set { Remark4 = value; } }

    public int CalmingDuration;
    public int SettleSeconds { get { return CalmingDuration; } set { CalmingDuration = value; } }

    public int TestDuration;
    public int CheckSeconds { get { return TestDuration; } set { TestDuration = value; } }

    public ToggleState Toggle;

    public double WaterSurfaceArea;
    public double CrossSection { get { return WaterSurfaceArea; } set { WaterSurfaceArea = value; } }

    public double StartPressure;
    public double StartValue { get { return StartPressure; } set { StartPressure = value; } }
    public double Value1 { get { return StartPressure; } set { StartPressure = value; } }

    public double LastPressure;
    public double Value2 { get { return LastPressure; } set { LastPressure = value; } }

    public double PressureDrop;

    public double LossVolume;
    public double Value4 { get { return LossVolume; } set { LossVolume = value; } }
    public double RangeStart { get { return LossVolume; } set { LossVolume = value; } }
    public double Buoyancy { get { return LossVolume; } set { LossVolume = value; } }

    public double Value5;

    public int CalmingElapsed;
    public int SettleElapsed { get { return CalmingElapsed; } set { CalmingElapsed = value; } }

    public int TestElapsed;
    public int CheckElapsed { get { return TestElapsed; } set { TestElapsed = value; } }

    public double StartMidReading;
    public double StartSecondary { get { return StartMidReading; } set { StartMidReading = value; } }

    public double PeakPressure;

    public DateTime LastModified;

    public string aoa;

    public ImageInfo Tank;
    public ImageInfo TankGeometry { get { return Tank; } set { Tank = value; } }
    public ImageInfo MassData { get { return Tank; } set { Tank = value; } }
    public ImageInfo Channel { get { return Tank; } set { Tank = value; } }
    public ImageInfo KindCDetails { get { return Tank; } set { Tank = value; } }

    public PageMeta GeneralDetails;
    public PageMeta Chart { get { return GeneralDetails; } set { GeneralDetails = value; } }

    public LinkInfo KindADetails;
    public LinkInfo Component { get { return KindADetails; } set { KindADetails = value; } }

    public LayoutInfo KindBDetails;
    public LayoutInfo Spectrum { get { return KindBDetails; } set { KindBDetails = value; } }

    public TextInfo KindDDetails;
    public TextInfo Laser { get { return KindDDetails; } set { KindDDetails = value; } }
    public TextInfo PitGeometry { get { return KindDDetails; } set { KindDDetails = value; } }
    public TextInfo MassEffectData { get { return KindDDetails; } set { KindDDetails = value; } }
    public TextInfo Info { get { return KindDDetails; } set { KindDDetails = value; } }

    public LayerItem[] Images;
    public LayerItem[] PrintAreas { get { return Images; } set { Images = value; } }
    public LayerItem[] Layers { get { return Images; } set { Images = value; } }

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
