using System;

/// <summary>
/// One reading of a run. A class, because readings are changed after the monitor returns them.
/// </summary>
internal sealed class TimingRecord
{
    private DateTime timestamp;

    private double low;

    private double high;

    private double mid;

    private Phase source;

    internal DateTime GetTimestamp()
    {
        return this.timestamp;
    }

    internal void SetTimestamp(DateTime value)
    {
        this.timestamp = value;
    }

    internal double GetLow()
    {
        return this.low;
    }

    internal void SetLow(double value)
    {
        this.low = value;
    }

    internal double GetHigh()
    {
        return this.high;
    }

    internal void SetHigh(double value)
    {
        this.high = value;
    }

    internal double GetMid()
    {
        return this.mid;
    }

    internal void SetMid(double value)
    {
        this.mid = value;
    }

    internal Phase GetSource()
    {
        return this.source;
    }

    internal void SetSource(Phase value)
    {
        this.source = value;
    }
}
