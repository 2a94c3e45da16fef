/*
 * Shows the stored record's results and its four print-area pages, writes edited inputs back into
 * that record, and loads, checks and saves the application settings. RecordField is the record
 * every handler works on. AlarmQueueField holds the shared page state (a 1-based page index, four
 * image paths and four captions) and the settings flags: logo changed, data path changed, phone
 * valid, text valid and page count valid. Longer tasks (export, delete, import, backup) are
 * wrapped in a FormRecord delegate and passed to RunJob after ShowStatus posts a message. The
 * caption typed for a page is written back to its slot before the page index changes or the record
 * is saved.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using C1.Win.C1List;
using C1.Win.C1List.ListBase;
using C1.C1Zip;

public sealed partial class MainForm : Form
{
	/// <summary>
	/// Fills the result panel from RecordField, then rebuilds the four print-area slots and shows
	/// page 1, so it must run after RecordField is set.
	/// </summary>
	private void ShowRecordDetails()
	{
		// Loss volume is hidden for TypeA, and for TypeD when its KindD mode is 0.
		if(RecordField.Kind == TestKind.TypeA || (RecordField.Kind == TestKind.TypeD && RecordField.KindDDetails.Mode == 0))
		{
			LossVolumeCaptionLabel.Visible = false;
			LossVolumeOutput.Visible = false;
		}
		else
		{
			LossVolumeCaptionLabel.Visible = true;
			LossVolumeOutput.Visible = true;
		}

		// For TypeD, duration and Value3 are shown only when SubType is 3.
		if(RecordField.Kind == TestKind.TypeD && RecordField.SubType != 3)
		{
			MeasuringDurationCaptionLabel.Visible = false;
			MeasuringDurationOutput.Visible = false;
			Value3CaptionLabel.Visible = false;
			Value3Output.Visible = false;
		}
		else
		{
			MeasuringDurationCaptionLabel.Visible = true;
			MeasuringDurationOutput.Visible = true;
			Value3CaptionLabel.Visible = true;
			Value3Output.Visible = true;
		}

		if(RecordField.Kind == TestKind.TypeD)
		{
			LossVolumeCaptionLabel.Text = ResourceStrings.GetString(-2118650306);
		}
		else
		{
			LossVolumeCaptionLabel.Text = ResourceStrings.GetString(-2118653139);
		}

		// Outside Narrow and Wide status, a value of -1000 or lower shows a placeholder text
		// instead of a number. For example, -1000 gives the placeholder and -999.5 is formatted.
		if((RecordField.Status == PaperSize.Narrow || RecordField.Status == PaperSize.Wide) == false)
		{
			if(RecordField.Value1 > -1000)
			{
				StartPressureOutput.Text = RecordField.Value1.ToString(ResourceStrings.GetString(-2118662749));
			}
			else
			{
				StartPressureOutput.Text = ResourceStrings.GetString(-2118662264);
			}

			if(RecordField.Value2 > -1000)
			{
				LastPressureOutput.Text = RecordField.Value2.ToString(ResourceStrings.GetString(-2118662749));
			}
			else
			{
				LastPressureOutput.Text = ResourceStrings.GetString(-2118662264);
			}

			if(RecordField.Value3 > -1000)
			{
				Value3Output.Text = RecordField.Value3.ToString(ResourceStrings.GetString(-2118662749));
			}
			else
			{
				Value3Output.Text = ResourceStrings.GetString(-2118662264);
			}

			if(RecordField.Value4 > -1000)
			{
				// TypeC with SubType 0, KindC mode 0 and Value4 exactly 1 shows a fixed text in
				// place of the number.
				if(RecordField.Kind == TestKind.TypeC && RecordField.SubType == 0 && RecordField.KindCDetails.Mode == 0 && RecordField.Value4 == 1)
				{
					LossVolumeOutput.Text = ResourceStrings.GetString(-2118653171);
				}
				else if(RecordField.Kind == TestKind.TypeD)
				{
					LossVolumeOutput.Text = RecordField.Value4.ToString(ResourceStrings.GetString(-2118649008));
				}
				else
				{
					// Kinds other than TypeD show Value4 and Value5 joined by a separator text,
					// each formatted with its own format string.
					LossVolumeOutput.Text = RecordField.Value4.ToString(ResourceStrings.GetString(-2118648972)) + ResourceStrings.GetString(-2118649030) + RecordField.Value5.ToString(ResourceStrings.GetString(-2118662749));
				}
			}
			else
			{
				LossVolumeOutput.Text = ResourceStrings.GetString(-2118662264);
			}
		}
		else
		{
			// With Narrow or Wide status, the -1000 check is skipped and every value is formatted
			// as it is.
			StartPressureOutput.Text = RecordField.Value1.ToString(ResourceStrings.GetString(-2118662749));
			LastPressureOutput.Text = RecordField.Value2.ToString(ResourceStrings.GetString(-2118662749));
			Value3Output.Text = RecordField.Value3.ToString(ResourceStrings.GetString(-2118662749));

			if(RecordField.Kind == TestKind.TypeC && RecordField.SubType == 0 && RecordField.KindCDetails.Mode == 0 && RecordField.Value4 == 1)
			{
				LossVolumeOutput.Text = ResourceStrings.GetString(-2118653171);
			}
			else if(RecordField.Kind == TestKind.TypeD)
			{
				LossVolumeOutput.Text = RecordField.Value4.ToString(ResourceStrings.GetString(-2118649008));
			}
			else
			{
				LossVolumeOutput.Text = RecordField.Value4.ToString(ResourceStrings.GetString(-2118648972)) + ResourceStrings.GetString(-2118649030) + RecordField.Value5.ToString(ResourceStrings.GetString(-2118662749));
			}
		}

		MeasuringDurationOutput.Text = AppUtilities.FormatMinutesSeconds(RecordField.Duration1);
		Duration2Output.Text = AppUtilities.FormatMinutesSeconds(RecordField.Duration2);
		RecordStatusLabel.Text = AppUtilities.GetStatusText(RecordField.Status);

		// A new record has no saved notes and can't be reported yet, so the note boxes are cleared
		// and the report button is disabled.
		if(AlarmQueueField.IsNewRecord())
		{
			ReportButton.Enabled = false;
			Note1Input.Text = string.Empty;
			Note2Input.Text = string.Empty;
		}
		else
		{
			ReportButton.Enabled = true;
			Note1Input.Text = RecordField.Note1;
			Note2Input.Text = RecordField.Note2;
		}

		// Print Area 초기화
		AlarmQueueField.SetPageIndex(1);

		// Print Area 값 설정 시작
		AlarmQueueField.SetFlags(null);
		// Each array is replaced with a fresh four-slot array, so a new record shows four empty
		// pages with no image and no caption.
		AlarmQueueField.SetFlags(new Boolean[4]);
		AlarmQueueField.SetImagePaths(null);
		AlarmQueueField.SetImagePaths(new String[] { string.Empty, string.Empty, string.Empty, string.Empty });
		AlarmQueueField.SetCaptions(null);
		AlarmQueueField.SetCaptions(new String[] { string.Empty, string.Empty, string.Empty, string.Empty });

		if(AlarmQueueField.IsNewRecord() == false)
		{
			// An enabled area's image path joins the application directory, the area's folder and
			// its file name with fixed resource texts. A disabled area keeps an empty path, which
			// ShowCurrentPage shows as no image.
			if(RecordField.PrintAreas[0].Enabled == true)
			{
				AlarmQueueField.GetImagePaths()[0] = AppUtilities.AppDirectory + ResourceStrings.GetString(-2118660670) + RecordField.PrintAreas[0].Folder + ResourceStrings.GetString(-2118660468) + RecordField.PrintAreas[0].FileName + ResourceStrings.GetString(-2118660412);
			}
			else
			{
				AlarmQueueField.GetImagePaths()[0] = string.Empty;
			}

			if(RecordField.PrintAreas[1].Enabled == true)
			{
				AlarmQueueField.GetImagePaths()[1] = AppUtilities.AppDirectory + ResourceStrings.GetString(-2118660670) + RecordField.PrintAreas[1].Folder + ResourceStrings.GetString(-2118660468) + RecordField.PrintAreas[1].FileName + ResourceStrings.GetString(-2118660412);
			}
			else
			{
				AlarmQueueField.GetImagePaths()[1] = string.Empty;
			}

			if(RecordField.PrintAreas[2].Enabled == true)
			{
				AlarmQueueField.GetImagePaths()[2] = AppUtilities.AppDirectory + ResourceStrings.GetString(-2118660670) + RecordField.PrintAreas[2].Folder + ResourceStrings.GetString(-2118660468) + RecordField.PrintAreas[2].FileName + ResourceStrings.GetString(-2118660412);
			}
			else
			{
				AlarmQueueField.GetImagePaths()[2] = string.Empty;
			}

			if(RecordField.PrintAreas[3].Enabled == true)
			{
				AlarmQueueField.GetImagePaths()[3] = AppUtilities.AppDirectory + ResourceStrings.GetString(-2118660670) + RecordField.PrintAreas[3].Folder + ResourceStrings.GetString(-2118660468) + RecordField.PrintAreas[3].FileName + ResourceStrings.GetString(-2118660412);
			}
			else
			{
				AlarmQueueField.GetImagePaths()[3] = string.Empty;
			}

			// Captions are copied for all four areas, whether or not they are enabled.
			AlarmQueueField.GetCaptions()[0] = RecordField.PrintAreas[0].Caption;
			AlarmQueueField.GetCaptions()[1] = RecordField.PrintAreas[1].Caption;
			AlarmQueueField.GetCaptions()[2] = RecordField.PrintAreas[2].Caption;
			AlarmQueueField.GetCaptions()[3] = RecordField.PrintAreas[3].Caption;
		}

		// The page index was set to 1 above, so this shows the first slot.
		ShowCurrentPage();
	}

	/// <summary>
	/// Raises the scan profile to Editing only when the current profile is lower, so a higher
	/// profile is kept. It then opens the editing tab that matches the record kind. A kind outside
	/// the four listed leaves the tab unchanged.
	/// </summary>
	private void OnEditRecordClick(Object Sender, EventArgs e)
	{
		if(TrendBuffer.GetProfile() < ScanProfile.Editing)
		{
			TrendBuffer.SetProfile(ScanProfile.Editing);
		}

		if(RecordField.Kind == TestKind.TypeA)
		{
			SelectTab(ScanProfile.TypeAPage);
			return;
		}

		if(RecordField.Kind == TestKind.TypeB)
		{
			SelectTab(ScanProfile.TypeBPage);
			return;
		}

		if(RecordField.Kind == TestKind.TypeC)
		{
			SelectTab(ScanProfile.TypeCPage);
			return;
		}

		if(RecordField.Kind == TestKind.TypeD)
		{
			SelectTab(ScanProfile.TypeDPage);
		}
	}

	/// <summary>
	/// Saves the notes and the current page caption into shared state, then runs the image export
	/// job in the background. The job receives the profile selector index and a reference to this
	/// form.
	/// </summary>
	private void OnSaveRecordClick(Object Sender, EventArgs e)
	{
		ImageExportJob job = new ImageExportJob();
		job.form = this;

		RecordField.Note1 = Note1Input.Text;
		RecordField.Note2 = Note2Input.Text;

		// Page index 1 to 4 maps to slot 0 to 3.
		AlarmQueueField.GetCaptions()[AlarmQueueField.GetPageIndex() - 1] = PrintPageCaptionInput.Text;

		if(AlarmQueueField.IsNewRecord() == false)
		{
			// A new record has its page fields copied when its run starts, so the copy here is
			// only for a stored record.
			CopyPageFields();
		}

		job.index = ProfileSelector.SelectedIndex;

		ShowStatus(ResourceStrings.GetString(-2118652931));

		FormRecord Cs = new FormRecord(job.ExportImages);
		RunJob(Cs);
	}

	// Pages 1-5 into the record: on Save for a stored record, at the start of its run for a new one.
	private void CopyPageFields()
	{
		// DateTime.Parse uses the current culture and throws on text it can't read. When that
		// happens, no later field is copied.
		RecordField.StartDate = DateTime.Parse(MeasurementDateInput.Text);
		RecordField.Detail1 = HeaderText1Input.Text;
		RecordField.Detail2 = HeaderText2Input.Text;
		RecordField.EndDate = DateTime.Parse(SecondaryDateInput.Text);
		RecordField.Detail3 = Description1Input.Text;
		RecordField.Detail4 = Description2Input.Text;
		RecordField.Detail5 = Description3Input.Text;
		RecordField.Detail6 = Description4Input.Text;
		RecordField.Detail7 = Remark1Input.Text;
		RecordField.Detail8 = Remark2Input.Text;
		RecordField.Detail9 = Remark3Input.Text;
		RecordField.Detail10 = Remark4Input.Text;

		// The selected profile index is used directly, so a selection must exist when this runs.
		RecordField.Profile = Categories[ProfileSelector.SelectedIndex].GetValue();

		if(RecordField.Kind == TestKind.TypeA || RecordField.Kind == TestKind.TypeB)
		{
			if(RecordField.Kind == TestKind.TypeA)
			{
				RecordField.Name = PressureTestNameInput.Text;

				RecordField.GeneralDetails.Text1 = PressureTestText1Input.Text;
				RecordField.GeneralDetails.Text2 = PressureTestText2Input.Text;
				RecordField.GeneralDetails.Text3 = PressureTestText3Input.Text;
				RecordField.GeneralDetails.Text4 = PressureTestText4Input.Text;
				RecordField.GeneralDetails.Scope = (ScopeKind)PressureTestScopeSelector.SelectedIndex;
				RecordField.GeneralDetails.Category = (CategoryKind)PressureTestCategorySelector.SelectedIndex;

				// An empty number box stores 0. Any other text is parsed with NumberStyles.None,
				// which accepts digits only. "12" works, but " 12", "-3" or "1,000" throw
				// FormatException.
				if(String.IsNullOrEmpty(PressureTestUserNumberInput.Text))
				{
					RecordField.Count = 0;
				}
				else
				{
					RecordField.Count = Int32.Parse(PressureTestUserNumberInput.Text, NumberStyles.None, CultureInfo.CurrentCulture);
				}

				if(String.IsNullOrEmpty(PressureTestNumber1Input.Text))
				{
					RecordField.GeneralDetails.Number1 = 0;
				}
				else
				{
					RecordField.GeneralDetails.Number1 = Int32.Parse(PressureTestNumber1Input.Text, NumberStyles.None, CultureInfo.CurrentCulture);
				}

				if(String.IsNullOrEmpty(PressureTestNumber2Input.Text))
				{
					RecordField.GeneralDetails.Number2 = 0;
				}
				else
				{
					RecordField.GeneralDetails.Number2 = Int32.Parse(PressureTestNumber2Input.Text, NumberStyles.None, CultureInfo.CurrentCulture);
				}

				RecordField.Remarks = PressureTestRemarksInput.Text;
				// The ratio accepts the current culture's decimal point, but no sign, spaces or
				// group separators.
				RecordField.KindADetails.Ratio = Double.Parse(PressureTestRatioInput.Text, NumberStyles.AllowDecimalPoint, CultureInfo.CurrentCulture);
			}
			else if(RecordField.Kind == TestKind.TypeB)
			{
				RecordField.Name = FlowTestNameInput.Text;

				RecordField.GeneralDetails.Text1 = FlowTestText1Input.Text;
				RecordField.GeneralDetails.Text2 = FlowTestText2Input.Text;
				RecordField.GeneralDetails.Text3 = FlowTestText3Input.Text;
				RecordField.GeneralDetails.Text4 = FlowTestText4Input.Text;
				RecordField.GeneralDetails.Scope = (ScopeKind)FlowTestScopeSelector.SelectedIndex;
				RecordField.GeneralDetails.Category = (CategoryKind)FlowTestCategorySelector.SelectedIndex;

				// Component and channel are overwritten only while their editable flags are set.
				// Otherwise the record keeps its earlier values.
				if(AlarmQueueField.IsComponentEditable())
				{
					RecordField.KindBDetails.Component = (ComponentType)FlowTestComponentSelector.SelectedIndex;
				}

				if(AlarmQueueField.IsChannelEditable())
				{
					RecordField.KindBDetails.Channel = (ChannelKind)FlowTestChannelSelector.SelectedIndex;
				}

				if(String.IsNullOrEmpty(FlowTestUserNumberInput.Text))
				{
					RecordField.Count = 0;
				}
				else
				{
					RecordField.Count = Int32.Parse(FlowTestUserNumberInput.Text, NumberStyles.None, CultureInfo.CurrentCulture);
				}

				if(String.IsNullOrEmpty(FlowTestNumber1Input.Text))
				{
					RecordField.GeneralDetails.Number1 = 0;
				}
				else
				{
					RecordField.GeneralDetails.Number1 = Int32.Parse(FlowTestNumber1Input.Text, NumberStyles.None, CultureInfo.CurrentCulture);
				}

				if(String.IsNullOrEmpty(FlowTestNumber2Input.Text))
				{
					RecordField.GeneralDetails.Number2 = 0;
				}
				else
				{
					RecordField.GeneralDetails.Number2 = Int32.Parse(FlowTestNumber2Input.Text, NumberStyles.None, CultureInfo.CurrentCulture);
				}

				RecordField.Remarks = FlowTestRemarksInput.Text;

				// Index 0 means Ja. Every other index, including -1 when nothing is selected,
				// means Nein.
				if(FlowTestToggleSelector.SelectedIndex == 0)
				{
					RecordField.Toggle = ToggleState.Ja;
				}
				else
				{
					RecordField.Toggle = ToggleState.Nein;
				}
			}
		}
		else if(RecordField.Kind == TestKind.TypeC)
		{
			RecordField.Name = TankNameInput.Text;

			RecordField.KindCDetails.Text1 = TankText1Input.Text;
			RecordField.KindCDetails.Text2 = TankText2Input.Text;

			if(String.IsNullOrEmpty(TankUserNumberInput.Text))
			{
				RecordField.Count = 0;
			}
			else
			{
				RecordField.Count = Int32.Parse(TankUserNumberInput.Text, NumberStyles.None, CultureInfo.CurrentCulture);
			}

			RecordField.Remarks = TankRemarksInput.Text;

			if(TankToggleSelector.SelectedIndex == 0)
			{
				RecordField.Toggle = ToggleState.Ja;
			}
			else
			{
				RecordField.Toggle = ToggleState.Nein;
			}
		}
		else if(RecordField.Kind == TestKind.TypeD)
		{
			RecordField.Name = PitNameInput.Text;

			RecordField.KindDDetails.Text1 = PitText1Input.Text;
			RecordField.KindDDetails.Text2 = PitText2Input.Text;
			RecordField.KindDDetails.Text3 = PitText3Input.Text;
			RecordField.KindDDetails.Text4 = PitText4Input.Text;
			RecordField.KindDDetails.Text5 = PitText5Input.Text;
			RecordField.KindDDetails.Text6 = PitText6Input.Text;

			if(String.IsNullOrEmpty(PitUserNumberInput.Text))
			{
				RecordField.Count = 0;
			}
			else
			{
				RecordField.Count = Int32.Parse(PitUserNumberInput.Text, NumberStyles.None, CultureInfo.CurrentCulture);
			}

			RecordField.Remarks = PitRemarksInput.Text;

			if(PitToggleSelector.SelectedIndex == 0)
			{
				RecordField.Toggle = ToggleState.Ja;
			}
			else
			{
				RecordField.Toggle = ToggleState.Nein;
			}
		}
	}

	/// <summary>
	/// Asks for confirmation with a different message for a new record and a stored one. Only Yes
	/// resets the form; No keeps every edit.
	/// </summary>
	private void OnCancelEditClick(Object Sender, EventArgs e)
	{
		DialogResult result = DialogResult.None;

		if(AlarmQueueField.IsNewRecord())
		{
			result = MessageBox.Show(this, ResourceStrings.GetString(-2118652967), ResourceStrings.GetString(-2118662622), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
		}
		else
		{
			result = MessageBox.Show(this, ResourceStrings.GetString(-2118662640), ResourceStrings.GetString(-2118662622), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
		}

		if(result == DialogResult.Yes)
		{
			ResetForm();
		}
	}

	/// <summary>
	/// Stores the typed caption in the current slot before moving on, so it isn't lost when
	/// ShowCurrentPage loads the next slot's caption. The next button is disabled on page 4, which
	/// keeps the index inside the four slots.
	/// </summary>
	private void OnNextPageClick(Object Sender, EventArgs e)
	{
		AlarmQueueField.GetCaptions()[AlarmQueueField.GetPageIndex() - 1] = PrintPageCaptionInput.Text;
		AlarmQueueField.SetPageIndex(AlarmQueueField.GetPageIndex() + 1);

		ShowCurrentPage();
	}

	/// <summary>
	/// Shows the slot for the current 1-based page index: its number label, its image and its
	/// caption. It then enables the previous button above page 1 and the next button below page 4.
	/// </summary>
	private void ShowCurrentPage()
	{
		Int32 slotIndex = AlarmQueueField.GetPageIndex() - 1;
		String imagePath = AlarmQueueField.GetImagePaths()[slotIndex];

		PrintPageIndexLabel.Text = ResourceStrings.GetString(-2118653396) + AlarmQueueField.GetPageIndex().ToString() + ResourceStrings.GetString(-2118653408);
		if(String.IsNullOrEmpty(imagePath) == false)
		{
			// If the image can't be loaded, no image is shown and the caption still loads.
			try
			{
				PrintPageImageBox.Image = AppUtilities.LoadBitmap(imagePath);
			}
			catch(Exception) { PrintPageImageBox.Image = null; }
		}
		else
		{
			PrintPageImageBox.Image = null;
		}

		PrintPageCaptionInput.Text = AlarmQueueField.GetCaptions()[slotIndex];

		if(AlarmQueueField.GetPageIndex() > 1)
		{
			PreviousPageButton.Enabled = true;
		}
		else
		{
			PreviousPageButton.Enabled = false;
		}

		if(AlarmQueueField.GetPageIndex() < 4)
		{
			NextPageButton.Enabled = true;
		}
		else
		{
			NextPageButton.Enabled = false;
		}
	}

	// 저장 목록 불러오기
	private void FillRecordList(Boolean a)
	{
		Int32 jp;
		// The selection is saved before the list is cleared, so it can be restored afterwards when
		// the argument is false.
		Int32 index = ((C1ListBase)ListControl).SelectedIndex;

		((C1ListBase)ListControl).ClearSelected();
		((C1ListBase)ListControl).ClearItems();

		List<Int64> ids = RecordCacheField.GetIds();
		// Each row joins six values with a separator text: Id, start date, last modified, type
		// label, subtype label and Detail3. This matches the six display columns autosized below.
		// Column 0 holds the Id, which SelectRecord parses back.
		for(jp = 0; jp < RecordCacheField.GetCount(); jp++)
		{
			((C1ListBase)ListControl).AddItem(RecordCacheField[ids[jp]].Id.ToString(CultureInfo.CurrentCulture) + ResourceStrings.GetString(-2118653419) +
											RecordCacheField[ids[jp]].StartDate.ToString(ResourceStrings.GetString(-2118662272)) + ResourceStrings.GetString(-2118653419) +
											RecordCacheField[ids[jp]].LastModified.ToString(ResourceStrings.GetString(-2118662272)) + ResourceStrings.GetString(-2118653419) +
											AppUtilities.GetTypeLabel(RecordCacheField[ids[jp]].Kind) + ResourceStrings.GetString(-2118653419) +
											AppUtilities.GetSubTypeLabel(RecordCacheField[ids[jp]].Kind, RecordCacheField[ids[jp]].SubType) + ResourceStrings.GetString(-2118653419) +
											RecordCacheField[ids[jp]].Detail3);
		}

		((C1ListBase)ListControl).Splits[0].DisplayColumns[0].AutoSize();
		((C1ListBase)ListControl).Splits[0].DisplayColumns[1].AutoSize();
		((C1ListBase)ListControl).Splits[0].DisplayColumns[2].AutoSize();
		((C1ListBase)ListControl).Splits[0].DisplayColumns[3].AutoSize();
		((C1ListBase)ListControl).Splits[0].DisplayColumns[4].AutoSize();
		((C1ListBase)ListControl).Splits[0].DisplayColumns[5].AutoSize();

		// When the argument is true, the list is left with no selection.
		if(a == false)
		{
			((C1ListBase)ListControl).SelectedIndex = index;
		}
	}

	/// <summary>
	/// Fills the list on the UI thread. Called from another thread, it waits in Invoke until
	/// FillRecordList has finished there.
	/// </summary>
	private void RefreshRecordList(Boolean a)
	{
		if(this.InvokeRequired)
		{
			this.Invoke(new UiAction(() => FillRecordList(a)));
			return;
		}

		FillRecordList(a);
	}

	/// <summary>
	/// Sets RecordField from the list selection and asks for confirmation. It then deletes by Id in
	/// a background job and clears RecordField once the delete succeeds.
	/// </summary>
	private void OnDeleteRecordClick(Object Sender, EventArgs e)
	{
		if(SelectRecord())
		{
			DialogResult result = MessageBox.Show(this, ResourceStrings.GetString(-2118653201), ResourceStrings.GetString(-2118663514), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if(result == DialogResult.Yes)
			{
				ShowStatus(ResourceStrings.GetString(-2118653269));

				FormRecord Cs = new FormRecord(() =>
				{
					// If the delete fails, RecordField stays set. The failure message is painted
					// through DoEvents and stays visible for 4000 ms, which is 4 seconds.
					if(RecordCacheField.Delete(RecordField.Id) == false)
					{
						ShowStatus(ResourceStrings.GetString(-2118691810));
						Application.DoEvents();
						Thread.Sleep(4000);
						return;
					}

					RecordField = null;
				});
				RunJob(Cs);
			}
		}
	}

	/// <summary>
	/// Clears the current record and the live reading, leaves editing mode, resets the sample timer
	/// and returns to the main profile and tab.
	/// </summary>
	private void OnNewRecordClick(Object Sender, EventArgs e)
	{
		RecordField = null;
		LivePressureLabel.Text = string.Empty;
		TrendBuffer.SetEditing(false);
		SampleTimerField.Reset();
		TrendBuffer.SetProfile(ScanProfile.Main);
		SelectTab(ScanProfile.Main);
	}

	/// <summary>
	/// Reads column 0 of the selected row, parses it as an Int64 Id and looks that Id up in the
	/// record cache. With no selection (index -1), RecordField is cleared and false is returned.
	/// </summary>
	private Boolean SelectRecord()
	{
		if(((C1ListBase)ListControl).SelectedIndex != -1)
		{
			RecordField = RecordCacheField[Int64.Parse((String)((C1ListBase)ListControl).Columns[0].CellValue(((C1ListBase)ListControl).SelectedIndex), CultureInfo.CurrentCulture)];
			return true;
		}
		else
		{
			RecordField = null;
			return false;
		}
	}

	private void LoadSettings()
	{
		// All validity flags start as true and all change flags as false, with empty pending
		// paths. A later save then only sees changes made after this load.
		AlarmQueueField.SetPhoneValid(true);
		AlarmQueueField.SetDataPathChanged(false);
		AlarmQueueField.SetLogoChanged(false);
		AlarmQueueField.SetTextValid(true);
		AlarmQueueField.SetPageCountValid(true);
		AlarmQueueField.SetLogoPath(string.Empty);
		AlarmQueueField.SetDataPath(string.Empty);

		Line1Input.Text = SettingsStoreField.GetLine1();
		Line2Input.Text = SettingsStoreField.GetLine2();
		PhoneInput.Text = SettingsStoreField.GetPhone();
		Line3Input.Text = SettingsStoreField.GetLine3();
		Line4Input.Text = SettingsStoreField.GetLine4();
		// The stored header and footer kinds are used as selector indexes, so enum values and list
		// positions must stay in the same order.
		HeaderKindSelector.SelectedIndex = (Int32)SettingsStoreField.GetHeaderKind();

		if(SettingsStoreField.GetHeaderKind() == Header.Image)
		{
			// If the logo can't be loaded, the error is ignored and the picture box keeps its
			// earlier image.
			try
			{
				LogoImageBox.Image = AppUtilities.LoadBitmap(AppUtilities.AppDirectory + ResourceStrings.GetString(-2118663304) + SettingsStoreField.GetLogoFile());
			}
			catch(Exception) { }
		}

		// The page count is written with invariant culture.
		PageCountInput.Text = SettingsStoreField.GetPageCount().ToString(CultureInfo.InvariantCulture);
		FooterTextInput.Text = SettingsStoreField.GetFooterText();
		FooterKindSelector.SelectedIndex = (Int32)SettingsStoreField.GetFooterKind();

		// ExtraOption true maps to index 1, and false to index 0.
		if(SettingsStoreField.GetExtraOption())
		{
			ExtraOptionSelector.SelectedIndex = 1;
		}
		else
		{
			ExtraOptionSelector.SelectedIndex = 0;
		}

		SelectorBox10.SelectedIndex = -1;
	}

	private void OnSaveSettingsClick(Object Sender, EventArgs e)
	{
		// If ValidateInputs returns false, nothing is written and the settings tab stays open.
		if(ValidateInputs() == false)
		{
			return;
		}

		SettingsStoreField.SetLine1(Line1Input.Text);
		SettingsStoreField.SetLine2(Line2Input.Text);
		SettingsStoreField.SetPhone(PhoneInput.Text);
		SettingsStoreField.SetLine3(Line3Input.Text);
		SettingsStoreField.SetLine4(Line4Input.Text);

		// The header kind and the logo file are updated only when the logo-changed flag is set.
		// OnHeaderKindChanged sets this flag when the selected kind no longer matches whether a
		// logo file is stored, and OnBrowseLogoClick when a new logo is chosen.
		if(AlarmQueueField.IsLogoChanged())
		{
			SettingsStoreField.SetHeaderKind((Header)HeaderKindSelector.SelectedIndex);

			// The stored logo file is deleted first. The chosen file is then copied into the logo
			// folder under its own file name, overwriting any file there. Its size is read back
			// from the copy.
			if(SettingsStoreField.GetHeaderKind() == Header.Image)
			{
				String folder = AppUtilities.AppDirectory + ResourceStrings.GetString(-2118663304);
				if(File.Exists(folder + SettingsStoreField.GetLogoFile()))
				{
					File.Delete(folder + SettingsStoreField.GetLogoFile());
				}

				String fileName = Path.GetFileName(AlarmQueueField.GetLogoPath());
				File.Copy(AlarmQueueField.GetLogoPath(), folder + fileName, true);
				SettingsStoreField.SetLogoFile(Path.GetFileName(AlarmQueueField.GetLogoPath()));

				Image logo = AppUtilities.LoadBitmap(AppUtilities.AppDirectory + ResourceStrings.GetString(-2118663304) + SettingsStoreField.GetLogoFile());
				LogoImageBox.Image = logo;
				SettingsStoreField.SetLogoWidth(LogoImageBox.Image.Width);
				SettingsStoreField.SetLogoHeight(LogoImageBox.Image.Height);
			}
			else
			{
				// For any non-image header, the logo file is deleted and its stored name, width
				// and height are cleared.
				String logoPath = AppUtilities.AppDirectory + ResourceStrings.GetString(-2118663304) + SettingsStoreField.GetLogoFile();
				LogoImageBox.Image = null;
				if(File.Exists(logoPath))
				{
					File.Delete(logoPath);
				}

				SettingsStoreField.SetLogoFile(string.Empty);
				SettingsStoreField.SetLogoWidth(0);
				SettingsStoreField.SetLogoHeight(0);
			}
		}

		// Int32.Parse here uses the default integer style. That is looser than the
		// NumberStyles.None check in OnPageCountTextChanged and also accepts spaces or a sign.
		SettingsStoreField.SetPageCount(Int32.Parse(PageCountInput.Text));
		SettingsStoreField.SetFooterText(FooterTextInput.Text);
		SettingsStoreField.SetFooterKind((Footer)FooterKindSelector.SelectedIndex);

		if(ExtraOptionSelector.SelectedIndex == 0)
		{
			SettingsStoreField.SetExtraOption(false);
		}
		else
		{
			SettingsStoreField.SetExtraOption(true);
		}

		// The pending data path is stored only when its change flag is set.
		if(AlarmQueueField.IsDataPathChanged())
		{
			SettingsStoreField.SetDataPath(AlarmQueueField.GetDataPath());
		}

		SettingsStoreField.Save();
		SelectTab(ScanProfile.Main);
	}

	/// <summary>
	/// On Yes, the edits are thrown away. A changed data path causes the session to reopen the
	/// stored path, which is the one in effect before editing, and LoadSettings restores the inputs
	/// and resets every flag.
	/// </summary>
	private void OnCancelSettingsClick(Object Sender, EventArgs e)
	{
		DialogResult result = MessageBox.Show(this, ResourceStrings.GetString(-2118662640), ResourceStrings.GetString(-2118662622), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
		if(result == DialogResult.Yes)
		{
			TrendBuffer.SetProfile(ScanProfile.Main);

			if(AlarmQueueField.IsDataPathChanged())
			{
				SessionHandleField.Open(SettingsStoreField.GetDataPath());
			}

			SelectTab(ScanProfile.Main);
			LoadSettings();
		}
	}

	/// <summary>
	/// Accepts a logo of at most 230 by 70 pixels. For example, 240 by 60 is rejected because its
	/// width is over 230. A rejected, cancelled or missing file leaves the pending path and the
	/// change flag as they were.
	/// </summary>
	private void OnBrowseLogoClick(Object Sender, EventArgs e)
	{
		Image logo = null;

		OpenFileDialog dialog = new OpenFileDialog();
		dialog.Multiselect = false;
		dialog.InitialDirectory = ResourceStrings.GetString(-2118653052);
		dialog.Title = ResourceStrings.GetString(-2118653308);
		dialog.Filter = ResourceStrings.GetString(-2118653583);

		if(dialog.ShowDialog(this) == DialogResult.OK)
		{
			String fileName = dialog.FileName;
			if(String.IsNullOrEmpty(fileName) == false)
			{
				if(File.Exists(fileName))
				{
					logo = AppUtilities.LoadBitmap(fileName);
				}
			}

			if(logo != null)
			{
				if(logo.Width > 230 || logo.Height > 70)
				{
					MessageBox.Show(this, ResourceStrings.GetString(-2118653659), ResourceStrings.GetString(-2118662622), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				AlarmQueueField.SetLogoPath(fileName);
				// A new logo is a change even when one is already stored.
				AlarmQueueField.SetLogoChanged(true);
				LogoImageBox.Image = logo;
			}
		}
	}

	/// <summary>
	/// The dialog result isn't checked. A cancelled dialog leaves FileName empty, so no job starts.
	/// </summary>
	private void OnImportClick(Object Sender, EventArgs e)
	{
		FileLoadJob job = new FileLoadJob();
		job.form = this;

		OpenFileDialog dialog = new OpenFileDialog();
		dialog.Multiselect = false;
		dialog.InitialDirectory = ResourceStrings.GetString(-2118653052);
		dialog.Title = ResourceStrings.GetString(-2118653478);
		dialog.Filter = ResourceStrings.GetString(-2118653499);
		dialog.ShowDialog(this);

		job.filePath = dialog.FileName;
		if(String.IsNullOrEmpty(job.filePath) == false)
		{
			if(File.Exists(job.filePath))
			{
				ShowStatus(ResourceStrings.GetString(-2118653533));

				FormRecord Cs = new FormRecord(job.LoadFile);
				RunJob(Cs);
			}
		}
	}

	/// <summary>
	/// Adds up the sizes of one application folder, one application file and two folders under the
	/// user's documents folder, and shows the total in megabytes, rounded up. For example,
	/// 5,500,000 bytes / 1024 / 1024 = 5.25, which shows as 6. After the user picks a folder it
	/// must exist and be writable, and only then does the archive job run.
	/// </summary>
	private void OnBackupClick(Object Sender, EventArgs e)
	{
		BackupRequest request = new BackupRequest();
		request.form = this;
		request.size = AppUtilities.GetFolderSize(AppUtilities.AppDirectory + ResourceStrings.GetString(-2118653839)) +
						AppUtilities.GetFileLength(AppUtilities.AppDirectory + ResourceStrings.GetString(-2118663337)) +
						AppUtilities.GetDirectorySize(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + ResourceStrings.GetString(-2118663368)) +
						AppUtilities.GetDirectorySize(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + ResourceStrings.GetString(-2118663405));

		MessageBox.Show(this, ResourceStrings.GetString(-2118653850) + Math.Ceiling(request.size / 1024d / 1024d).ToString() + ResourceStrings.GetString(-2118653885), ResourceStrings.GetString(-2118653912), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

		FolderBrowserDialog dialog = new FolderBrowserDialog();
		dialog.RootFolder = Environment.SpecialFolder.MyComputer;
		dialog.Description = ResourceStrings.GetString(-2118653934);
		dialog.ShowNewFolderButton = false;

		if(dialog.ShowDialog(this) == DialogResult.OK)
		{
			ZipBackupJob job = new ZipBackupJob();
			job.request = request;
			job.folder = dialog.SelectedPath;

			if(String.IsNullOrEmpty(job.folder) == false && Directory.Exists(job.folder))
			{
				if(AppUtilities.HasWriteAccess(job.folder) == false)
				{
					MessageBox.Show(this, ResourceStrings.GetString(-2118653723), ResourceStrings.GetString(-2118662622), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				ShowStatus(ResourceStrings.GetString(-2118653790));

				FormRecord Cs = new FormRecord(job.CreateArchive);
				RunJob(Cs);
			}
		}
	}

	/// <summary>
	/// Adds each file to the zip with the given path-level count, skipping any path that contains a
	/// fixed resource text. When asked, it shows progress as the current file number against the
	/// total.
	/// </summary>
	private void AddFilesToArchive(ref C1ZipFile zip, String[] files, Int32 pathLevels, Boolean showProgress, String title)
	{
		for(Int32 count = files.Length, j = 0; j < count; j++)
		{
			if(showProgress)
			{
				ShowStatus(ResourceStrings.GetString(-2118653821) + title + ResourceStrings.GetString(-2118652046) + (j + 1) + ResourceStrings.GetString(-2118652053) + count + ResourceStrings.GetString(-2118659838));
			}

			if(files[j].Contains(ResourceStrings.GetString(-2118652065)) == false)
			{
				try
				{
					zip.Entries.Add(files[j], pathLevels);
					// DoEvents after each entry lets the window repaint and show the progress text
					// during a long archive.
					Application.DoEvents();
				}
				catch(Exception ex)
				{
					// A failure is rethrown as a plain Exception that keeps only the message, so
					// callers see neither the original type nor the original stack trace.
					throw new Exception(ex.Message);
				}
			}
		}
	}

	/// <summary>
	/// Index 0 enables the logo picker, and any other index disables it. Choosing index 0 while a
	/// logo is stored clears the change flag, which also drops a logo browsed earlier in the same
	/// edit.
	/// </summary>
	private void OnHeaderKindChanged(Object Sender, EventArgs e)
	{
		if(HeaderKindSelector.SelectedIndex == 0)
		{
			if(String.IsNullOrEmpty(SettingsStoreField.GetLogoFile()))
			{
				AlarmQueueField.SetLogoChanged(true);
			}
			else
			{
				AlarmQueueField.SetLogoChanged(false);
			}

			LogoImageBox.Enabled = true;
			BrowseLogoButton.Enabled = true;
		}
		else
		{
			if(String.IsNullOrEmpty(SettingsStoreField.GetLogoFile()))
			{
				AlarmQueueField.SetLogoChanged(false);
			}
			else
			{
				AlarmQueueField.SetLogoChanged(true);
			}

			LogoImageBox.Enabled = false;
			BrowseLogoButton.Enabled = false;
		}
	}

	// 텍스트박스 체크
	private void OnPhoneTextChanged(Object Sender, EventArgs e)
	{
		// All occurrences of ConfigValue are removed first, then the rest is checked. Empty text
		// counts as valid, and only digits are allowed. "0301" is valid, while "030-1" turns red
		// and marks the phone invalid.
		PhoneInput.Text = PhoneInput.Text.Replace(AppUtilities.ConfigValue, string.Empty);

		if(String.IsNullOrEmpty(PhoneInput.Text))
		{
			PhoneInput.ForeColor = SystemColors.ControlText;
			AlarmQueueField.SetPhoneValid(true);
		}
		else
		{
			if(AppUtilities.IsAllDigits(PhoneInput.Text))
			{
				PhoneInput.ForeColor = SystemColors.ControlText;
				AlarmQueueField.SetPhoneValid(true);
			}
			else
			{
				PhoneInput.ForeColor = Color.Red;
				AlarmQueueField.SetPhoneValid(false);
			};
		};
	}

	// 텍스트박스 체크
	private void OnPageCountTextChanged(Object Sender, EventArgs e)
	{
		// Valid only for digits parsed with NumberStyles.None to a non-zero value. "12" is valid,
		// while "", "0", "-1", " 3" and values above Int32.MaxValue turn red and clear the valid
		// flag.
		Int32 pageCount = 0;

		if(Int32.TryParse(PageCountInput.Text, NumberStyles.None, CultureInfo.CurrentCulture, out pageCount))
		{
			if(pageCount != 0)
			{
				PageCountInput.ForeColor = SystemColors.ControlText;
				AlarmQueueField.SetPageCountValid(true);
			}
			else
			{
				PageCountInput.ForeColor = Color.Red;
				AlarmQueueField.SetPageCountValid(false);
			};
		}
		else
		{
			PageCountInput.ForeColor = Color.Red;
			AlarmQueueField.SetPageCountValid(false);
		};
	}
};
