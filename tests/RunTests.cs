// Test runs of the main window: the tank and test-parameter pages, the input check, the phase
// advance, the evaluation limits and a pressure run against the device stand-in, driven through the
// form's controls under Xvfb.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[Collection("Devices")]
public sealed class RunTests
{
	private readonly DeviceFixture devices;

	public RunTests(DeviceFixture fixture)
	{
		devices = fixture;
		devices.Reset();
	}

	// A new record of this kind and subtype, on its kind's page.
	private static MainForm Create(int kind, int subType)
	{
		MainForm form = MainFormTests.Open();
		MainFormTests.Find<ComboBox>(form, "KindSelector").SelectedIndex = kind;
		MainFormTests.Find<ComboBox>(form, "SubTypeSelector").SelectedIndex = subType;
		MainFormTests.Click(form, "CreateButton");
		return form;
	}

	// "name=text" for a box, "name=index" for a selector.
	private static void Enter(Form form, params string[] inputs)
	{
		foreach (string[] pair in inputs.Select(i => i.Split('=')))
		{
			Control control = MainFormTests.Find<Control>(form, pair[0]);
			if (control is ComboBox)
			{
				((ComboBox)control).SelectedIndex = int.Parse(pair[1]);
			}
			else
			{
				control.Text = pair[1];
			}
		}
	}

	private static string[] Texts(Form form, params string[] names)
	{
		return names.Select(n => MainFormTests.Find<Control>(form, n).Text).ToArray();
	}

	private static T Member<T>(MainForm form, string name)
	{
		return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
	}

	[Fact]
	public void TankAreasMassesAndOffsetOfTheModes()
	{
		// MainForm.cs's example: floor 4 and mass 2 give the offset 0.05 (round tank, no bottom).
		using (MainForm form = Create(2, 0))
		{
			Enter(form, "TankCoatingMaterialSelector=1", "TankShapeSelector=0", "TankDiameterOrLengthInput=2.2567583", "TankHeightInput=2.2567583", "TankBottomKindSelector=1");
			Assert.Equal(new[] { "4.000", "16.000", "20.000", "4.000", "2.000 кг | 0.100" }, Texts(form, "TankFloorAreaOutput", "TankWallAreaOutput", "TankTotalAreaOutput", "TankWaterSurfaceAreaOutput", "TankTotalMassOutput"));
			Assert.Equal(0.05, Member<ProcessingState>(form, "TrendBuffer").GetStartOffset());
			// Without a shape an Ungiessen coating counts nothing and drops the bottom.
			Enter(form, "TankShapeSelector=-1", "TankCoatingMaterialSelector=0");
			Assert.Equal(new[] { "-", "отсутствует | не учтено" }, Texts(form, "TankTotalAreaOutput", "TankTotalMassOutput"));
			Assert.Equal(StateKind.ohne, Member<CacheEntry>(form, "RecordField").Tank.BottomKind);
		}
		// Mode 2's example: 15 m² of tank and 5 m² of pipe at 0.1 give 2.0 kg over 20 m², factor 0.1;
		// an uncoated tank leaves the pipe's 0.5 kg over the same area.
		using (MainForm form = Create(2, 2))
		{
			Enter(form, "TankShapeSelector=1", "TankDiameterOrLengthInput=1.5", "TankWidthInput=1.5", "TankFillHeightInput=2.125", "TankCoatingMaterialSelector=1", "TankPipeMaterialSelector=1", "TankPipeDiameterInput=100", "TankPipeLengthInput=15.9154943");
			Assert.Equal(new[] { "2.250", "12.750", "5.000", "20.000", "0.500 кг | 0.100", "2.000 кг | 0.100" }, Texts(form, "TankFloorAreaOutput", "TankWallAreaOutput", "TankBottomAreaOutput", "TankTotalAreaOutput", "TankPipeMassOutput", "TankTotalMassOutput"));
			Assert.Equal(0.09, Member<ProcessingState>(form, "TrendBuffer").GetStartOffset());
			Enter(form, "TankCoatingMaterialSelector=0");
			Assert.Equal("0.500 кг | 0.025", Texts(form, "TankTotalMassOutput")[0]);
			// A new record takes what the page shows.
			MainFormTests.Answer("Yes");
			MainFormTests.Click(form, "TankCancelButton");
			MainFormTests.Click(form, "CreateButton");
			Assert.Equal(15.9154943, Member<CacheEntry>(form, "RecordField").Tank.PipeLength);
		}
	}

