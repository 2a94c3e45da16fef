/*
 * Each device reading becomes one step of a phased pressure test on the measuring form. A reading
 * is fetched, passed through PlotReading, and then handled according to the phase it reports:
 * preparation, settling or check, plus refill and drain in the fill variant. Both handlers share
 * TrendBuffer state with RecordField. TrendBuffer holds the pause flag, which marks the first
 * reading of a phase, along with the countdowns and offsets. RecordField collects start values,
 * elapsed times and the computed loss volume. Settling counts down and then sets the active item
 * to the check phase, which converts the pressure drop into a height and a volume from tank or pit
 * geometry. Dispose releases the form's components, the sample timer and the overlay brush.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using C1.Win.C1Chart;


/// <summary>
/// Measuring form with discharge curve.
/// </summary>
public sealed partial class MainForm : Form
{
	/// <summary>
	/// Wird aufgerufen, wenn Mitte des Messvorgangs einmal
	/// die Iteration des Prozesses erfolgt. Prüfen, wohin gewechselt
	/// werden soll im Prozess, Anzeigen anpassen.
	/// </summary>
	private void ApplyMeasurement()
	{
		//Aktuelles Datenframe zur Iteration holen.
		TimingRecord record = DeviceMonitorField.ReadMeasurement(TrendBuffer.GetIsVerbose());

		//Prüfen, ob Iteration möglich.
		if (!PlotReading(record)) {
			// A reading that PlotReading rejects ends this pass before any phase work, so
			// counters, labels and the chart stay as they were.
			return;
		}

		//Je nach Prozessschritt handeln.
		switch (record.GetSource()) {
			case Phase.Vorbereitung:
				// The pause flag marks the first reading after a phase change, so this block runs
				// once per phase entry: it labels the point, re-enables the buttons and clears the
				// flag for later readings.
				if (TrendBuffer.GetIsPaused()) {
					AddPointLabel(record.GetTimestamp(), record.GetLow(), LabelCompassEnum.North, 70, ResourceStrings.GetString(-2118674537), ResourceStrings.GetString(-2118674817));
					TrendBuffer.SetIsPaused(false);
					primaryButton.Enabled = true;
					secondaryButton.Enabled = true;
				}

				// double.MinValue is passed in place of a volume, since no loss is computed in
				// this phase.
				UpdateValueDisplay(record.GetLow(), double.MinValue);
				// X and Y are appended as a pair to series 0, and adding only one would misalign
				// every later point of the curve.
				chart.ChartGroups.Group0.ChartData.SeriesList[0].X.Add(record.GetTimestamp());
				chart.ChartGroups.Group0.ChartData.SeriesList[0].Y.Add(record.GetLow());
				break;
			case Phase.Beruhigung:
				if (TrendBuffer.GetIsPaused()) {
					statusLabel.Text = ResourceStrings.GetString(-2118674662);
					AddPointLabel(record.GetTimestamp(), record.GetLow(), LabelCompassEnum.East, 20, ResourceStrings.GetString(-2118674439), ResourceStrings.GetString(-2118674457));
					TrendBuffer.SetIsPaused(false);
					primaryButton.Enabled = true;
					secondaryButton.Enabled = true;
				}

				UpdateValueDisplay(record.GetLow(), double.MinValue);
				chart.ChartGroups.Group0.ChartData.SeriesList[0].X.Add(record.GetTimestamp());
				chart.ChartGroups.Group0.ChartData.SeriesList[0].Y.Add(record.GetLow());

				//Iterationszähler herabsetzen.
				TrendBuffer.SetSampleCount(TrendBuffer.GetSampleCount() - 1);
				// The sample count is the settling countdown, one step per reading. SettleElapsed
				// follows from it: for example, SettleSeconds 300 with 120 left gives 180.
				CalmingTimeLeftLabel.Text = AppUtilities.FormatMinutesSeconds(TrendBuffer.GetSampleCount());
				RecordField.SettleElapsed = RecordField.SettleSeconds - TrendBuffer.GetSampleCount();

				//Prüfen, ob Iterationen abgeschlossen.
				if (TrendBuffer.GetSampleCount() == 0) {
					// At zero the buttons are disabled, the active item becomes the check phase
					// and the pause flag is set again, so the first check reading runs its start
					// block.
					primaryButton.Enabled = false;
					secondaryButton.Enabled = false;
					primaryButton.Text = ResourceStrings.GetString(-2118650131);
					TrendBuffer.SetActiveItem(Phase.Prüfen);
					TrendBuffer.SetIsPaused(true);
				}

				break;
			case Phase.Prüfen:
				//Bei Beginn Überprüfung starten.
				if (TrendBuffer.GetIsPaused()) {
					// Start values are captured once, from the first check reading, and every
					// later drop is measured against StartPressure.
					RecordField.StartPressure = record.GetLow();
					RecordField.StartMidReading = record.GetMid();
					// LowSample is StartPressure minus the start offset; for example, 500 - 20 =
					// 480.
					TrendBuffer.SetLowSample(RecordField.StartPressure - TrendBuffer.GetStartOffset());
					valueLabel.Text = RecordField.StartPressure.ToString(ResourceStrings.GetString(-2118662749));
					statusLabel.Text = ResourceStrings.GetString(-2118674480);
					AddPointLabel(record.GetTimestamp(), record.GetLow(), LabelCompassEnum.North, 20, ResourceStrings.GetString(-2118674504), ResourceStrings.GetString(-2118674513));
					TrendBuffer.SetIsPaused(false);
					secondaryButton.Enabled = true;
				}

				// The drop is positive only when pressure has fallen since the start reading; zero
				// or less leaves the loss volume at 0.
				RecordField.PressureDrop = RecordField.StartPressure - record.GetLow();

				if (RecordField.PressureDrop > 0) {
					// The drop is scaled to a height: a drop of 98.0665 gives 98.0665 ×
					// 10.197162129779283 / 1000 = 1.0.
					double height = RecordField.PressureDrop * 10.197162129779283 / 1000.0;

					if (RecordField.TankGeometry.Shape == ShapeKind.Gemischt) {
						if (height > RecordField.TankGeometry.TransitionHeight) {
							// Above TransitionHeight only the excess height counts, with LossRatio
							// added. For example, height 1.5, transition 1.0, UpperArea 0.2 and
							// LossRatio 50 give 0.5 × 0.2 × 1000 + 50 = 150.
							RecordField.LossVolume = (height - RecordField.TankGeometry.TransitionHeight) * RecordField.TankGeometry.UpperArea * 1000.0 + TrendBuffer.GetLossRatio();
						} else {
							// Below the transition the result is the midpoint between
							// GetCylinderVolume at BottomDiameter and π·r²·h. Here r grows
							// linearly from the bottom radius to the top radius at
							// TransitionHeight, so at half that height r is the mean of the two
							// radii.
							double volume = AppUtilities.GetCylinderVolume(RecordField.TankGeometry.BottomDiameter, height);
							RecordField.LossVolume = (volume + 0.5 * (Math.Pow(RecordField.TankGeometry.BottomDiameter / 2.0 + (RecordField.TankGeometry.TopDiameter / 2.0 - RecordField.TankGeometry.BottomDiameter / 2.0) * height / RecordField.TankGeometry.TransitionHeight, 2.0) * Math.PI * height - volume)) * 1000.0;
						}
					} else if (RecordField.MeasurementMode == 0 && RecordField.TankGeometry.ChamberType == ChamberKind.Zwei) {
						// Mode 0 with a two-chamber tank reports a fixed loss volume of 1.0
						// whenever any drop exists.
						RecordField.LossVolume = 1.0;
					} else {
						// For example, height 0.5 and UpperArea 0.2 give 0.5 × 0.2 × 1000 = 100.
						RecordField.LossVolume = height * RecordField.TankGeometry.UpperArea * 1000.0;
					}
				} else {
					RecordField.LossVolume = 0.0;
				}

				UpdateValueDisplay(record.GetLow(), RecordField.LossVolume);

				chart.ChartGroups.Group0.ChartData.SeriesList[0].X.Add(record.GetTimestamp());
				chart.ChartGroups.Group0.ChartData.SeriesList[0].Y.Add(record.GetLow());

				//Iterationszähler herabsetzen.
				TrendBuffer.SetPhase(TrendBuffer.GetPhase() - 1);
				// The phase counter serves as the check countdown, and CheckElapsed is
				// CheckSeconds minus what remains.
				TestTimeLeftLabel.Text = AppUtilities.FormatMinutesSeconds(TrendBuffer.GetPhase());
				RecordField.CheckElapsed = RecordField.CheckSeconds - TrendBuffer.GetPhase();

				//Prüfen, ob Iterationen abgeschlossen.
				if (TrendBuffer.GetPhase() == 0) {
					// At zero the check ends: completion is flagged and the buttons are disabled,
					// then HandleMeasurementStep(false) runs before the final label is placed.
					TrendBuffer.SetIsComplete(true);
					primaryButton.Enabled = false;
					secondaryButton.Enabled = false;
					HandleMeasurementStep(false);
					AddPointLabel(record.GetTimestamp(), record.GetLow(), LabelCompassEnum.South, 70, ResourceStrings.GetString(-2118650149), ResourceStrings.GetString(-2118650162));
				}

				break;
		}
	}

	/// <summary>
	/// Wird aufgerufen, wenn Mitte des Messvorgangs einmal
	/// die Iteration des Prozesses erfolgt. Prüfen, wohin gewechselt
	/// werden soll im Prozess, Anzeigen anpassen.
	/// </summary>
	private void ApplyMeasurementWithFill()
	{
		TimingRecord record;
		double height, volume;
		System.Threading.ThreadStart showVersion = null;

		//Aktuelles Datenframe zur Iteration holen.
		record = DeviceMonitorField.ReadMeasurement(TrendBuffer.GetIsVerbose());

		//Prüfen, ob Iteration möglich.
		if (!PlotReading(record)) {
			return;
		}
		//Je nach Prozessschritt handeln.
		switch (record.GetSource()) {
			case Phase.Vorbereitung:
				if (TrendBuffer.GetIsPaused()) {
					// Only mode 3 labels and plots preparation readings; other modes just update
					// the display and re-enable the buttons on entry.
					if (RecordField.MeasurementMode == 3) {
						AddPointLabel(record.GetTimestamp(), record.GetLow(), LabelCompassEnum.North, 70, ResourceStrings.GetString(-2118674537), ResourceStrings.GetString(-2118674817));
					}

					TrendBuffer.SetIsPaused(false);
					primaryButton.Enabled = true;
					secondaryButton.Enabled = true;
				}

				UpdateValueDisplay(record.GetLow(), double.MinValue);
				if (RecordField.MeasurementMode == 3) {
					chart.ChartGroups.Group0.ChartData.SeriesList[0].X.Add(record.GetTimestamp());
					chart.ChartGroups.Group0.ChartData.SeriesList[0].Y.Add(record.GetLow());
				}

				break;
			case Phase.Beruhigung:
				if (TrendBuffer.GetIsPaused()) {
					statusLabel.Text = ResourceStrings.GetString(-2118674662);
					AddPointLabel(record.GetTimestamp(), record.GetLow(), LabelCompassEnum.East, 20, ResourceStrings.GetString(-2118674439), ResourceStrings.GetString(-2118674457));
					TrendBuffer.SetIsPaused(false);
					primaryButton.Enabled = true;
					secondaryButton.Enabled = true;
				}

				UpdateValueDisplay(record.GetLow(), double.MinValue);
				chart.ChartGroups.Group0.ChartData.SeriesList[0].X.Add(record.GetTimestamp());
				chart.ChartGroups.Group0.ChartData.SeriesList[0].Y.Add(record.GetLow());

				//Iterationszähler herabsetzen.
				TrendBuffer.SetSampleCount(TrendBuffer.GetSampleCount() - 1);
				CalmingTimeLeftLabel.Text = AppUtilities.FormatMinutesSeconds(TrendBuffer.GetSampleCount());
				RecordField.SettleElapsed = RecordField.SettleSeconds - TrendBuffer.GetSampleCount();

				//Prüfen, ob Iterationen abgeschlossen.
				if (TrendBuffer.GetSampleCount() == 0) {
					primaryButton.Enabled = false;
					secondaryButton.Enabled = false;
					primaryButton.Text = ResourceStrings.GetString(-2118650131);
					TrendBuffer.SetActiveItem(Phase.Prüfen);
					TrendBuffer.SetIsPaused(true);
				}

				break;
			case Phase.Prüfen:
				//Bei Beginn Überprüfung starten.
				if (TrendBuffer.GetIsPaused()) {
					// The start label text differs between mode 3 and other modes, while the
					// second text is shared.
					if (RecordField.MeasurementMode != 3) {
						AddPointLabel(record.GetTimestamp(), record.GetLow(), LabelCompassEnum.North, 20, ResourceStrings.GetString(-2118674872), ResourceStrings.GetString(-2118674513));
					} else {
						AddPointLabel(record.GetTimestamp(), record.GetLow(), LabelCompassEnum.North, 20, ResourceStrings.GetString(-2118674504), ResourceStrings.GetString(-2118674513));
					}

					RecordField.StartPressure = record.GetLow();
					RecordField.StartMidReading = record.GetMid();
					// EndOffset and GainRatio are fixed offsets below StartPressure: a start of
					// 100 gives 92.6450125 and 90.19335.
					TrendBuffer.SetEndOffset(RecordField.StartPressure - 7.3549875);
					TrendBuffer.SetGainRatio(RecordField.StartPressure - 9.80665);
					TrendBuffer.SetLowSample(RecordField.StartPressure - TrendBuffer.GetStartOffset());
					valueLabel.Text = RecordField.StartPressure.ToString(ResourceStrings.GetString(-2118662749));
					statusLabel.Text = ResourceStrings.GetString(-2118674480);
					TrendBuffer.SetIsPaused(false);
					secondaryButton.Enabled = true;
				}

				//Datenframe im Puffer sichern.
				if (RecordField.MeasurementMode != 3) {
					// Outside mode 3 each check reading is also kept in the buffer; mode 3 only
					// plots it.
					TrendBuffer.AddRecord(record);
				}

				RecordField.PressureDrop = RecordField.StartPressure - record.GetLow();

				if (RecordField.PressureDrop > 0) {
					height = RecordField.PressureDrop * 10.197162129779283 / 1000.0;

					if (RecordField.MeasurementMode != 3) {
						// Outside mode 3 the volume is height × CrossSection × 1,000,000, rounded
						// down by Math.Floor: for example, 0.0012 × 0.5 × 1e6 = 600, and 600.9
						// would also give 600.
						RecordField.LossVolume = Math.Floor(height * RecordField.CrossSection * 1000.0 * 1000.0);
					} else if (height > RecordField.PitGeometry.UpperHeight + RecordField.PitGeometry.MiddleHeight + RecordField.PitGeometry.ConeHeight + RecordField.PitGeometry.BaseOffset / 1000.0) {
						// Mode 3 picks a tier by level, with BaseOffset divided by 1000 in every
						// threshold. Above all parts combined, only the excess over their sum is
						// multiplied by CrossSection, and then LossRatio, Weight and Bias are
						// added.
						RecordField.LossVolume = Math.Floor((height - RecordField.PitGeometry.UpperHeight - RecordField.PitGeometry.MiddleHeight - RecordField.PitGeometry.ConeHeight - RecordField.PitGeometry.BaseOffset / 1000.0) * RecordField.CrossSection * 1000.0 * 1000.0 + TrendBuffer.GetLossRatio() + TrendBuffer.GetWeight() + TrendBuffer.GetBias());
					} else if (height > RecordField.PitGeometry.ConeHeight + RecordField.PitGeometry.BaseOffset / 1000.0) {
						// Within the upper parts: their circle over the height above the cone, plus
						// the cone and base volumes below, as the start offset counts it.
						RecordField.LossVolume = Math.Floor((height - RecordField.PitGeometry.ConeHeight - RecordField.PitGeometry.BaseOffset / 1000.0) * AppUtilities.GetCircleArea(RecordField.PitGeometry.UpperDiameter) * 1000.0 * 1000.0 + TrendBuffer.GetLossRatio() + TrendBuffer.GetBias());
					} else if (height > RecordField.PitGeometry.BaseOffset / 1000.0) {
						// Within the cone, height is measured above the base offset. The volume is
						// the midpoint between GetCylinderVolume at LowerDiameter and π·r²·h, with
						// r interpolated from the lower to the upper radius over ConeHeight; only
						// Bias is added after scaling.
						volume = AppUtilities.GetCylinderVolume(RecordField.PitGeometry.LowerDiameter, height - RecordField.PitGeometry.BaseOffset / 1000.0);
						RecordField.LossVolume = Math.Floor((volume + 0.5 * (Math.Pow(RecordField.PitGeometry.LowerDiameter / 2.0 + (RecordField.PitGeometry.UpperDiameter / 2.0 - RecordField.PitGeometry.LowerDiameter / 2.0) * (height - RecordField.PitGeometry.BaseOffset / 1000.0) / RecordField.PitGeometry.ConeHeight, 2.0) * Math.PI * (height - RecordField.PitGeometry.BaseOffset / 1000.0) - volume)) * 1000.0 * 1000.0 + TrendBuffer.GetBias());
					} else {
						// At or below BaseOffset / 1000, the same plain CrossSection formula as
						// outside mode 3 applies.
						RecordField.LossVolume = Math.Floor(height * RecordField.CrossSection * 1000.0 * 1000.0);
					}
				} else {
					RecordField.LossVolume = 0.0;
				}

				UpdateValueDisplay(record.GetLow(), RecordField.LossVolume);

				chart.ChartGroups.Group0.ChartData.SeriesList[0].X.Add(record.GetTimestamp());
				chart.ChartGroups.Group0.ChartData.SeriesList[0].Y.Add(record.GetLow());

				//Iterationszähler herabsetzen.
				TrendBuffer.SetPhase(TrendBuffer.GetPhase() - 1);
				// This is the same countdown as in ApplyMeasurement, but reaching zero here
				// chooses between refill and finishing.
				TestTimeLeftLabel.Text = AppUtilities.FormatMinutesSeconds(TrendBuffer.GetPhase());
				RecordField.CheckElapsed = RecordField.CheckSeconds - TrendBuffer.GetPhase();

				//Prüfen, ob Iterationen abgeschlossen.
				if (TrendBuffer.GetPhase() == 0) {
					// With refill enabled the check does not complete. The active item becomes the
					// refill phase with the pause flag set, and the status text includes
					// RefillVolume.
					if (RecordField.PitGeometry.Refill == JaNein.Ja) {
						primaryButton.Enabled = false;
						secondaryButton.Enabled = false;
						AddPointLabel(record.GetTimestamp(), record.GetLow(), LabelCompassEnum.South, 70, ResourceStrings.GetString(-2118650175), ResourceStrings.GetString(-2118650162));
						TrendBuffer.SetActiveItem(Phase.Auffüllen);
						TrendBuffer.SetIsPaused(true);
						statusLabel.Text = ResourceStrings.GetString(-2118650195) + RecordField.PitGeometry.RefillVolume.ToString() + ResourceStrings.GetString(-2118650228);

						if (showVersion == null) {
							showVersion = new System.Threading.ThreadStart(ShowVersionMessage);
						}

						// ShowVersionMessage runs on its own thread, so this handler returns
						// without waiting for it.
						new System.Threading.Thread(showVersion).Start();
					} else {
						TrendBuffer.SetIsComplete(true);
						primaryButton.Enabled = false;
						secondaryButton.Enabled = false;
						HandleMeasurementStep(false);
						// Without refill the end label depends on mode, and modes other than 3
						// reuse the text shown when refill starts.
						if (RecordField.MeasurementMode != 3) {
							AddPointLabel(record.GetTimestamp(), record.GetLow(), LabelCompassEnum.South, 70, ResourceStrings.GetString(-2118650175), ResourceStrings.GetString(-2118650162));
						} else {
							AddPointLabel(record.GetTimestamp(), record.GetLow(), LabelCompassEnum.South, 70, ResourceStrings.GetString(-2118650149), ResourceStrings.GetString(-2118650162));
						}
					}
				}
				break;
			case Phase.Auffüllen:
				// The first refill reading clears the pause flag, relabels the primary button and
				// re-enables both buttons.
				if (TrendBuffer.GetIsPaused()) {
					TrendBuffer.SetIsPaused(false);
					primaryButton.Text = ResourceStrings.GetString(-2118674526);
					primaryButton.Enabled = true;
					secondaryButton.Enabled = true;
				}

				// Every refill reading is buffered, displayed and plotted, but no loss volume is
				// computed.
				TrendBuffer.AddRecord(record);
				UpdateValueDisplay(record.GetLow(), double.MinValue);
				chart.ChartGroups.Group0.ChartData.SeriesList[0].X.Add(record.GetTimestamp());
				chart.ChartGroups.Group0.ChartData.SeriesList[0].Y.Add(record.GetLow());
				break;
			// Drain readings still pass through PlotReading, but no phase work follows.
			case Phase.Ablassen:
				break;
		}
	}

	/// <summary>
	/// Ressourcen bereinigen im Disposal.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		//Prüfen, ob manuelles Disposal erfolgt.
		if (disposing && Components != null) {
			// Components, the sample timer and the overlay brush are released only when disposing
			// is true and Components is non-null; base.Dispose runs in every case.
			Components.Dispose();
			//Region entladen.
			SampleTimerField.Dispose();

			//Brushes entladen.
			OverlayBrush.Dispose();
		}

		//Base-Disposal starten.
		base.Dispose(disposing);
	}
}
