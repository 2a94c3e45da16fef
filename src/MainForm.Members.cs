using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// The form's components, its start and the page handlers of the main, list, details and settings
/// pages.
/// </summary>
public sealed partial class MainForm : Form
{
	private CacheEntry RecordField;
	private readonly ProcessingState TrendBuffer = new ProcessingState();
	private readonly AlarmQueue AlarmQueueField = new AlarmQueue();
	private readonly SettingsStore SettingsStoreField = SettingsStore.GetInstance();
	private readonly SerialDeviceMonitor DeviceMonitorField = SerialDeviceMonitor.GetInstance();
	private readonly PageCacheDatabase DatabaseField = PageCacheDatabase.GetInstance();
	private readonly ReportExporter ReportExporterField = new ReportExporter();
	private readonly RecordCache RecordCacheField = new RecordCache();
	private readonly SessionHandle SessionHandleField = new SessionHandle();
	private readonly SampleTimer SampleTimerField = new SampleTimer();
	private readonly Brush OverlayBrush = new SolidBrush(Color.Black);
	private List<CategoryItem> Categories;
	// From DateTime.MinValue the elapsed milliseconds overflow the int of ProcessSample.
	private DateTime LastRefreshTime = DateTime.Now;
	private StatusChangedHandler statusListener;
	private StateChangedHandler2 stateListener;

	public MainForm()
	{
		InitializeComponent();
		DatabaseField.TryOpen();
		SessionHandleField.Open(SettingsStoreField.GetDataPath());
		// Before anything reads the database. Nothing in the code handles a failed step (1) or a
		// downgrade (2).
		RunVersionUpgrade();
		Categories = DatabaseField.ListCategories();
		foreach (CategoryItem item in Categories)
		{
			ProfileSelector.Items.Add(item.GetName());
		}
		FillRecordList(true);
		SampleTimerField.Tick += HandleSample;
		SelectTab(ScanProfile.Main);
	}

