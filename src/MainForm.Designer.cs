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
	private Panel ContentPanel1, ContentPanel2, ContentPanel3, ContentPanel4, ContentPanel5, ContentPanel6, ContentPanel7;
	private TextBox CalmingInput, TestInput;
	private TextBox InputBox1, InputBox2, InputBox3, InputBox4, InputBox5, InputBox6, InputBox7, InputBox8, InputBox10, InputBox11, InputBox12, InputBox13, InputBox14, InputBox15, InputBox16, InputBox17, InputBox18, InputBox19, InputBox20, InputBox21, InputBox22, InputBox23, InputBox24, InputBox25, InputBox26, InputBox27, InputBox28, InputBox29, InputBox30, InputBox31, InputBox32, InputBox33, InputBox34, InputBox35, InputBox36, InputBox37, InputBox38, InputBox39, InputBox40, InputBox41, InputBox42, InputBox43, InputBox44, InputBox45, InputBox46, InputBox47, InputBox49, InputBox50, InputBox51, InputBox52, InputBox53, InputBox54, InputBox55, InputBox56, InputBox57, InputBox59, InputBox65, InputBox66, InputBox67, InputBox68, InputBox69, InputBox70, InputBox71, InputBox72, InputBox75, InputBox76, InputBox77, InputBox78, InputBox79, InputBox80, InputBox81, InputBox82, InputBox83, InputBox84, InputBox85, InputBox86, InputBox87, InputBox88, InputBox89, InputBox121;
	private MaskedTextBox MaskedInput1, MaskedInput2;
	private ComboBox SelectorBox2, SelectorBox3, SelectorBox4, SelectorBox5, SelectorBox6, SelectorBox7, SelectorBox10, SelectorBox11, SelectorBox12, SelectorBox13, SelectorBox14, SelectorBox15, SelectorBox16, SelectorBox17, SelectorBox21, SelectorBox22, SelectorBox23, SelectorBox29, KindSelector, SubTypeSelector;
	private Label CaptionLabel68, CaptionLabel71, CaptionLabel72, CaptionLabel73, CaptionLabel76, CaptionLabel77, CaptionLabel81, CaptionLabel82, CaptionLabel85, CaptionLabel86, CaptionLabel87, CaptionLabel122, CaptionLabel125, CaptionLabel126, CaptionLabel127, CaptionLabel133, CaptionLabel197;
	private Label statusLabel, valueLabel, PrimaryStatusLabel, SecondaryStatusLabel, JobLabel;
	private Button ActionButton12, ActionButton20, ActionButton27, ActionButton28;
	private BorderButton primaryButton, secondaryButton;
	private PictureBox ImageBox2, ImageBox3;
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
		CaptionLabel133 = Row(pages[0], "Pressure", new Label(), "CaptionLabel133");
		CaptionLabel133.Font = new Font(Font.FontFamily, 24F);
		CaptionLabel133.Height = 40;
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
		ContentPanel1 = Scroller(pages[1], "ContentPanel1");
		InputBox51 = Row(ContentPanel1, "Name", new TextBox(), "InputBox51");
		InputBox52 = Row(ContentPanel1, "Text1", new TextBox(), "InputBox52");
		InputBox53 = Row(ContentPanel1, "Text2", new TextBox(), "InputBox53");
		InputBox54 = Row(ContentPanel1, "Text3", new TextBox(), "InputBox54");
		InputBox50 = Row(ContentPanel1, "Text4", new TextBox(), "InputBox50");
		SelectorBox12 = Row(ContentPanel1, "Scope", Combo(Enum.GetNames(typeof(ScopeKind))), "SelectorBox12");
		SelectorBox11 = Row(ContentPanel1, "Category", Combo(Enum.GetNames(typeof(CategoryKind))), "SelectorBox11");
		InputBox49 = Row(ContentPanel1, "Count", new TextBox(), "InputBox49");
		InputBox55 = Row(ContentPanel1, "Number1", new TextBox(), "InputBox55");
		InputBox56 = Row(ContentPanel1, "Number2", new TextBox(), "InputBox56");
		InputBox57 = Row(ContentPanel1, "Remarks", new TextBox(), "InputBox57");
		InputBox59 = Row(ContentPanel1, "Ratio", new TextBox(), "InputBox59");
		// The pressure test's own values: its test pressure (the fill target is 1.1 times it) and
		// the allowed drop.
		Number(Row(ContentPanel1, "TestPressure", new TextBox(), "TestPressure"), v => ReportBuilderField.KindADetails.TestPressure = v, null, null);
		Number(Row(ContentPanel1, "AllowedDrop", new TextBox(), "AllowedDrop"), v => ReportBuilderField.KindADetails.AllowedDrop = v, null, null);
		Action(ContentPanel1, "CancelButton1", "Cancel", 0, OnCancelEditClick);
		Action(ContentPanel1, "NextButton1", "Next", 1, OnTypePageNextClick);

		// 2: TypeB input.
		ContentPanel5 = Scroller(pages[2], "ContentPanel5");
		InputBox83 = Row(ContentPanel5, "Name", new TextBox(), "InputBox83");
		InputBox84 = Row(ContentPanel5, "Text1", new TextBox(), "InputBox84");
		InputBox85 = Row(ContentPanel5, "Text2", new TextBox(), "InputBox85");
		InputBox86 = Row(ContentPanel5, "Text3", new TextBox(), "InputBox86");
		InputBox82 = Row(ContentPanel5, "Text4", new TextBox(), "InputBox82");
		SelectorBox17 = Row(ContentPanel5, "Scope", Combo(Enum.GetNames(typeof(ScopeKind))), "SelectorBox17");
		SelectorBox16 = Row(ContentPanel5, "Category", Combo(Enum.GetNames(typeof(CategoryKind))), "SelectorBox16");
		SelectorBox21 = Row(ContentPanel5, "Component", Combo(Values(typeof(ComponentType), 2)), "SelectorBox21");
		SelectorBox22 = Row(ContentPanel5, "Channel", Combo(Enum.GetNames(typeof(ChannelKind))), "SelectorBox22");
		InputBox81 = Row(ContentPanel5, "Count", new TextBox(), "InputBox81");
		InputBox87 = Row(ContentPanel5, "Number1", new TextBox(), "InputBox87");
		InputBox88 = Row(ContentPanel5, "Number2", new TextBox(), "InputBox88");
		InputBox89 = Row(ContentPanel5, "Remarks", new TextBox(), "InputBox89");
		SelectorBox23 = Row(ContentPanel5, "Toggle", Combo(nameof(ToggleState.Ja), nameof(ToggleState.Nein)), "SelectorBox23");
		// The flow test's two volumes.
		Number(Row(ContentPanel5, "MainVolume", new TextBox(), "MainVolume"), TrendBuffer.SetThreshold, AlarmQueueField.SetHasMainVolume, null);
		Number(Row(ContentPanel5, "ExtraVolume", new TextBox(), "ExtraVolume"), TrendBuffer.SetTolerance, AlarmQueueField.SetHasExtraVolume, null);
		Action(ContentPanel5, "CancelButton2", "Cancel", 0, OnCancelEditClick);
		Action(ContentPanel5, "NextButton2", "Next", 1, OnTypePageNextClick);

		// 3: TypeC input and tank data.
		ContentPanel2 = Scroller(pages[3], "ContentPanel2");
		InputBox12 = Row(ContentPanel2, "Name", new TextBox(), "InputBox12");
		InputBox13 = Row(ContentPanel2, "Text1", new TextBox(), "InputBox13");
		InputBox14 = Row(ContentPanel2, "Text2", new TextBox(), "InputBox14");
		InputBox15 = Row(ContentPanel2, "Count", new TextBox(), "InputBox15");
		InputBox16 = Row(ContentPanel2, "Remarks", new TextBox(), "InputBox16");
		SelectorBox7 = Row(ContentPanel2, "Toggle", Combo(nameof(ToggleState.Ja), nameof(ToggleState.Nein)), "SelectorBox7");
		SelectorBox4 = Row(ContentPanel2, "CoatingMaterial", Combo(Enum.GetNames(typeof(ChannelKind))), "SelectorBox4");
		SelectorBox3 = Row(ContentPanel2, "Shape", Combo(nameof(ShapeKind.Zylinder), nameof(ShapeKind.Quader), nameof(ShapeKind.Gemischt)), "SelectorBox3");
		InputBox18 = Row(ContentPanel2, "Diameter / Length", new TextBox(), "InputBox18");
		InputBox19 = Row(ContentPanel2, "Width", new TextBox(), "InputBox19");
		InputBox79 = Row(ContentPanel2, "Height", new TextBox(), "InputBox79");
		InputBox40 = Row(ContentPanel2, "FillHeight", new TextBox(), "InputBox40");
		SelectorBox6 = Row(ContentPanel2, "BottomKind", Combo(nameof(StateKind.Kegel), nameof(StateKind.ohne)), "SelectorBox6");
		InputBox20 = Row(ContentPanel2, "BottomDiameter", new TextBox(), "InputBox20");
		InputBox21 = Row(ContentPanel2, "BottomLowerDiameter", new TextBox(), "InputBox21");
		InputBox22 = Row(ContentPanel2, "BottomDepth", new TextBox(), "InputBox22");
		SelectorBox5 = Row(ContentPanel2, "PipeMaterial", Combo(Values(typeof(ComponentType), 2)), "SelectorBox5");
		InputBox23 = Row(ContentPanel2, "PipeDiameter", new TextBox(), "InputBox23");
		InputBox17 = Row(ContentPanel2, "PipeLength", new TextBox(), "InputBox17");
		InputBox28 = Row(ContentPanel2, "FloorArea", Output(), "InputBox28");
		InputBox29 = Row(ContentPanel2, "WallArea", Output(), "InputBox29");
		InputBox30 = Row(ContentPanel2, "BottomArea", Output(), "InputBox30");
		InputBox31 = Row(ContentPanel2, "TotalArea", Output(), "InputBox31");
		InputBox27 = Row(ContentPanel2, "WaterSurfaceArea", Output(), "InputBox27");
		InputBox24 = Row(ContentPanel2, "CoatingMass", Output(), "InputBox24");
		InputBox25 = Row(ContentPanel2, "PipeMass", Output(), "InputBox25");
		InputBox26 = Row(ContentPanel2, "TotalMass", Output(), "InputBox26");
		Action(ContentPanel2, "CancelButton3", "Cancel", 0, OnCancelEditClick);
		Action(ContentPanel2, "NextButton3", "Next", 1, OnTypePageNextClick);

		// 4: TypeD input and test parameters.
		ContentPanel3 = Scroller(pages[4], "ContentPanel3");
		InputBox68 = Row(ContentPanel3, "Name", new TextBox(), "InputBox68");
		InputBox69 = Row(ContentPanel3, "Text1", new TextBox(), "InputBox69");
		InputBox70 = Row(ContentPanel3, "Text2", new TextBox(), "InputBox70");
		InputBox75 = Row(ContentPanel3, "Text3", new TextBox(), "InputBox75");
		InputBox71 = Row(ContentPanel3, "Text4", new TextBox(), "InputBox71");
		InputBox76 = Row(ContentPanel3, "Text5", new TextBox(), "InputBox76");
		InputBox78 = Row(ContentPanel3, "Text6", new TextBox(), "InputBox78");
		InputBox72 = Row(ContentPanel3, "Count", new TextBox(), "InputBox72");
		InputBox77 = Row(ContentPanel3, "Remarks", new TextBox(), "InputBox77");
		SelectorBox15 = Row(ContentPanel3, "Toggle", Combo(nameof(ToggleState.Ja), nameof(ToggleState.Nein)), "SelectorBox15");
		// The test parameters: the mode, three sections (shape, length, width, diameter), then the
		// eight values of the Saugend subtype, each with its flag.
		object[] shapes = { nameof(ShapeKind.Runde), nameof(ShapeKind.Quader), nameof(ShapeKind.Gemischt) };
		Choice(Row(ContentPanel3, "Mode", Combo(Values(typeof(Direction), 2)), "Mode"), i => ReportBuilderField.KindDDetails.Mode = (Direction)i, null, CalculateAndShowResult);
		Choice(Row(ContentPanel3, "Shape1", Combo(shapes), "Shape1"), i => ReportBuilderField.KindDDetails.Shape1 = (ShapeKind)i, null, CalculateAndShowResult);
		Number(Row(ContentPanel3, "Length1", new TextBox(), "Length1"), v => ReportBuilderField.KindDDetails.Length1 = v, null, CalculateAndShowResult);
		Number(Row(ContentPanel3, "Width1", new TextBox(), "Width1"), v => ReportBuilderField.KindDDetails.Width1 = v, null, CalculateAndShowResult);
		Number(Row(ContentPanel3, "Diameter1", new TextBox(), "Diameter1"), v => ReportBuilderField.KindDDetails.Diameter1 = v, null, CalculateAndShowResult);
		Choice(Row(ContentPanel3, "Shape2", Combo(shapes), "Shape2"), i => ReportBuilderField.KindDDetails.Shape2 = (ShapeKind)i, null, CalculateAndShowResult);
		Number(Row(ContentPanel3, "Length2", new TextBox(), "Length2"), v => ReportBuilderField.KindDDetails.Length2 = v, null, CalculateAndShowResult);
		Number(Row(ContentPanel3, "Width2", new TextBox(), "Width2"), v => ReportBuilderField.KindDDetails.Width2 = v, null, CalculateAndShowResult);
		Number(Row(ContentPanel3, "Diameter2", new TextBox(), "Diameter2"), v => ReportBuilderField.KindDDetails.Diameter2 = v, null, CalculateAndShowResult);
		Choice(Row(ContentPanel3, "Shape3", Combo(shapes), "Shape3"), i => ReportBuilderField.KindDDetails.Shape3 = (ShapeKind)i, null, CalculateAndShowResult);
		Number(Row(ContentPanel3, "Length3", new TextBox(), "Length3"), v => ReportBuilderField.KindDDetails.Length3 = v, null, CalculateAndShowResult);
		Number(Row(ContentPanel3, "Width3", new TextBox(), "Width3"), v => ReportBuilderField.KindDDetails.Width3 = v, null, CalculateAndShowResult);
		Number(Row(ContentPanel3, "Diameter3", new TextBox(), "Diameter3"), v => ReportBuilderField.KindDDetails.Diameter3 = v, null, CalculateAndShowResult);
		Number(Row(ContentPanel3, "HoseDiameter", new TextBox(), "HoseDiameter"), v => ReportBuilderField.KindDDetails.HoseDiameter = v, AlarmQueueField.SetHasHoseDiameter, CalculateAndShowResult);
		Number(Row(ContentPanel3, "HoseLength", new TextBox(), "HoseLength"), v => ReportBuilderField.KindDDetails.HoseLength = v, AlarmQueueField.SetHasHoseLength, CalculateAndShowResult);
		Number(Row(ContentPanel3, "UpperDiameter", new TextBox(), "UpperDiameter"), v => ReportBuilderField.KindDDetails.UpperDiameter = v, AlarmQueueField.SetHasUpperDiameter, CalculateAndShowResult);
		Number(Row(ContentPanel3, "UpperHeight", new TextBox(), "UpperHeight"), v => ReportBuilderField.KindDDetails.UpperHeight = v, AlarmQueueField.SetHasUpperHeight, CalculateAndShowResult);
		Number(Row(ContentPanel3, "MiddleHeight", new TextBox(), "MiddleHeight"), v => ReportBuilderField.KindDDetails.MiddleHeight = v, AlarmQueueField.SetHasMiddleHeight, CalculateAndShowResult);
		Number(Row(ContentPanel3, "LowerDiameter", new TextBox(), "LowerDiameter"), v => ReportBuilderField.KindDDetails.LowerDiameter = v, AlarmQueueField.SetHasLowerDiameter, CalculateAndShowResult);
		Number(Row(ContentPanel3, "ConeHeight", new TextBox(), "ConeHeight"), v => ReportBuilderField.KindDDetails.ConeHeight = v, AlarmQueueField.SetHasConeHeight, CalculateAndShowResult);
		Number(Row(ContentPanel3, "BaseOffset", new TextBox(), "BaseOffset"), v => ReportBuilderField.KindDDetails.BaseOffset = (int)v, AlarmQueueField.SetHasBaseOffset, CalculateAndShowResult);
		InputBox65 = Row(ContentPanel3, "VolumeLimit", Output(), "InputBox65");
		InputBox66 = Row(ContentPanel3, "WaterSurfaceArea", Output(), "InputBox66");
		InputBox67 = Row(ContentPanel3, "TestDuration", Output(), "InputBox67");
		InputBox121 = Row(ContentPanel3, "SurfaceArea", Output(), "InputBox121");
		Action(ContentPanel3, "CancelButton4", "Cancel", 0, OnCancelEditClick);
		Action(ContentPanel3, "NextButton4", "Next", 1, OnTypePageNextClick);

		// 5: common record data.
		ContentPanel7 = Scroller(pages[5], "ContentPanel7");
		MaskedInput1 = Row(ContentPanel7, "StartDate", new MaskedTextBox("00/00/0000"), "MaskedInput1");
		InputBox10 = Row(ContentPanel7, "Detail1", new TextBox(), "InputBox10");
		InputBox11 = Row(ContentPanel7, "Detail2", new TextBox(), "InputBox11");
		MaskedInput2 = Row(ContentPanel7, "EndDate", new MaskedTextBox("00/00/0000"), "MaskedInput2");
		InputBox5 = Row(ContentPanel7, "Detail3", new TextBox(), "InputBox5");
		InputBox6 = Row(ContentPanel7, "Detail4", new TextBox(), "InputBox6");
		InputBox7 = Row(ContentPanel7, "Detail5", new TextBox(), "InputBox7");
		InputBox8 = Row(ContentPanel7, "Detail6", new TextBox(), "InputBox8");
		InputBox1 = Row(ContentPanel7, "Detail7", new TextBox(), "InputBox1");
		InputBox2 = Row(ContentPanel7, "Detail8", new TextBox(), "InputBox2");
		InputBox3 = Row(ContentPanel7, "Detail9", new TextBox(), "InputBox3");
		InputBox4 = Row(ContentPanel7, "Detail10", new TextBox(), "InputBox4");
		SelectorBox2 = Row(ContentPanel7, "Profile", Combo(), "SelectorBox2");
		CalmingInput = Row(ContentPanel7, "CalmingDuration", new TextBox(), "CalmingInput");
		TestInput = Row(ContentPanel7, "TestDuration", new TextBox(), "TestInput");
		Action(ContentPanel7, "CancelButton5", "Cancel", 0, OnCancelEditClick);
		Action(ContentPanel7, "StartButton", "Start", 1, OnStartClick);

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
		CaptionLabel73 = Stack(side, new Label(), "CaptionLabel73", 100);
		statusLabel = Stack(side, new Label(), "statusLabel", 24);
		valueLabel = Stack(side, new Label(), "valueLabel", 24);
		CaptionLabel72 = Stack(side, new Label(), "CaptionLabel72", 24);
		CaptionLabel76 = Stack(side, new Label(), "CaptionLabel76", 24);
		CaptionLabel81 = Stack(side, new Label(), "CaptionLabel81", 24);
		CaptionLabel77 = Stack(side, new Label(), "CaptionLabel77", 24);
		CaptionLabel82 = Stack(side, new Label(), "CaptionLabel82", 24);
		CaptionLabel87 = Stack(side, new Label(), "CaptionLabel87", 24);
		CaptionLabel85 = Stack(side, new Label(), "CaptionLabel85", 24);
		CaptionLabel86 = Stack(side, new Label(), "CaptionLabel86", 24);
		CaptionLabel68 = Stack(side, new Label(), "CaptionLabel68", 24);
		CaptionLabel71 = Stack(side, new Label(), "CaptionLabel71", 24);
		primaryButton = Stack(side, new BorderButton(), "primaryButton", 40);
		secondaryButton = Stack(side, new BorderButton(), "secondaryButton", 40);
		secondaryButton.Click += OnStartButtonClick;

		// 7: record details, print pages and saving.
		ContentPanel4 = Scroller(pages[7], "ContentPanel4");
		InputBox32 = Row(ContentPanel4, "Value1", Output(), "InputBox32");
		InputBox33 = Row(ContentPanel4, "Value2", Output(), "InputBox33");
		CaptionLabel125 = Named(new Label(), "CaptionLabel125", "Value3");
		InputBox36 = Row(ContentPanel4, CaptionLabel125, Output(), "InputBox36");
		CaptionLabel126 = Named(new Label(), "CaptionLabel126", null);
		InputBox37 = Row(ContentPanel4, CaptionLabel126, Output(), "InputBox37");
		CaptionLabel122 = Named(new Label(), "CaptionLabel122", "Duration1");
		InputBox34 = Row(ContentPanel4, CaptionLabel122, Output(), "InputBox34");
		InputBox35 = Row(ContentPanel4, "Duration2", Output(), "InputBox35");
		CaptionLabel127 = Row(ContentPanel4, "Paper", new Label(), "CaptionLabel127");
		InputBox38 = Row(ContentPanel4, "Note1", new TextBox(), "InputBox38");
		InputBox38.Multiline = true;
		InputBox39 = Row(ContentPanel4, "Note2", new TextBox(), "InputBox39");
		InputBox39.Multiline = true;
		CaptionLabel197 = Row(ContentPanel4, "PageIndex", new Label(), "CaptionLabel197");
		ImageBox3 = Row(ContentPanel4, "Image", new PictureBox(), "ImageBox3");
		ImageBox3.SizeMode = PictureBoxSizeMode.Zoom;
		ImageBox3.BorderStyle = BorderStyle.FixedSingle;
		ImageBox3.Height = 170;
		row += 5;
		InputBox80 = Row(ContentPanel4, "Caption", new TextBox(), "InputBox80");
		ActionButton28 = Action(ContentPanel4, "ActionButton28", "Previous", 0, OnPreviousPageClick);
		ActionButton27 = Action(ContentPanel4, "ActionButton27", "Next", 1, OnNextPageClick);
		Action(ContentPanel4, "RemoveButton", "Remove", 2, OnRemoveImageClick);
		row++;
		ActionButton12 = Action(ContentPanel4, "ActionButton12", "Report", 0, OnReportClick);
		Action(ContentPanel4, "EditButton", "Edit", 1, OnEditRecordClick);
		Action(ContentPanel4, "SaveButton", "Save", 2, OnSaveRecordClick);
		Action(ContentPanel4, "CancelButton7", "Cancel", 3, OnCancelEditClick);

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
		ContentPanel6 = Scroller(pages[9], "ContentPanel6");
		InputBox42 = Row(ContentPanel6, "Line1", new TextBox(), "InputBox42");
		InputBox43 = Row(ContentPanel6, "Line2", new TextBox(), "InputBox43");
		InputBox41 = Row(ContentPanel6, "Phone", new TextBox(), "InputBox41");
		InputBox41.TextChanged += OnPhoneTextChanged;
		InputBox44 = Row(ContentPanel6, "Line3", new TextBox(), "InputBox44");
		InputBox45 = Row(ContentPanel6, "Line4", new TextBox(), "InputBox45");
		SelectorBox13 = Row(ContentPanel6, "HeaderKind", Combo(Values(typeof(Header), 2)), "SelectorBox13");
		SelectorBox13.SelectedIndexChanged += OnHeaderKindChanged;
		ImageBox2 = Row(ContentPanel6, "LogoFile", new PictureBox(), "ImageBox2");
		ImageBox2.Size = new Size(230, 70);
		ImageBox2.BorderStyle = BorderStyle.FixedSingle;
		row += 2;
		ActionButton20 = Action(ContentPanel6, "ActionButton20", "Browse", 0, OnBrowseLogoClick);
		row++;
		InputBox47 = Row(ContentPanel6, "PageCount", new TextBox(), "InputBox47");
		InputBox47.TextChanged += OnPageCountTextChanged;
		InputBox46 = Row(ContentPanel6, "FooterText", new TextBox(), "InputBox46");
		SelectorBox14 = Row(ContentPanel6, "FooterKind", Combo(Values(typeof(Footer), 1)), "SelectorBox14");
		SelectorBox29 = Row(ContentPanel6, "ExtraOption", Combo(bool.FalseString, bool.TrueString), "SelectorBox29");
		SelectorBox10 = Row(ContentPanel6, null, Combo(), "SelectorBox10");
		Action(ContentPanel6, "DataPathButton", "DataPath", 0, OnDataPathClick);
		Action(ContentPanel6, "ImportButton", "Import", 1, OnImportClick);
		Action(ContentPanel6, "BackupButton", "Backup", 2, OnBackupClick);
		row++;
		Action(ContentPanel6, "SaveSettingsButton", "Save", 0, OnSaveSettingsClick);
		Action(ContentPanel6, "CancelSettingsButton", "Cancel", 1, OnCancelSettingsClick);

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
