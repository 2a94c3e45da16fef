using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Controls of the main form. Captions name only the value a control holds; every text the code
/// sets at run time starts empty.
/// </summary>
public sealed partial class MainForm
{
	private IContainer Components;
	private TabControl Validator;
	private Panel PressureTestPanel, TankPanel, PitPanel, DetailsPanel, FlowTestPanel, SettingsPanel, RecordDataPanel;
	private TextBox CalmingInput, TestInput;
	private TextBox Remark1Input, Remark2Input, Remark3Input, Remark4Input, Description1Input, Description2Input, Description3Input, Description4Input, HeaderText1Input, HeaderText2Input, TankNameInput, TankText1Input, TankText2Input, TankUserNumberInput, TankRemarksInput, TankPipeLengthInput, TankDiameterOrLengthInput, TankWidthInput, TankBottomDiameterInput, TankBottomLowerDiameterInput, TankBottomDepthInput, TankPipeDiameterInput, TankCoatingMassOutput, TankPipeMassOutput, TankTotalMassOutput, TankWaterSurfaceAreaOutput, TankFloorAreaOutput, TankWallAreaOutput, TankBottomAreaOutput, TankTotalAreaOutput, StartPressureOutput, LastPressureOutput, MeasuringDurationOutput, Duration2Output, Value3Output, LossVolumeOutput, Note1Input, Note2Input, TankFillHeightInput, PhoneInput, Line1Input, Line2Input, Line3Input, Line4Input, FooterTextInput, PageCountInput, PressureTestUserNumberInput, PressureTestText4Input, PressureTestNameInput, PressureTestText1Input, PressureTestText2Input, PressureTestText3Input, PressureTestNumber1Input, PressureTestNumber2Input, PressureTestRemarksInput, PressureTestRatioInput, PitVolumeLimitOutput, PitWaterSurfaceAreaOutput, PitTestDurationOutput, PitNameInput, PitText1Input, PitText2Input, PitText4Input, PitUserNumberInput, PitText3Input, PitText5Input, PitRemarksInput, PitText6Input, TankHeightInput, PrintPageCaptionInput, FlowTestUserNumberInput, FlowTestText4Input, FlowTestNameInput, FlowTestText1Input, FlowTestText2Input, FlowTestText3Input, FlowTestNumber1Input, FlowTestNumber2Input, FlowTestRemarksInput, PitSurfaceAreaOutput;
	private MaskedTextBox MeasurementDateInput, SecondaryDateInput;
	private ComboBox ProfileSelector, TankShapeSelector, TankCoatingMaterialSelector, TankPipeMaterialSelector, TankBottomKindSelector, TankToggleSelector, SelectorBox10, PressureTestCategorySelector, PressureTestScopeSelector, HeaderKindSelector, FooterKindSelector, PitToggleSelector, FlowTestCategorySelector, FlowTestScopeSelector, FlowTestComponentSelector, FlowTestChannelSelector, FlowTestToggleSelector, ExtraOptionSelector, KindSelector, SubTypeSelector;
	private Label VerdictLabel, FlowIndicatorLabel, CaptionLabel72, CurrentValueLabel, CalmingTimeLeftLabel, TestTimeLeftLabel, ResultCaptionLabel, CaptionLabel82, LastPressureLabel, ResultValueLabel, LimitValueLabel, MeasuringDurationCaptionLabel, Value3CaptionLabel, LossVolumeCaptionLabel, RecordStatusLabel, LivePressureLabel, PrintPageIndexLabel;
	private Label statusLabel, valueLabel, PrimaryStatusLabel, SecondaryStatusLabel, JobLabel;
	private Button ReportButton, BrowseLogoButton, NextPageButton, PreviousPageButton;
	private BorderButton primaryButton, secondaryButton;
	private PictureBox LogoImageBox, PrintPageImageBox;
	private C1.Win.C1Chart.C1Chart chart;
	private C1.Win.C1List.C1List ListControl;
	private ProgressGauge BusyGauge;

	// Row of the page being laid out.
	private int row;

