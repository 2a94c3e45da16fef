using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

/// <summary>
/// A test run: the input pages, the start, the phase advance and the image slots of the saved
/// record.
/// </summary>
public sealed partial class MainForm : Form
{
	// The change handlers of the input pages, by their controls.
	private readonly List<KeyValuePair<Control, EventHandler>> inputs = new List<KeyValuePair<Control, EventHandler>>();

	// A number input: on each change its value (0 when it does not parse) is stored, the flag
	// tells whether it parses, and the page's results are computed again.
	private TextBox Number(TextBox box, Action<double> store, Action<bool> flag, Action update)
	{
		box.TextChanged += Input(box, delegate
		{
			double value;
			bool parsed = double.TryParse(box.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value);
			store(value);
			flag?.Invoke(parsed);
			update?.Invoke();
		});
		return box;
	}

	// A selector input: a chosen index is stored, the flag tells whether one is chosen.
	private ComboBox Choice(ComboBox box, Action<int> store, Action<bool> flag, Action update)
	{
		box.SelectedIndexChanged += Input(box, delegate
		{
			if (box.SelectedIndex >= 0)
			{
				store(box.SelectedIndex);
			}
			flag?.Invoke(box.SelectedIndex >= 0);
			update();
		});
		return box;
	}

	private EventHandler Input(Control control, EventHandler handler)
	{
		inputs.Add(new KeyValuePair<Control, EventHandler>(control, handler));
		return handler;
	}

	// A new record takes what its page shows, as if each value had just been entered.
	private void ApplyInputs()
	{
		foreach (KeyValuePair<Control, EventHandler> input in inputs)
		{
			if (Validator.SelectedTab.Contains(input.Key))
			{
				input.Value(input.Key, EventArgs.Empty);
			}
		}
	}

	// Page 3's tank data, each value with its flag; the run's phase button and the details page's
	// picture and caption.
	private void WireInputs()
	{
		TankUserNumberInput.TextChanged += Input(TankUserNumberInput, delegate { AlarmQueueField.SetHasTankName(TankUserNumberInput.Text.Length != 0); });
		Choice(TankToggleSelector, i => { }, AlarmQueueField.SetHasTankType, UpdateResults);
		Choice(TankCoatingMaterialSelector, i => RecordField.Tank.CoatingMaterial = (ChannelKind)i, AlarmQueueField.SetHasCoatingMaterial, UpdateResults);
		Choice(TankShapeSelector, i => RecordField.Tank.Shape = (ShapeKind)i, AlarmQueueField.SetHasShape, UpdateResults);
		// One box holds the round tank's diameter and the rectangular tank's length.
		Number(TankDiameterOrLengthInput, v => RecordField.Tank.Diameter = RecordField.Tank.Length = v, p => { AlarmQueueField.SetHasDiameter(p); AlarmQueueField.SetHasLength(p); }, UpdateResults);
		Number(TankWidthInput, v => RecordField.Tank.Width = v, AlarmQueueField.SetHasWidth, UpdateResults);
		Number(TankHeightInput, v => RecordField.Tank.Height = v, AlarmQueueField.SetHasHeight, UpdateResults);
		Number(TankFillHeightInput, v => RecordField.Tank.FillHeight = v, AlarmQueueField.SetHasFillHeight, UpdateResults);
		Choice(TankBottomKindSelector, i => RecordField.Tank.BottomKind = (StateKind)i, AlarmQueueField.SetHasBottomKind, UpdateResults);
		Number(TankBottomDiameterInput, v => RecordField.Tank.BottomDiameter = v, AlarmQueueField.SetHasBottomDiameter, UpdateResults);
		Number(TankBottomLowerDiameterInput, v => RecordField.Tank.BottomLowerDiameter = v, AlarmQueueField.SetHasBottomLowerDiameter, UpdateResults);
		Number(TankBottomDepthInput, v => RecordField.Tank.BottomDepth = v, AlarmQueueField.SetHasBottomDepth, UpdateResults);
		Choice(TankPipeMaterialSelector, i => RecordField.Tank.PipeMaterial = (ComponentType)i, AlarmQueueField.SetHasPipeMaterial, UpdateResults);
		// The pipe diameter is stored in whole millimetres.
		Number(TankPipeDiameterInput, v => RecordField.Tank.PipeDiameter = (int)v, AlarmQueueField.SetHasPipeDiameter, UpdateResults);
		Number(TankPipeLengthInput, v => RecordField.Tank.PipeLength = v, AlarmQueueField.SetHasPipeLength, UpdateResults);
		primaryButton.Click += OnPrimaryButtonClick;
		PrintPageImageBox.Click += OnImageClick;
		// Only the user's edit marks the caption changed, not ShowCurrentPage's own write.
		PrintPageCaptionInput.TextChanged += delegate { if (PrintPageCaptionInput.Modified) { AlarmQueueField.GetChangedFlags()[AlarmQueueField.GetPageIndex() - 1] = true; } };
	}