	// Device events and ticks are marshalled to the window, so they start once it exists.
	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		// BeginInvoke: the monitor raises these under the lock that GetCurrentStatus takes on this thread.
		statusListener = (target, id) => BeginInvoke(new UiAction(new PathActionJob { form = this, target = target, path = id }.RunPathAction));
		stateListener = state => BeginInvoke(new UiAction(new NodeActionJob { form = this, node = state }.RunNodeAction));
		DeviceMonitorField.AddStatusListener(statusListener);
		DeviceMonitorField.AddStateListener(stateListener);
		ApplyStatusMessage(DeviceMonitorField.GetCurrentStatus(), DeviceMonitorField.GetDeviceIdText());
		ApplyStateMessage(DeviceMonitorField.GetCurrentState());
		// Polling does nothing for a device whose scan is not enabled.
		DeviceMonitorField.SetPrimaryScanEnabled(true);
		DeviceMonitorField.SetSecondaryScanEnabled(true);
		DeviceMonitorField.StartPolling();
		SampleTimerField.Start();
	}

	// The monitor outlives the window; its events must no longer reach it.
	protected override void OnHandleDestroyed(EventArgs e)
	{
		DeviceMonitorField.RemoveStatusListener(statusListener);
		DeviceMonitorField.RemoveStateListener(stateListener);
		base.OnHandleDestroyed(e);
	}

	private void OnFormClosed(object sender, FormClosedEventArgs e)
	{
		DeviceMonitorField.StopPolling();
		DatabaseField.Close2();
	}

	private void SelectTab(ScanProfile profile)
	{
		Validator.SelectedIndex = (int)profile;
	}

	private void OnLayoutChanged(object sender, EventArgs e)
	{
		EnsureActiveTabVisible();
	}

	// Back to the main page with no record, as OnNewRecordClick, and the run's pauses undone.
	private void ResetForm()
	{
		OnNewRecordClick(this, EventArgs.Empty);
		AlarmQueueField.SetNewRecord(false);
		DeviceMonitorField.SetPrimaryScanPaused(false);
		DeviceMonitorField.SetSecondaryScanPaused(false);
	}

	private void ShowStatus(string text)
	{
		if (InvokeRequired)
		{
			Invoke(new UiAction(() => ShowStatus(text)));
			return;
		}
		JobLabel.Text = text;
	}

	private void SetBusy(bool busy)
	{
		Validator.Enabled = !busy;
		BusyGauge.Visible = busy;
		BusyGauge.Active = busy;
	}

	// Runs a job on a worker thread with the pages locked; the list then shows the cache again.
	private void RunJob(FormRecord job)
	{
		SetBusy(true);
		new Thread(() =>
		{
			try
			{
				job();
				RefreshRecordList(RecordField == null);
			}
			finally
			{
				Invoke(new UiAction(new ApplyBusyJob { form = this, busy = false }.Apply));
			}
		}).Start();
	}

	// The settings page's checks; each change handler has already coloured its box.
	private bool ValidateInputs()
	{
		if (!AlarmQueueField.IsPhoneValid())
		{
			PhoneInput.Focus();
			return false;
		}
		if (!AlarmQueueField.IsPageCountValid())
		{
			PageCountInput.Focus();
			return false;
		}
		return AlarmQueueField.IsTextValid();
	}

	private void ApplyStatusMessage(FolderTarget target, string path)
	{
		PrimaryStatusLabel.Text = target + " " + path;
	}

	private void ApplyStateMessage(DeviceState node)
	{
		SecondaryStatusLabel.Text = node.ToString();
	}

	// Nothing creates the DataClosure that calls this, and FileItem has no member to show.
	private void PublishUpdate(FileItem item)
	{
	}

	// A new record of the chosen kind and subtype, opened on its kind's page.
	private void OnCreateRecordClick(object sender, EventArgs e)
	{
		CacheEntry record = new CacheEntry();
		record.Kind = (TestKind)KindSelector.SelectedIndex;
		record.SubType = SubTypeSelector.SelectedIndex;
		record.Id = SettingsStoreField.GetPageCount();
		record.StartDate = DateTime.Now;
		record.EndDate = record.StartDate;
		record.LastModified = record.StartDate;
		// The parts the database loads for this kind.
		if (record.Kind == TestKind.Link || record.Kind == TestKind.Layout)
		{
			record.GeneralDetails = new PageMeta();
		}
		if (record.Kind == TestKind.Link)
		{
			record.KindADetails = new LinkInfo();
		}
		else if (record.Kind == TestKind.Layout)
		{
			record.KindBDetails = new LayoutInfo();
		}
		else if (record.Kind == TestKind.Image)
		{
			record.Tank = new ImageInfo();
		}
		else
		{
			record.KindDDetails = new TextInfo();
		}
		record.Images = new LayerItem[4];
		for (int i = 0; i < record.Images.Length; i++)
		{
			record.Images[i] = new LayerItem();
			record.Images[i].Suffix = i + 1;
		}
		RecordField = record;
		AlarmQueueField.SetNewRecord(true);
		// With a record loaded a tick would run the test steps.
		SampleTimerField.Stop();
		// The kinds' pages follow each other in the kinds' order.
		SelectTab(ScanProfile.TypeAPage + (int)record.Kind);
		ApplyInputs();
	}

	private void OnRecordsClick(object sender, EventArgs e)
	{
		// Opening a record from the list must not start the test steps.
		SampleTimerField.Stop();
		Validator.SelectedIndex = 8;
	}

	private void OnSettingsClick(object sender, EventArgs e)
	{
		LoadSettings();
		Validator.SelectedIndex = 9;
	}

	private void OnListDoubleClick(object sender, EventArgs e)
	{
		if (SelectRecord())
		{
			AlarmQueueField.SetNewRecord(false);
			ShowRecordDetails();
			Validator.SelectedIndex = 7;
		}
	}

	private void OnPreviousPageClick(object sender, EventArgs e)
	{
		// As OnNextPageClick: the visible caption is kept before the page changes.
		AlarmQueueField.GetCaptions()[AlarmQueueField.GetPageIndex() - 1] = PrintPageCaptionInput.Text;
		AlarmQueueField.SetPageIndex(AlarmQueueField.GetPageIndex() - 1);
		ShowCurrentPage();
	}

	private void OnReportClick(object sender, EventArgs e)
	{
		SelectCurrentEntry();
	}

	// A data path chosen on the settings page is opened at once; cancelling the page reopens the
	// saved one.
	private void OnDataPathClick(object sender, EventArgs e)
	{
		FolderBrowserDialog dialog = new FolderBrowserDialog();
		if (dialog.ShowDialog(this) == DialogResult.OK)
		{
			AlarmQueueField.SetDataPath(dialog.SelectedPath);
			AlarmQueueField.SetDataPathChanged(true);
			SessionHandleField.Open(dialog.SelectedPath);
		}
	}
}
