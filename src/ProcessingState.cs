/*
 * Holds the state of one processing run. This covers the active phase, pause and completion flags,
 * start time, sample values, a profile, a set of tuning numbers, and a list of timing records that
 * BuildReport turns into text. Callers reach each value through a Get/Set pair. None of the
 * methods lock, and GetSyncLock hands out the object that callers can lock around combined
 * updates.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Collections.Generic;
using C1.Win.C1Chart;

internal sealed class ProcessingState
{
    /// <summary>
    /// Never locked inside this class; it is shared with callers only through GetSyncLock.
    /// </summary>
    private readonly object syncLock = new object();

    /// <summary>
    /// The three volatile fields can be read and written from different threads without a lock, and
    /// each read sees the latest write. The other fields and the records list carry no such
    /// guarantee.
    /// </summary>
    private volatile Phase activeItem = default(Phase);

    private volatile bool isPaused = false;

    private volatile bool isComplete = false;

    /// <summary>
    /// Holds MinValue until SetStartTime is called.
    /// </summary>
    private DateTime startTime = DateTime.MinValue;

    /// <summary>
    /// lastSample, peakSample and lowSample change only through their setters. Nothing here
    /// compares a new sample with the peak or the low.
    /// </summary>
    private double lastSample;

    private double peakSample;

    private List<TimingRecord> records = new List<TimingRecord>();

    private int sampleCount;

    /// <summary>
    /// An integer kept apart from activeItem; nothing in this class ties the two together.
    /// </summary>
    private int phase = 0;

    private ScanProfile profile = default(ScanProfile);

    private double lowSample;

    /// <summary>
    /// From here on, the doubles are stored and returned exactly as set, and no method here derives
    /// one from another.
    /// </summary>
    private double timeSpan;

    private double initialValue;

    private double finalValue;

    private double startOffset;

    private double endOffset;

    private double gainRatio;

    private double lossRatio;

    private double weight;

    private double bias;

    private double threshold;

    private double tolerance;

    private bool isVerbose = false;

    internal ProcessingState()
    {
    }

    internal Phase GetActiveItem()
    {
        return this.activeItem;
    }

    internal void SetActiveItem(Phase value)
    {
        this.activeItem = value;
    }

    internal bool GetIsPaused()
    {
        return this.isPaused;
    }

    internal void SetIsPaused(bool value)
    {
        this.isPaused = value;
    }

    internal bool GetIsComplete()
    {
        return this.isComplete;
    }

    internal void SetIsComplete(bool value)
    {
        this.isComplete = value;
    }

    /// <summary>
    /// A record opened for editing is a complete run: the same flag under the form's name.
    /// </summary>
    internal void SetEditing(bool value)
    {
        this.isComplete = value;
    }

    internal DateTime GetStartTime()
    {
        return this.startTime;
    }

    internal void SetStartTime(DateTime value)
    {
        this.startTime = value;
    }

    internal double GetLastSample()
    {
        return this.lastSample;
    }

    internal void SetLastSample(double value)
    {
        this.lastSample = value;
    }

    internal double GetPeakSample()
    {
        return this.peakSample;
    }

    internal void SetPeakSample(double value)
    {
        this.peakSample = value;
    }

    internal object GetSyncLock()
    {
        return this.syncLock;
    }

    internal int GetSampleCount()
    {
        return this.sampleCount;
    }

    internal void SetSampleCount(int value)
    {
        this.sampleCount = value;
    }

    internal int GetPhase()
    {
        return this.phase;
    }

    internal void SetPhase(int value)
    {
        this.phase = value;
    }

    internal ScanProfile GetProfile()
    {
        return this.profile;
    }

    internal void SetProfile(ScanProfile value)
    {
        this.profile = value;
    }

    internal double GetLowSample()
    {
        return this.lowSample;
    }

    internal void SetLowSample(double value)
    {
        this.lowSample = value;
    }

    internal double GetTimeSpan()
    {
        return this.timeSpan;
    }

    internal void SetTimeSpan(double value)
    {
        this.timeSpan = value;
    }

    internal double GetInitialValue()
    {
        return this.initialValue;
    }

    internal void SetInitialValue(double value)
    {
        this.initialValue = value;
    }

    internal double GetFinalValue()
    {
        return this.finalValue;
    }

    internal void SetFinalValue(double value)
    {
        this.finalValue = value;
    }

    internal double GetStartOffset()
    {
        return this.startOffset;
    }

    internal void SetStartOffset(double value)
    {
        this.startOffset = value;
    }

    internal double GetEndOffset()
    {
        return this.endOffset;
    }

    internal void SetEndOffset(double value)
    {
        this.endOffset = value;
    }

    internal double GetGainRatio()
    {
        return this.gainRatio;
    }

    internal void SetGainRatio(double value)
    {
        this.gainRatio = value;
    }

    internal double GetLossRatio()
    {
        return this.lossRatio;
    }

    internal void SetLossRatio(double value)
    {
        this.lossRatio = value;
    }

    internal double GetWeight()
    {
        return this.weight;
    }

    internal void SetWeight(double value)
    {
        this.weight = value;
    }

    internal double GetBias()
    {
        return this.bias;
    }

    internal void SetBias(double value)
    {
        this.bias = value;
    }

    internal double GetThreshold()
    {
        return this.threshold;
    }

    internal void SetThreshold(double value)
    {
        this.threshold = value;
    }

    internal double GetTolerance()
    {
        return this.tolerance;
    }

    internal void SetTolerance(double value)
    {
        this.tolerance = value;
    }

    internal bool GetIsVerbose()
    {
        return this.isVerbose;
    }

    internal void SetIsVerbose(bool value)
    {
        this.isVerbose = value;
    }

    /// <summary>
    /// AddRecord, ClearRecords and BuildReport take no lock. List&lt;T&gt; supports only one writer
    /// at a time, so coordinating across threads rests with callers, for example through
    /// GetSyncLock.
    /// </summary>
    internal void AddRecord(TimingRecord value)
    {
        this.records.Add(value);
    }

    internal void ClearRecords()
    {
        this.records.Clear();
    }

    /// <summary>
    /// Produces a header followed by one block per record, in insertion order; an empty list yields
    /// the header alone. The detailed form writes timestamp, low, high, mid and source. The short
    /// form writes timestamp, low and source.
    /// </summary>
    internal string BuildReport(bool detailed)
    {
        StringBuilder Result = new StringBuilder();
        int count = this.records.Count;

        if (detailed)
        {
            Result.Append(ResourceStrings.GetString(-2118695137));
            for (int i = 0; i < count; i++)
            {
                TimingRecord kAvlEntry = this.records[i];
                // Each record opens with the same marker string. Every field except the last is
                // followed by the same separator.
                Result.Append(ResourceStrings.GetString(-2118694938));
                Result.Append(kAvlEntry.GetTimestamp().ToString(ResourceStrings.GetString(-2118659415)) + ResourceStrings.GetString(-2118653419));
                Result.Append(kAvlEntry.GetLow().ToString(ResourceStrings.GetString(-2118662749)) + ResourceStrings.GetString(-2118653419));
                Result.Append(kAvlEntry.GetHigh().ToString(ResourceStrings.GetString(-2118648972)) + ResourceStrings.GetString(-2118653419));
                Result.Append(kAvlEntry.GetMid().ToString(ResourceStrings.GetString(-2118649873)) + ResourceStrings.GetString(-2118653419));
                Result.Append(kAvlEntry.GetSource().ToString(ResourceStrings.GetString(-2118694859)));
            }
        }
        else
        {
            Result.Append(ResourceStrings.GetString(-2118694945));
            for (int i = 0; i < count; i++)
            {
                TimingRecord kAvlEntry = this.records[i];
                Result.Append(ResourceStrings.GetString(-2118694938));
                Result.Append(kAvlEntry.GetTimestamp().ToString(ResourceStrings.GetString(-2118659415)) + ResourceStrings.GetString(-2118653419));
                // The short form formats low with the pattern the detailed form uses for mid.
                Result.Append(kAvlEntry.GetLow().ToString(ResourceStrings.GetString(-2118649873)) + ResourceStrings.GetString(-2118653419));
                Result.Append(kAvlEntry.GetSource().ToString(ResourceStrings.GetString(-2118694859)));
            }
        }

        return Result.ToString();
    }
}
