/*
 * Brings stored data and settings up to the running program version, and drives the live
 * measurement screen. RunVersionUpgrade walks a chain of numbered version steps. Each step may run
 * database batches, rewrite records, export reports again or change settings, and the method
 * returns 0, 1 or 2. Sample events enter through HandleSample and move onto the UI thread.
 * ProcessSample, holding the trend buffer's lock, throttles them to about one refresh per second
 * and passes each refresh to the routine for the record's test type. RunLeakTest, and RunFlowTest
 * through PlotReading, add each reading to TrendBuffer and the chart and step through the phases
 * Vorbereitung, Beruhigung, Prüfen and Ablassen.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

using System.Linq;
using System.Diagnostics;
using System.Globalization;

using Microsoft.Win32;

public sealed partial class MainForm : Form
{
    int RunVersionUpgrade()
    {
        string storedVersion = SettingsStoreField.GetProgramVersion();
        string[] storedParts = storedVersion.Split('.');

        string productVersion = Application.ProductVersion;
        string[] productParts = productVersion.Split('.');

        string storedNumber = String.Empty;
        string productNumber = String.Empty;
        for (int i = 0; i <= 3; i++)
        {
            storedNumber += storedParts[i];
            productNumber += productParts[i];
        }

        // int.Parse throws when the joined text is not a plain integer.
        int oldVersion = int.Parse(storedNumber);
        int newVersion = int.Parse(productNumber);

        // Each step tests for one exact number and ends by setting oldVersion to the next, so one
        // pass falls through every later step. A stored number that matches no step skips them all
        // and only gets the product version written at the end.
        if (newVersion > oldVersion)
        {
            List<string> scripts = new List<string>();
            if (oldVersion == 1030)
            {
                // Each step shows its trace text and pumps pending window messages with DoEvents
                // so the text can paint. It then pauses half a second before doing its work.
                Host.Trace(ResourceStrings.GetString(-2118655458), false);
                Application.DoEvents();
                Thread.Sleep(500);

                scripts.Clear();
                scripts.Add(ResourceStrings.GetString(-2118655252));
                scripts.Add(ResourceStrings.GetString(-2118655497));

                // A failed batch returns 1 at once. No version has been stored for this step, so
                // the next start repeats it.
                if (!DatabaseField.ExecuteBatch(scripts)) return 1;

                oldVersion = 1110;
            }
            if (oldVersion == 1110)
            {
                Host.Trace(ResourceStrings.GetString(-2118655559), false);
                Application.DoEvents();
                Thread.Sleep(500);

                scripts.Clear();
                scripts.Add(ResourceStrings.GetString(-2118655601));
                scripts.Add(ResourceStrings.GetString(-2118655893));
                scripts.Add(ResourceStrings.GetString(-2118655963));
                scripts.Add(ResourceStrings.GetString(-2118654018));
                scripts.Add(ResourceStrings.GetString(-2118654344));
                scripts.Add(ResourceStrings.GetString(-2118654415));

                // Only Mass entries get new volume fields. Variant 0 folds ExtraVolume into
                // OutVolume; any other variant moves GbVolume into OutVolume and zeroes GbVolume.
                // Example: GbVolume 2.5 and ExtraVolume 1.0 give OutVolume 3.5 for Variant 0, or
                // OutVolume 2.5 with GbVolume 0 otherwise.
                Dictionary<long, CacheEntry> entries = DatabaseField.LoadAllPages();
                if (entries != null)
                {
                    foreach (CacheEntry entry in entries.Values)
                    {
                        if (entry.TestType == TestKind.Mass)
                        {
                            if (entry.Variant == 0)
                            {
                                entry.MassData.OutVolume = entry.MassData.GbVolume + entry.MassData.ExtraVolume;
                            }
                            else
                            {
                                entry.MassData.OutVolume = entry.MassData.GbVolume;
                                entry.MassData.GbVolume = 0.0;
                            }

                            // One batch entry per Mass entry is built from three text fragments
                            // around GbVolume, OutVolume and Id. It uses the invariant culture, so
                            // decimals keep a point whatever the machine's locale, and it runs
                            // after the six fixed scripts above in the same batch.
                            scripts.Add(ResourceStrings.GetString(-2118654449) + entry.MassData.GbVolume.ToString(CultureInfo.InvariantCulture) +
                                       ResourceStrings.GetString(-2118654235) + entry.MassData.OutVolume.ToString(CultureInfo.InvariantCulture) +
                                       ResourceStrings.GetString(-2118661882) + entry.MassData.Id.ToString(CultureInfo.InvariantCulture));
                        }
                    }
                    // When LoadAllPages returns null, no entries are added and only the six fixed
                    // scripts run.
                    entries.Clear();
                    entries = null;
                }

                if (!DatabaseField.ExecuteBatch(scripts)) return 1;

                oldVersion = 1160;
                // Stored at once: a later failed step must not move the volumes a second time.
                SettingsStoreField.SetProgramVersion(new Version(1, 1, 6, 0).ToString());
                SettingsStoreField.Save();
            }
            if (oldVersion == 1160)
            {
                Host.Trace(ResourceStrings.GetString(-2118654259), false);
                Application.DoEvents();
                Thread.Sleep(500);

                // An entry whose category no longer exists keeps categoryIndex -1 and gets an
                // empty title.
                List<CategoryItem> categories = DatabaseField.ListCategories();
                // Every loaded entry has its report exported again under the name of its category.
                Dictionary<long, CacheEntry> entries = DatabaseField.LoadAllPages();
                if (entries != null)
                {
                    foreach (CacheEntry entry in entries.Values)
                    {
                        int count = categories.Count;
                        int categoryIndex = -1;
                        // Linear search of the category list for the entry's CategoryId; the first
                        // match wins.
                        for (int i = 0; i < count; i++)
                        {
                            if (categories[i].GetId() == entry.CategoryId)
                            {
                                categoryIndex = i;
                                break;
                            }
                        }

                        string reportPath;
                        if (!ReportExporterField.TryExportReport(entry, categoryIndex < 0 ? string.Empty : categories[categoryIndex].GetName(), true, out reportPath))
                        {
                            return 1;
                        }
                    }
                    entries.Clear();
                    entries = null;
                }
                categories.Clear();
                categories = null;

                oldVersion = 1170;
            }
            if (oldVersion == 1170)
            {
                Host.Trace(ResourceStrings.GetString(-2118654301), false);
                Application.DoEvents();
                Thread.Sleep(500);

                scripts.Clear();
                scripts.Add(ResourceStrings.GetString(-2118654607));
                scripts.Add(ResourceStrings.GetString(-2118654633));
                scripts.Add(ResourceStrings.GetString(-2118654691));
                scripts.Add(ResourceStrings.GetString(-2118673588));
                scripts.Add(ResourceStrings.GetString(-2118673644));
                scripts.Add(ResourceStrings.GetString(-2118673475));

                if (!DatabaseField.ExecuteBatch(scripts)) return 1;

                oldVersion = 1180;
            }
            if (oldVersion == 1180)
            {
                Host.Trace(ResourceStrings.GetString(-2118673507), false);
                Application.DoEvents();
                Thread.Sleep(500);

                // Same export pass as the 1160 step, run again after the 1170 batch.
                List<CategoryItem> categories = DatabaseField.ListCategories();
                Dictionary<long, CacheEntry> entries = DatabaseField.LoadAllPages();
                if (entries != null)
                {
                    foreach (CacheEntry entry in entries.Values)
                    {
                        int count = categories.Count;
                        int categoryIndex = -1;
                        for (int i = 0; i < count; i++)
                        {
                            if (categories[i].GetId() == entry.CategoryId)
                            {
                                categoryIndex = i;
                                break;
                            }
                        }

                        string reportPath;
                        // As in the earlier pass, a failure returns 1, and the next call restarts
                        // from whatever version was last stored, repeating every step after it.
                        if (!ReportExporterField.TryExportReport(entry, categoryIndex < 0 ? string.Empty : categories[categoryIndex].GetName(), true, out reportPath))
                        {
                            return 1;
                        }
                    }
                    entries.Clear();
                    entries = null;
                }
                categories.Clear();
                categories = null;

                oldVersion = 1200;
            }
            if (oldVersion == 1200)
            {
                Host.Trace(ResourceStrings.GetString(-2118673805), false);
                Application.DoEvents();
                Thread.Sleep(500);

                // Device texts are overwritten with fixed resource values; the 1260 and 1310 steps
                // write the same pressure-device text again.
                SettingsStoreField.SetPressureDeviceText(ResourceStrings.GetString(-2118673855));
                SettingsStoreField.SetDeviceText(ResourceStrings.GetString(-2118673878));

                oldVersion = 1210;
            }
            if (oldVersion == 1210)
            {
                Host.Trace(ResourceStrings.GetString(-2118673671), false);
                Application.DoEvents();
                Thread.Sleep(500);

                // Steps with only a trace text change no data and only advance the number so the
                // chain continues.
                oldVersion = 1220;
            }
            if (oldVersion == 1220)
            {
                Host.Trace(ResourceStrings.GetString(-2118673713), false);
                Application.DoEvents();
                Thread.Sleep(500);

                oldVersion = 1230;
            }
            if (oldVersion == 1230)
            {
                Host.Trace(ResourceStrings.GetString(-2118673763), false);
                Application.DoEvents();
                Thread.Sleep(500);

                oldVersion = 1240;
            }
            if (oldVersion == 1240)
            {
                Host.Trace(ResourceStrings.GetString(-2118674061), false);
                Application.DoEvents();
                Thread.Sleep(500);

                oldVersion = 1250;
            }
            if (oldVersion == 1250)
            {
                Host.Trace(ResourceStrings.GetString(-2118674111), false);
                Application.DoEvents();
                Thread.Sleep(500);

                oldVersion = 1260;
            }
            if (oldVersion == 1260)
            {
                Host.Trace(ResourceStrings.GetString(-2118674153), false);
                Application.DoEvents();
                Thread.Sleep(500);

                SettingsStoreField.SetPressureDeviceText(ResourceStrings.GetString(-2118673855));
                SettingsStoreField.SetDeviceText(ResourceStrings.GetString(-2118673878));

                oldVersion = 1270;
            }
            if (oldVersion == 1270)
            {
                Host.Trace(ResourceStrings.GetString(-2118673947), false);
                Application.DoEvents();
                Thread.Sleep(500);

                scripts.Clear();
                // This batch reuses several scripts from the 1110 and 1030 steps together with new
                // ones. ExecuteBatch receives them in list order.
                scripts.Add(ResourceStrings.GetString(-2118655601));
                scripts.Add(ResourceStrings.GetString(-2118655893));
                scripts.Add(ResourceStrings.GetString(-2118673989));
                scripts.Add(ResourceStrings.GetString(-2118654018));
                scripts.Add(ResourceStrings.GetString(-2118672603));
                scripts.Add(ResourceStrings.GetString(-2118654415));
                scripts.Add(ResourceStrings.GetString(-2118672428));
                scripts.Add(ResourceStrings.GetString(-2118672460));
                scripts.Add(ResourceStrings.GetString(-2118672770));
                scripts.Add(ResourceStrings.GetString(-2118655497));
                scripts.Add(ResourceStrings.GetString(-2118672911));
                scripts.Add(ResourceStrings.GetString(-2118672989));

                if (!DatabaseField.ExecuteBatch(scripts)) return 1;

                oldVersion = 1300;
            }
            if (oldVersion == 1300)
            {
                Host.Trace(ResourceStrings.GetString(-2118673283), false);
                Application.DoEvents();
                Thread.Sleep(500);

                oldVersion = 1310;
            }
            if (oldVersion == 1310)
            {
                Host.Trace(ResourceStrings.GetString(-2118673325), false);
                Application.DoEvents();
                Thread.Sleep(500);

                // These settings change in memory here and are persisted by the Save below, which
                // runs only after this step's batch succeeds.
                SettingsStoreField.SetPressureDeviceText(ResourceStrings.GetString(-2118673855));
                SettingsStoreField.SetStringSetting2(ResourceStrings.GetString(-2118673375));
                SettingsStoreField.SetPressureLimit(420);
                SettingsStoreField.SetDoubleSetting3(344);
                SettingsStoreField.SetExtraOption(false);

                // Cleared so this batch holds only the per-entry pressure updates; with no
                // MassEffect entries the batch is empty.
                scripts.Clear();

                Dictionary<long, CacheEntry> entries = DatabaseField.LoadAllPages();
                if (entries != null)
                {
                    foreach (CacheEntry entry in entries.Values)
                    {
                        if (entry.TestType == TestKind.MassEffect)
                        {
                            // The atmospheric pressure is scaled by ten in memory and written back
                            // through the batch. Running this step twice would scale it twice, so
                            // the version is stored as soon as the batch succeeds.
                            entry.MassEffectData.AtmosPressure = entry.MassEffectData.AtmosPressure * 10;
                            // Example: an AtmosPressure of 101.3 is written back as 1013, in the
                            // invariant culture and keyed by Id.
                            scripts.Add(ResourceStrings.GetString(-2118673395) + entry.MassEffectData.AtmosPressure.ToString(CultureInfo.InvariantCulture) +
                                        ResourceStrings.GetString(-2118661882) + entry.MassEffectData.Id.ToString(CultureInfo.InvariantCulture));
                        }
                    }
                    entries.Clear();
                    entries = null;
                }

                if (!DatabaseField.ExecuteBatch(scripts)) return 1;

                oldVersion = 1400;
                SettingsStoreField.SetProgramVersion(new Version(1, 4, 0, 0).ToString());
                SettingsStoreField.Save();
            }
            if (oldVersion == 1400)
            {
                Host.Trace(ResourceStrings.GetString(-2118673180), false);
                Application.DoEvents();
                Thread.Sleep(500);

                oldVersion = 1410;
            }
            if (oldVersion == 1410)
            {
                Host.Trace(ResourceStrings.GetString(-2118673222), false);
                Application.DoEvents();
                Thread.Sleep(500);

                oldVersion = 1420;
            }
            if (oldVersion == 1420)
            {
                Host.Trace(ResourceStrings.GetString(-2118673272), false);
                Application.DoEvents();
                Thread.Sleep(500);

                scripts.Clear();
                // Same layout as the 1170 batch, with the third and fifth scripts replaced.
                scripts.Add(ResourceStrings.GetString(-2118654607));
                scripts.Add(ResourceStrings.GetString(-2118654633));
                scripts.Add(ResourceStrings.GetString(-2118675618));
                scripts.Add(ResourceStrings.GetString(-2118673588));
                scripts.Add(ResourceStrings.GetString(-2118675821));
                scripts.Add(ResourceStrings.GetString(-2118673475));

                if (!DatabaseField.ExecuteBatch(scripts)) return 1;

                oldVersion = 1500;
            }
            if (oldVersion == 1500)
            {
                Host.Trace(ResourceStrings.GetString(-2118676150), false);
                Application.DoEvents();
                Thread.Sleep(500);

                oldVersion = 1510;
            }
            if (oldVersion == 1510)
            {
                Host.Trace(ResourceStrings.GetString(-2118676200), false);
                Application.DoEvents();
                Thread.Sleep(500);

                oldVersion = 1520;
            }
            if (oldVersion == 1520)
            {
                Host.Trace(ResourceStrings.GetString(-2118675986), false);
                Application.DoEvents();
                Thread.Sleep(500);

                oldVersion = 1530;
            }
            if (oldVersion == 1530)
            {
                Host.Trace(ResourceStrings.GetString(-2118676036), false);
                Application.DoEvents();
                Thread.Sleep(500);

                oldVersion = 1540;
            }

            //Metadaten updaten:
            scripts.Clear();
            scripts = null;

            // After all steps the full product version text is stored and saved, so the next call
            // finds equal numbers and returns 0.
            SettingsStoreField.SetProgramVersion(Application.ProductVersion);
            SettingsStoreField.Save();
        }
        // oldVersion here is the value after the step chain. A stored version above the product,
        // or a chain that moved oldVersion past newVersion, returns 2; equal numbers and a
        // completed upgrade return 0.
        if (newVersion < oldVersion)
        {
            return 2;   //Zurzeit keine absteigenden Prozeduren
        }
        return 0;

    }

    /// <summary>
    /// Scrolls the focused control into view on the panel that belongs to Validator's selected tab,
    /// and only when that panel can scroll vertically. Tab indices 1, 2, 3, 4, 5, 7 and 9 map to
    /// panels; any other index leaves the view unchanged.
    /// </summary>
    void EnsureActiveTabVisible()
    {
        if (PressureTestPanel.VerticalScroll.Enabled && Validator.SelectedIndex == 1)
        {
            PressureTestPanel.ScrollControlIntoView(this.ActiveControl);
        }
        else
        {
            if (Validator.SelectedIndex == 2 && FlowTestPanel.VerticalScroll.Enabled)
            {
                FlowTestPanel.ScrollControlIntoView(this.ActiveControl);
            }
            else if (Validator.SelectedIndex == 3 && TankPanel.VerticalScroll.Enabled)
            {
                TankPanel.ScrollControlIntoView(this.ActiveControl);
            }
            else if (Validator.SelectedIndex == 4 && PitPanel.VerticalScroll.Enabled)
            {
                PitPanel.ScrollControlIntoView(this.ActiveControl);
            }
            else if (Validator.SelectedIndex == 5 && RecordDataPanel.VerticalScroll.Enabled)
            {
                RecordDataPanel.ScrollControlIntoView(this.ActiveControl);
            }
            else if (Validator.SelectedIndex == 7 && DetailsPanel.VerticalScroll.Enabled)
            {
                DetailsPanel.ScrollControlIntoView(this.ActiveControl);
            }
            else if (Validator.SelectedIndex == 9 && SettingsPanel.VerticalScroll.Enabled)
            {
                SettingsPanel.ScrollControlIntoView(this.ActiveControl);
            }
        }

    }

    /// <summary>
    /// Exports the current record's report under the name of Categories[index], so index must lie
    /// within Categories. On failure a status message stays for four seconds. On success,
    /// openFolder chooses between running FolderOpenJob.OpenFolder through Invoke and starting a
    /// process on the returned path, which is wrapped in the same resource text on both sides.
    /// </summary>
    void ExportReport(int index, bool openFolder)
    {
        UiAction action = null;
        FolderOpenJob job = new FolderOpenJob();
        job.form = this;

        // The export fills job.folderPath, which OpenFolder or Process.Start reads afterwards, so
        // job.form must be set before this call.
        if (!ReportExporterField.TryExportReport(RecordField, Categories[index].GetName(), openFolder, out job.folderPath))
        {
            ShowStatus(ResourceStrings.GetString(-2118676249));
            Application.DoEvents();
            // DoEvents lets the status text paint before Thread.Sleep blocks the UI thread for
            // four seconds.
            Thread.Sleep(4000);
        }
        else
        {
            if (openFolder)
            {
                if (action == null) action = new UiAction(job.OpenFolder);
                // Invoke runs OpenFolder synchronously on the form's thread, with job.form as set
                // above.
                Invoke(action);
            }
            else
            {
                try
                {
                    // Any exception from Process.Start is caught and shown as a status message for
                    // four seconds.
                    Process.Start(ResourceStrings.GetString(-2118663526) + job.folderPath + ResourceStrings.GetString(-2118663526));
                }
                catch (Exception)
                {
                    ShowStatus(ResourceStrings.GetString(-2118663534));
                    Application.DoEvents();
                    Thread.Sleep(4000);
                }
            }
        }
    }

    /// <summary>
    /// Entry point for timestamped sample events, which can arrive off the UI thread. Invoke blocks
    /// the raising thread until ProcessSample has run on the form's thread, so ticks are handled
    /// one at a time.
    /// </summary>
    void HandleSample(object sender, TimestampEventArgs e)
    {
        if (InvokeRequired)
        {
            Invoke(new EventHandler(delegate { ProcessSample(sender, e); }));
            return;
        }

        ProcessSample(sender, e);
    }

    /// <summary>
    /// Runs on the UI thread for each tick. Once the trend buffer is complete, it stops the sample
    /// timer and drops the keep-awake request. Otherwise it refreshes about once a second under the
    /// buffer's lock: with no record it shows live pressure, and with a record it calls the routine
    /// for the record's test type.
    /// </summary>
    void ProcessSample(object sender, TimestampEventArgs e)
    {
        // Unlocked early exit. The same check is repeated inside the lock because the flag can
        // change while waiting for it.
        if (TrendBuffer.GetIsComplete())
        {
            SampleTimerField.Stop();
            // Passing only Continuous clears the SystemRequired and DisplayRequired request made
            // on each refresh below, so the machine may sleep again.
            NativeMethods.SetThreadExecutionState(NativeMethods.ExecutionState.Continuous);
            return;
        }

        //Measure synchronisation:
        object syncLock = null;
        bool lockTaken = false;
        try
        {
            syncLock = TrendBuffer.GetSyncLock();
            // lockTaken becomes true only when Enter succeeds, so the finally block releases the
            // monitor only if this call owns it, even when Enter throws.
            Monitor.Enter(syncLock, ref lockTaken);
            if (TrendBuffer.GetIsComplete())
            {
                SampleTimerField.Stop();
                NativeMethods.SetThreadExecutionState(NativeMethods.ExecutionState.Continuous);
                return;
            }

            //Refreshing Diagrams and waitingTimeTxt only each second to prevent flickering
            int elapsed = (int)(e.GetTimestamp() - LastRefreshTime).TotalMilliseconds;
            if (elapsed >= 999)          //Refreshing diagrams and readings each second
            {
                // Only ticks that pass the throttle move LastRefreshTime. The countdowns in the
                // test routines drop by one per refresh, so they count roughly seconds.
                LastRefreshTime = e.GetTimestamp();
                // Renewed on every refresh, so the system and display stay awake until completion
                // clears the request.
                NativeMethods.SetThreadExecutionState(NativeMethods.ExecutionState.SystemRequired | NativeMethods.ExecutionState.DisplayRequired);
                if (RecordField == null)
                {
                    // Live pressure appears only for the two pressure-sensor statuses. A NaN
                    // reading shows a fixed resource text instead of a number.
                    if (DeviceMonitorField.GetCurrentStatus() == FolderTarget.PressureSensor || DeviceMonitorField.GetCurrentStatus() == FolderTarget.PressureSensorExtended)     //Pressure only for devices with pressure sensor
                    {
                        double pressure = DeviceMonitorField.ReadMeasurement(true).GetLow();
                        if (double.IsNaN(pressure)) LivePressureLabel.Text = ResourceStrings.GetString(-2118676339);
                        else LivePressureLabel.Text = pressure.ToString(ResourceStrings.GetString(-2118653073));
                    }
                }
                else
                {
                    // Test types without a case here get no per-second work.
                    switch (RecordField.TestType)
                    {
                        case TestKind.Leak:
                            RunLeakTest();
                            break;
                        case TestKind.Flow:
                            RunFlowTest();
                            break;
                        case TestKind.Mass:
                            ApplyMeasurement();
                            break;
                        case TestKind.MassEffect:
                            ApplyMeasurementWithFill();
                            break;
                    }
                }
            }
        }
        finally
        {
            if (lockTaken)
                System.Threading.Monitor.Exit(syncLock);
        }
        //Measure synchronisation:
    }

    /// <summary>
    /// Handles one refreshed tick of a Leak test: reads the secondary measurement, tags it with the
    /// active phase, stores it and plots it, then acts by phase. Phases change by setting
    /// ActiveItem and IsPaused together, so the next tick runs the new phase's paused branch once
    /// to set labels, buttons and start values.
    /// </summary>
    void RunLeakTest()
    {
        TimingRecord reading = DeviceMonitorField.ReadSecondaryMeasurement();
        reading.SetSource(TrendBuffer.GetActiveItem());
        // A NaN reading aborts the test. IsComplete makes later ticks stop the sample timer in
        // ProcessSample, and the record is marked Aborted. After the error box, Yes calls
        // HandleMeasurementStep(true) and No calls ResetForm.
        if (double.IsNaN(reading.GetLow()))
        {
            TrendBuffer.SetIsComplete(true);
            primaryButton.Enabled = false;
            secondaryButton.Enabled = false;
            RecordField.Status = PaperSize.Aborted;
            MessageBox.Show(this, ResourceStrings.GetString(-2118676350), ResourceStrings.GetString(-2118651982),
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            DialogResult answer = MessageBox.Show(this, ResourceStrings.GetString(-2118650514), ResourceStrings.GetString(-2118663514),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (answer == DialogResult.Yes)
                HandleMeasurementStep(true);
            else
                ResetForm();
            return;
        }

        TrendBuffer.AddRecord(reading);
        UpdateFlowIndicator(reading.GetLow());
        TrendBuffer.SetStartTime(reading.GetTimestamp());
        TrendBuffer.SetLastSample(reading.GetLow());

        // The Y axis maximum only grows: a reading of 12.3 above a maximum of 10 raises it to 13,
        // and lower readings never shrink it.
        if (reading.GetLow() > chart.ChartArea.AxisY.Max)
            chart.ChartArea.AxisY.Max = Math.Ceiling(reading.GetLow());

        switch (reading.GetSource())
        {
            case Phase.Vorbereitung:
                // Vorbereitung: the first tick after a pause labels the chart point and enables
                // the secondary button. The primary button is enabled only while the reading is at
                // least TrendBuffer.GetTimeSpan(), and is disabled again when the reading falls
                // below it.
                if (TrendBuffer.GetIsPaused())
                {
                    AddPointLabel(reading.GetTimestamp(), reading.GetLow(), C1.Win.C1Chart.LabelCompassEnum.North, 70, ResourceStrings.GetString(-2118674630), ResourceStrings.GetString(-2118674652));
                    TrendBuffer.SetIsPaused(false);
                    secondaryButton.Enabled = true;
                }
                UpdateValueColor(reading.GetLow());
                chart.ChartGroups.Group0.ChartData.SeriesList[0].X.Add(reading.GetTimestamp());
                chart.ChartGroups.Group0.ChartData.SeriesList[0].Y.Add(reading.GetLow());

                if (reading.GetLow() >= TrendBuffer.GetTimeSpan())
                    primaryButton.Enabled = true;
                else
                    primaryButton.Enabled = false;
                break;

            case Phase.Beruhigung:
                if (TrendBuffer.GetIsPaused())
                {
                    statusLabel.Text = ResourceStrings.GetString(-2118674662);
                    AddPointLabel(reading.GetTimestamp(), reading.GetLow(), C1.Win.C1Chart.LabelCompassEnum.NorthEast, 20, ResourceStrings.GetString(-2118674439), ResourceStrings.GetString(-2118674457));
                    TrendBuffer.SetIsPaused(false);
                    primaryButton.Enabled = true;
                    secondaryButton.Enabled = true;
                }
                UpdateValueColor(reading.GetLow());
                chart.ChartGroups.Group0.ChartData.SeriesList[0].X.Add(reading.GetTimestamp());
                chart.ChartGroups.Group0.ChartData.SeriesList[0].Y.Add(reading.GetLow());
                // SampleCount holds the Beruhigung ticks left and drops by one per refresh;
                // CalmingElapsed is CalmingDuration minus that count. Example: CalmingDuration 300
                // with 299 left after the first tick gives 1.
                TrendBuffer.SetSampleCount(TrendBuffer.GetSampleCount() - 1);
                CalmingTimeLeftLabel.Text = AppUtilities.FormatMinutesSeconds(TrendBuffer.GetSampleCount());
                RecordField.CalmingElapsed = RecordField.CalmingDuration - TrendBuffer.GetSampleCount();
                // At zero the phase switches to Prüfen with IsPaused set, so the next tick
                // captures the start value in the Prüfen paused branch.
                if (TrendBuffer.GetSampleCount() == 0)
                {
                    primaryButton.Enabled = false;
                    secondaryButton.Enabled = false;
                    primaryButton.Text = ResourceStrings.GetString(-2118650131);
                    TrendBuffer.SetActiveItem(Phase.Prüfen);
                    TrendBuffer.SetIsPaused(true);
                }

                break;

            case Phase.Prüfen:
                if (TrendBuffer.GetIsPaused())
                {
                    // The first Prüfen tick fixes StartValue and derives LowSample as StartValue
                    // minus StartOffset. LowSample is written as code text into the chart's first
                    // function, a constant expression.
                    RecordField.StartValue = reading.GetLow();
                    TrendBuffer.SetLowSample(RecordField.StartValue - TrendBuffer.GetStartOffset());

                    C1.Win.C1Chart.YFunction function = (C1.Win.C1Chart.YFunction)chart.ChartGroups.Group0.ChartData.FunctionsList[0];
                    function.CodeText = TrendBuffer.GetLowSample().ToString(CultureInfo.InvariantCulture);
                    valueLabel.Text = RecordField.StartValue.ToString(ResourceStrings.GetString(-2118662749));
                    statusLabel.Text = ResourceStrings.GetString(-2118674480);
                    AddPointLabel(reading.GetTimestamp(), reading.GetLow(), C1.Win.C1Chart.LabelCompassEnum.North, 20, ResourceStrings.GetString(-2118674504), ResourceStrings.GetString(-2118674513));
                    TrendBuffer.SetIsPaused(false);
                    secondaryButton.Enabled = true;
                }

                // PressureDrop is recomputed each tick against the fixed start value. Example: a
                // start of 150.0 and a reading of 149.2 give 0.8, and a rising reading gives a
                // negative drop.
                RecordField.PressureDrop = RecordField.StartValue - reading.GetLow();

                UpdateValueColor(reading.GetLow());
                chart.ChartGroups.Group0.ChartData.SeriesList[0].X.Add(reading.GetTimestamp());
                chart.ChartGroups.Group0.ChartData.SeriesList[0].Y.Add(reading.GetLow());

                // In Prüfen, GetPhase/SetPhase hold the ticks left, and TestElapsed is
                // TestDuration minus that count, the same pattern as the Beruhigung counter.
                TrendBuffer.SetPhase(TrendBuffer.GetPhase() - 1);
                TestTimeLeftLabel.Text = AppUtilities.FormatMinutesSeconds(TrendBuffer.GetPhase());
                RecordField.TestElapsed = RecordField.TestDuration - TrendBuffer.GetPhase();
                // At zero both buttons are disabled, an end label is placed, and
                // HandleMeasurementStep(false) continues the sequence.
                if (TrendBuffer.GetPhase() == 0)
                {
                    primaryButton.Enabled = false;
                    secondaryButton.Enabled = false;
                    AddPointLabel(reading.GetTimestamp(), reading.GetLow(), C1.Win.C1Chart.LabelCompassEnum.SouthEast, 70, ResourceStrings.GetString(-2118650149), ResourceStrings.GetString(-2118650162));
                    HandleMeasurementStep(false);
                    break;
                }

                break;

            case Phase.Ablassen:
                // Ablassen: the first tick disables the secondary button and relabels and enables
                // the primary one. Readings keep being plotted until one reaches zero or below.
                if (TrendBuffer.GetIsPaused())
                {
                    TrendBuffer.SetIsPaused(false);
                    secondaryButton.Enabled = false;
                    primaryButton.Text = ResourceStrings.GetString(-2118674526);
                    primaryButton.Enabled = true;
                }
                UpdateValueColor(reading.GetLow());
                chart.ChartGroups.Group0.ChartData.SeriesList[0].X.Add(reading.GetTimestamp());
                chart.ChartGroups.Group0.ChartData.SeriesList[0].Y.Add(reading.GetLow());

                if (reading.GetLow() <= 0)
                {
                    // Setting IsComplete makes the next tick in ProcessSample stop the timer, and
                    // Phase.Ende has no case in this switch.
                    TrendBuffer.SetIsComplete(true);  //Schreibsperre
                    TrendBuffer.SetActiveItem(Phase.Ende);
                    statusLabel.Text = ResourceStrings.GetString(-2118650423);
                    primaryButton.Text = ResourceStrings.GetString(-2118650503);
                    primaryButton.Enabled = true;
                }
                break;
        }
    }

    /// <summary>
    /// First half of the Flow path: it clears the verbose flag, tags the reading with the active
    /// phase and rejects NaN in either value with the same abort as RunLeakTest. It then stores and
    /// tracks the reading and rescales the chart. It returns false only after the abort handling,
    /// telling the caller to skip its phase logic.
    /// </summary>
    bool PlotReading(TimingRecord reading)
    {
        // Cleared before anything else, so later ticks pass false to ReadMeasurement unless the
        // flag is set again.
        TrendBuffer.SetIsVerbose(false);

        reading.SetSource(TrendBuffer.GetActiveItem());
        if (double.IsNaN(reading.GetLow()) || double.IsNaN(reading.GetMid()))
        {
            TrendBuffer.SetIsComplete(true);
            primaryButton.Enabled = false;
            secondaryButton.Enabled = false;
            RecordField.Status = PaperSize.Aborted;
            MessageBox.Show(this, ResourceStrings.GetString(-2118676350), ResourceStrings.GetString(-2118651982),
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            DialogResult answer = MessageBox.Show(this, ResourceStrings.GetString(-2118650514), ResourceStrings.GetString(-2118663514),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (answer == DialogResult.Yes)
                HandleMeasurementStep(true);
            else
                ResetForm();

            return false;
        }

        // For MassEffect records only Variant 3 stores the reading in TrendBuffer, while every
        // other test type always stores it. The tracking below runs in every case.
        if (RecordField.TestType == TestKind.MassEffect && RecordField.Variant != 3)
        {
            //Don't use data raised by background timer (caused by flushing or raw getting)
        }
        else
        {
            TrendBuffer.AddRecord(reading);
        }

        UpdateFlowIndicator(reading.GetLow());
        TrendBuffer.SetStartTime(reading.GetTimestamp());
        TrendBuffer.SetLastSample(reading.GetLow());
        TrendBuffer.SetPeakSample(reading.GetMid());

        //Setting the min/max of the diagrams
        if (reading.GetLow() < TrendBuffer.GetInitialValue())
        {
            TrendBuffer.SetInitialValue(reading.GetLow());
            chart.ChartArea.AxisY.Min = reading.GetLow() - 1;
        }
        if (reading.GetLow() > TrendBuffer.GetFinalValue())
        {
            TrendBuffer.SetFinalValue(reading.GetLow());
            chart.ChartArea.AxisY.Max = reading.GetLow() + 1;
        }

        // Tick spacing follows the tracked span: 6 or more gives 0.5/0.25, 3 to under 6 gives
        // 0.25/0.125, and under 3 leaves the current units.
        if (TrendBuffer.GetFinalValue() - TrendBuffer.GetInitialValue() >= 6)
        {
            chart.ChartArea.AxisY.UnitMajor = 0.5;
            chart.ChartArea.AxisY.UnitMinor = 0.25;
        }
        else if (TrendBuffer.GetFinalValue() - TrendBuffer.GetInitialValue() >= 3)
        {
            chart.ChartArea.AxisY.UnitMajor = 0.25;
            chart.ChartArea.AxisY.UnitMinor = 0.125;
        }

        return true;
    }

    /// <summary>
    /// Handles one refreshed tick of a Flow test: it reads with the current verbose flag, lets
    /// PlotReading check and plot the reading, then runs the phase logic. Beruhigung and the switch
    /// to Prüfen work as in RunLeakTest. Prüfen also computes a height and Buoyancy from the
    /// pressure drop.
    /// </summary>
    void RunFlowTest()
    {
        TimingRecord reading = DeviceMonitorField.ReadMeasurement(TrendBuffer.GetIsVerbose());

        // On false the abort path has already run, so nothing else touches the record on this
        // tick.
        if (!PlotReading(reading))
            return;

        switch (reading.GetSource())
        {
            case Phase.Vorbereitung:
                if (TrendBuffer.GetIsPaused())
                {
                    // Unlike the leak test, Vorbereitung here enables both buttons on its first
                    // tick, with no value threshold.
                    AddPointLabel(reading.GetTimestamp(), reading.GetLow(), C1.Win.C1Chart.LabelCompassEnum.North, 70, ResourceStrings.GetString(-2118674537), ResourceStrings.GetString(-2118674817));
                    TrendBuffer.SetIsPaused(false);

                    primaryButton.Enabled = true;
                    secondaryButton.Enabled = true;
                }

                // double.MinValue is passed as the second value outside Prüfen, where no Buoyancy
                // has been computed.
                UpdateValueDisplay(reading.GetLow(), double.MinValue);
                chart.ChartGroups.Group0.ChartData.SeriesList[0].X.Add(reading.GetTimestamp());
                chart.ChartGroups.Group0.ChartData.SeriesList[0].Y.Add(reading.GetLow());
                break;

            case Phase.Beruhigung:
                if (TrendBuffer.GetIsPaused())
                {
                    statusLabel.Text = ResourceStrings.GetString(-2118674662);
                    AddPointLabel(reading.GetTimestamp(), reading.GetLow(), C1.Win.C1Chart.LabelCompassEnum.NorthEast, 20, ResourceStrings.GetString(-2118674439), ResourceStrings.GetString(-2118674457));
                    TrendBuffer.SetIsPaused(false);

                    primaryButton.Enabled = true;
                    secondaryButton.Enabled = true;
                }
                UpdateValueDisplay(reading.GetLow(), double.MinValue);
                chart.ChartGroups.Group0.ChartData.SeriesList[0].X.Add(reading.GetTimestamp());
                chart.ChartGroups.Group0.ChartData.SeriesList[0].Y.Add(reading.GetLow());

                TrendBuffer.SetSampleCount(TrendBuffer.GetSampleCount() - 1);
                CalmingTimeLeftLabel.Text = AppUtilities.FormatMinutesSeconds(TrendBuffer.GetSampleCount());
                RecordField.CalmingElapsed = RecordField.CalmingDuration - TrendBuffer.GetSampleCount();
                if (TrendBuffer.GetSampleCount() == 0)
                {
                    primaryButton.Enabled = false;
                    secondaryButton.Enabled = false;
                    primaryButton.Text = ResourceStrings.GetString(-2118650131);
                    TrendBuffer.SetActiveItem(Phase.Prüfen);
                    TrendBuffer.SetIsPaused(true);
                }

                break;

            case Phase.Prüfen:
                if (TrendBuffer.GetIsPaused())
                {
                    RecordField.StartValue = reading.GetLow();
                    RecordField.StartSecondary = reading.GetMid();
                    // Warning thresholds are fixed when Prüfen starts. A drop above 9.80665 turns
                    // the status red, above 7.3549875 orange with the same text, and anything else
                    // shows normal. Example: a drop of 8.0 shows orange.
                    TrendBuffer.SetEndOffset(7.3549875);
                    TrendBuffer.SetGainRatio(9.80665);
                    TrendBuffer.SetLowSample(RecordField.StartValue - TrendBuffer.GetStartOffset());

                    valueLabel.Text = RecordField.StartValue.ToString(ResourceStrings.GetString(-2118662749));
                    statusLabel.Text = ResourceStrings.GetString(-2118674480);
                    AddPointLabel(reading.GetTimestamp(), reading.GetLow(), C1.Win.C1Chart.LabelCompassEnum.North, 20, ResourceStrings.GetString(-2118674504), ResourceStrings.GetString(-2118674513));
                    TrendBuffer.SetIsPaused(false);

                    secondaryButton.Enabled = true;
                }

                RecordField.PressureDrop = RecordField.StartValue - reading.GetLow();

                if (RecordField.PressureDrop > 0)
                {
                    if (RecordField.PressureDrop > TrendBuffer.GetGainRatio())
                    {
                        statusLabel.ForeColor = Color.Red;
                        statusLabel.Text = ResourceStrings.GetString(-2118674838);
                    }
                    else if (RecordField.PressureDrop > TrendBuffer.GetEndOffset())
                    {
                        statusLabel.ForeColor = Color.Orange;
                        statusLabel.Text = ResourceStrings.GetString(-2118674838);
                    }
                    else
                    {
                        statusLabel.ForeColor = SystemColors.ControlText;
                        statusLabel.Text = ResourceStrings.GetString(-2118674480);
                    }
                    // The drop is scaled into a height. Example: a drop of 20 gives 20 ×
                    // 10.197162129779283 / 1000 ≈ 0.204.
                    double height = RecordField.PressureDrop * 10.197162129779283 / 1000.0;
                    // The formula depends on which volumes AlarmQueueField reports. Main only
                    // gives height × Threshold × 1000. When neither is reported, no branch
                    // assigns, so Buoyancy keeps its value from the previous tick.
                    if (AlarmQueueField.HasMainVolume() && !AlarmQueueField.HasExtraVolume())
                    {
                        //Buoyancy (pressure [hP] x Volume [litre])
                        RecordField.Buoyancy = height * TrendBuffer.GetThreshold() * 1000;
                    }
                    else if (AlarmQueueField.HasMainVolume() && AlarmQueueField.HasExtraVolume())
                    {
                        //Buoyancy (pressure [hP] x Volume [litre])
                        if (height > RecordField.Geometry.TaperHeight + RecordField.Geometry.BaseHeight) RecordField.Buoyancy = ((height - RecordField.Geometry.TaperHeight - RecordField.Geometry.BaseHeight) * TrendBuffer.GetTolerance() +
                             height * TrendBuffer.GetThreshold()) * 1000 + TrendBuffer.GetLossRatio() + TrendBuffer.GetWeight();
                        else if (height > RecordField.Geometry.BaseHeight && RecordField.Geometry.Shape == TankShape.Tapered)
                        {
                            // With both volumes there are three cases. Above TaperHeight plus
                            // BaseHeight: (height − TaperHeight − BaseHeight) × Tolerance plus
                            // height × Threshold, times 1000, plus LossRatio and Weight. In a
                            // Tapered section the radius grows linearly from LowerDiameter/2 to
                            // UpperDiameter/2 over TaperHeight, adding half the difference from
                            // the lower cylinder. Example: lower 1.0, upper 2.0, taper 0.5, base
                            // 0.2 and height 0.45 give radius 0.75 over 0.25.
                            double cylinderVolume = AppUtilities.GetCylinderVolume(RecordField.Geometry.LowerDiameter, height - RecordField.Geometry.BaseHeight);
                            RecordField.Buoyancy = (cylinderVolume +
                                     0.5 * ((Math.Pow(RecordField.Geometry.LowerDiameter / 2 + (RecordField.Geometry.UpperDiameter / 2 - RecordField.Geometry.LowerDiameter / 2) *
                                     (height - RecordField.Geometry.BaseHeight) / RecordField.Geometry.TaperHeight, 2) * Math.PI * (height - RecordField.Geometry.BaseHeight)) - cylinderVolume) +
                                     height * TrendBuffer.GetThreshold()) * 1000 + TrendBuffer.GetWeight();
                        }
                        else RecordField.Buoyancy = height * (TrendBuffer.GetTolerance() + TrendBuffer.GetThreshold()) *
                                     1000;      //Buoyancy (pressure [hP] x Volume [litre])
                    }
                    else if (!AlarmQueueField.HasMainVolume() && AlarmQueueField.HasExtraVolume())
                    {
                        //Buoyancy (pressure [hP] x Volume [litre])
                        if (height > RecordField.Geometry.TaperHeight + RecordField.Geometry.BaseHeight) RecordField.Buoyancy = (height - RecordField.Geometry.TaperHeight - RecordField.Geometry.BaseHeight) * TrendBuffer.GetTolerance() * 1000 + TrendBuffer.GetLossRatio() + TrendBuffer.GetWeight();
                        else if (height > RecordField.Geometry.BaseHeight && RecordField.Geometry.Shape == TankShape.Tapered)
                        {
                            // Extra volume alone uses the same three height ranges without the
                            // Threshold term. Above the taper it adds LossRatio and Weight, and in
                            // a Tapered section only Weight. Otherwise it is height × Tolerance ×
                            // 1000, which also covers a non-Tapered shape below the top of the
                            // taper.
                            double cylinderVolume = AppUtilities.GetCylinderVolume(RecordField.Geometry.LowerDiameter, height - RecordField.Geometry.BaseHeight);
                            RecordField.Buoyancy = (cylinderVolume + 0.5 * ((Math.Pow(RecordField.Geometry.LowerDiameter / 2 + (RecordField.Geometry.UpperDiameter / 2 - RecordField.Geometry.LowerDiameter / 2) * (height - RecordField.Geometry.BaseHeight) / RecordField.Geometry.TaperHeight, 2) *
                             Math.PI * (height - RecordField.Geometry.BaseHeight)) - cylinderVolume)) * 1000 + TrendBuffer.GetWeight();
                        }
                        else RecordField.Buoyancy = height * TrendBuffer.GetTolerance() * 1000;      //Buoyancy (pressure [hP] x Volume [litre])
                    }
                }
                else
                {
                    // A drop of zero or less sets Buoyancy to 0 and leaves the status colour as it
                    // was.
                    RecordField.Buoyancy = 0;
                }

                // The computed Buoyancy goes to the display together with the reading.
                UpdateValueDisplay(reading.GetLow(), RecordField.Buoyancy);
                chart.ChartGroups.Group0.ChartData.SeriesList[0].X.Add(reading.GetTimestamp());
                chart.ChartGroups.Group0.ChartData.SeriesList[0].Y.Add(reading.GetLow());

                // Same countdown as the leak test's Prüfen phase.
                TrendBuffer.SetPhase(TrendBuffer.GetPhase() - 1);
                TestTimeLeftLabel.Text = AppUtilities.FormatMinutesSeconds(TrendBuffer.GetPhase());
                RecordField.TestElapsed = RecordField.TestDuration - TrendBuffer.GetPhase();
                if (TrendBuffer.GetPhase() == 0)
                {
                    // Unlike the leak test, IsComplete is set before HandleMeasurementStep(false),
                    // so later ticks stop the sample timer; the end label is added after that
                    // call.
                    TrendBuffer.SetIsComplete(true);  //Schreibsperre
                    primaryButton.Enabled = false;
                    secondaryButton.Enabled = false;

                    HandleMeasurementStep(false);
                    AddPointLabel(reading.GetTimestamp(), reading.GetLow(), C1.Win.C1Chart.LabelCompassEnum.SouthEast, 70, ResourceStrings.GetString(-2118650149), ResourceStrings.GetString(-2118650162));
                    break;
                }
                break;
        }
    }
 }
