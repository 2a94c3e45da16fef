using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using C1.Win.C1Chart;

public sealed partial class MainForm : Form
{
	/// <summary>
	/// Berechnet die Prüfungsparameter und zeigt sie an
	/// </summary>
	private void CalculateAndShowResult()
	{
		double zwischenwert;
		
		if (RecordField.SubType == (int)ScaleMode.Normalsaugend || RecordField.SubType == (int)ScaleMode.Tauchdruckend)
		{
			// The calculation starts only when at least one section is given in its shape's
			// values: both sides of a rectangle, else the diameter. Otherwise the fields are
			// cleared and WaterSurfaceArea becomes 0.
			if ((RecordField.KindDDetails.Shape1 == ShapeKind.Quader ? RecordField.KindDDetails.Length1 != 0 && RecordField.KindDDetails.Width1 != 0 : RecordField.KindDDetails.Diameter1 != 0) || (RecordField.KindDDetails.Shape2 == ShapeKind.Quader ? RecordField.KindDDetails.Length2 != 0 && RecordField.KindDDetails.Width2 != 0 : RecordField.KindDDetails.Diameter2 != 0) || (RecordField.KindDDetails.Shape3 == ShapeKind.Quader ? RecordField.KindDDetails.Length3 != 0 && RecordField.KindDDetails.Width3 != 0 : RecordField.KindDDetails.Diameter3 != 0))
			{
				double hr1 = 0;
				double hr2 = 0;
				double hr3 = 0;
				
				//////////////////////////////// WdP Prüfung /////////////////////////////////
				
				//Schluckseite/Schlucksäule
				if (RecordField.KindDDetails.Diameter1 != 0 || (RecordField.KindDDetails.Length1 != 0 && RecordField.KindDDetails.Width1 != 0))
				{
					// A rectangle uses the two side values; any other shape uses the diameter. A
					// section that is not given keeps area 0 and adds nothing to the sum.
					if (RecordField.KindDDetails.Shape1 == ShapeKind.Quader)
					{
						hr1 = AppUtilities.GetRectangleArea(RecordField.KindDDetails.Length1, RecordField.KindDDetails.Width1);
					}
					else
					{
						hr1 = AppUtilities.GetCircleArea(RecordField.KindDDetails.Diameter1);
					}
				}
				
				//Förderseite Variante 1 / Schlucksäule Prüfgefäß
				if (RecordField.KindDDetails.Diameter2 != 0 || (RecordField.KindDDetails.Length2 != 0 && RecordField.KindDDetails.Width2 != 0))
				{
					if (RecordField.KindDDetails.Shape2 == ShapeKind.Quader)
					{
						hr2 = AppUtilities.GetRectangleArea(RecordField.KindDDetails.Length2, RecordField.KindDDetails.Width2);
					}
					else
					{
						hr2 = AppUtilities.GetCircleArea(RecordField.KindDDetails.Diameter2);
					}
				}
				
				//Förderseite Variante 2 / Höhe im Boden
				if (RecordField.KindDDetails.Diameter3 != 0 || (RecordField.KindDDetails.Length3 != 0 && RecordField.KindDDetails.Width3 != 0))
				{
					if (RecordField.KindDDetails.Shape3 == ShapeKind.Quader)
					{
						hr3 = AppUtilities.GetRectangleArea(RecordField.KindDDetails.Length3, RecordField.KindDDetails.Width3);
					}
					else
					{
						hr3 = AppUtilities.GetCircleArea(RecordField.KindDDetails.Diameter3);
					}
				}
				
				//Prüfungsparameter 1: Summe Wasserdruckprüfung
				RecordField.WaterSurfaceArea = hr1 + hr2 + hr3;
				
				//Prüfungsparameter 2: Berechneter Wert Q-min bzw. Volumenstrom                 
				if (RecordField.SubType == (int)ScaleMode.Normalsaugend)
				{
					RecordField.TestDuration = AppUtilities.GetPeriodBufferSize(RecordField.WaterSurfaceArea);
				}
				else if(RecordField.SubType == (int)ScaleMode.Tauchdruckend)
				{
					RecordField.TestDuration = AppUtilities.GetDoubleBufferSize(RecordField.WaterSurfaceArea);
				}
				
				// The phase is set from TestDuration before the rounded limit VolumeLimit is derived from it, so
				// the phase uses the unrounded value.
				TrendBuffer.SetPhase(RecordField.TestDuration);
				
				//Prüfungsparameter 3: Umrechnung in maximaler Förderstrom
				RecordField.KindDDetails.VolumeLimit = AppUtilities.RoundToStep(RecordField.TestDuration);
				
				// Converts the flow limit to a start offset: VolumeLimit is divided by 1000 twice and by
				// WaterSurfaceArea, then multiplied by 1000 and by 0.0980665, then by 100. Round then Truncate
				// keeps two decimals. Example: VolumeLimit 2000 with WaterSurfaceArea 0.5 gives 0.004 × 1000 ×
				// 0.0980665 ≈ 0.39. A zero WaterSurfaceArea cannot reach this line, because the enclosing
				// condition only lets sections through that are given in their shape's values.
				TrendBuffer.SetStartOffset(Math.Truncate(Math.Round(RecordField.KindDDetails.VolumeLimit / 1000d / 1000d / RecordField.WaterSurfaceArea * 1000d * 0.0980665 * 100d)) / 100d);
				
				//Textboxen zuweisen 
				PitVolumeLimitOutput.Text = RecordField.KindDDetails.VolumeLimit.ToString();
				PitWaterSurfaceAreaOutput.Text = RecordField.WaterSurfaceArea.ToString(ResourceStrings.GetString(-2118648972));
				PitTestDurationOutput.Text = AppUtilities.FormatMinutesSeconds(RecordField.TestDuration);
			}
			else
			{
				//Textboxen zurücksetzen 
				PitVolumeLimitOutput.Text = string.Empty;
				PitWaterSurfaceAreaOutput.Text = string.Empty;
				PitTestDurationOutput.Text = string.Empty;
				
				//Prüfungsparameter 0: Zurücksetzen Prüfungsparameter 3: Umrechnung in maximaler Förderstrom        
				TrendBuffer.SetStartOffset(0);
				
				//Prüfungsparameter 1: Summe Wasserdruckprüfung
				RecordField.WaterSurfaceArea = 0;                
			}                            
		}
		else if (RecordField.SubType == (int)ScaleMode.Druckend)
		{
			if (AlarmQueueField.HasHoseDiameter())
			{
				zwischenwert = AppUtilities.GetCircleArea(RecordField.KindDDetails.HoseDiameter);
				if (zwischenwert != 0)
				{
					//Prüfungsparameter: Summe Wasserdruckprüfung
					RecordField.WaterSurfaceArea = zwischenwert;
					
					//Prüfungsparameter: Berechneter Wert Q-min bzw. Volumenstrom
					RecordField.TestDuration = AppUtilities.GetPeriodBufferSize(RecordField.WaterSurfaceArea);
					
					TrendBuffer.SetPhase(RecordField.TestDuration);
					
					//Prüfungsparameter: Umrechnung in maximaler Förderstrom
					RecordField.KindDDetails.VolumeLimit = AppUtilities.RoundToStep(RecordField.TestDuration);

					TrendBuffer.SetStartOffset(Math.Truncate(Math.Round(RecordField.KindDDetails.VolumeLimit / 1000d / 1000d / RecordField.WaterSurfaceArea * 1000d * 0.0980665 * 100d)) / 100d);

					PitVolumeLimitOutput.Text = RecordField.KindDDetails.VolumeLimit.ToString();
					PitWaterSurfaceAreaOutput.Text = RecordField.WaterSurfaceArea.ToString(ResourceStrings.GetString(-2118648972));
					PitTestDurationOutput.Text = AppUtilities.FormatMinutesSeconds(RecordField.TestDuration);
				}
				else
				{
					//Textboxen zurücksetzen 
					PitVolumeLimitOutput.Text = string.Empty;
					PitWaterSurfaceAreaOutput.Text = string.Empty;
					PitTestDurationOutput.Text = string.Empty;
					
					//Prüfungsparameter: Zurücksetzen, Prüfungsparameter: Umrechnung in maximaler Förderstrom                    
					TrendBuffer.SetStartOffset(0);
					
					//Prüfungsparameter: Summe Wasserdruckprüfung
					RecordField.WaterSurfaceArea = 0;                
				}
			}
			else
			{
				//Textboxen zurücksetzen 
				PitVolumeLimitOutput.Text = string.Empty;
				PitWaterSurfaceAreaOutput.Text = string.Empty;
				PitTestDurationOutput.Text = string.Empty;
				
				//Prüfungsparameter: Zurücksetzen, Prüfungsparameter: Umrechnung in maximaler Förderstrom
				TrendBuffer.SetStartOffset(0);
				
				//Prüfungsparameter: Summe Wasserdruckprüfung
				RecordField.WaterSurfaceArea = 0;                
			}
		}
		else if (RecordField.SubType == (int)ScaleMode.Saugend)
		{
			double zwischenwert3 = 0;
			double zwischenwert4 = 0;
			double zwischenwert5 = 0;
			double zwischenwert6 = 0;
			double zwischenwert7 = 0;
			
			// All eight inputs have to be valid; if any one fails, every derived value and box is
			// reset.
			if (AlarmQueueField.HasHoseDiameter() && AlarmQueueField.HasHoseLength() && AlarmQueueField.HasUpperDiameter() && AlarmQueueField.HasUpperHeight() && AlarmQueueField.HasMiddleHeight() && AlarmQueueField.HasLowerDiameter() && AlarmQueueField.HasConeHeight() && AlarmQueueField.HasBaseOffset())
			{                
				//Schlauch
				zwischenwert = AppUtilities.GetLateralArea(RecordField.KindDDetails.HoseDiameter, RecordField.KindDDetails.HoseLength);
				
				//Prüfgefäß und Schöpfhöhe 
				double zwischenwert11 = AppUtilities.GetCircleArea(RecordField.KindDDetails.HoseDiameter);
				
				double zwischenwert2 = AppUtilities.GetCircleArea(RecordField.KindDDetails.UpperDiameter);
				
				// The lateral area of UpperDiameter over height UpperHeight, plus the ring of the HoseDiameter circle that
				// the UpperDiameter circle does not cover.
				zwischenwert3 = AppUtilities.GetLateralArea(RecordField.KindDDetails.UpperDiameter, RecordField.KindDDetails.UpperHeight) + (AppUtilities.GetCircleArea(RecordField.KindDDetails.HoseDiameter) - zwischenwert2);
				
				zwischenwert4 = AppUtilities.GetLateralArea(RecordField.KindDDetails.UpperDiameter, RecordField.KindDDetails.MiddleHeight);
				
				//Saugleitung
				zwischenwert5 = AppUtilities.GetArcLength(RecordField.KindDDetails.LowerDiameter, RecordField.KindDDetails.UpperDiameter, RecordField.KindDDetails.ConeHeight);

				// BaseOffset is divided by 1000 here and in every later use, so it is a thousandth-scaled
				// length compared with the other dimensions.
				zwischenwert6 = AppUtilities.GetLateralArea(RecordField.KindDDetails.LowerDiameter, (RecordField.KindDDetails.BaseOffset / 1000d));
				
				zwischenwert7 = AppUtilities.GetCircleArea(RecordField.KindDDetails.LowerDiameter);
				
				// Volumes are multiplied by 1000 twice so they share the scale of VolumeLimit. The order
				// of weight, loss ratio and bias matters, because the start offset branches below
				// compare VolumeLimit against their cumulative sums.
				TrendBuffer.SetWeight(AppUtilities.GetCylinderVolume(RecordField.KindDDetails.UpperDiameter, RecordField.KindDDetails.UpperHeight + RecordField.KindDDetails.MiddleHeight) * 1000d * 1000d);
				
				TrendBuffer.SetLossRatio(AppUtilities.GetConeVolume(RecordField.KindDDetails.LowerDiameter, RecordField.KindDDetails.UpperDiameter, RecordField.KindDDetails.ConeHeight) * 1000d * 1000d);
				
				TrendBuffer.SetBias(AppUtilities.GetCylinderVolume(RecordField.KindDDetails.LowerDiameter, (RecordField.KindDDetails.BaseOffset / 1000d)) * 1000d * 1000d);
				
				RecordField.KindDDetails.SurfaceArea = zwischenwert + zwischenwert3 + zwischenwert4 + zwischenwert5 + zwischenwert6;
				
				PitSurfaceAreaOutput.Text = RecordField.KindDDetails.SurfaceArea.ToString(ResourceStrings.GetString(-2118648972));
				
				// The limit is the summed surface multiplied by 400 and floored to an integer. For
				// example, SurfaceArea 1.234 gives 493.
				RecordField.KindDDetails.VolumeLimit = (int)Math.Floor(RecordField.KindDDetails.SurfaceArea * 400d);
				
				PitVolumeLimitOutput.Text = RecordField.KindDDetails.VolumeLimit.ToString(ResourceStrings.GetString(-2118649008));
				
				RecordField.WaterSurfaceArea = zwischenwert7;
				
				PitWaterSurfaceAreaOutput.Text = RecordField.WaterSurfaceArea.ToString(ResourceStrings.GetString(-2118648972));
				
				if (RecordField.KindDDetails.VolumeLimit > (TrendBuffer.GetWeight() + TrendBuffer.GetLossRatio() + TrendBuffer.GetBias()))
				{
					// This branch applies when the flow limit exceeds all three stored volumes
					// together. The excess volume is spread over the circle area zwischenwert11,
					// and the heights UpperHeight, MiddleHeight, ConeHeight and BaseOffset/1000 are added before converting to
					// the offset.
					TrendBuffer.SetStartOffset(Math.Truncate(Math.Round(((RecordField.KindDDetails.VolumeLimit - TrendBuffer.GetWeight() - TrendBuffer.GetLossRatio() - TrendBuffer.GetBias()) / 1000d / 1000d / zwischenwert11 + RecordField.KindDDetails.UpperHeight + RecordField.KindDDetails.MiddleHeight + RecordField.KindDDetails.ConeHeight + (RecordField.KindDDetails.BaseOffset / 1000d)) * 1000d * 0.0980665 * 100d)) / 100d);                    
				}
				else if (RecordField.KindDDetails.VolumeLimit > (TrendBuffer.GetBias() + TrendBuffer.GetLossRatio()))
				{
					// This branch applies when the volume fills the cone and the cylinder (bias
					// plus loss ratio) but not the weight volume. The excess is spread over
					// zwischenwert2, the circle area of UpperDiameter, and heights ConeHeight and BaseOffset/1000 are
					// added.
					TrendBuffer.SetStartOffset(Math.Truncate(Math.Round(((RecordField.KindDDetails.VolumeLimit - TrendBuffer.GetLossRatio() - TrendBuffer.GetBias()) / 1000d / 1000d / zwischenwert2 + RecordField.KindDDetails.ConeHeight + (RecordField.KindDDetails.BaseOffset / 1000d)) * 1000d * 0.0980665 * 100d)) / 100d);
				}
				else if (RecordField.KindDDetails.VolumeLimit > TrendBuffer.GetBias())
				{
					double wasser = 0;
					double hagliches = 0;
					
					double bestH = 0;
					double newH = 0;
					
					// This is the volume left after the bias cylinder, scaled down by 1000 twice
					// to the unit used by GetCylinderVolume and GetFrustumVolume. The search below
					// finds the fill height newH whose volume first reaches it.
					double hasserZahl = (RecordField.KindDDetails.VolumeLimit - TrendBuffer.GetBias()) / 1000d / 1000d;
					double qin = 0;
					
					double zabel = 0.01;
					
					// The height is searched with a shrinking step, 0.01, then 0.005 and so on by
					// halving. Once the floor rounding makes the step 0 the loop ends. Each pass
					// raises newH until the volume wasser reaches hasserZahl.
					while (zabel != 0)
					{
						while (wasser < hasserZahl)
						{
							bestH = wasser;
							hagliches = newH;
							newH = (newH + zabel);
							qin = AppUtilities.GetCylinderVolume(RecordField.KindDDetails.LowerDiameter, newH);
							wasser = qin + AppUtilities.GetFrustumVolume(RecordField.KindDDetails.LowerDiameter, RecordField.KindDDetails.UpperDiameter, RecordField.KindDDetails.ConeHeight, newH);
						}
						
						// Unless the step is already the finest one, the search steps back one
						// increment. That way the next, smaller step restarts just below the
						// target instead of past it.
						if (zabel != 0.0001)
						{
							newH = hagliches;
							wasser = bestH;
						}
						
						if (zabel <= 0.001)
						{
							// Floor halving at four decimals: 0.001 becomes 0.0005, then 0.0002,
							// 0.0001, 0.0000. When the step reaches zero, the outer loop ends.
							zabel = Math.Floor(zabel * 10000 / 2) / 10000;
						}
						else if (zabel <= 0.01)
						{
							// Floor halving at three decimals: 0.01 becomes 0.005, and 0.005 stays
							// 0.005 here until it falls under the 0.001 rule. 0.005 halves to
							// 0.002, then 0.001, then switches to four decimals.
							zabel = Math.Floor(zabel * 1000 / 2) / 1000;
						}
					}
					
					// The found fill height plus BaseOffset/1000 (a millimetre value turned into metres)
					// is converted with the same 1000 × 0.0980665 factor and kept to two decimals.
					TrendBuffer.SetStartOffset(Math.Truncate(Math.Round((newH + RecordField.KindDDetails.BaseOffset / 1000d) * 1000d * 0.0980665 * 100d)) / 100d);
				}
				else
				{
					// This branch applies when the volume does not exceed the bias cylinder. It
					// uses the same formula as the other modes, dividing by WaterSurfaceArea, which equals
					// zwischenwert7, the circle area of LowerDiameter.
					TrendBuffer.SetStartOffset(Math.Truncate(Math.Round(RecordField.KindDDetails.VolumeLimit / 1000d / 1000d / RecordField.WaterSurfaceArea * 1000d * 0.0980665 * 100d)) / 100d);
				}                                    
			}
			else
			{
				//Prüfungsparameter: Summe Laminarer Fluss
				RecordField.KindDDetails.SurfaceArea = 0;
				
				PitSurfaceAreaOutput.Text = string.Empty;
				//Prüfungsparameter: Umrechnung in Qmin bzw. in einem maximalen Volumenstrom
				RecordField.KindDDetails.VolumeLimit = 0;
				
				PitVolumeLimitOutput.Text = string.Empty;
				//Prüfungsparameter: Max. Druck
				RecordField.WaterSurfaceArea = 0;
				
				PitWaterSurfaceAreaOutput.Text = string.Empty;
				//Prüfungsparameter 0: Zurücksetzen, Prüfungsparameter: Umrechnung in maximaler Förderstrom                
				TrendBuffer.SetStartOffset(0);
			}
		}
	}

