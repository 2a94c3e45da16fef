using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class ProgressGaugeTests
{
    [Theory]
    [InlineData(ProgressGauge.GaugeStyle.Dots, 12, 2, 5, 11)]
    [InlineData(ProgressGauge.GaugeStyle.Gear, 9, 4, 6, 7)]
    [InlineData(ProgressGauge.GaugeStyle.Rainbow, 24, 4, 8, 9)]
    [InlineData(ProgressGauge.GaugeStyle.Ring, 10, 4, 8, 10)]
    public void StyleConfiguresTheSpokes(ProgressGauge.GaugeStyle style, int spokes, int width, int inner, int outer)
    {
        using (var gauge = new ProgressGauge())
        {
            gauge.Style = style;
            Assert.Equal(new[] { spokes, width, inner, outer }, new[] { gauge.SpokeCount, gauge.LineWidth, gauge.InnerRadius, gauge.OuterRadius });
            // Only the width follows the spokes: twice outer radius plus line width.
            Assert.Equal(new Size((outer + width) * 2, 7), gauge.GetPreferredSize(new Size(1, 7)));
        }
    }

    [Fact]
    public void UnsetOrInvalidValuesReadAsDefaultsOrAreIgnored()
    {
        using (var gauge = new ProgressGauge())
        {
            gauge.OuterRadius = 0;
            gauge.InnerRadius = 0;
            gauge.LineWidth = -3;
            Assert.Equal(new[] { 10, 8, 10, 4 }, new[] { gauge.OuterRadius, gauge.InnerRadius, gauge.SpokeCount, gauge.LineWidth });
            gauge.SpokeCount = 12;
            gauge.SpokeCount = 0;
            gauge.SpokeCount = -1;
            gauge.Interval = 50;
            gauge.Interval = 0;
            Assert.Equal(12, gauge.SpokeCount);
            Assert.Equal(50, gauge.Interval);
        }
    }

    [Fact]
    public void AnActiveGaugeWithNoStyleDrawsItsDefaultSpokes()
    {
        // As the main window's busy gauge: 28 wide, neither configured nor styled.
        using (var gauge = new ProgressGauge { Size = new Size(28, 28), Active = true })
        using (var bitmap = new Bitmap(28, 28))
        {
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                typeof(ProgressGauge).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(gauge, new object[] { new PaintEventArgs(graphics, new Rectangle(0, 0, 28, 28)) });
            }
            int drawn = 0;
            for (int x = 0; x < 28; x++)
            {
                for (int y = 0; y < 28; y++)
                {
                    drawn += bitmap.GetPixel(x, y).A > 0 ? 1 : 0;
                }
            }
            // Ten spokes of width 4 from radius 8 to 10, not points at the centre.
            Assert.True(drawn > 100, drawn.ToString());
        }
    }
}
