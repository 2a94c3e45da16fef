using System;
using Xunit;

// A value written under the form's name reads back under the database's and the report's names.
public class RecordModelTests
{
    private static void Reads<T>(T expected, params T[] actual)
    {
        foreach (T value in actual)
        {
            Assert.Equal(expected, value);
        }
    }

    private static void Measure(out int width, out int height)
    {
        width = 640;
        height = 480;
    }

    [Fact]
    public void EntryNamesShareColumns()
    {
        CacheEntry e = new CacheEntry();
        DateTime start = new DateTime(2024, 5, 6, 7, 8, 9);
        e.Id = 12;
        e.Paper = PaperSize.Narrow;
        e.TestType = TestKind.TypeB;
        e.CalculationMode = (int)ScaleMode.Saugend;
        e.Count = 5;
        e.StartDate = start;
        e.Detail1 = "h";
        e.EndDate = start.AddHours(1);
        e.Detail3 = "d";
        e.Detail10 = "r";
        e.SettleSeconds = 30;
        e.CheckSeconds = 60;
        e.Toggle = ToggleState.Ja;
        e.WaterSurfaceArea = 1.5;
        e.StartPressure = 2.5;
        e.Value2 = 2.25;
        e.PressureDrop = 0.75;
        e.LossVolume = 3.5;
        e.Value5 = 4.5;
        e.SettleElapsed = 29;
        e.CheckElapsed = 59;
        e.StartMidReading = 5.5;
        e.LastModified = start.AddDays(1);
        e.Duration1 = 90;
        Reads(12L, e.amo, e.RecordId, e.MeasurementId);
        Reads(PaperSize.Ok, e.amp, e.Status);
        Reads(TestKind.Layout, e.amq, e.Kind, TestKind.Photometrie, TestKind.Flow, TestKind.Volumenstrompruefung);
        Reads(3, e.amr, e.SubType, e.Variant, e.MeasurementMode);
        Reads(5, e.amt, e.UserNumber);
        Reads(start, e.amz, e.MeasurementDate);
        Reads("h", e.ana, e.HeaderText1);
        Reads(start.AddHours(1), e.anc, e.SecondaryDate);
        Reads("d", e.ane, e.Description1);
        Reads("r", e.anl, e.Remark4);
        Reads(30, e.anm, e.CalmingDuration);
        Reads(60, e.ann, e.TestDuration);
        Reads(ToggleState.On, e.ano, e.DeviceKind);
        Reads(1.5, e.anp, e.CenterValue, e.CrossSection);
        Reads(2.5, e.anq, e.AmbientValue1, e.StartValue, e.Value1);
        Reads(2.25, e.anr, e.AmbientValue2);
        Reads(0.75, e.ans, e.PowerValue);
        Reads(3.5, e.ant, e.RangeStart, e.Value4, e.Buoyancy);
        Reads(4.5, e.anu, e.RangeEnd);
        Reads(29, e.anv, e.CalmingElapsed);
        Reads(59, e.anw, e.TestElapsed);
        Reads(5.5, e.anx, e.Angle1, e.StartSecondary);
        Reads(start.AddDays(1), e.anz, e.CreatedAt);
        Reads(90, e.MeasuringDuration);
        Assert.Equal(-1000.0, e.Value3);
    }

    [Fact]
    public void ImageInfoViewsShareColumns()
    {
        CacheEntry e = new CacheEntry();
        e.Tank = new ImageInfo();
        e.KindCDetails.Text1 = "p";
        e.Tank.Shape = ShapeKind.Zylinder;
        e.Tank.CoatingMaterial = ChannelKind.Ungiessen;
        e.Tank.PipeLength = 2.5;
        e.Tank.PipeDiameter = 100;
        e.Tank.BottomKind = StateKind.Kegel;
        e.Tank.BottomLowerDiameter = 1.25;
        e.Tank.BottomDepth = 0.5;
        e.Tank.BottomArea = 3.5;
        e.Tank.TotalMass = 4.5;
        e.Tank.FloorArea = 7.5;
        e.Tank.TotalFactor = 0.25;
        Assert.Same(e.aob, e.Channel);
        Reads("p", e.aob.bhh, e.Channel.Position);
        Reads(ShapeKind.Runde, e.aob.bhj, e.Channel.Method, e.TankGeometry.Shape);
        Reads(ChannelKind.Ungiessen, e.aob.bho, e.Channel.Kind, e.KindCDetails.Mode);
        Assert.Equal(ChamberKind.Zwei, e.TankGeometry.ChamberType);
        Reads(2.5, e.aob.bhq, e.Channel.NominalPower);
        Reads(100, e.aob.bhr, e.Channel.FilterCount);
        Reads(StateKind.Enabled, e.aob.bhs, e.Channel.FluxKind);
        Reads(1.25, e.aob.bhu, e.Channel.FluxWidth, e.TankGeometry.TopDiameter);
        Reads(0.5, e.aob.bhv, e.Channel.FluxVolume, e.TankGeometry.TransitionHeight);
        Reads(3.5, e.aob.bhw, e.Channel.LuminousEfficiency);
        Reads(4.5, e.aob.bia, e.Channel.RangeLow);
        Reads(7.5, e.TankGeometry.UpperArea);
        Reads(0.25, e.Channel.RangeHigh);
    }

