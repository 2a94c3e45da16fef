using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Xunit;

public class ServicesTests
{
    [Fact]
    public void SettingsKeepTheirValuesAcrossInstancesAndStartWithTheDefaults()
    {
        string path = Path.GetTempFileName();
        File.Delete(path);
        SettingsStore settings = new SettingsStore(path);
        Assert.Equal(typeof(SettingsStore).Assembly.GetName().Version.ToString(), settings.GetProgramVersion());
        Assert.Equal(1, settings.GetPageCount());
        Assert.Equal(420, settings.GetPressureLimit());
        Assert.NotEqual(Header.Image, settings.GetHeaderKind());
        Assert.Equal(string.Empty, settings.GetLine1());
        Assert.False(settings.GetExtraOption());

        settings.SetLine1("a=b\\n\r\nc");
        settings.SetPageCount(42);
        settings.SetHeaderKind(Header.Image);
        settings.SetPressureLimit(0.1);
        settings.SetExtraOption(true);
        settings.SetLogoWidth(230);
        settings.Save();
        SettingsStore reread = new SettingsStore(path);
        File.Delete(path);
        Assert.Equal("a=b\\n\r\nc", reread.GetLine1());
        Assert.Equal(42, reread.GetPageCount());
        Assert.Equal(Header.Image, reread.GetHeaderKind());
        Assert.Equal(0.1, reread.GetPressureLimit());
        Assert.True(reread.GetExtraOption());
        Assert.Equal(230, reread.GetLogoWidth());
    }

    [Fact]
    public void DatabaseAndRecordCacheAnswerFailureWhenTheDatabaseCannotOpen()
    {
        PageCacheDatabase database = PageCacheDatabase.GetInstance();
        Assert.False(database.TryOpen());
        Assert.Null(database.LoadAllPages());
        Assert.Empty(database.ListCategories());
        Assert.False(database.PageExists(1));
        Assert.False(database.ExecuteBatch(new List<string> { "SELECT 1" }));
        CacheEntry entry = new CacheEntry();
        Assert.False(database.SavePage(ref entry, new ProcessingState(), null));

        RecordCache cache = new RecordCache();
        Assert.Equal(0, cache.GetCount());
        Assert.Empty(cache.GetIds());
        Assert.Null(cache[1]);
        Assert.False(cache.Delete(1));
        Assert.False(cache.SaveRecord(entry));
        Assert.False(cache.SaveRecordWithChart(entry, new ProcessingState(), null));
    }

    [Fact]
    public void ReportExportFailsWithAnEmptyPathWhenTheTemplateIsMissing()
    {
        CacheEntry entry = new CacheEntry();
        entry.Id = 987654321;
        string reportPath;
        Assert.False(new ReportExporter().TryExportReport(entry, "title", true, out reportPath));
        Assert.Equal(string.Empty, reportPath);
    }

    [Fact]
    public void SampleTimerTicksStopsFromInsideATickAndRestartsOnReset()
    {
        SampleTimer timer = new SampleTimer();
        List<DateTime> stamps = new List<DateTime>();
        AutoResetEvent ticked = new AutoResetEvent(false);
        timer.Tick += (sender, e) =>
        {
            lock (stamps)
            {
                stamps.Add(e.GetTimestamp());
            }
            timer.Stop();
            ticked.Set();
        };
        DateTime before = DateTime.Now;
        timer.Start();
        Assert.True(ticked.WaitOne(2000));
        Thread.Sleep(400);
        lock (stamps)
        {
            Assert.Single(stamps);
            Assert.InRange(stamps[0], before, DateTime.Now);
        }
        timer.Reset();
        Assert.True(ticked.WaitOne(2000));
        timer.Dispose();
    }
}
