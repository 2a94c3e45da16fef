using System;
using System.Globalization;
using System.Threading;
using Xunit;

public class ProcessingStateTests
{
    [Fact]
    public void BuildReportWritesAllValuesWhenDetailedAndLowAndSourceWhenBrief()
    {
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        ProcessingState state = new ProcessingState();
        DateTime time = new DateTime(2026, 5, 4, 3, 2, 1);
        TimingRecord record = new TimingRecord();
        record.SetTimestamp(time);
        record.SetLow(1.5);
        record.SetHigh(2.25);
        record.SetMid(3.125);
        record.SetSource(Phase.Prüfen);
        state.AddRecord(record);

        Assert.Equal(time.ToString() + "1.52.253.125Prüfen", state.BuildReport(true));
        Assert.Equal(time.ToString() + "1.5Prüfen", state.BuildReport(false));

        state.ClearRecords();
        Assert.Equal(string.Empty, state.BuildReport(true));
    }
}