    [Fact]
    public void PageMetaViewsShareColumns()
    {
        CacheEntry e = new CacheEntry();
        e.GeneralDetails = new PageMeta();
        e.GeneralDetails.Text2 = "t";
        e.GeneralDetails.Number2 = 9;
        e.GeneralDetails.Category = CategoryKind.Excluded;
        e.GeneralDetails.Text4 = "a";
        Reads("t", e.aoc.afz, e.Chart.MinText);
        Reads(9, e.aoc.agc, e.Chart.MaxY);
        Reads(CategoryKind.Excluded, e.aoc.agd, e.Chart.ColorKind);
        Reads("a", e.aoc.age, e.Chart.AxisLabel);
    }

    [Fact]
    public void LinkInfoViewsShareColumns()
    {
        CacheEntry e = new CacheEntry();
        e.KindADetails = new LinkInfo();
        e.KindADetails.Ratio = 0.8;
        Reads(0.8, e.aod.hg, e.Component.Value);
    }

    [Fact]
    public void LayoutInfoViewsShareColumns()
    {
        CacheEntry e = new CacheEntry();
        e.KindBDetails = new LayoutInfo();
        e.KindBDetails.Component = ComponentType.Beton;
        e.KindBDetails.Channel = ChannelKind.Beton;
        Reads(ComponentType.Beton, e.aoe.bet, e.Spectrum.ColorKind);
        Reads(ChannelKind.Beton, e.aoe.beu, e.Spectrum.Method);
    }

    [Fact]
    public void TextInfoViewsShareColumns()
    {
        CacheEntry e = new CacheEntry();
        e.KindDDetails = new TextInfo();
        e.KindDDetails.Text6 = "g";
        e.KindDDetails.Mode = Direction.Backward;
        e.PitGeometry.UpperDiameter = 1.5;
        e.PitGeometry.MiddleHeight = 2.5;
        e.PitGeometry.LowerDiameter = 3.5;
        e.PitGeometry.ConeHeight = 4.5;
        e.PitGeometry.BaseOffset = 250;
        Reads("g", e.aof.bwk, e.Laser.GapAngleRight);
        Reads(Direction.Backward, e.aof.bwl, e.Laser.Material);
        Reads(1.5, e.aof.bxa, e.Laser.FieldCenter);
        Reads(2.5, e.aof.bxc, e.Laser.EmitterHeight);
        Reads(3.5, e.aof.bxd, e.Laser.RightBorderCenter);
        Reads(4.5, e.aof.bxe, e.Laser.LeftErrorCenter);
        Reads(250, e.aof.bxf, e.Laser.RightErrorCenter);
    }

    [Fact]
    public void LayerItemViewsShareColumns()
    {
        CacheEntry e = new CacheEntry();
        e.Images = new[] { new LayerItem() };
        e.Images[0].Prefix = 12;
        e.Images[0].Suffix = 1;
        e.Images[0].HasImage = true;
        e.Images[0].Caption = "c";
        Measure(out e.Images[0].Width, out e.Images[0].Height);
        LayerItem layer = e.Layers[0];
        Reads(12L, e.aog[0].tu, e.PrintAreas[0].Folder, layer.LayerId);
        Reads(1, e.aog[0].tw, e.PrintAreas[0].FileName, layer.Index);
        Reads(true, e.aog[0].tv, e.PrintAreas[0].Enabled, layer.IsVisible);
        Reads("c", e.aog[0].tz, layer.Caption);
        Reads(640, e.aog[0].tx, layer.Width);
        Reads(480, e.aog[0].ty, layer.Height);
    }
}
