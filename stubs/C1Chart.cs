// Stand-in for the C1 chart control (C1.Win.C1Chart): only the members the form calls. It draws
// its series, the YFunction lines, the point labels and both axes with GDI+, on screen and into
// GetImage. A YFunction's CodeText is drawn when it is a number (the only kind the code sets).
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace C1.Win.C1Chart
{
    // The code names no member; it sets (FormatEnum)17 on the time axis. Any value but 0 shows
    // the axis values as times of day.
    public enum FormatEnum
    {
    }

    public enum AttachMethodEnum
    {
        DataIndex
    }

    public enum LabelCompassEnum
    {
        North, NorthEast, East, SouthEast, South
    }

    public class C1Chart : Control
    {
        private readonly Timer repaint = new Timer();

        public C1Chart()
        {
            BackColor = Color.White;
            DoubleBuffered = true;
            ResizeRedraw = true;
            // The data members do not know their chart, so it redraws itself while shown.
            repaint.Interval = 500;
            repaint.Tick += (s, e) => { if (Visible) Invalidate(); };
            repaint.Start();
        }

        public ChartGroups ChartGroups { get; } = new ChartGroups();

        public ChartLabels ChartLabels { get; } = new ChartLabels();

        public Area ChartArea { get; } = new Area();

        public Image GetImage(ImageFormat format, Size size)
        {
            Bitmap bmp = new Bitmap(size.Width, size.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                Draw(g, new Rectangle(Point.Empty, size));
            }
            if (format.Equals(ImageFormat.Bmp) || format.Equals(ImageFormat.MemoryBmp))
            {
                return bmp;
            }
            MemoryStream ms = new MemoryStream();
            bmp.Save(ms, format);
            bmp.Dispose();
            return Image.FromStream(ms);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Draw(e.Graphics, ClientRectangle);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                repaint.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Draw(Graphics g, Rectangle r)
        {
            g.Clear(BackColor);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Axis ax = ChartArea.AxisX, ay = ChartArea.AxisY;
            int fh = Font.Height;
            Rectangle plot = Rectangle.FromLTRB(r.Left + fh * 5 + (ay.Text.Length > 0 ? fh : 0), r.Top + fh,
                r.Right - fh * 3, r.Bottom - fh * 2 - (ax.Text.Length > 0 ? fh : 0));
            if (plot.Width <= 0 || plot.Height <= 0)
            {
                return;
            }
            double x0, x1, y0, y1;
            Range(ax, true, out x0, out x1);
            Range(ay, false, out y0, out y1);
            Func<double, float> px = v => plot.Left + (float)((v - x0) / (x1 - x0) * plot.Width);
            Func<double, float> py = v => plot.Bottom - (float)((v - y0) / (y1 - y0) * plot.Height);

            using (StringFormat top = new StringFormat { Alignment = StringAlignment.Center })
            using (StringFormat left = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center })
            {
                Ticks(ax, x0, x1, plot.Width, fh * 6, px, (p, major) =>
                {
                    g.DrawLine(major ? Pens.LightGray : Pens.Black, p, major ? plot.Top : plot.Bottom, p, plot.Bottom + 3);
                }, (p, v) => g.DrawString(ax.Format(v), Font, Brushes.Black, p, plot.Bottom + 4, top));
                Ticks(ay, y0, y1, plot.Height, fh * 2, py, (p, major) =>
                {
                    g.DrawLine(major ? Pens.LightGray : Pens.Black, plot.Left - 3, p, major ? plot.Right : plot.Left, p);
                }, (p, v) => g.DrawString(ay.Format(v), Font, Brushes.Black, plot.Left - 4, p, left));
                g.DrawRectangle(Pens.Black, plot);
                if (ax.Text.Length > 0)
                {
                    g.DrawString(ax.Text, Font, Brushes.Black, plot.Left + plot.Width / 2, r.Bottom - fh - 2, top);
                }
                if (ay.Text.Length > 0)
                {
                    GraphicsState state = g.Save();
                    g.TranslateTransform(r.Left + 2, plot.Top + plot.Height / 2);
                    g.RotateTransform(-90);
                    g.DrawString(ay.Text, Font, Brushes.Black, 0, 0, top);
                    g.Restore(state);
                }
            }

            g.SetClip(plot);
            Color[] colors = { Color.Blue, Color.DarkOrange, Color.Green, Color.Purple };
            foreach (ChartGroup grp in new[] { ChartGroups.Group0, ChartGroups.Group1 })
            {
                for (int i = 0; i < grp.ChartData.SeriesList.Count; i++)
                {
                    ChartDataSeries s = grp.ChartData.SeriesList[i];
                    int n = Math.Min(s.X.Count, s.Y.Count);
                    PointF[] pts = new PointF[n];
                    for (int j = 0; j < n; j++)
                    {
                        pts[j] = new PointF(px(s.X[j]), py(s.Y[j]));
                    }
                    using (SolidBrush b = new SolidBrush(colors[i % colors.Length]))
                    using (Pen pen = new Pen(b, 2))
                    {
                        if (s.LineVisible && n > 1)
                        {
                            g.DrawLines(pen, pts);
                        }
                        else if (!s.LineVisible)
                        {
                            foreach (PointF p in pts)
                            {
                                g.FillEllipse(b, p.X - 3, p.Y - 3, 6, 6);
                            }
                        }
                    }
                }
                using (Pen pen = new Pen(Color.Red, 2) { DashStyle = DashStyle.Dash })
                {
                    foreach (YFunction f in grp.ChartData.FunctionsList)
                    {
                        double v;
                        if (double.TryParse(f.CodeText, NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                        {
                            g.DrawLine(pen, plot.Left, py(v), plot.Right, py(v));
                        }
                    }
                }
            }
            g.ResetClip();

            float[] dx = { 0, 0.71f, 1, 0.71f, 0 }, dy = { -1, -0.71f, 0, 0.71f, 1 };
            foreach (Label l in ChartLabels.LabelsCollection)
            {
                ChartGroup grp = l.AttachMethodData.GroupIndex == 0 ? ChartGroups.Group0 : ChartGroups.Group1;
                if (!l.Visible || l.AttachMethodData.SeriesIndex >= grp.ChartData.SeriesList.Count)
                {
                    continue;
                }
                ChartDataSeries s = grp.ChartData.SeriesList[l.AttachMethodData.SeriesIndex];
                int k = l.AttachMethodData.PointIndex;
                if (k < 0 || k >= s.X.Count || k >= s.Y.Count)
                {
                    continue;
                }
                PointF p = new PointF(px(s.X[k]), py(s.Y[k]));
                int c = (int)l.Compass;
                PointF a = new PointF(p.X + dx[c] * l.Offset, p.Y + dy[c] * l.Offset);
                SizeF sz = g.MeasureString(l.Text, Font);
                // Kept inside the drawing, as labels near the edges would be cut off.
                RectangleF box = new RectangleF(
                    Math.Max(r.Left, Math.Min(r.Right - sz.Width - 1, a.X + (dx[c] - 1) * sz.Width / 2)),
                    Math.Max(r.Top, Math.Min(r.Bottom - sz.Height - 1, a.Y + (dy[c] - 1) * sz.Height / 2)), sz.Width, sz.Height);
                if (l.Connected)
                {
                    g.DrawLine(Pens.Black, p, a);
                }
                g.FillRectangle(Brushes.White, box);
                g.DrawRectangle(Pens.Black, box.X, box.Y, box.Width, box.Height);
                g.DrawString(l.Text, Font, Brushes.Black, box.Location);
            }
        }

        // An axis without Min or Max takes the span of the data (0..1 without data).
        private void Range(Axis a, bool x, out double lo, out double hi)
        {
            lo = a.Min;
            hi = a.Max;
            double dlo = double.MaxValue, dhi = double.MinValue;
            foreach (ChartGroup grp in new[] { ChartGroups.Group0, ChartGroups.Group1 })
            {
                foreach (ChartDataSeries s in grp.ChartData.SeriesList)
                {
                    ChartDataArray d = x ? s.X : s.Y;
                    for (int j = 0; j < d.Count; j++)
                    {
                        dlo = Math.Min(dlo, d[j]);
                        dhi = Math.Max(dhi, d[j]);
                    }
                }
            }
            if (double.IsNaN(lo))
            {
                lo = dlo <= dhi ? dlo : 0;
            }
            if (double.IsNaN(hi))
            {
                hi = dlo <= dhi ? dhi : lo + 1;
            }
            if (hi <= lo)
            {
                hi = lo + 1;
            }
        }

        // Ticks at UnitMajor/UnitMinor (a round step without UnitMajor); labels are thinned to
        // keep them apart by at least gap pixels.
        private static void Ticks(Axis a, double lo, double hi, int length, int gap,
            Func<double, float> pos, Action<float, bool> tick, Action<float, double> label)
        {
            double major = a.UnitMajor > 0 ? a.UnitMajor : a.Step(hi - lo);
            if (a.UnitMinor > 0 && (hi - lo) / a.UnitMinor <= length / 3)
            {
                for (double k = Math.Ceiling(lo / a.UnitMinor); k * a.UnitMinor <= hi; k++)
                {
                    tick(pos(k * a.UnitMinor), false);
                }
            }
            double first = Math.Ceiling(lo / major - 1e-9);
            int every = Math.Max(1, (int)Math.Ceiling(gap / (major / (hi - lo) * length)));
            for (double k = first; k <= first + 1000; k++)
            {
                double v = k * major;
                if (v > hi + major * 1e-9)
                {
                    break;
                }
                tick(pos(v), true);
                if ((long)(k - first) % every == 0)
                {
                    label(pos(v), v);
                }
            }
        }
    }

    public class ChartGroups
    {
        public ChartGroup Group0 { get; } = new ChartGroup();

        public ChartGroup Group1 { get; } = new ChartGroup();
    }

    public class ChartGroup
    {
        public ChartData ChartData { get; } = new ChartData();
    }

    public class ChartData
    {
        public Collection<ChartDataSeries> SeriesList { get; } = new Collection<ChartDataSeries>();

        public Collection<YFunction> FunctionsList { get; } = new Collection<YFunction>();
    }

    public class ChartDataSeries
    {
        public ChartDataArray X { get; } = new ChartDataArray();

        public ChartDataArray Y { get; } = new ChartDataArray();

        // false draws the points as dots only (the labelled points series).
        public bool LineVisible { get; set; } = true;
    }

    // Values are kept as doubles; a DateTime as its OLE date, as the axes read it.
    public class ChartDataArray : Collection<double>
    {
        public int Add(object value)
        {
            base.Add(value is DateTime ? ((DateTime)value).ToOADate() : Convert.ToDouble(value, CultureInfo.InvariantCulture));
            return Count - 1;
        }
    }

    public class YFunction
    {
        public string CodeText { get; set; } = string.Empty;
    }

    public class ChartLabels
    {
        public LabelsCollection LabelsCollection { get; } = new LabelsCollection();
    }

    public class LabelsCollection : Collection<Label>
    {
        public Label AddNewLabel()
        {
            Label l = new Label();
            Add(l);
            return l;
        }
    }

    public class Label
    {
        public string Name { get; set; }

        public string Text { get; set; } = string.Empty;

        public AttachMethodEnum AttachMethod { get; set; }

        public AttachMethodData AttachMethodData { get; } = new AttachMethodData();

        public LabelCompassEnum Compass { get; set; }

        public int Offset { get; set; }

        public bool Connected { get; set; }

        public bool Visible { get; set; }
    }

    public class AttachMethodData
    {
        public int GroupIndex { get; set; }

        public int SeriesIndex { get; set; }

        public int PointIndex { get; set; }
    }

    public class Area
    {
        public Axis AxisX { get; } = new Axis();

        public Axis AxisY { get; } = new Axis();
    }

    public class Axis
    {
        public FormatEnum AnnoFormat { get; set; }

        public string Text { get; set; } = string.Empty;

        // NaN: taken from the data.
        public double Min { get; set; } = double.NaN;

        public double Max { get; set; } = double.NaN;

        public double UnitMajor { get; set; }

        public double UnitMinor { get; set; }

        // A round step near a fifth of the span; on a time axis whole seconds, minutes or hours.
        internal double Step(double span)
        {
            double raw = span / 5;
            if (AnnoFormat != 0)
            {
                foreach (int sec in new[] { 1, 2, 5, 10, 15, 30, 60, 120, 300, 600, 900, 1800, 3600, 7200, 21600, 43200, 86400 })
                {
                    if (sec / 86400.0 >= raw)
                    {
                        return sec / 86400.0;
                    }
                }
            }
            double p = Math.Pow(10, Math.Floor(Math.Log10(raw))), m = raw / p;
            return (m <= 1 ? 1 : m <= 2 ? 2 : m <= 5 ? 5 : 10) * p;
        }

        internal string Format(double v)
        {
            return AnnoFormat == 0 ? v.ToString("0.###", CultureInfo.CurrentCulture) : DateTime.FromOADate(v).ToString("T", CultureInfo.CurrentCulture);
        }
    }
}