	/// <summary>
	/// Setzt Anzeige, Chart und Messwerte zurück und bereitet die Prüfung je nach Prüfart vor
	/// </summary>
	private void ResetMeasurement()
	{
		//Aktivieren bzw. Deaktivieren der Buttons
		primaryButton.Enabled = false;
		secondaryButton.Enabled = false;
		
		TrendBuffer.SetActiveItem(Phase.Vorbereitung);
		TrendBuffer.SetIsComplete(false);
		// -1000 serves as a "no value yet" mark here and for the report fields below. Comparisons
		// against real readings treat it as below any real reading.
		TrendBuffer.SetLastSample(-1000d);
		// double.MinValue clears the target value. The pressure test sets it again below, other
		// tests leave it unset.
		TrendBuffer.SetTimeSpan(double.MinValue);
		TrendBuffer.SetEndOffset(0d);
		TrendBuffer.SetGainRatio(0d);
		AlarmQueueField.SetFlowIndicatorOk(true);
		
		//Textdarstellungen
		statusLabel.Text = string.Empty;
		statusLabel.ForeColor = SystemColors.ControlText;
		CurrentValueLabel.Text = string.Empty;
		CurrentValueLabel.ForeColor = Color.Black;
		CalmingTimeLeftLabel.Text = AppUtilities.FormatMinutesSeconds(TrendBuffer.GetSampleCount());
		TestTimeLeftLabel.Text = AppUtilities.FormatMinutesSeconds(TrendBuffer.GetPhase());
		valueLabel.Text = string.Empty;
		LastPressureLabel.Text = string.Empty;
		ResultValueLabel.Text = string.Empty;
		ResultValueLabel.ForeColor = Color.Black;
		LimitValueLabel.Text = string.Empty;
		LimitValueLabel.ForeColor = Color.Black;
		VerdictLabel.Text = string.Empty;
		VerdictLabel.ForeColor = Color.Black;
		primaryButton.Text = ResourceStrings.GetString(-2118651750);
		secondaryButton.Text = ResourceStrings.GetString(-2118649985);
		
		chart.ChartGroups.Group0.ChartData.SeriesList[0].X.Clear();
		chart.ChartGroups.Group0.ChartData.SeriesList[0].Y.Clear();
		chart.ChartGroups.Group0.ChartData.SeriesList[1].X.Clear();
		chart.ChartGroups.Group0.ChartData.SeriesList[1].Y.Clear();
		chart.ChartGroups.Group1.ChartData.SeriesList.Clear();
		
		YFunction myYFunction = (YFunction)chart.ChartGroups.Group0.ChartData.FunctionsList[0];
		
		chart.ChartLabels.LabelsCollection.Clear();
		
		RecordField.StartPressure = -1000d;
		RecordField.LastPressure = -1000d;
		RecordField.PressureDrop = -1000d;
		RecordField.LossVolume = -1000d;
		RecordField.StartMidReading = -1000d;
		RecordField.PeakPressure = -1000d;
		
		//Erste Testansicht Achse einstellen
		chart.ChartArea.AxisX.AnnoFormat = (FormatEnum)17;
		
		if (RecordField.TestType == TestKind.Wasserdruckpruefung)
		{
			RecordField.DeviceName = SettingsStoreField.GetPressureDeviceText();
			
			statusLabel.Text = ResourceStrings.GetString(-2118650001);
			
			CurrentValueLabel.Font = new Font(ResourceStrings.GetString(-2118663898), 80F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
			primaryButton.Enabled = false;
			
			// The target pressure is 1.1 × TestPressure, and the axis maximum adds another 10% and rounds
			// up. For example, TestPressure 10 gives a target of 11 and an axis maximum of 13.
			TrendBuffer.SetTimeSpan(RecordField.KindADetails.TestPressure * 1.1);
			
			chart.ChartArea.AxisY.Text = ResourceStrings.GetString(-2118650037);
			chart.ChartArea.AxisY.Min = 0;
			chart.ChartArea.AxisY.Max = Math.Ceiling(TrendBuffer.GetTimeSpan() * 1.1);
			
			chart.ChartArea.AxisY.UnitMajor = 0.5;
			chart.ChartArea.AxisY.UnitMinor = 0.25;
			
			switch (RecordField.SubType)
			{
				case (int)ScaleMode.Normalsaugend:
					chart.ChartArea.AxisY.UnitMajor = 1;
					chart.ChartArea.AxisY.UnitMinor = 0.5;
					
					break;
				case (int)ScaleMode.Tauchdruckend:
					chart.ChartArea.AxisY.UnitMajor = 5;
					chart.ChartArea.AxisY.UnitMinor = 2.5;
					
					break;
				case (int)ScaleMode.Druckend:
					chart.ChartArea.AxisY.UnitMajor = 10;
					chart.ChartArea.AxisY.UnitMinor = 5;
					
					break;
				case (int)ScaleMode.Saugend:
					chart.ChartArea.AxisY.UnitMajor = 20;
					chart.ChartArea.AxisY.UnitMinor = 10;
					
					break;
				case (int)ScaleMode.VSG_Normalsaugend:
					chart.ChartArea.AxisY.UnitMajor = 10;
					chart.ChartArea.AxisY.UnitMinor = 5;
					
					break;
				case (int)ScaleMode.VSG_Tauchdruckend:
					chart.ChartArea.AxisY.UnitMajor = 1;
					chart.ChartArea.AxisY.UnitMinor = 0.5;
					
					break;
				case (int)ScaleMode.VSG_Druckend:
					chart.ChartArea.AxisY.UnitMajor = 5;
					chart.ChartArea.AxisY.UnitMinor = 2.5;
					
					break;
				case (int)ScaleMode.VSG_Saugend:
					chart.ChartArea.AxisY.UnitMajor = 10;
					chart.ChartArea.AxisY.UnitMinor = 5;
					break;
				case (int)ScaleMode.VSG_Trockenaufstellung:
					chart.ChartArea.AxisY.UnitMajor = 20;
					chart.ChartArea.AxisY.UnitMinor = 10;
					break;
			}
			
			//Y-Funktion = gewünschter Prüfdruck als dauerhafte Linie über das Diagramm ziehen
			myYFunction.CodeText = TrendBuffer.GetTimeSpan().ToString(CultureInfo.InvariantCulture);
			
			CaptionLabel72.Text = ResourceStrings.GetString(-2118650058);
			ResultCaptionLabel.Text = ResourceStrings.GetString(-2118650074);
			CaptionLabel82.Text = ResourceStrings.GetString(-2118650104);
			LimitValueLabel.Text = RecordField.KindADetails.AllowedDrop.ToString(ResourceStrings.GetString(-2118649873));
			// The pressure test returns here, so none of the layout that follows, meant for the
			// flow-type tests, is applied.
			return;
		}
		
		RecordField.DeviceName = SettingsStoreField.GetDeviceText().Replace(ResourceStrings.GetString(-2118649887), ResourceStrings.GetString(-2118649893) + DeviceMonitorField.GetDeviceIdText().ToString(CultureInfo.InvariantCulture));
		
		statusLabel.Text = ResourceStrings.GetString(-2118649901);
		
		CurrentValueLabel.Font = new Font(ResourceStrings.GetString(-2118663898), 64F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
		primaryButton.Enabled = true;
		
		chart.ChartArea.AxisY.Text = ResourceStrings.GetString(-2118650037);
		chart.ChartArea.AxisY.Min = 0;
		chart.ChartArea.AxisY.Max = 35;
		
		chart.ChartArea.AxisY.UnitMajor = 0.2;
		chart.ChartArea.AxisY.UnitMinor = 0.1;
		
		myYFunction.CodeText = string.Empty;
		
		CaptionLabel72.Text = ResourceStrings.GetString(-2118649965);
		ResultCaptionLabel.Text = ResourceStrings.GetString(-2118650249);
		CaptionLabel82.Text = ResourceStrings.GetString(-2118650280);
		
		//Vorgegebene Grenzwerte je nach Prüfungsart anzeigen
		if (RecordField.TestType == TestKind.Volumenstrompruefung)
		{
			LimitValueLabel.Text = RecordField.KindBDetails.Limit.ToString(ResourceStrings.GetString(-2118648972));
			return;
		}
		
		if (RecordField.TestType == TestKind.Gegenstrompruefung)
		{
			LimitValueLabel.Text = RecordField.Tank.TotalMass.ToString(ResourceStrings.GetString(-2118648972));
			return;
		}
		
		if (RecordField.TestType == TestKind.Leistungspruefung)
		{
			ResultCaptionLabel.Text = ResourceStrings.GetString(-2118650306);
			CaptionLabel82.Text = ResourceStrings.GetString(-2118650336);
			LimitValueLabel.Text = RecordField.KindDDetails.VolumeLimit.ToString();
			
			if (RecordField.SubType != (int)ScaleMode.Saugend)
			{
				CalmingTimeLeftLabel.Text = ResourceStrings.GetString(-2118662264);
				primaryButton.Text = ResourceStrings.GetString(-2118650361);
				
				if ((int)RecordField.KindDDetails.Mode == 0)
				{
					ResultCaptionLabel.Text = string.Empty;
				}
			}
		}
	}

	/// <summary>
	/// Fragt nach, ob die Prüfung beendet werden soll
	/// </summary>
	private void OnStartButtonClick(object sender, EventArgs e)
	{
		// The run is marked complete and both buttons are disabled before the dialog opens, so the
		// measurement loop and repeat clicks stop while the question is shown.
		TrendBuffer.SetIsComplete(true);
		primaryButton.Enabled = false;
		secondaryButton.Enabled = false;
		
		RecordField.Status = PaperSize.Pruefen;
		
		DialogResult result = MessageBox.Show(this, ResourceStrings.GetString(-2118650514), ResourceStrings.GetString(-2118663514), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		
		if (result == DialogResult.Yes)
		{
			// The evaluation runs under the buffer's lock so it cannot overlap a sample being
			// written.
			lock (TrendBuffer.GetSyncLock())
			{
				HandleMeasurementStep(true);
			}
		}
		else
		{
			ResetForm();
		}
	}

	/// <summary>
	/// Hier werden die Ergebnisse ausgewertet und angezeigt
	/// </summary>
	private void HandleMeasurementStep(bool abgebrochen)
	{
		primaryButton.Text = ResourceStrings.GetString(-2118650503);
		
		// A cancelled run only ends the phase; no pass or fail is set, and Status stays at Pruefen.
		if (abgebrochen)
		{
			TrendBuffer.SetIsPaused(false);
			TrendBuffer.SetActiveItem(Phase.Ende);
			statusLabel.Text = ResourceStrings.GetString(-2118650784);
			primaryButton.Enabled = true;
			return;
		}
		
		//Letzten Testdruck holen
		RecordField.LastPressure = TrendBuffer.GetLastSample();
		
		//Testergebnis anzeigen
		LastPressureLabel.Text = RecordField.LastPressure.ToString(ResourceStrings.GetString(-2118662749));
		
		//Max. aufgetretenen Testdruck holen
		RecordField.PeakPressure = TrendBuffer.GetPeakSample();
		
		if (RecordField.TestType == TestKind.Wasserdruckpruefung)
		{
			//Komplettes Ablassen
			TrendBuffer.SetActiveItem(Phase.Ablassen);
			TrendBuffer.SetIsPaused(true);
			
			statusLabel.Text = ResourceStrings.GetString(-2118650596);
			
			ResultValueLabel.Text = RecordField.PressureDrop.ToString(ResourceStrings.GetString(-2118649873));
			
			// The test fails when the pressure drop exceeds the allowed drop; equal to the limit
			// still passes.
			if (RecordField.PressureDrop > RecordField.KindADetails.AllowedDrop)
			{
				ResultValueLabel.ForeColor = Color.Red;
				
				VerdictLabel.Text = ResourceStrings.GetString(-2118650382);
				
				RecordField.Status = PaperSize.Nicht_Ok;
				return;
			}
			
			ResultValueLabel.ForeColor = Color.Green;
			
			VerdictLabel.Text = ResourceStrings.GetString(-2118650407);
			
			RecordField.Status = PaperSize.Ok;
			return;
		}
		
		TrendBuffer.SetIsPaused(false);
		TrendBuffer.SetActiveItem(Phase.Ende);
		
		statusLabel.Text = ResourceStrings.GetString(-2118650423);
		
		//Ergebnis weiterverarbeiten
		if (RecordField.TestType == TestKind.Volumenstrompruefung)
		{
			InputDialog dialog = new InputDialog(ResourceStrings.GetString(-2118650448), ResourceStrings.GetString(-2118650489), string.Empty, false);
			// If the dialog is cancelled, AddedVolume keeps its earlier value, which is still added to LossVolume
			// below.
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				RecordField.KindBDetails.AddedVolume = dialog.GetValue();
			}
			dialog.Dispose();
			
			RecordField.LossVolume = RecordField.LossVolume + RecordField.KindBDetails.AddedVolume;
			
			ResultValueLabel.Text = RecordField.LossVolume.ToString(ResourceStrings.GetString(-2118648972));
			
			// GeometryArea is the divisor; a zero value gives infinity or NaN, not an exception, because
			// this is double division.
			RecordField.Value5 = (RecordField.LossVolume / RecordField.KindBDetails.GeometryArea);
			
			if (RecordField.LossVolume > RecordField.KindBDetails.Limit)
			{
				ResultValueLabel.ForeColor = Color.Red;
				
				VerdictLabel.Text = ResourceStrings.GetString(-2118650382);
				
				RecordField.Status = PaperSize.Nicht_Ok;
			}
			else
			{
				ResultValueLabel.ForeColor = Color.Green;
				
				VerdictLabel.Text = ResourceStrings.GetString(-2118650407);
				
				RecordField.Status = PaperSize.Ok;
			}
		}
		else if(RecordField.TestType == TestKind.Gegenstrompruefung)
		{
			if (RecordField.SubType == (int)ScaleMode.Normalsaugend && (int)RecordField.Tank.CoatingMaterial == 0)
			{
				// In this mode LossVolume works as a flag: 1 selects one text, and any other value gives
				// Value5 0.
				if (RecordField.LossVolume == 1)
				{
					ResultValueLabel.Text = ResourceStrings.GetString(-2118650770);
					RecordField.Value5 = 1;
				}
				else
				{
					ResultValueLabel.Text = ResourceStrings.GetString(-2118649008);
					RecordField.Value5 = 0;
				}
			}
			else
			{
				ResultValueLabel.Text = RecordField.LossVolume.ToString(ResourceStrings.GetString(-2118648972));
				
				RecordField.Value5 = (RecordField.LossVolume / RecordField.Tank.big);
			}
			
			if (RecordField.LossVolume > RecordField.Tank.TotalMass)
			{
				ResultValueLabel.ForeColor = Color.Red;
				
				VerdictLabel.Text = ResourceStrings.GetString(-2118650382);

				RecordField.Status = PaperSize.Nicht_Ok;
			}
			else
			{
				ResultValueLabel.ForeColor = Color.Green;
				
				VerdictLabel.Text = ResourceStrings.GetString(-2118650407);

				RecordField.Status = PaperSize.Ok;
			}
		}
		else if(RecordField.TestType == TestKind.Leistungspruefung)
		{
			if ((int)RecordField.KindDDetails.Mode == 0)
			{
				// With Mode zero the test passes when the last reading reaches the stored reference
				// StartPressure. Because StartPressure starts at -1000, the test passes unless StartPressure has been set.
				if (RecordField.LastPressure >= RecordField.StartPressure)
				{
					VerdictLabel.Text = ResourceStrings.GetString(-2118650407);
					RecordField.Status = PaperSize.Ok;
				}
				else
				{
					VerdictLabel.Text = ResourceStrings.GetString(-2118650382);
					RecordField.Status = PaperSize.Nicht_Ok;
				}
			}
			else
			{
				ResultValueLabel.Text = RecordField.LossVolume.ToString(ResourceStrings.GetString(-2118649008));
				
				if (RecordField.LossVolume > RecordField.KindDDetails.VolumeLimit)
				{
					ResultValueLabel.ForeColor = Color.Red;
					
					VerdictLabel.Text = ResourceStrings.GetString(-2118650382);
					
					RecordField.Status = PaperSize.Nicht_Ok;
				}
				else
				{
					ResultValueLabel.ForeColor = Color.Green;
					
					VerdictLabel.Text = ResourceStrings.GetString(-2118650407);
					
					RecordField.Status = PaperSize.Ok;
				}
			}
		}
		
		primaryButton.Enabled = true;
	}

	/// <summary>
	/// Startet einen neuen Prüfungsdurchlauf
	/// </summary>
	private void StartNewRun()
	{
		ResetMeasurement();
		TrendBuffer.SetIsPaused(true);
		DeviceMonitorField.SetSecondaryScanPaused(true);
		DeviceMonitorField.SetPrimaryScanPaused(true);
		SelectTab((ScanProfile)6);
		SampleTimerField.Start();
	}

	/// <summary>
	/// Trägt einen Messpunkt mit Beschriftung in den Chart ein
	/// </summary>
	private void AddPointLabel(DateTime zeitpunkt, double wert, LabelCompassEnum richtung, int abstand, string text, string name)
	{
		// The index of the added point ties the label to this point through DataIndex attachment
		// on series 1.
		int punktIndex = chart.ChartGroups.Group0.ChartData.SeriesList[1].X.Add(zeitpunkt);
		chart.ChartGroups.Group0.ChartData.SeriesList[1].Y.Add(wert);
		
		C1.Win.C1Chart.Label label = chart.ChartLabels.LabelsCollection.AddNewLabel();
		label.Name = name;
		label.AttachMethod = AttachMethodEnum.DataIndex;
		label.AttachMethodData.GroupIndex = 0;
		label.AttachMethodData.SeriesIndex = 1;
		label.AttachMethodData.PointIndex = punktIndex;
		label.Compass = richtung;
		label.Offset = abstand;
		label.Text = text + ResourceStrings.GetString(-2118650671) + zeitpunkt.ToString(ResourceStrings.GetString(-2118650678));
		label.Connected = true;
		label.Visible = true;
	}

	/// <summary>
	/// Zeigt an, ob der Grenzwert des Durchflusses überschritten wurde
	/// </summary>
	private void UpdateFlowIndicator(double wert)
	{
		if (RecordField.TestType == TestKind.Wasserdruckpruefung)
		{
			if (wert > SettingsStoreField.GetPressureLimit())
			{
				// The indicator flag acts as a latch, so the colour and text only change when the state
				// flips, not on every reading.
				if (AlarmQueueField.IsFlowIndicatorOk())
				{
					FlowIndicatorLabel.BackColor = Color.Red;
					FlowIndicatorLabel.Text = ResourceStrings.GetString(-2118650695);
					AlarmQueueField.SetFlowIndicatorOk(false);
				}
			}
			else if (!AlarmQueueField.IsFlowIndicatorOk())
			{
				FlowIndicatorLabel.BackColor = Color.Green;
				FlowIndicatorLabel.Text = ResourceStrings.GetString(-2118650714);
				AlarmQueueField.SetFlowIndicatorOk(true);
			}
			return;
		}
		
		if (wert > SettingsStoreField.GetFlowLimit())
		{
			if (AlarmQueueField.IsFlowIndicatorOk())
			{
				FlowIndicatorLabel.BackColor = Color.Red;
				FlowIndicatorLabel.Text = ResourceStrings.GetString(-2118650721);
				AlarmQueueField.SetFlowIndicatorOk(false);
			}
		}
		else if (!AlarmQueueField.IsFlowIndicatorOk())
		{
			FlowIndicatorLabel.BackColor = Color.Green;
			FlowIndicatorLabel.Text = ResourceStrings.GetString(-2118650714);
			AlarmQueueField.SetFlowIndicatorOk(true);
		}
	}

	/// <summary>
	/// Färbt den aktuellen Messwert je nach Phase ein und zeigt ihn an
	/// </summary>
	private void UpdateValueColor(double wert)
	{
		if (TrendBuffer.GetActiveItem() == Phase.Beruhigung)
		{
			if (wert < TrendBuffer.GetTimeSpan())
			{
				CurrentValueLabel.ForeColor = Color.Red;
			}
			else
			{
				CurrentValueLabel.ForeColor = Color.Green;
			}
		}
		else if (TrendBuffer.GetActiveItem() == Phase.Prüfen)
		{
			if (wert < TrendBuffer.GetLowSample())
			{
				CurrentValueLabel.ForeColor = Color.Red;
			}
			else
			{
				CurrentValueLabel.ForeColor = Color.Green;
			}
		}
		else
		{
			CurrentValueLabel.ForeColor = Color.Black;
		}
		
		CurrentValueLabel.Text = wert.ToString(ResourceStrings.GetString(-2118653064));
	}

	/// <summary>
	/// Zeigt den aktuellen Messwert und gegebenenfalls einen zweiten Wert an
	/// </summary>
	private void UpdateValueDisplay(double wert, double zweiterWert)
	{
		if (TrendBuffer.GetActiveItem() == Phase.Prüfen)
		{
			if (wert < TrendBuffer.GetLowSample())
			{
				CurrentValueLabel.ForeColor = Color.Red;
			}
			else
			{
				CurrentValueLabel.ForeColor = Color.Green;
			}
		}
		else
		{
			CurrentValueLabel.ForeColor = Color.Black;
		}
		
		// double.MinValue means there is no second value, so only the first value is shown.
		if (!zweiterWert.Equals(double.MinValue))
		{
			if (RecordField.TestType == TestKind.Leistungspruefung)
			{
				CurrentValueLabel.Text = wert.ToString(ResourceStrings.GetString(-2118653073)) + ResourceStrings.GetString(-2118653089) + zweiterWert.ToString(ResourceStrings.GetString(-2118653097));
				return;
			}
			
			if (RecordField.TestType == TestKind.Gegenstrompruefung && RecordField.SubType == (int)ScaleMode.Normalsaugend && (int)RecordField.Tank.CoatingMaterial == 0 && zweiterWert == 1)
			{
				CurrentValueLabel.Text = wert.ToString(ResourceStrings.GetString(-2118653073)) + ResourceStrings.GetString(-2118653110);
				return;
			}
			
			CurrentValueLabel.Text = wert.ToString(ResourceStrings.GetString(-2118653073)) + ResourceStrings.GetString(-2118653089) + zweiterWert.ToString(ResourceStrings.GetString(-2118653121));
			return;
		}
		
		CurrentValueLabel.Text = wert.ToString(ResourceStrings.GetString(-2118653073));
	}
}
