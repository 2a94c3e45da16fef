/*
 * Four independent pieces share this file: a helper for volatile reads and writes and array
 * clearing, two value-node types that copy a value from a source node after checking its kind
 * code, and a Windows Forms spinner control. The spinner draws a ring of spokes from arrays of
 * angles and colours that must stay sized to its spoke count. A timer moves a start position along
 * that ring so that the colour pattern appears to rotate. The two node types copy the source's
 * target type first and then switch on the source's kind to read its value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// Static helpers that route values through two private static int slots using volatile reads and
/// writes.
/// </summary>
internal static class VolatileOps
{
    private static int readSlot;
    private static int writeSlot;

    /// <summary>
    /// The incoming value is overwritten: the parameter receives a volatile read of readSlot
    /// narrowed to a byte, and the same narrowed value is then written to writeSlot.
    /// </summary>
    public static void ReadWriteByte(ref byte value)
    {
        value = (byte)Volatile.Read(ref VolatileOps.readSlot);
        Volatile.Write(ref VolatileOps.writeSlot, value);
    }

    public static void ReadWriteInt(ref int value)
    {
        value = Volatile.Read(ref VolatileOps.readSlot);
        Volatile.Write(ref VolatileOps.writeSlot, value);
    }

    /// <summary>
    /// The read is widened from int to long, and the write narrows it back, so the value stored in
    /// writeSlot is the same int that was read.
    /// </summary>
    public static void ReadWriteLong(ref long value)
    {
        value = Volatile.Read(ref VolatileOps.readSlot);
        Volatile.Write(ref VolatileOps.writeSlot, (int)value);
    }

    public static void ReadWriteChar(ref char value)
    {
        value = (char)Volatile.Read(ref VolatileOps.readSlot);
        Volatile.Write(ref VolatileOps.writeSlot, (int)value);
    }

    public static void ClearArray(Array array, int index, int length)
    {
        System.Array.Clear(array, index, length);
    }

    public static void ClearAll(Array array)
    {
        // Clears GetLength(0) elements starting at index 0, which covers the whole array only when
        // it has one dimension.
        System.Array.Clear(array, 0, array.GetLength(0));
    }
}


/// <summary>
/// Node of kind 18 that holds a reference to another node, with the target type stored by the base
/// class.
/// </summary>
internal sealed class ValueHolder : ObjectBase
{
    public ValueNode GetValue()
    {
        return this.value;
    }

    public void SetValue(ValueNode value)
    {
        this.value = value;
    }

    public override int KindId()
    {
        return 18;
    }

    /// <summary>
    /// The target type is copied before the kind check, so a source of any kind other than 18 still
    /// changes the target type before ArgumentOutOfRangeException is thrown.
    /// </summary>
    public override ValueNode ReadFrom(ValueNode source)
    {
        SetTargetType(source.GetTargetType());
        switch (source.GetKind())
        {
            default:
                throw new ArgumentOutOfRangeException();
            case 18:
                SetValue(((ValueHolder)source).GetValue());
                break;
        }
        return this;
    }

    public override ValueNode Clone()
    {
        ValueHolder copy = new ValueHolder();
        // The held node is passed across as is and is not cloned, so the copy and the original
        // share it.
        copy.SetValue(GetValue());
        copy.SetTargetType(GetTargetType());
        return copy;
    }

    private ValueNode value;
}


/// <summary>
/// Spinner control that draws SpokeCount rounded lines between InnerRadius and OuterRadius around
/// the client centre, and steps a start position on every timer tick while Active is set.
/// </summary>
public sealed class ProgressGauge : System.Windows.Forms.Control
{
    private System.Windows.Forms.Timer timer;
    private System.Drawing.Color defaultColor = System.Drawing.Color.DarkGray;
    private bool active;
    private int spokeCount;
    private int lineWidth;
    private int position;
    private int outerRadius;
    private int innerRadius;
    private System.Drawing.PointF center;
    private System.Drawing.Color color;
    private System.Drawing.Color[] colors;
    private double[] angles;
    private GaugeStyle style;
    private IContainer components;

    /// <summary>
    /// UpdateColors reads the SpokeCount property, which sets the spoke count field to 10. This
    /// happens before the timer starts, so OnTimerTick and OnPaint never take a modulo by zero even
    /// though they read the field directly.
    /// </summary>
    public ProgressGauge()
        : base()
    {
        this.SetStyle(ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        this.color = this.defaultColor;
        this.UpdateColors();
        this.UpdateAngles();
        this.UpdateCenter();
        this.timer = new System.Windows.Forms.Timer();
        this.timer.Tick += new EventHandler(this.OnTimerTick);
        this.UpdateTimer();
        // The centre is cached, so it has to be recalculated on every resize or spokes would stay
        // centred on the old size.
        this.Resize += new EventHandler((sender, e) =>
        {
            ProgressGauge gauge = this;
            gauge.UpdateCenter();
        });
    }

    public Color Color
    {
        get
        {
            Color value = this.color;
            return value;
        }
        set
        {
            this.color = value;
            this.UpdateColors();
            this.Invalidate();
        }
    }

    public int OuterRadius
    {
        // A zero field falls back to a default the first time it is read and the default is
        // stored; InnerRadius uses 8, SpokeCount 10 and LineWidth 4, the last also for negative
        // values.
        get
        {
            if (this.outerRadius == 0)
            {
                this.outerRadius = 10;
            }
            return this.outerRadius;
        }
        set
        {
            this.outerRadius = value;
            this.Invalidate();
        }
    }

    public int InnerRadius
    {
        get
        {
            if (this.innerRadius == 0)
            {
                this.innerRadius = 8;
            }
            return this.innerRadius;
        }
        set
        {
            this.innerRadius = value;
            this.Invalidate();
        }
    }

    public int SpokeCount
    {
        get
        {
            if (this.spokeCount == 0)
            {
                this.spokeCount = 10;
            }
            return this.spokeCount;
        }
        set
        {
            // Zero, negative and unchanged counts are ignored. Both arrays are rebuilt because
            // OnPaint indexes them up to the spoke count.
            if (this.spokeCount != value && value > 0)
            {
                this.spokeCount = value;
                this.UpdateColors();
                this.UpdateAngles();
                this.Invalidate();
            }
        }
    }

    public bool Active
    {
        get
        {
            bool b = this.active;
            return b;
        }
        set
        {
            // Turning the gauge on also rebuilds the colours, so fading only appears while it is
            // active.
            this.active = value;
            this.UpdateTimer();
        }
    }

    public int LineWidth
    {
        get
        {
            if (this.lineWidth <= 0)
            {
                this.lineWidth = 4;
            }
            return this.lineWidth;
        }
        set
        {
            this.lineWidth = value;
            this.Invalidate();
        }
    }

    public int Interval
    {
        get
        {
            int interval = this.timer.Interval;
            return interval;
        }
        set
        {
            // Non-positive intervals are ignored and the timer keeps its previous interval.
            if (value > 0)
            {
                System.Windows.Forms.Timer gaugeTimer = this.timer;
                gaugeTimer.Interval = value;
            }
        }
    }

    public GaugeStyle Style
    {
        get
        {
            GaugeStyle e = this.style;
            return e;
        }
        set
        {
            this.style = value;
            // The values are passed to Configure as spokes, width, inner radius and outer radius;
            // for example, Rainbow gives 24 spokes of width 4 from radius 8 to 9.
            switch (this.style)
            {
                case GaugeStyle.Dots:
                    this.Configure(0xc, 2, 5, 11);
                    break;
                case GaugeStyle.Gear:
                    this.Configure(9, 4, 6, 7);
                    break;
                case GaugeStyle.Rainbow:
                    this.Configure(0x18, 4, 8, 9);
                    break;
                case GaugeStyle.Ring:
                    this.Configure(10, 4, 8, 10);
                    break;
            }
        }
    }

    private void OnTimerTick(object sender, EventArgs e)
    {
        // Position cycles from 0 to spokeCount - 1; with 10 spokes, a tick at position 9 wraps it
        // back to 0.
        this.position = (this.position + 1) % this.spokeCount;
        this.Invalidate();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        if (this.spokeCount > 0)
        {
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            // Colour i is drawn at angle (position + i) mod count. As position advances, the
            // opaque first colour moves one spoke further around on each tick while the colour
            // order stays fixed.
            int angleIndex = this.position;
            int index = 0;
            while (index < this.spokeCount)
            {
                angleIndex %= this.spokeCount;
                this.DrawSpoke(e.Graphics, this.GetCoordinate(this.center, this.InnerRadius, this.angles[angleIndex]), this.GetCoordinate(this.center, this.OuterRadius, this.angles[angleIndex]), this.colors[index], this.LineWidth);
                angleIndex++;
                index++;
            }
        }
        base.OnPaint(e);
    }

    public override Size GetPreferredSize(Size proposedSize)
    {
        // Only the width is derived, as twice the sum of radius and line width: the defaults give
        // (10 + 4) * 2 = 28. The proposed height is returned unchanged.
        proposedSize.Width = (this.OuterRadius + this.LineWidth) * 2;
        return proposedSize;
    }

    private Color WithAlpha(Color baseColor, int alpha)
    {
        int r = baseColor.R;
        int g = baseColor.G;
        int b = baseColor.B;
        return Color.FromArgb(alpha, Math.Min(r, 0xff), Math.Min(g, 0xff), Math.Min(b, 0xff));
    }

    private void UpdateColors()
    {
        this.colors = this.BuildColors(this.color, this.Active, this.spokeCount);
    }

    /// <summary>
    /// The fadeCount argument is compared with SpokeCount. UpdateColors passes the spoke count, so
    /// while fading only index 0 keeps the base colour.
    /// </summary>
    private Color[] BuildColors(Color baseColor, bool fade, int fadeCount)
    {
        Color[] colorArray = new Color[this.SpokeCount];
        // With 10 spokes the step is 255 / 10 = 25, so spokes 1 to 9 get alpha 25, 50, … 225 and
        // spoke 0 keeps the base colour's own alpha.
        byte alphaStep = (byte)(0xff / this.SpokeCount);
        byte alpha = 0;
        for (int i = 0; i < this.SpokeCount; i++)
        {
            if (fade)
            {
                if (i == 0 || i < (this.SpokeCount - fadeCount))
                {
                    colorArray[i] = baseColor;
                }
                else
                {
                    alpha = (byte)(alpha + alphaStep);
                    if (alpha > 0xff)
                    {
                        alpha = 0xff;
                    }
                    colorArray[i] = this.WithAlpha(baseColor, alpha);
                }
            }
            else
            {
                colorArray[i] = baseColor;
            }
        }
        return colorArray;
    }

    private void UpdateCenter()
    {
        this.center = this.GetCenter(this);
    }

    private PointF GetCenter(Control control)
    {
        // Integer division then a shift up by one pixel: a 25 by 25 control gives the centre (12,
        // 11).
        return new PointF(control.Width / 2, (control.Height / 2) - 1);
    }

    private void DrawSpoke(System.Drawing.Graphics graphics, PointF start, PointF end, Color spokeColor, int width)
    {
        using (Pen pen = new Pen(spokeColor, width))
        {
            pen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            pen.EndCap = System.Drawing.Drawing2D.LineCap.Round;
            graphics.DrawLine(pen, start, end);
        }
    }

    private PointF GetCoordinate(PointF origin, int radius, double angle)
    {
        // Degrees are converted to radians. Because screen y grows downward, 0° points right and
        // larger angles turn clockwise.
        double radians = (Math.PI * angle) / 180.0;
        return new PointF(origin.X + (radius * (float)Math.Cos(radians)), origin.Y + (radius * (float)Math.Sin(radians)));
    }

    private void UpdateAngles()
    {
        this.angles = this.BuildAngles(this.SpokeCount);
    }

    private double[] BuildAngles(int count)
    {
        double[] numArray1 = new double[count];
        // The first angle is one step, not zero: 10 spokes give 36, 72, … 360.
        double step = 360.0 / count;
        for (int i = 0; i < count; i++)
        {
            numArray1[i] = (i == 0) ? step : (numArray1[i - 1] + step);
        }
        return numArray1;
    }

    private void UpdateTimer()
    {
        if (this.active)
        {
            System.Windows.Forms.Timer timer2 = this.timer;
            timer2.Start();
        }
        else
        {
            System.Windows.Forms.Timer timer3 = this.timer;
            timer3.Stop();
            // Resetting position makes the next activation start from the same spoke.
            this.position = 0;
        }
        this.UpdateColors();
        this.Invalidate();
    }

    public void Configure(int spokes, int width, int inner, int outer)
    {
        // SpokeCount is set first because its setter rebuilds the colour and angle arrays. Each
        // later setter also invalidates the control.
        this.SpokeCount = spokes;
        this.LineWidth = width;
        this.InnerRadius = inner;
        this.OuterRadius = outer;
        this.Invalidate();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        if (disposing)
        {
            // The timer is not in components; left running it keeps ticking on a disposed gauge.
            this.timer.Dispose();
        }
        base.Dispose(disposing);
    }

    // Nested Types
    public enum GaugeStyle
    {
        Dots = 0,
        Gear = 1,
        Rainbow = 2,
        Ring = 3
    }
}

/// <summary>
/// Node of kind 24 that stores a 64-bit signed integer.
/// </summary>
internal sealed class ExtendedNumber : ValueNode
{
    public long Value
    {
        get
        {
            return this.value;
        }
        set
        {
            this.value = value;
        }
    }

    public override object GetValue()
    {
        return this.Value;
    }

    /// <summary>
    /// Unsigned long, float and double are cast directly. In an unchecked context, ulong.MaxValue
    /// becomes -1 and 2.9f becomes 2. All other types go through Convert.ToInt64, which rounds, for
    /// example 2.5m to 2, and throws OverflowException when a value is out of range.
    /// </summary>
    public override void SetValue(object source)
    {
        if (source is ulong)
        {
            this.Value = (long)((ulong)source);
            return;
        }
        if (source is float)
        {
            this.Value = (long)((float)source);
            return;
        }
        if (source is double)
        {
            this.Value = (long)((double)source);
            return;
        }
        this.Value = Convert.ToInt64(source);
    }

    public override ValueNode Clone()
    {
        ExtendedNumber copy = new ExtendedNumber();
        copy.Value = this.value;
        copy.SetTargetType(GetTargetType());
        return copy;
    }

    private long value;

    public override int GetKind()
    {
        return 24;
    }

    /// <summary>
    /// Each accepted kind casts the source to its concrete node type and widens or converts its
    /// value. Floating kinds 1 and 5 truncate toward zero, and kinds 11 and 23 go through
    /// Convert.ToInt64. Unlisted kinds throw ArgumentOutOfRangeException after the target type has
    /// already been copied.
    /// </summary>
    public override ValueNode CopyFrom(ValueNode source)
    {
        this.SetTargetType(source.GetTargetType());
        switch (source.GetKind())
        {
            case 3:
                this.Value = ((Int32Value)source).GetInt32Value();
                break;
            case 4:
                this.Value = ((FloatSource)source).GetLongValue();
                break;
            case 5:
                this.Value = (long)((DoubleValue)source).GetNumber();
                break;
            case 6:
                this.Value = ((UShortValue)source).GetUShortValue();
                break;
            case 7:
            case 8:
            case 13:
            case 16:
            case 17:
            case 18:
            case 20:
            case 21:
            case 22:
            default:
                throw new ArgumentOutOfRangeException();
            case 9:
                this.Value = ((IntValue)source).GetIntValue();
                break;
            case 10:
                this.Value = ((ByteValue)source).GetByteValue();
                break;
            case 11:
                this.Value = Convert.ToInt64(((EnumValue)source).GetEnumValue());
                break;
            case 12:
                this.Value = (long)((IntPtrValue)source).GetIntPtrValue();
                break;
            case 14:
                this.Value = ((SByteValue)source).GetSByteValue();
                break;
            case 15:
                this.Value = ((CharValue)source).GetCharValue();
                break;
            case 19:
                this.Value = ((UIntValue)source).GetUIntValue();
                break;
            case 23:
                this.Value = Convert.ToInt64(((ObjectValue)source).GetContent());
                break;
            case 24:
                this.Value = ((ExtendedNumber)source).Value;
                break;
            case 2:
                // The pointer-sized value goes through ulong first, so values above long.MaxValue
                // become negative in an unchecked context.
                this.Value = (long)(ulong)((NativeIntValue)source).GetUIntPtrValue();
                break;
            case 1:
                this.Value = (long)((FloatValue)source).GetFloat();
                break;
        }
        return this;
    }
}