	// Pages 1-4: on to the common record data; page 3 only with its tank data complete.
	private void OnTypePageNextClick(object sender, EventArgs e)
	{
		if (Validator.SelectedIndex == (int)ScanProfile.TypeCPage && !ValidateInput())
		{
			return;
		}
		SelectTab(ScanProfile.Editing);
	}

	// Page 5: an edited record goes on to its details; a new one is copied from the pages and its
	// run starts with its settling and test seconds (an empty box keeps the record's own).
	private void OnStartClick(object sender, EventArgs e)
	{
		if (TrendBuffer.GetProfile() >= ScanProfile.Editing)
		{
			ShowRecordDetails();
			Validator.SelectedIndex = 7;
			return;
		}
		CopyPageFields();
		int seconds;
		if (int.TryParse(CalmingInput.Text, out seconds))
		{
			RecordField.CalmingDuration = seconds;
		}
		if (int.TryParse(TestInput.Text, out seconds))
		{
			RecordField.TestDuration = seconds;
		}
		TrendBuffer.SetSampleCount(RecordField.CalmingDuration);
		TrendBuffer.SetPhase(RecordField.TestDuration);
		TrendBuffer.ClearRecords();
		RunJob(new FormRecord(PostRefresh));
	}

	// The phase that the run's own code leaves to the user, taken as its automatic end would.
	private void OnPrimaryButtonClick(object sender, EventArgs e)
	{
		switch (TrendBuffer.GetActiveItem())
		{
			case Phase.Vorbereitung:
				// A Leistungspruefung other than Saugend has no settling (ResetMeasurement).
				if (RecordField.Kind == TestKind.Leistungspruefung && RecordField.SubType != (int)ScaleMode.Saugend)
				{
					goto case Phase.Beruhigung;
				}
				primaryButton.Enabled = false;
				secondaryButton.Enabled = false;
				TrendBuffer.SetActiveItem(Phase.Beruhigung);
				TrendBuffer.SetIsPaused(true);
				break;
			case Phase.Beruhigung:
				primaryButton.Enabled = false;
				secondaryButton.Enabled = false;
				primaryButton.Text = ResourceStrings.GetString(-2118650131);
				TrendBuffer.SetActiveItem(Phase.Prüfen);
				TrendBuffer.SetIsPaused(true);
				break;
			case Phase.Auffüllen:
				TrendBuffer.SetIsComplete(true);
				primaryButton.Enabled = false;
				secondaryButton.Enabled = false;
				HandleMeasurementStep(false);
				break;
			case Phase.Ablassen:
				TrendBuffer.SetIsComplete(true);
				TrendBuffer.SetActiveItem(Phase.Ende);
				statusLabel.Text = ResourceStrings.GetString(-2118650423);
				primaryButton.Text = ResourceStrings.GetString(-2118650503);
				break;
			case Phase.Ende:
				ShowRecordDetails();
				Validator.SelectedIndex = 7;
				break;
		}
	}

	// Page 7: a picture for the shown print page.
	private void OnImageClick(object sender, EventArgs e)
	{
		OpenFileDialog dialog = new OpenFileDialog();
		if (dialog.ShowDialog(this) == DialogResult.OK)
		{
			SetImage(dialog.FileName);
		}
	}

	// An empty path removes the picture when the record is saved.
	private void OnRemoveImageClick(object sender, EventArgs e)
	{
		SetImage(string.Empty);
	}

	private void SetImage(string path)
	{
		AlarmQueueField.GetCaptions()[AlarmQueueField.GetPageIndex() - 1] = PrintPageCaptionInput.Text;
		AlarmQueueField.GetImagePaths()[AlarmQueueField.GetPageIndex() - 1] = path;
		AlarmQueueField.GetChangedFlags()[AlarmQueueField.GetPageIndex() - 1] = true;
		ShowCurrentPage();
	}
}
