using System.Drawing;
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
}