	private void InitializeComponent()
	{
		Components = new Container();
		Validator = new TabControl();
		Validator.Name = "Validator";
		Validator.Dock = DockStyle.Fill;
		// Every page change goes through a handler, so the tab headers are hidden.
		Validator.Appearance = TabAppearance.FlatButtons;
		Validator.SizeMode = TabSizeMode.Fixed;
		Validator.ItemSize = new Size(0, 1);
		TabPage[] pages = new TabPage[10];
		for (int i = 0; i < pages.Length; i++)
		{
			pages[i] = new TabPage();
			pages[i].Name = "Page" + i;
			Validator.TabPages.Add(pages[i]);
		}

		// 0: main page, live pressure and device status, new record.
		row = 0;
		LivePressureLabel = Row(pages[0], "Pressure", new Label(), "LivePressureLabel");
		LivePressureLabel.Font = new Font(Font.FontFamily, 24F);
		LivePressureLabel.Height = 40;
		row++;
		PrimaryStatusLabel = Row(pages[0], "Status", new Label(), "PrimaryStatusLabel");
		SecondaryStatusLabel = Row(pages[0], "State", new Label(), "SecondaryStatusLabel");
		object[] kinds = new object[4];
		for (int i = 0; i < kinds.Length; i++)
		{
			kinds[i] = AppUtilities.GetTypeLabel((TestKind)i);
		}
		KindSelector = Row(pages[0], "Kind", Combo(kinds), "KindSelector");
		KindSelector.SelectedIndex = 0;
		SubTypeSelector = Row(pages[0], "SubType", Combo(Enum.GetNames(typeof(ScaleMode))), "SubTypeSelector");
		SubTypeSelector.SelectedIndex = 0;
		Action(pages[0], "CreateButton", "Create", 0, OnCreateRecordClick);
		Action(pages[0], "RecordsButton", "Records", 1, OnRecordsClick);
		Action(pages[0], "SettingsButton", "Settings", 2, OnSettingsClick);

		// 1: TypeA input.
		PressureTestPanel = Scroller(pages[1], "PressureTestPanel");
		PressureTestNameInput = Row(PressureTestPanel, "Name", new TextBox(), "PressureTestNameInput");
		PressureTestText1Input = Row(PressureTestPanel, "Text1", new TextBox(), "PressureTestText1Input");
		PressureTestText2Input = Row(PressureTestPanel, "Text2", new TextBox(), "PressureTestText2Input");
		PressureTestText3Input = Row(PressureTestPanel, "Text3", new TextBox(), "PressureTestText3Input");
		PressureTestText4Input = Row(PressureTestPanel, "Text4", new TextBox(), "PressureTestText4Input");
		PressureTestScopeSelector = Row(PressureTestPanel, "Scope", Combo(Enum.GetNames(typeof(ScopeKind))), "PressureTestScopeSelector");
		PressureTestCategorySelector = Row(PressureTestPanel, "Category", Combo(Enum.GetNames(typeof(CategoryKind))), "PressureTestCategorySelector");
		PressureTestUserNumberInput = Row(PressureTestPanel, "Count", new TextBox(), "PressureTestUserNumberInput");
		PressureTestNumber1Input = Row(PressureTestPanel, "Number1", new TextBox(), "PressureTestNumber1Input");
		PressureTestNumber2Input = Row(PressureTestPanel, "Number2", new TextBox(), "PressureTestNumber2Input");
		PressureTestRemarksInput = Row(PressureTestPanel, "Remarks", new TextBox(), "PressureTestRemarksInput");
		PressureTestRatioInput = Row(PressureTestPanel, "Ratio", new TextBox(), "PressureTestRatioInput");
		// The pressure test's own values: its test pressure (the fill target is 1.1 times it) and
		// the allowed drop.
		Number(Row(PressureTestPanel, "TestPressure", new TextBox(), "TestPressure"), v => RecordField.KindADetails.TestPressure = v, null, null);
		Number(Row(PressureTestPanel, "AllowedDrop", new TextBox(), "AllowedDrop"), v => RecordField.KindADetails.AllowedDrop = v, null, null);
		Action(PressureTestPanel, "PressureTestCancelButton", "Cancel", 0, OnCancelEditClick);
		Action(PressureTestPanel, "PressureTestNextButton", "Next", 1, OnTypePageNextClick);

		// 2: TypeB input.
		FlowTestPanel = Scroller(pages[2], "FlowTestPanel");
		FlowTestNameInput = Row(FlowTestPanel, "Name", new TextBox(), "FlowTestNameInput");
		FlowTestText1Input = Row(FlowTestPanel, "Text1", new TextBox(), "FlowTestText1Input");
		FlowTestText2Input = Row(FlowTestPanel, "Text2", new TextBox(), "FlowTestText2Input");
		FlowTestText3Input = Row(FlowTestPanel, "Text3", new TextBox(), "FlowTestText3Input");
		FlowTestText4Input = Row(FlowTestPanel, "Text4", new TextBox(), "FlowTestText4Input");
		FlowTestScopeSelector = Row(FlowTestPanel, "Scope", Combo(Enum.GetNames(typeof(ScopeKind))), "FlowTestScopeSelector");
		FlowTestCategorySelector = Row(FlowTestPanel, "Category", Combo(Enum.GetNames(typeof(CategoryKind))), "FlowTestCategorySelector");
		FlowTestComponentSelector = Row(FlowTestPanel, "Component", Combo(Values(typeof(ComponentType), 2)), "FlowTestComponentSelector");
		FlowTestChannelSelector = Row(FlowTestPanel, "Channel", Combo(Enum.GetNames(typeof(ChannelKind))), "FlowTestChannelSelector");
		FlowTestUserNumberInput = Row(FlowTestPanel, "Count", new TextBox(), "FlowTestUserNumberInput");
		FlowTestNumber1Input = Row(FlowTestPanel, "Number1", new TextBox(), "FlowTestNumber1Input");
		FlowTestNumber2Input = Row(FlowTestPanel, "Number2", new TextBox(), "FlowTestNumber2Input");
		FlowTestRemarksInput = Row(FlowTestPanel, "Remarks", new TextBox(), "FlowTestRemarksInput");
		FlowTestToggleSelector = Row(FlowTestPanel, "Toggle", Combo(nameof(ToggleState.Ja), nameof(ToggleState.Nein)), "FlowTestToggleSelector");
		// The flow test's two volumes.
		Number(Row(FlowTestPanel, "MainVolume", new TextBox(), "MainVolume"), TrendBuffer.SetThreshold, AlarmQueueField.SetHasMainVolume, null);
		Number(Row(FlowTestPanel, "ExtraVolume", new TextBox(), "ExtraVolume"), TrendBuffer.SetTolerance, AlarmQueueField.SetHasExtraVolume, null);
		Action(FlowTestPanel, "FlowTestCancelButton", "Cancel", 0, OnCancelEditClick);
		Action(FlowTestPanel, "FlowTestNextButton", "Next", 1, OnTypePageNextClick);

		// 3: TypeC input and tank data.
		TankPanel = Scroller(pages[3], "TankPanel");
		TankNameInput = Row(TankPanel, "Name", new TextBox(), "TankNameInput");
		TankText1Input = Row(TankPanel, "Text1", new TextBox(), "TankText1Input");
		TankText2Input = Row(TankPanel, "Text2", new TextBox(), "TankText2Input");
		TankUserNumberInput = Row(TankPanel, "Count", new TextBox(), "TankUserNumberInput");
		TankRemarksInput = Row(TankPanel, "Remarks", new TextBox(), "TankRemarksInput");
		TankToggleSelector = Row(TankPanel, "Toggle", Combo(nameof(ToggleState.Ja), nameof(ToggleState.Nein)), "TankToggleSelector");
		TankCoatingMaterialSelector = Row(TankPanel, "CoatingMaterial", Combo(Enum.GetNames(typeof(ChannelKind))), "TankCoatingMaterialSelector");
		TankShapeSelector = Row(TankPanel, "Shape", Combo(nameof(ShapeKind.Zylinder), nameof(ShapeKind.Quader), nameof(ShapeKind.Gemischt)), "TankShapeSelector");
		TankDiameterOrLengthInput = Row(TankPanel, "Diameter / Length", new TextBox(), "TankDiameterOrLengthInput");
		TankWidthInput = Row(TankPanel, "Width", new TextBox(), "TankWidthInput");
		TankHeightInput = Row(TankPanel, "Height", new TextBox(), "TankHeightInput");
		TankFillHeightInput = Row(TankPanel, "FillHeight", new TextBox(), "TankFillHeightInput");
		TankBottomKindSelector = Row(TankPanel, "BottomKind", Combo(nameof(StateKind.Kegel), nameof(StateKind.ohne)), "TankBottomKindSelector");
		TankBottomDiameterInput = Row(TankPanel, "BottomDiameter", new TextBox(), "TankBottomDiameterInput");
		TankBottomLowerDiameterInput = Row(TankPanel, "BottomLowerDiameter", new TextBox(), "TankBottomLowerDiameterInput");
		TankBottomDepthInput = Row(TankPanel, "BottomDepth", new TextBox(), "TankBottomDepthInput");
		TankPipeMaterialSelector = Row(TankPanel, "PipeMaterial", Combo(Values(typeof(ComponentType), 2)), "TankPipeMaterialSelector");
		TankPipeDiameterInput = Row(TankPanel, "PipeDiameter", new TextBox(), "TankPipeDiameterInput");
		TankPipeLengthInput = Row(TankPanel, "PipeLength", new TextBox(), "TankPipeLengthInput");
		TankFloorAreaOutput = Row(TankPanel, "FloorArea", Output(), "TankFloorAreaOutput");
		TankWallAreaOutput = Row(TankPanel, "WallArea", Output(), "TankWallAreaOutput");
		TankBottomAreaOutput = Row(TankPanel, "BottomArea", Output(), "TankBottomAreaOutput");
		TankTotalAreaOutput = Row(TankPanel, "TotalArea", Output(), "TankTotalAreaOutput");
		TankWaterSurfaceAreaOutput = Row(TankPanel, "WaterSurfaceArea", Output(), "TankWaterSurfaceAreaOutput");
		TankCoatingMassOutput = Row(TankPanel, "CoatingMass", Output(), "TankCoatingMassOutput");
		TankPipeMassOutput = Row(TankPanel, "PipeMass", Output(), "TankPipeMassOutput");
		TankTotalMassOutput = Row(TankPanel, "TotalMass", Output(), "TankTotalMassOutput");
		Action(TankPanel, "TankCancelButton", "Cancel", 0, OnCancelEditClick);
		Action(TankPanel, "TankNextButton", "Next", 1, OnTypePageNextClick);

		// 4: TypeD input and test parameters.
		PitPanel = Scroller(pages[4], "PitPanel");
		PitNameInput = Row(PitPanel, "Name", new TextBox(), "PitNameInput");
		PitText1Input = Row(PitPanel, "Text1", new TextBox(), "PitText1Input");
		PitText2Input = Row(PitPanel, "Text2", new TextBox(), "PitText2Input");
		PitText3Input = Row(PitPanel, "Text3", new TextBox(), "PitText3Input");
		PitText4Input = Row(PitPanel, "Text4", new TextBox(), "PitText4Input");
		PitText5Input = Row(PitPanel, "Text5", new TextBox(), "PitText5Input");
		PitText6Input = Row(PitPanel, "Text6", new TextBox(), "PitText6Input");
		PitUserNumberInput = Row(PitPanel, "Count", new TextBox(), "PitUserNumberInput");
		PitRemarksInput = Row(PitPanel, "Remarks", new TextBox(), "PitRemarksInput");
		PitToggleSelector = Row(PitPanel, "Toggle", Combo(nameof(ToggleState.Ja), nameof(ToggleState.Nein)), "PitToggleSelector");
		// The test parameters: the mode, three sections (shape, length, width, diameter), then the
		// eight values of the Saugend subtype, each with its flag.
		object[] shapes = { nameof(ShapeKind.Runde), nameof(ShapeKind.Quader), nameof(ShapeKind.Gemischt) };
		Choice(Row(PitPanel, "Mode", Combo(Values(typeof(Direction), 2)), "Mode"), i => RecordField.KindDDetails.Mode = (Direction)i, null, CalculateAndShowResult);
		Choice(Row(PitPanel, "Shape1", Combo(shapes), "Shape1"), i => RecordField.KindDDetails.Shape1 = (ShapeKind)i, null, CalculateAndShowResult);
		Number(Row(PitPanel, "Length1", new TextBox(), "Length1"), v => RecordField.KindDDetails.Length1 = v, null, CalculateAndShowResult);
		Number(Row(PitPanel, "Width1", new TextBox(), "Width1"), v => RecordField.KindDDetails.Width1 = v, null, CalculateAndShowResult);
		Number(Row(PitPanel, "Diameter1", new TextBox(), "Diameter1"), v => RecordField.KindDDetails.Diameter1 = v, null, CalculateAndShowResult);
		Choice(Row(PitPanel, "Shape2", Combo(shapes), "Shape2"), i => RecordField.KindDDetails.Shape2 = (ShapeKind)i, null, CalculateAndShowResult);
		Number(Row(PitPanel, "Length2", new TextBox(), "Length2"), v => RecordField.KindDDetails.Length2 = v, null, CalculateAndShowResult);
		Number(Row(PitPanel, "Width2", new TextBox(), "Width2"), v => RecordField.KindDDetails.Width2 = v, null, CalculateAndShowResult);
		Number(Row(PitPanel, "Diameter2", new TextBox(), "Diameter2"), v => RecordField.KindDDetails.Diameter2 = v, null, CalculateAndShowResult);
		Choice(Row(PitPanel, "Shape3", Combo(shapes), "Shape3"), i => RecordField.KindDDetails.Shape3 = (ShapeKind)i, null, CalculateAndShowResult);
		Number(Row(PitPanel, "Length3", new TextBox(), "Length3"), v => RecordField.KindDDetails.Length3 = v, null, CalculateAndShowResult);
		Number(Row(PitPanel, "Width3", new TextBox(), "Width3"), v => RecordField.KindDDetails.Width3 = v, null, CalculateAndShowResult);
		Number(Row(PitPanel, "Diameter3", new TextBox(), "Diameter3"), v => RecordField.KindDDetails.Diameter3 = v, null, CalculateAndShowResult);
		Number(Row(PitPanel, "HoseDiameter", new TextBox(), "HoseDiameter"), v => RecordField.KindDDetails.HoseDiameter = v, AlarmQueueField.SetHasHoseDiameter, CalculateAndShowResult);
		Number(Row(PitPanel, "HoseLength", new TextBox(), "HoseLength"), v => RecordField.KindDDetails.HoseLength = v, AlarmQueueField.SetHasHoseLength, CalculateAndShowResult);
		Number(Row(PitPanel, "UpperDiameter", new TextBox(), "UpperDiameter"), v => RecordField.KindDDetails.UpperDiameter = v, AlarmQueueField.SetHasUpperDiameter, CalculateAndShowResult);
		Number(Row(PitPanel, "UpperHeight", new TextBox(), "UpperHeight"), v => RecordField.KindDDetails.UpperHeight = v, AlarmQueueField.SetHasUpperHeight, CalculateAndShowResult);
		Number(Row(PitPanel, "MiddleHeight", new TextBox(), "MiddleHeight"), v => RecordField.KindDDetails.MiddleHeight = v, AlarmQueueField.SetHasMiddleHeight, CalculateAndShowResult);
		Number(Row(PitPanel, "LowerDiameter", new TextBox(), "LowerDiameter"), v => RecordField.KindDDetails.LowerDiameter = v, AlarmQueueField.SetHasLowerDiameter, CalculateAndShowResult);
		Number(Row(PitPanel, "ConeHeight", new TextBox(), "ConeHeight"), v => RecordField.KindDDetails.ConeHeight = v, AlarmQueueField.SetHasConeHeight, CalculateAndShowResult);
		Number(Row(PitPanel, "BaseOffset", new TextBox(), "BaseOffset"), v => RecordField.KindDDetails.BaseOffset = (int)v, AlarmQueueField.SetHasBaseOffset, CalculateAndShowResult);
		PitVolumeLimitOutput = Row(PitPanel, "VolumeLimit", Output(), "PitVolumeLimitOutput");
		PitWaterSurfaceAreaOutput = Row(PitPanel, "WaterSurfaceArea", Output(), "PitWaterSurfaceAreaOutput");
		PitTestDurationOutput = Row(PitPanel, "TestDuration", Output(), "PitTestDurationOutput");
		PitSurfaceAreaOutput = Row(PitPanel, "SurfaceArea", Output(), "PitSurfaceAreaOutput");
		Action(PitPanel, "PitCancelButton", "Cancel", 0, OnCancelEditClick);
		Action(PitPanel, "PitNextButton", "Next", 1, OnTypePageNextClick);

		// 5: common record data.
		RecordDataPanel = Scroller(pages[5], "RecordDataPanel");
		MeasurementDateInput = Row(RecordDataPanel, "StartDate", new MaskedTextBox("00/00/0000"), "MeasurementDateInput");
		HeaderText1Input = Row(RecordDataPanel, "Detail1", new TextBox(), "HeaderText1Input");
		HeaderText2Input = Row(RecordDataPanel, "Detail2", new TextBox(), "HeaderText2Input");
		SecondaryDateInput = Row(RecordDataPanel, "EndDate", new MaskedTextBox("00/00/0000"), "SecondaryDateInput");
		Description1Input = Row(RecordDataPanel, "Detail3", new TextBox(), "Description1Input");
		Description2Input = Row(RecordDataPanel, "Detail4", new TextBox(), "Description2Input");
		Description3Input = Row(RecordDataPanel, "Detail5", new TextBox(), "Description3Input");
		Description4Input = Row(RecordDataPanel, "Detail6", new TextBox(), "Description4Input");
		Remark1Input = Row(RecordDataPanel, "Detail7", new TextBox(), "Remark1Input");
		Remark2Input = Row(RecordDataPanel, "Detail8", new TextBox(), "Remark2Input");
		Remark3Input = Row(RecordDataPanel, "Detail9", new TextBox(), "Remark3Input");
		Remark4Input = Row(RecordDataPanel, "Detail10", new TextBox(), "Remark4Input");
		ProfileSelector = Row(RecordDataPanel, "Profile", Combo(), "ProfileSelector");
		CalmingInput = Row(RecordDataPanel, "CalmingDuration", new TextBox(), "CalmingInput");
		TestInput = Row(RecordDataPanel, "TestDuration", new TextBox(), "TestInput");
		Action(RecordDataPanel, "RecordDataCancelButton", "Cancel", 0, OnCancelEditClick);
		Action(RecordDataPanel, "StartButton", "Start", 1, OnStartClick);

		// 6: measuring, the chart with the readings and the run's values beside it.
		chart = new C1.Win.C1Chart.C1Chart();
		chart.Name = "chart";
		chart.Dock = DockStyle.Fill;
		// Series 0 holds the readings, series 1 the labelled points; function 0 is the limit line.
		chart.ChartGroups.Group0.ChartData.SeriesList.Add(new C1.Win.C1Chart.ChartDataSeries());
		chart.ChartGroups.Group0.ChartData.SeriesList.Add(new C1.Win.C1Chart.ChartDataSeries());
		chart.ChartGroups.Group0.ChartData.SeriesList[1].LineVisible = false;
		chart.ChartGroups.Group0.ChartData.FunctionsList.Add(new C1.Win.C1Chart.YFunction());
		pages[6].Controls.Add(chart);
		Panel side = new Panel();
		side.Dock = DockStyle.Right;
		side.Width = 300;
		pages[6].Controls.Add(side);
		row = 0;
		CurrentValueLabel = Stack(side, new Label(), "CurrentValueLabel", 100);
		statusLabel = Stack(side, new Label(), "statusLabel", 24);
		valueLabel = Stack(side, new Label(), "valueLabel", 24);
		CaptionLabel72 = Stack(side, new Label(), "CaptionLabel72", 24);
		CalmingTimeLeftLabel = Stack(side, new Label(), "CalmingTimeLeftLabel", 24);
		ResultCaptionLabel = Stack(side, new Label(), "ResultCaptionLabel", 24);
		TestTimeLeftLabel = Stack(side, new Label(), "TestTimeLeftLabel", 24);
		CaptionLabel82 = Stack(side, new Label(), "CaptionLabel82", 24);
		LimitValueLabel = Stack(side, new Label(), "LimitValueLabel", 24);
		LastPressureLabel = Stack(side, new Label(), "LastPressureLabel", 24);
		ResultValueLabel = Stack(side, new Label(), "ResultValueLabel", 24);
		VerdictLabel = Stack(side, new Label(), "VerdictLabel", 24);
		FlowIndicatorLabel = Stack(side, new Label(), "FlowIndicatorLabel", 24);
		primaryButton = Stack(side, new BorderButton(), "primaryButton", 40);
		secondaryButton = Stack(side, new BorderButton(), "secondaryButton", 40);
		secondaryButton.Click += OnStartButtonClick;

		// 7: record details, print pages and saving.
		DetailsPanel = Scroller(pages[7], "DetailsPanel");
		StartPressureOutput = Row(DetailsPanel, "Value1", Output(), "StartPressureOutput");
		LastPressureOutput = Row(DetailsPanel, "Value2", Output(), "LastPressureOutput");
		Value3CaptionLabel = Named(new Label(), "Value3CaptionLabel", "Value3");
		Value3Output = Row(DetailsPanel, Value3CaptionLabel, Output(), "Value3Output");
		LossVolumeCaptionLabel = Named(new Label(), "LossVolumeCaptionLabel", null);
		LossVolumeOutput = Row(DetailsPanel, LossVolumeCaptionLabel, Output(), "LossVolumeOutput");
		MeasuringDurationCaptionLabel = Named(new Label(), "MeasuringDurationCaptionLabel", "Duration1");
		MeasuringDurationOutput = Row(DetailsPanel, MeasuringDurationCaptionLabel, Output(), "MeasuringDurationOutput");
		Duration2Output = Row(DetailsPanel, "Duration2", Output(), "Duration2Output");
		RecordStatusLabel = Row(DetailsPanel, "Paper", new Label(), "RecordStatusLabel");
		Note1Input = Row(DetailsPanel, "Note1", new TextBox(), "Note1Input");
		Note1Input.Multiline = true;
		Note2Input = Row(DetailsPanel, "Note2", new TextBox(), "Note2Input");
		Note2Input.Multiline = true;
		PrintPageIndexLabel = Row(DetailsPanel, "PageIndex", new Label(), "PrintPageIndexLabel");
		PrintPageImageBox = Row(DetailsPanel, "Image", new PictureBox(), "PrintPageImageBox");
		PrintPageImageBox.SizeMode = PictureBoxSizeMode.Zoom;
		PrintPageImageBox.BorderStyle = BorderStyle.FixedSingle;
		PrintPageImageBox.Height = 170;
		row += 5;
		PrintPageCaptionInput = Row(DetailsPanel, "Caption", new TextBox(), "PrintPageCaptionInput");
		PreviousPageButton = Action(DetailsPanel, "PreviousPageButton", "Previous", 0, OnPreviousPageClick);
		NextPageButton = Action(DetailsPanel, "NextPageButton", "Next", 1, OnNextPageClick);
		Action(DetailsPanel, "RemoveButton", "Remove", 2, OnRemoveImageClick);
		row++;
		ReportButton = Action(DetailsPanel, "ReportButton", "Report", 0, OnReportClick);
		Action(DetailsPanel, "EditButton", "Edit", 1, OnEditRecordClick);
		Action(DetailsPanel, "SaveButton", "Save", 2, OnSaveRecordClick);
		Action(DetailsPanel, "DetailsCancelButton", "Cancel", 3, OnCancelEditClick);

		// 8: record list.
		ListControl = new C1.Win.C1List.C1List();
		ListControl.Name = "ListControl";
		ListControl.Dock = DockStyle.Fill;
		// Id, StartDate, LastModified, kind, subtype, Detail3.
		ListControl.AddItemCols = 6;
		ListControl.DoubleClick += OnListDoubleClick;
		pages[8].Controls.Add(ListControl);
		Panel listButtons = new Panel();
		listButtons.Dock = DockStyle.Bottom;
		listButtons.Height = 42;
		pages[8].Controls.Add(listButtons);
		row = 0;
		Action(listButtons, "DeleteButton", "Delete", 0, OnDeleteRecordClick);
		Action(listButtons, "NewButton", "New", 1, OnNewRecordClick);

		// 9: settings.
		SettingsPanel = Scroller(pages[9], "SettingsPanel");
		Line1Input = Row(SettingsPanel, "Line1", new TextBox(), "Line1Input");
		Line2Input = Row(SettingsPanel, "Line2", new TextBox(), "Line2Input");
		PhoneInput = Row(SettingsPanel, "Phone", new TextBox(), "PhoneInput");
		PhoneInput.TextChanged += OnPhoneTextChanged;
		Line3Input = Row(SettingsPanel, "Line3", new TextBox(), "Line3Input");
		Line4Input = Row(SettingsPanel, "Line4", new TextBox(), "Line4Input");
		HeaderKindSelector = Row(SettingsPanel, "HeaderKind", Combo(Values(typeof(Header), 2)), "HeaderKindSelector");
		HeaderKindSelector.SelectedIndexChanged += OnHeaderKindChanged;
		LogoImageBox = Row(SettingsPanel, "LogoFile", new PictureBox(), "LogoImageBox");
		LogoImageBox.Size = new Size(230, 70);
		LogoImageBox.BorderStyle = BorderStyle.FixedSingle;
		row += 2;
		BrowseLogoButton = Action(SettingsPanel, "BrowseLogoButton", "Browse", 0, OnBrowseLogoClick);
		row++;
		PageCountInput = Row(SettingsPanel, "PageCount", new TextBox(), "PageCountInput");
		PageCountInput.TextChanged += OnPageCountTextChanged;
		FooterTextInput = Row(SettingsPanel, "FooterText", new TextBox(), "FooterTextInput");
		FooterKindSelector = Row(SettingsPanel, "FooterKind", Combo(Values(typeof(Footer), 1)), "FooterKindSelector");
		ExtraOptionSelector = Row(SettingsPanel, "ExtraOption", Combo(bool.FalseString, bool.TrueString), "ExtraOptionSelector");
		SelectorBox10 = Row(SettingsPanel, null, Combo(), "SelectorBox10");
		Action(SettingsPanel, "DataPathButton", "DataPath", 0, OnDataPathClick);
		Action(SettingsPanel, "ImportButton", "Import", 1, OnImportClick);
		Action(SettingsPanel, "BackupButton", "Backup", 2, OnBackupClick);
		row++;
		Action(SettingsPanel, "SaveSettingsButton", "Save", 0, OnSaveSettingsClick);
		Action(SettingsPanel, "CancelSettingsButton", "Cancel", 1, OnCancelSettingsClick);

		// Status line of the jobs, below the pages.
		Panel status = new Panel();
		status.Dock = DockStyle.Bottom;
		status.Height = 28;
		JobLabel = new Label();
		JobLabel.Name = "JobLabel";
		JobLabel.Dock = DockStyle.Fill;
		JobLabel.TextAlign = ContentAlignment.MiddleLeft;
		BusyGauge = new ProgressGauge();
		BusyGauge.Name = "BusyGauge";
		BusyGauge.Dock = DockStyle.Right;
		BusyGauge.Width = 28;
		BusyGauge.Visible = false;
		status.Controls.Add(JobLabel);
		status.Controls.Add(BusyGauge);

		WireInputs();
		Validator.SelectedIndexChanged += OnLayoutChanged;
		Resize += OnLayoutChanged;
		FormClosed += OnFormClosed;
		ClientSize = new Size(1024, 720);
		Name = "MainForm";
		Controls.Add(Validator);
		Controls.Add(status);
	}