	[Fact]
	public void TestParametersOfTheSubtypes()
	{
		// Normalsaugend: a 2 x 2 section gives 240 s and the limit 240 (Tauchdruckend twice that).
		foreach (int subType in new[] { 0, 1 })
		{
			using (MainForm form = Create(3, subType))
			{
				// A rectangle counts its sides only: a diameter alone gives no section.
				Enter(form, "Shape1=1", "Diameter1=2");
				Assert.Equal(new[] { "", "", "" }, Texts(form, "PitVolumeLimitOutput", "PitWaterSurfaceAreaOutput", "PitTestDurationOutput"));
				Assert.Equal(0, Member<ProcessingState>(form, "TrendBuffer").GetStartOffset());
				Enter(form, "Length1=2", "Width1=2");
				int seconds = 240 * (subType + 1);
				Assert.Equal(new[] { seconds.ToString(), "4", AppUtilities.FormatMinutesSeconds(seconds) }, Texts(form, "PitVolumeLimitOutput", "PitWaterSurfaceAreaOutput", "PitTestDurationOutput"));
				Assert.Equal(seconds, Member<ProcessingState>(form, "TrendBuffer").GetPhase());
			}
		}
		// Druckend counts only the current length; Saugend needs all eight values, and its limit is
		// the summed surface times 400, floored.
		using (MainForm form = Create(3, 2))
		{
			Enter(form, "HoseDiameter=2");
			Assert.Equal(Math.PI.ToString(), Texts(form, "PitWaterSurfaceAreaOutput")[0]);
		}
		using (MainForm form = Create(3, 3))
		{
			Enter(form, "HoseDiameter=0.5", "HoseLength=2", "UpperDiameter=0.4", "UpperHeight=0.3", "MiddleHeight=0.2", "LowerDiameter=0.1", "ConeHeight=0.1");
			Assert.Equal(string.Empty, Texts(form, "PitVolumeLimitOutput")[0]);
			Enter(form, "BaseOffset=50");
			string[] shown = Texts(form, "PitSurfaceAreaOutput", "PitVolumeLimitOutput");
			Assert.Equal(Math.Floor(double.Parse(shown[0]) * 400).ToString(), shown[1]);
			// The check's loss for a drop of 39.2 (0.3997 m of water), within the upper parts: their
			// circle above the cone's 0.15 m, plus the cone's and base's volumes.
			devices.Write("pressure=1");
			ProcessingState state = Member<ProcessingState>(form, "TrendBuffer");
			CacheEntry record = Member<CacheEntry>(form, "RecordField");
			Assert.Equal(1000, DeviceFixture.WaitFor(() => devices.Monitor.ReadMeasurement(true).GetLow(), 1000));
			state.SetActiveItem(Phase.Prüfen);
			state.SetIsPaused(false);
			state.SetPhase(10);
			record.StartPressure = 1039.2;
			typeof(MainForm).GetMethod("ApplyMeasurementWithFill", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
			Assert.Equal(38450, record.LossVolume);
		}
	}

	[Fact]
	public void TankInputStopsAtTheFirstMissingValue()
	{
		using (MainForm form = Create(2, 1))
		{
			// Each "Next" shows one message and focuses the box of the first check that fails.
			Action<string> stopsAt = name =>
			{
				MainFormTests.Answer("OK");
				MainFormTests.Click(form, "TankNextButton");
				Assert.Equal(3, MainFormTests.Page(form));
				Assert.Equal(name, form.ActiveControl.Name);
			};
			stopsAt("TankUserNumberInput");
			Enter(form, "TankUserNumberInput=7");
			stopsAt("TankToggleSelector");
			Enter(form, "TankToggleSelector=0", "TankCoatingMaterialSelector=1", "TankShapeSelector=0", "TankDiameterOrLengthInput=2", "TankHeightInput=3", "TankFillHeightInput=4");
			stopsAt("TankFillHeightInput");
			// The stored bottom kind of a new record is Kegel (0), so its dimensions are asked for.
			Enter(form, "TankFillHeightInput=3");
			stopsAt("TankBottomDiameterInput");
			Enter(form, "TankBottomKindSelector=1");
			MainFormTests.Click(form, "TankNextButton");
			Assert.Equal(5, MainFormTests.Page(form));
		}
	}

	[Theory]
	// kind, mode, value, limit, passes: a value equal to its limit passes
	[InlineData(0, 0, 2.5, 2.5, true)]
	[InlineData(0, 0, 2.6, 2.5, false)]
	[InlineData(1, 0, 3.0, 3.0, true)]
	[InlineData(1, 0, 3.1, 3.0, false)]
	[InlineData(2, 0, 1.0, 1.0, true)]
	[InlineData(2, 0, 1.1, 1.0, false)]
	[InlineData(3, 1, 240, 240, true)]
	[InlineData(3, 1, 241, 240, false)]
	// Leistungspruefung in mode 0: the last reading must reach the start reading
	[InlineData(3, 0, 1234, 1234, true)]
	[InlineData(3, 0, 1233, 1234, false)]
	public void EvaluationLimitOfEachKind(int kind, int mode, double value, double limit, bool passes)
	{
		using (MainForm form = Create(kind, 0))
		{
			CacheEntry record = Member<CacheEntry>(form, "RecordField");
			record.PressureDrop = record.LossVolume = value;
			if (kind == 0) record.KindADetails.AllowedDrop = limit;
			if (kind == 1) record.KindBDetails.Limit = limit;
			if (kind == 2) record.Tank.TotalMass = limit;
			if (kind == 3)
			{
				record.KindDDetails.Mode = (Direction)mode;
				record.KindDDetails.VolumeLimit = (int)limit;
				record.StartPressure = limit;
				Member<ProcessingState>(form, "TrendBuffer").SetLastSample(value);
			}
			// The flow test asks for its added value; cancelled, it adds the stored 0.
			if (kind == 1)
			{
				MainFormTests.Answer("Cancel");
			}
			typeof(MainForm).GetMethod("HandleMeasurementStep", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { false });
			Assert.Equal(passes ? PaperSize.Ok : PaperSize.Nicht_Ok, record.Status);
		}
	}

	[Fact]
	public void PrimaryButtonTakesThePhasesOnToTheSave()
	{
		using (MainForm form = Create(3, 0))
		{
			ProcessingState state = Member<ProcessingState>(form, "TrendBuffer");
			Button primary = MainFormTests.Find<Button>(form, "primaryButton");
			MainFormTests.Find<TabControl>(form, "Validator").SelectedIndex = 6;
			Func<Phase, Phase> click = phase =>
			{
				state.SetActiveItem(phase);
				primary.Enabled = true;
				primary.PerformClick();
				return state.GetActiveItem();
			};
			// A Leistungspruefung other than Saugend has no settling.
			Assert.Equal(Phase.Prüfen, click(Phase.Vorbereitung));
			Member<CacheEntry>(form, "RecordField").SubType = (int)ScaleMode.Saugend;
			Assert.Equal(Phase.Beruhigung, click(Phase.Vorbereitung));
			Assert.True(state.GetIsPaused() && !primary.Enabled);
			Assert.Equal(Phase.Prüfen, click(Phase.Beruhigung));
			Assert.Equal(Phase.Ende, click(Phase.Auffüllen));
			Assert.Equal(Phase.Ende, click(Phase.Ablassen));
			Assert.True(state.GetIsComplete());
			click(Phase.Ende);
			Assert.Equal(7, MainFormTests.Page(form));
			// A removed picture is dropped on saving; with the database closed the save fails and
			// the form returns to the main page.
			CacheEntry record = Member<CacheEntry>(form, "RecordField");
			record.Images[0].HasImage = true;
			MainFormTests.Click(form, "RemoveButton");
			MainFormTests.Click(form, "SaveButton");
			Assert.True(MainFormTests.Pump(() => MainFormTests.Page(form) == 0));
			Assert.False(record.Images[0].HasImage);
			Assert.Null(Member<CacheEntry>(form, "RecordField"));
		}
	}

	[Fact]
	public void PressureRunOfANewRecordReachesItsResult()
	{
		// The pressure test reads the meter; at first below the fill target.
		devices.Write("secondary=-1");
		try
		{
			using (MainForm form = Create(0, 0))
			{
				// The one category the database would list at the form's start.
				CategoryItem category = new CategoryItem();
				category.SetName("Tanks");
				Member<List<CategoryItem>>(form, "Categories").Add(category);
				MainFormTests.Find<ComboBox>(form, "ProfileSelector").Items.Add(category.GetName());
				Enter(form, "PressureTestRatioInput=1.5", "TestPressure=10", "AllowedDrop=0.5");
				MainFormTests.Click(form, "PressureTestNextButton");
				Enter(form, "MeasurementDateInput=12/13/2026", "SecondaryDateInput=12/13/2026", "ProfileSelector=0", "CalmingInput=1", "TestInput=2");
				MainFormTests.Click(form, "StartButton");
				ProcessingState state = Member<ProcessingState>(form, "TrendBuffer");
				Button primary = MainFormTests.Find<Button>(form, "primaryButton");
				Func<string, Color> colour = n => MainFormTests.Find<Control>(form, n).ForeColor;
				// Filling: the phase button waits for the target, 1.1 x the entered test pressure.
				Assert.True(MainFormTests.Pump(() => Texts(form, "CurrentValueLabel")[0] == "-1"));
				Assert.Equal(6, MainFormTests.Page(form));
				Assert.False(primary.Enabled);
				devices.Write("secondary=10.9");
				Assert.True(MainFormTests.Pump(() => Texts(form, "CurrentValueLabel")[0] == "10.9"));
				Assert.False(primary.Enabled);
				devices.Write("secondary=12.3");
				Assert.True(MainFormTests.Pump(() => primary.Enabled));
				primary.PerformClick();
				// 1 s settling, then 2 s of test from the start value; the steady reading is within the entered drop.
				Assert.True(MainFormTests.Pump(() => state.GetActiveItem() == Phase.Ablassen));
				Assert.Equal(new[] { "12.3", "00:00", "00:00", "12.3", "0", "0.5" }, Texts(form, "valueLabel", "CalmingTimeLeftLabel", "TestTimeLeftLabel", "LastPressureLabel", "ResultValueLabel", "LimitValueLabel"));
				Assert.Equal(new[] { Color.Green, Color.Green }, new[] { colour("CurrentValueLabel"), colour("ResultValueLabel") });
				Assert.Equal(PaperSize.Ok, Member<CacheEntry>(form, "RecordField").Status);
				// Drained to 0 the run ends, and the phase button opens its details.
				devices.Write("secondary=0");
				Assert.True(MainFormTests.Pump(() => state.GetActiveItem() == Phase.Ende && primary.Enabled));
				primary.PerformClick();
				Assert.Equal(new[] { "7", "Ok" }, new[] { MainFormTests.Page(form).ToString(), Texts(form, "RecordStatusLabel")[0] });
				MainFormTests.Answer("Yes");
				MainFormTests.Click(form, "DetailsCancelButton");
				Assert.True(MainFormTests.Pump(() => MainFormTests.Page(form) == 0));
			}
		}
		finally
		{
			// The run pauses the monitor's scans; a reset form takes the pauses back.
			devices.Monitor.SetPrimaryScanPaused(false);
			devices.Monitor.SetSecondaryScanPaused(false);
		}
	}
}
