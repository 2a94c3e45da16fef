/*
 * Holds small job objects for the main form. Each job captures the form and a few values so that
 * one parameterless method can be handed off as a delegate, and helpers marshal refresh and
 * message calls onto the UI thread. The heavier jobs do two things. One backs up several
 * application and document folders into a timestamped zip after a free-space check. The other
 * writes changed image slots and the record, with an optional chart image, to the cache, then
 * exports a report and resets the form. Failures are reported through ShowStatus, followed by a
 * four-second pause.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Drawing;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using CsQuery;
using C1.C1Zip;
using C1.Win.C1Chart;
using C1.Win.C1List;

public sealed partial class MainForm : Form
{
    /// <summary>
    /// Both refresh helpers run StartNewRun synchronously on the UI thread through Invoke, so the
    /// caller blocks until it returns.
    /// </summary>
    private void PostRefresh()
    {
        this.Invoke(new UiAction(this.StartNewRun));
    }

    private void PostRefreshOnce()
    {
        this.Invoke(new UiAction(this.StartNewRun));
    }

    /// <summary>
    /// Scans every category, so when several share the record's CategoryId the last one wins. With
    /// no match the index stays -1 and is still passed to ExportReport.
    /// </summary>
    private void SelectCurrentEntry()
    {
        int PlanCount = this.Categories.Count;
        int PlanIndex = -1;
        for (int i = 0; i < PlanCount; i++)
        {
            if (this.Categories[i].GetId() == this.RecordField.CategoryId) { PlanIndex = i; }
        }
        this.ExportReport(PlanIndex, false);
    }

    private void ShowVersionMessage()
    {
        // The same message box appears either way. From another thread it is marshalled through
        // Invoke so it is shown on the form's own thread.
        if (this.InvokeRequired)
        {
            EventHandler del = delegate
            {
                DialogResult TaskResult = MessageBox.Show(this, ResourceStrings.GetString(-2118691628) + this.RecordField.Info.Version.ToString() + ResourceStrings.GetString(-2118691653), ResourceStrings.GetString(-2118662622), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            };

            this.Invoke(del);
        }
        else
        {
            DialogResult TaskResult = MessageBox.Show(this, ResourceStrings.GetString(-2118691628) + this.RecordField.Info.Version.ToString() + ResourceStrings.GetString(-2118691653), ResourceStrings.GetString(-2118662622), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }

    /// <summary>
    /// request and folder must be set before CreateArchive runs; request.form supplies the status
    /// and file-adding helpers.
    /// </summary>
    private sealed class ZipBackupJob
    {
        public BackupRequest request = null;

        public string folder = null;

        public void CreateArchive()
        {
            ulong freeBytes; ulong totalBytes; ulong totalFreeBytes;
            bool Successful;
            // freeBytes is the space available to the caller on the folder's volume and gates the
            // backup below.
            NativeMethods.GetDiskFreeSpaceEx(this.folder, out freeBytes, out totalBytes, out totalFreeBytes);

            // The name is a fixed prefix, the current time formatted with a resource pattern, and
            // a suffix.
            string archivePath = Path.Combine(this.folder, ResourceStrings.GetString(-2118660902) + DateTime.Now.ToString(ResourceStrings.GetString(-2118660926)) + ResourceStrings.GetString(-2118660956));

            // The comparison is strict and in bytes, so a request equal to the free space is
            // refused. size is cast to ulong, so a negative size becomes huge and is refused as
            // well.
            if ((ulong)(this.request.size) < freeBytes)
            {
                C1ZipFile zip = new C1ZipFile();
                zip.Create(archivePath);

                try
                {
                    zip.CompressionLevel = CompressionLevelEnum.DefaultCompression;
                    zip.UseUtf8Encoding = true;

                    string SourceFolder = AppUtilities.AppDirectory + ResourceStrings.GetString(-2118660392);
                    // Each folder is added as an entry before its files. Directory.GetFiles lists
                    // only that folder's top level and throws if the folder is missing, which
                    // lands in the catch and fails the whole backup.
                    zip.Entries.Add(SourceFolder, 1);
                    string[] Files = System.IO.Directory.GetFiles(SourceFolder);
                    this.request.form.AddFilesToArchive(ref zip, Files, 2, true, ResourceStrings.GetString(-2118660961));

                    SourceFolder = AppUtilities.AppDirectory + ResourceStrings.GetString(-2118660984);
                    zip.Entries.Add(SourceFolder, 1);
                    Files = System.IO.Directory.GetFiles(SourceFolder);
                    this.request.form.AddFilesToArchive(ref zip, Files, 2, false, string.Empty);

                    SourceFolder = AppUtilities.AppDirectory + ResourceStrings.GetString(-2118663304);
                    zip.Entries.Add(SourceFolder, 1);
                    Files = System.IO.Directory.GetFiles(SourceFolder);
                    this.request.form.AddFilesToArchive(ref zip, Files, 2, false, string.Empty);

                    SourceFolder = AppUtilities.AppDirectory + ResourceStrings.GetString(-2118660670);
                    zip.Entries.Add(SourceFolder, 1);
                    Files = System.IO.Directory.GetFiles(SourceFolder);
                    this.request.form.AddFilesToArchive(ref zip, Files, 2, true, ResourceStrings.GetString(-2118663318));

                    SourceFolder = AppUtilities.AppDirectory + ResourceStrings.GetString(-2118663337);
                    // This folder is added without a level argument, and no file list follows it.
                    zip.Entries.Add(SourceFolder);

                    // The last two sources sit under the user's Personal (Documents) folder rather
                    // than the application directory.
                    SourceFolder = String.Concat(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ResourceStrings.GetString(-2118663368));
                    zip.Entries.Add(SourceFolder, 1);
                    Files = System.IO.Directory.GetFiles(SourceFolder);
                    this.request.form.AddFilesToArchive(ref zip, Files, 2, true, ResourceStrings.GetString(-2118663390));

                    SourceFolder = String.Concat(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ResourceStrings.GetString(-2118663405));
                    zip.Entries.Add(SourceFolder, 1);
                    Files = System.IO.Directory.GetFiles(SourceFolder);
                    this.request.form.AddFilesToArchive(ref zip, Files, 2, true, ResourceStrings.GetString(-2118663170));

                    Successful = true;
                }
                catch (Exception XcX)
                {
                    // DoEvents lets the status paint before the four-second sleep keeps it on
                    // screen.
                    Successful = false;

                    this.request.form.ShowStatus(ResourceStrings.GetString(-2118663186) + XcX.Message);
                    Application.DoEvents();
                    Thread.Sleep(4 * 1000);
                }

                // Runs after both try and catch, so the archive is closed before it is reported or
                // deleted below.
                zip.Close();
            }
            else
            {
                Successful = false;

                // Shows the needed size in megabytes, rounded up: 1,500,000 bytes gives 1.43,
                // shown as 2.
                this.request.form.ShowStatus(ResourceStrings.GetString(-2118663260) + Math.Ceiling(this.request.size / 1024.0 / 1024.0).ToString() + ResourceStrings.GetString(-2118663613));
                Application.DoEvents();
                Thread.Sleep(4 * 1000);
            }

            if (Successful)
            {
                this.request.form.ShowStatus(ResourceStrings.GetString(-2118663633) + archivePath + ResourceStrings.GetString(-2118663451));
                Application.DoEvents();
                Thread.Sleep(4 * 1000);
            }
            else
            {
                // A failed run leaves no partial archive behind. When the space check failed, no
                // file was created.
                if (File.Exists(archivePath))
                {
                    File.Delete(archivePath);
                }
            }
        }
    }

    private sealed class ApplyBusyJob
    {
        public MainForm form = null;

        public bool busy = false;

        public void Apply()
        {
            this.form.SetBusy(this.busy);
        }
    }

    /// <summary>
    /// Slots, captions and paths come from AlarmQueueField, indexed 0..3 in step with
    /// RecordField.Images. index goes to ExportReport after a successful save.
    /// </summary>
    private sealed class ImageExportJob
    {
        public MainForm form = null;

        public int index = -1;

        public void ExportImages()
        {
            for (int i = 0; i < 4; i++)
            {
                if (this.form.AlarmQueueField.GetChangedFlags()[i])
                {
                    // Path of the slot's stored file in the image folder, built from the slot's
                    // prefix and suffix.
                    string DelFile = AppUtilities.AppDirectory + ResourceStrings.GetString(-2118660670) + this.form.RecordField.Images[i].Prefix + ResourceStrings.GetString(-2118660468) + this.form.RecordField.Images[i].Suffix + ResourceStrings.GetString(-2118660412);

                    // An empty new path clears the slot: the stored file is deleted, and its size
                    // and caption are reset.
                    if (string.IsNullOrEmpty(this.form.AlarmQueueField.GetImagePaths()[i]))
                    {
                        if (File.Exists(DelFile))
                        {
                            File.Delete(DelFile);
                        }

                        this.form.RecordField.Images[i].HasImage = false;
                        this.form.RecordField.Images[i].Caption = string.Empty;
                        this.form.RecordField.Images[i].Width = 0;
                        this.form.RecordField.Images[i].Height = 0;

                        continue;
                    }

                    // A path different from the stored file means a new source image. The same
                    // path means only the caption can have changed.
                    if (!this.form.AlarmQueueField.GetImagePaths()[i].Equals(AppUtilities.AppDirectory + ResourceStrings.GetString(-2118660670) + this.form.RecordField.Images[i].Prefix + ResourceStrings.GetString(-2118660468) + this.form.RecordField.Images[i].Suffix + ResourceStrings.GetString(-2118660412)))
                    {
                        // If the new source file is missing, the old file and the slot stay as
                        // they were.
                        if (File.Exists(DelFile) && File.Exists(this.form.AlarmQueueField.GetImagePaths()[i]))
                        {
                            File.Delete(DelFile);
                        }

                        if (File.Exists(this.form.AlarmQueueField.GetImagePaths()[i]))
                        {
                            using (Image Img = AppUtilities.LoadBitmap(this.form.AlarmQueueField.GetImagePaths()[i]))
                            {
                                // Resizes to fit the record's maximum width and height, writing
                                // the resulting size straight into the slot. The saved file is
                                // numbered i + 1, so slot 0 becomes 1.
                                using (Image buffer = AppUtilities.ResizeImage(Img, this.form.RecordField.MaxWidth, this.form.RecordField.MaxHeight, out this.form.RecordField.Images[i].Width, out this.form.RecordField.Images[i].Height))
                                {
                                    AppUtilities.SaveImageWithSuffix(buffer, this.form.RecordField.RecordId, i + 1);
                                }
                            }

                            this.form.RecordField.Images[i].HasImage = true;
                            this.form.RecordField.Images[i].Caption = this.form.AlarmQueueField.GetCaptions()[i];
                        }
                    }
                    else
                    {
                        // Caption edits only count for slots that hold an image.
                        if (this.form.RecordField.Images[i].HasImage && (this.form.AlarmQueueField.GetCaptions()[i] != this.form.RecordField.Images[i].Caption))
                        {
                            this.form.RecordField.Images[i].Caption = this.form.AlarmQueueField.GetCaptions()[i];
                        }
                    }
                }
            }

            // Stamped before either save so that the stored record carries this export's time.
            this.form.RecordField.LastModified = DateTime.Now;

            // Without a chart the record is saved alone. With one, the chart is captured as a
            // 720x376 bitmap and saved together with TrendBuffer.
            if (!this.form.AlarmQueueField.HasChart())
            {
                if (!this.form.RecordCacheField.SaveRecord(this.form.RecordField))
                {
                    this.form.ShowStatus(ResourceStrings.GetString(-2118660692));
                    Application.DoEvents();
                    Thread.Sleep(4 * 1000);
                }
                else
                {
                    this.form.ShowStatus(ResourceStrings.GetString(-2118661040));
                    // The report is exported only after a successful save.
                    this.form.ExportReport(this.index, true);
                }
            }
            else
            {
                using (Image img = this.form.chart.GetImage(System.Drawing.Imaging.ImageFormat.Bmp, new Size(720, 376)))
                {
                    if (!this.form.RecordCacheField.SaveRecordWithChart(this.form.RecordField, this.form.TrendBuffer, img))
                    {
                        this.form.ShowStatus(ResourceStrings.GetString(-2118661070));
                        Application.DoEvents();
                        Thread.Sleep(4 * 1000);
                    }
                    else
                    {
                        this.form.ShowStatus(ResourceStrings.GetString(-2118661040));
                        this.form.ExportReport(this.index, true);
                    }
                }
            }

            // The form is reset on the UI thread whether or not the save succeeded.
            this.form.Invoke(new UiAction(this.form.ResetForm));
        }
    }

    /// <summary>
    /// This job, DataClosure and NodeActionJob each bind one value to a form method so that it can
    /// run as a parameterless delegate.
    /// </summary>
    private sealed class PathActionJob
    {
        public MainForm form = null;

        public FolderTarget target;

        public string path = string.Empty;

        public void RunPathAction()
        {
            this.form.ApplyStatusMessage(this.target, this.path);
        }
    }

    private sealed class DataClosure
    {
        public MainForm form = null;

        public FileItem item = null;

        public void RunItemAction()
        {
            this.form.PublishUpdate(this.item);
        }
    }

    private sealed class EventForwarder
    {
        public MainForm form = null;

        public object sender = null;

        public TimestampEventArgs args = null;

        /// <summary>
        /// Has the EventHandler signature but ignores source and e, forwarding the sender and args
        /// captured when the forwarder was built.
        /// </summary>
        public void Handle(object source, EventArgs e)
        {
            this.form.ProcessSample(this.sender, this.args);
        }
    }

    private sealed class NodeActionJob
    {
        public MainForm form = null;

        public DeviceState node;

        public void RunNodeAction()
        {
            this.form.ApplyStateMessage(this.node);
        }
    }

    private sealed class FileLoadJob
    {
        public string filePath = null;

        public MainForm form = null;

        public void LoadFile()
        {
            // The file is read whole and passed through AppUtilities.Truncate with 376.
            // SessionHandleField then copies the stored text, so SetText must come first.
            this.form.AlarmQueueField.SetText(AppUtilities.Truncate(File.ReadAllText(this.filePath), 376));
            this.form.SessionHandleField.UpdateText(this.form.AlarmQueueField.GetText());
            this.form.AlarmQueueField.SetLoaded(true);
        }
    }

    private sealed class FolderOpenJob
    {
        public string folderPath = null;

        public MainForm form = null;

        public void OpenFolder()
        {
            // Nothing happens unless the user answers Yes.
            DialogResult NxtLnk = MessageBox.Show(this.form, ResourceStrings.GetString(-2118663465), ResourceStrings.GetString(-2118663514), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (NxtLnk == DialogResult.Yes)
            {
                try
                {
                    // The path is wrapped in the same resource string on both sides. A failure to
                    // start shows a status and pauses.
                    Process.Start(ResourceStrings.GetString(-2118663526) + this.folderPath + ResourceStrings.GetString(-2118663526));
                }
                catch (Exception)
                {
                    this.form.ShowStatus(ResourceStrings.GetString(-2118663534));
                    Application.DoEvents();
                    Thread.Sleep(4 * 1000);
                }
            }
        }
    }

    private sealed class FormRecordPair
    {
        public MainForm form = null;

        public FormRecord record;
    }

    private sealed class BackupRequest
    {
        /// <summary>
        /// Bytes the backup needs, compared with free disk space in CreateArchive.
        /// </summary>
        public long size;

        public MainForm form = null;
    }
}