	// One row of a page: the caption at the left (a text or a label of its own), the control beside it.
	private T Row<T>(Control page, object caption, T control, string name) where T : Control
	{
		Label label = caption as Label ?? Named(new Label(), string.Empty, (string)caption);
		label.SetBounds(8, 11 + row * 30, 150, 20);
		control.Name = name;
		control.SetBounds(160, 8 + row * 30, 300, control.Height);
		page.Controls.Add(label);
		page.Controls.Add(control);
		row++;
		return control;
	}

	// One control of a column without caption.
	private T Stack<T>(Control page, T control, string name, int height) where T : Control
	{
		control.Name = name;
		control.SetBounds(8, 8 + row * 30, 280, height);
		page.Controls.Add(control);
		row += (height + 29) / 30;
		return control;
	}

	// A button in the current row, at the given column.
	private Button Action(Control page, string name, string text, int column, EventHandler click)
	{
		Button button = Named(new Button(), name, text);
		button.SetBounds(8 + column * 110, 8 + row * 30, 100, 28);
		button.Click += click;
		page.Controls.Add(button);
		return button;
	}

	private static T Named<T>(T control, string name, string text) where T : Control
	{
		control.Name = name;
		if (text != null)
		{
			control.Text = text;
		}
		return control;
	}

	private Panel Scroller(TabPage page, string name)
	{
		Panel panel = Named(new Panel(), name, null);
		panel.Dock = DockStyle.Fill;
		panel.AutoScroll = true;
		page.Controls.Add(panel);
		row = 0;
		return panel;
	}

	private static TextBox Output()
	{
		TextBox box = new TextBox();
		box.ReadOnly = true;
		return box;
	}

	private static ComboBox Combo(params object[] items)
	{
		ComboBox box = new ComboBox();
		box.DropDownStyle = ComboBoxStyle.DropDownList;
		box.Items.AddRange(items);
		return box;
	}

	// The first count values of an enum by their names; a value without one shows its number.
	private static object[] Values(Type type, int count)
	{
		object[] names = new object[count];
		for (int i = 0; i < count; i++)
		{
			names[i] = Enum.ToObject(type, i).ToString();
		}
		return names;
	}
}
