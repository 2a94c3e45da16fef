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
        e.Status = PaperSize.Narrow;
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
        Reads(12L, e.Id, e.RecordId, e.MeasurementId);
        Reads(PaperSize.Ok, e.Status, e.Status);
        Reads(TestKind.Layout, e.TestType, e.Kind, TestKind.Photometrie, TestKind.Flow, TestKind.Volumenstrompruefung);
        Reads(3, e.SubType, e.SubType, e.Variant, e.MeasurementMode);
        Reads(5, e.UserNumber, e.UserNumber);
        Reads(start, e.MeasurementDate, e.MeasurementDate);
        Reads("h", e.HeaderText1, e.HeaderText1);
        Reads(start.AddHours(1), e.SecondaryDate, e.SecondaryDate);
        Reads("d", e.Description1, e.Description1);
        Reads("r", e.Remark4, e.Remark4);
        Reads(30, e.CalmingDuration, e.CalmingDuration);
        Reads(60, e.TestDuration, e.TestDuration);
        Reads(ToggleState.On, e.Toggle, e.Toggle);
        Reads(1.5, e.WaterSurfaceArea, e.WaterSurfaceArea, e.CrossSection);
        Reads(2.5, e.StartPressure, e.StartPressure, e.StartValue, e.Value1);
        Reads(2.25, e.LastPressure, e.LastPressure);
        Reads(0.75, e.PressureDrop, e.PressureDrop);
        Reads(3.5, e.LossVolume, e.RangeStart, e.Value4, e.Buoyancy);
        Reads(4.5, e.Value5, e.Value5);
        Reads(29, e.CalmingElapsed, e.CalmingElapsed);
        Reads(59, e.TestElapsed, e.TestElapsed);
        Reads(5.5, e.StartMidReading, e.StartMidReading, e.StartSecondary);
        Reads(start.AddDays(1), e.LastModified, e.LastModified);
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
        Assert.Same(e.Tank, e.Channel);
        Reads("p", e.Tank.Text1, e.Channel.Text1);
        Reads(ShapeKind.Runde, e.Tank.Shape, e.Channel.Shape, e.TankGeometry.Shape);
        Reads(ChannelKind.Ungiessen, e.Tank.CoatingMaterial, e.Channel.Kind, e.KindCDetails.Mode);
        Assert.Equal(ChamberKind.Zwei, e.TankGeometry.ChamberType);
        Reads(2.5, e.Tank.PipeLength, e.Channel.PipeLength);
        Reads(100, e.Tank.PipeDiameter, e.Channel.PipeDiameter);
        Reads(StateKind.Enabled, e.Tank.BottomKind, e.Channel.FluxKind);
        Reads(1.25, e.Tank.BottomLowerDiameter, e.Channel.FluxWidth, e.TankGeometry.TopDiameter);
        Reads(0.5, e.Tank.BottomDepth, e.Channel.FluxVolume, e.TankGeometry.TransitionHeight);
        Reads(3.5, e.Tank.BottomArea, e.Channel.BottomArea);
        Reads(4.5, e.Tank.TotalMass, e.Channel.TotalMass);
        Reads(7.5, e.TankGeometry.UpperArea);
        Reads(0.25, e.Channel.TotalFactor);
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
        Reads("t", e.GeneralDetails.Text2, e.Chart.Text2);
        Reads(9, e.GeneralDetails.Number2, e.Chart.Number2);
        Reads(CategoryKind.Excluded, e.GeneralDetails.Category, e.Chart.Category);
        Reads("a", e.GeneralDetails.Text4, e.Chart.Text4);
    }

    [Fact]
    public void LinkInfoViewsShareColumns()
    {
        CacheEntry e = new CacheEntry();
        e.KindADetails = new LinkInfo();
        e.KindADetails.Ratio = 0.8;
        Reads(0.8, e.KindADetails.Ratio, e.Component.Value);
    }

    [Fact]
    public void LayoutInfoViewsShareColumns()
    {
        CacheEntry e = new CacheEntry();
        e.KindBDetails = new LayoutInfo();
        e.KindBDetails.Component = ComponentType.Beton;
        e.KindBDetails.Channel = ChannelKind.Beton;
        Reads(ComponentType.Beton, e.KindBDetails.Component, e.Spectrum.Component);
        Reads(ChannelKind.Beton, e.KindBDetails.Channel, e.Spectrum.Channel);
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
        Reads("g", e.KindDDetails.Text6, e.Laser.Text6);
        Reads(Direction.Backward, e.KindDDetails.Mode, e.Laser.Mode);
        Reads(1.5, e.KindDDetails.UpperDiameter, e.Laser.UpperDiameter);
        Reads(2.5, e.KindDDetails.MiddleHeight, e.Laser.MiddleHeight);
        Reads(3.5, e.KindDDetails.LowerDiameter, e.Laser.LowerDiameter);
        Reads(4.5, e.KindDDetails.ConeHeight, e.Laser.ConeHeight);
        Reads(250, e.KindDDetails.BaseOffset, e.Laser.BaseOffset);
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
        Reads(12L, e.Images[0].RecordId, e.PrintAreas[0].Folder, layer.LayerId);
        Reads(1, e.Images[0].Index, e.PrintAreas[0].FileName, layer.Index);
        Reads(true, e.Images[0].HasImage, e.PrintAreas[0].Enabled, layer.IsVisible);
        Reads("c", e.Images[0].Caption, layer.Caption);
        Reads(640, e.Images[0].Width, layer.Width);
        Reads(480, e.Images[0].Height, layer.Height);
    }
}
