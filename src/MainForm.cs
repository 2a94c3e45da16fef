/*
 * Checks and computes the figures for a tank form, with an optional pipe, across calculation modes
 * 0 to 4. ValidateInput walks a fixed order of presence checks on AlarmQueueField; the first
 * missing or inconsistent value shows a message box, moves focus to the matching control and
 * returns false. UpdateResults reads the dimensions held in RecordField.Tank and derives floor,
 * wall, bottom, pipe and total areas and the masses and factors that follow from them. It writes
 * those values back to RecordField and to the output text boxes, and passes a loss ratio and a
 * two-decimal start offset to TrendBuffer. Both methods branch on RecordField.CalculationMode, so
 * they have to agree about which fields each mode needs.
 */
using System;
using System.Windows.Forms;

public sealed partial class MainForm : Form
{
	/// <summary>
	/// Returns true only when every field the current mode and shape need is present. Order
	/// matters: a later check may read a RecordField value that only an earlier check guarantees,
	/// such as Shape after HasShape or Height before the fill-height comparison.
	/// </summary>
	private bool ValidateInput()
	{
		// The tank name is the only check that applies in every case; it is done before
		// RequiresTankData is consulted.
		if (!this.AlarmQueueField.HasTankName())
		{
			MessageBox.Show(this, "Название резервуара обязательно для ввода.", "АКВА-ДП 1.4", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			this.TankUserNumberInput.Focus();
			return false;
		}
		// When RequiresTankData is false, a name alone is enough and every later check is skipped.
		if (!this.AlarmQueueField.RequiresTankData())
		{
			return true;
		}
		if (!this.AlarmQueueField.HasTankType())
		{
			MessageBox.Show(this, ResourceStrings.GetString(-2118649044), "АКВА-ДП 1.4", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			this.TankToggleSelector.Focus();
			return false;
		}
		if (!this.AlarmQueueField.HasCoatingMaterial())
		{
			MessageBox.Show(this, ResourceStrings.GetString(-2118648369), "АКВА-ДП 1.4", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			this.TankCoatingMaterialSelector.Focus();
			return false;
		}
		// Mode 0 with coating material Ungiessen needs nothing beyond type and coating. This
		// matches UpdateResults, which shows dashes for that case.
		if (this.RecordField.CalculationMode == 0 && this.RecordField.Tank.CoatingMaterial == ChannelKind.Ungiessen)
		{
			return true;
		}
		if (!this.AlarmQueueField.HasShape())
		{
			MessageBox.Show(this, ResourceStrings.GetString(-2118649610), "АКВА-ДП 1.4", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			this.TankShapeSelector.Focus();
			return false;
		}
		// Quader tanks need both length and width, and other shapes need a diameter. Length and
		// diameter share the TankDiameterOrLengthInput control, so either failure focuses the same
		// box.
		if (this.RecordField.Tank.Shape == ShapeKind.Quader)
		{
			if (!this.AlarmQueueField.HasLength())
			{
				MessageBox.Show(this, ResourceStrings.GetString(-2118648405), "АКВА-ДП 1.4", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.TankDiameterOrLengthInput.Focus();
				return false;
			}
			if (!this.AlarmQueueField.HasWidth())
			{
				MessageBox.Show(this, ResourceStrings.GetString(-2118648711), "АКВА-ДП 1.4", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.TankWidthInput.Focus();
				return false;
			}
		}
		else if (!this.AlarmQueueField.HasDiameter())
		{
			MessageBox.Show(this, ResourceStrings.GetString(-2118648760), "АКВА-ДП 1.4", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			this.TankDiameterOrLengthInput.Focus();
			return false;
		}
		// Height is required for every shape once the early exits above have been passed.
		if (!this.AlarmQueueField.HasHeight())
		{
			MessageBox.Show(this, ResourceStrings.GetString(-2118648812), "АКВА-ДП 1.4", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			this.TankHeightInput.Focus();
			return false;
		}
		// Modes 1, 2 and 4 need a fill height, which UpdateResults uses in place of Height for the
		// wall area. Modes 0 and 3 skip this block.
		if (this.RecordField.CalculationMode != 0 && this.RecordField.CalculationMode != 3)
		{
			if (!this.AlarmQueueField.HasFillHeight())
			{
				MessageBox.Show(this, ResourceStrings.GetString(-2118648039), "АКВА-ДП 1.4", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.TankFillHeightInput.Focus();
				return false;
			}
			// A fill height equal to Height passes; only a strictly larger value is rejected.
			if (this.RecordField.Tank.FillHeight > this.RecordField.Tank.Height)
			{
				MessageBox.Show(this, ResourceStrings.GetString(-2118648599), "АКВА-ДП 1.4", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.TankFillHeightInput.Focus();
				return false;
			}
		}
		// && binds tighter than ||, so this reads as mode 0 for any shape, or mode 3 only for a
		// Zylinder tank.
		if (this.RecordField.CalculationMode == 0 || this.RecordField.CalculationMode == 3 && this.RecordField.Tank.Shape == ShapeKind.Zylinder)
		{
			if (!this.AlarmQueueField.HasBottomKind())
			{
				MessageBox.Show(this, ResourceStrings.GetString(-2118648198), "АКВА-ДП 1.4", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.TankBottomKindSelector.Focus();
				return false;
			}
		}
		// This test reads the stored BottomKind whatever the mode. A Kegel value left over from
		// earlier input still demands the three bottom dimensions.
		if (this.RecordField.Tank.BottomKind == StateKind.Kegel)
		{
			if (!this.AlarmQueueField.HasBottomDiameter())
			{
				MessageBox.Show(this, ResourceStrings.GetString(-2118648240), "АКВА-ДП 1.4", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.TankBottomDiameterInput.Focus();
				return false;
			}
			if (!this.AlarmQueueField.HasBottomLowerDiameter())
			{
				MessageBox.Show(this, ResourceStrings.GetString(-2118648296), "АКВА-ДП 1.4", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.TankBottomLowerDiameterInput.Focus();
				return false;
			}
			if (!this.AlarmQueueField.HasBottomDepth())
			{
				MessageBox.Show(this, ResourceStrings.GetString(-2118648095), "АКВА-ДП 1.4", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.TankBottomDepthInput.Focus();
				return false;
			}
		}
		// Only mode 2 includes a pipe, so the three pipe fields are checked only here.
		if (this.RecordField.CalculationMode == 2)
		{
			if (!this.AlarmQueueField.HasPipeMaterial())
			{
				MessageBox.Show(this, ResourceStrings.GetString(-2118648660), "АКВА-ДП 1.4", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.TankPipeMaterialSelector.Focus();
				return false;
			}
			if (!this.AlarmQueueField.HasPipeDiameter())
			{
				MessageBox.Show(this, ResourceStrings.GetString(-2118651009), "АКВА-ДП 1.4", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.TankPipeDiameterInput.Focus();
				return false;
			}
			if (!this.AlarmQueueField.HasPipeLength())
			{
				MessageBox.Show(this, ResourceStrings.GetString(-2118651057), "АКВА-ДП 1.4", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.TankPipeLengthInput.Focus();
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Recomputes the derived areas, masses and start offset from the current inputs without
	/// showing messages. Missing inputs only blank or leave the outputs, so this method can run on
	/// partial data.
	/// </summary>
	private void UpdateResults()
	{
		// Resets the start offset first, so every branch that does not compute one, including
		// incomplete input, leaves TrendBuffer at 0.
		this.TrendBuffer.SetStartOffset(0.0);
		// Modes 0 and 3 use the full Height for the wall and are the only modes that handle a
		// bottom section.
		if (this.RecordField.CalculationMode == 0 || this.RecordField.CalculationMode == 3)
		{
			// This guard accepts either a diameter or a length and width, whatever the shape. The
			// selector index below then decides which of the two sets is actually used.
			if (this.AlarmQueueField.HasShape() && this.AlarmQueueField.HasCoatingMaterial() && this.AlarmQueueField.HasHeight() && (this.AlarmQueueField.HasDiameter() || this.AlarmQueueField.HasLength() && this.AlarmQueueField.HasWidth()))
			{
				// The coating factor is 0.1 for Beton and 0 for any other material. A non-Beton
				// tank therefore gets zero masses and no start offset. Example: a TotalArea of 120
				// gives a CoatingMass of 12.
				this.RecordField.Tank.CoatingFactor = 0.0;
				if (this.RecordField.Tank.CoatingMaterial == ChannelKind.Beton)
				{
					this.RecordField.Tank.CoatingFactor = 0.1;
				}
				// Dispatches on TankShapeSelector.SelectedIndex, not on RecordField.Tank.Shape.
				// Index 0 is treated as the diameter-based shape and index 1 as the
				// length-and-width shape.
				if (this.TankShapeSelector.SelectedIndex == 0)
				{
					this.RecordField.Tank.FloorArea = AppUtilities.GetCircleArea(this.RecordField.Tank.Diameter);
					this.RecordField.Tank.WallArea = AppUtilities.GetLateralArea(this.RecordField.Tank.Diameter, this.RecordField.Tank.Height);
					this.TankFloorAreaOutput.Text = this.RecordField.Tank.FloorArea.ToString("N3");
					this.TankWallAreaOutput.Text = this.RecordField.Tank.WallArea.ToString("N3");
					// With no bottom kind chosen yet, only the floor and wall outputs are
					// refreshed, and the other outputs keep their previous text.
					if (this.AlarmQueueField.HasBottomKind())
					{
						// The Kegel branch runs only when all three bottom dimensions are present.
						// A Kegel bottom with any of them missing falls into the final else and
						// blanks the outputs.
						if (this.RecordField.Tank.BottomKind == StateKind.Kegel && this.AlarmQueueField.HasBottomDiameter() && this.AlarmQueueField.HasBottomLowerDiameter() && this.AlarmQueueField.HasBottomDepth())
						{
							// GetArcLength also receives FloorArea; its result is stored as
							// BottomArea and added into TotalArea below. The water surface is
							// taken from the bottom diameter rather than the floor area.
							this.RecordField.Tank.BottomArea = AppUtilities.GetArcLength(this.RecordField.Tank.BottomDiameter, this.RecordField.Tank.BottomLowerDiameter, this.RecordField.Tank.BottomDepth, this.RecordField.Tank.FloorArea);
							this.RecordField.WaterSurfaceArea = AppUtilities.GetDiskArea(this.RecordField.Tank.BottomDiameter);
							this.RecordField.Tank.TotalArea = this.RecordField.Tank.FloorArea + this.RecordField.Tank.WallArea + this.RecordField.Tank.BottomArea;
							this.RecordField.Tank.CoatingMass = this.RecordField.Tank.TotalArea * this.RecordField.Tank.CoatingFactor;
							this.RecordField.Tank.TotalMass = this.RecordField.Tank.CoatingMass;
							this.RecordField.Tank.TotalFactor = this.RecordField.Tank.CoatingFactor;
							this.TankBottomAreaOutput.Text = this.RecordField.Tank.BottomArea.ToString("N3");
							this.TankTotalAreaOutput.Text = this.RecordField.Tank.TotalArea.ToString("N3");
							this.TankWaterSurfaceAreaOutput.Text = this.RecordField.WaterSurfaceArea.ToString("N3");
							this.TankCoatingMassOutput.Text = this.RecordField.Tank.CoatingMass.ToString("N3") + " кг | " + this.RecordField.Tank.CoatingFactor.ToString("N3");
							this.TankTotalMassOutput.Text = this.RecordField.Tank.TotalMass.ToString("N3") + " кг | " + this.RecordField.Tank.TotalFactor.ToString("N3");
							// The loss ratio is the cone volume from GetConeVolume scaled by 1000.
							// TotalMass is compared against it below to pick the formula for the
							// start offset.
							this.TrendBuffer.SetLossRatio(AppUtilities.GetConeVolume(this.RecordField.Tank.BottomDiameter, this.RecordField.Tank.BottomLowerDiameter, this.RecordField.Tank.BottomDepth) * 1000.0);
							// With a zero factor (non-Beton) TotalMass is 0, so no offset is
							// computed and the reset value of 0 stays.
							if (this.RecordField.Tank.TotalMass > 0.0)
							{
								if (this.RecordField.Tank.TotalMass > this.TrendBuffer.GetLossRatio())
								{
									// When TotalMass exceeds the loss ratio, the remainder is
									// spread over FloorArea and BottomDepth is added, then the
									// result is scaled and rounded to two decimals. Example:
									// TotalMass 3000, loss ratio 1000, FloorArea 10, BottomDepth
									// 0.5 gives 2000/1000/10 + 0.5 = 0.7, then 700 × 0.0980665 =
									// 68.64655, and the offset is 68.65.
									this.TrendBuffer.SetStartOffset(Math.Truncate(Math.Round(((this.RecordField.Tank.TotalMass - this.TrendBuffer.GetLossRatio()) / 1000.0 / this.RecordField.Tank.FloorArea + this.RecordField.Tank.BottomDepth) * 1000.0 * 0.0980665 * 100.0)) / 100.0);
								}
								else
								{
									// Otherwise the mass fits inside the bottom, and a level is
									// found by stepping upward until GetCylinderVolume plus
									// GetFrustumVolume reaches TotalMass / 1000.
									double previousVolume = 0.0;
									double level = 0.0;
									double previousLevel = 0.0;
									double targetVolume = this.RecordField.Tank.TotalMass / 1000.0;
									double volume = 0.0;
									double step = 0.01;
									// Coarse-to-fine search: each pass climbs until the volume
									// reaches the target, backs up one step, and then shrinks the
									// step. Traced, the step runs 0.01, 0.005, 0.002, 0.001,
									// 0.0005, 0.0002, 0.0001, then 0, which ends the loop.
									while (step != 0.0)
									{
										while (volume < targetVolume)
										{
											previousVolume = volume;
											previousLevel = level;
											level += step;
											volume = AppUtilities.GetCylinderVolume(this.RecordField.Tank.BottomDiameter, level) + AppUtilities.GetFrustumVolume(this.RecordField.Tank.BottomDiameter, this.RecordField.Tank.BottomLowerDiameter, this.RecordField.Tank.BottomDepth, level);
										}
										// At the finest step of 0.0001 there is no backing up. The
										// final level is therefore the first 0.0001 increment at
										// which the volume reaches the target.
										if (step != 0.0001)
										{
											level = previousLevel;
											volume = previousVolume;
										}
										// Each step is halved and floored to the grid of its
										// range: 4 decimals at or below 0.001 and 3 decimals up to
										// 0.01. Example: 0.005 becomes floor(2.5)/1000 = 0.002.
										if (step <= 0.001)
										{
											step = (Math.Floor(step * 10000.0 / 2.0) / 10000.0);
										}
										else if (step <= 0.01)
										{
											step = (Math.Floor(step * 1000.0 / 2.0) / 1000.0);
										}
									}
									// The found level is converted with the same scale factor and
									// rounded to two decimals. Example: a level of 0.3 gives 300 ×
									// 0.0980665 = 29.41995, so the offset is 29.42.
									this.TrendBuffer.SetStartOffset(Math.Truncate(Math.Round(level * 1000.0 * 0.0980665 * 100.0)) / 100.0);
								}
							}
						}
						else if (this.RecordField.Tank.BottomKind == StateKind.ohne)
						{
							// With the ohne bottom kind there is no bottom section. The bottom
							// area and loss ratio are zeroed, and the floor area doubles as the
							// water surface.
							this.TankBottomAreaOutput.Text = string.Empty;
							this.RecordField.Tank.BottomArea = 0.0;
							this.TrendBuffer.SetLossRatio(0.0);
							this.RecordField.WaterSurfaceArea = this.RecordField.Tank.FloorArea;
							this.RecordField.Tank.TotalArea = this.RecordField.Tank.FloorArea + this.RecordField.Tank.WallArea;
							this.RecordField.Tank.CoatingMass = this.RecordField.Tank.TotalArea * this.RecordField.Tank.CoatingFactor;
							this.RecordField.Tank.TotalMass = this.RecordField.Tank.CoatingMass;
							this.RecordField.Tank.TotalFactor = this.RecordField.Tank.CoatingFactor;
							this.TankTotalAreaOutput.Text = this.RecordField.Tank.TotalArea.ToString("N3");
							this.TankWaterSurfaceAreaOutput.Text = this.RecordField.WaterSurfaceArea.ToString("N3");
							this.TankCoatingMassOutput.Text = this.RecordField.Tank.CoatingMass.ToString("N3") + " кг | " + this.RecordField.Tank.CoatingFactor.ToString("N3");
							this.TankTotalMassOutput.Text = this.RecordField.Tank.TotalMass.ToString("N3") + " кг | " + this.RecordField.Tank.TotalFactor.ToString("N3");
							if (this.RecordField.Tank.TotalMass > 0.0)
							{
								// The start offset is TotalMass / 1000 / FloorArea, scaled by 1000
								// × 0.0980665 and rounded to two decimals. Example: TotalMass 50
								// and FloorArea 10 give 0.005, then 5 × 0.0980665 × 100 =
								// 49.03325, which rounds to 49, so the offset is 0.49.
								this.TrendBuffer.SetStartOffset(Math.Truncate(Math.Round(this.RecordField.Tank.TotalMass / 1000.0 / this.RecordField.Tank.FloorArea * 1000.0 * 0.0980665 * 100.0)) / 100.0);
							}
						}
						else
						{
							// Reached for a Kegel bottom with incomplete dimensions or for any
							// other bottom kind. Only the outputs are blanked, and the RecordField
							// values from an earlier run stay as they were.
							this.TankBottomAreaOutput.Text = string.Empty;
							this.TankTotalAreaOutput.Text = string.Empty;
							this.TankCoatingMassOutput.Text = string.Empty;
							this.TankTotalMassOutput.Text = string.Empty;
							this.TankWaterSurfaceAreaOutput.Text = string.Empty;
						}
					}
				}
				else if (this.TankShapeSelector.SelectedIndex == 1)
				{
					// The length-and-width shape has no bottom section, so the bottom area and
					// loss ratio are zeroed just as in the ohne branch.
					this.RecordField.Tank.FloorArea = AppUtilities.GetRectangleArea(this.RecordField.Tank.Length, this.RecordField.Tank.Width);
					// The value from GetPerimeterCost, computed with the full Height, is stored as
					// WallArea.
					this.RecordField.Tank.WallArea = AppUtilities.GetPerimeterCost(this.RecordField.Tank.Length, this.RecordField.Tank.Width, this.RecordField.Tank.Height);
					this.TankBottomAreaOutput.Text = string.Empty;
					this.RecordField.Tank.BottomArea = 0.0;
					this.TrendBuffer.SetLossRatio(0.0);
					this.RecordField.WaterSurfaceArea = this.RecordField.Tank.FloorArea;
					this.RecordField.Tank.TotalArea = this.RecordField.Tank.FloorArea + this.RecordField.Tank.WallArea;
					this.RecordField.Tank.CoatingMass = this.RecordField.Tank.TotalArea * this.RecordField.Tank.CoatingFactor;
					this.RecordField.Tank.TotalMass = this.RecordField.Tank.CoatingMass;
					this.RecordField.Tank.TotalFactor = this.RecordField.Tank.CoatingFactor;
					this.TankFloorAreaOutput.Text = this.RecordField.Tank.FloorArea.ToString("N3");
					this.TankWallAreaOutput.Text = this.RecordField.Tank.WallArea.ToString("N3");
					this.TankTotalAreaOutput.Text = this.RecordField.Tank.TotalArea.ToString("N3");
					this.TankWaterSurfaceAreaOutput.Text = this.RecordField.WaterSurfaceArea.ToString("N3");
					this.TankCoatingMassOutput.Text = this.RecordField.Tank.CoatingMass.ToString("N3") + " кг | " + this.RecordField.Tank.CoatingFactor.ToString("N3");
					this.TankTotalMassOutput.Text = this.RecordField.Tank.TotalMass.ToString("N3") + " кг | " + this.RecordField.Tank.TotalFactor.ToString("N3");
					// Uses the same two-decimal offset formula as the ohne branch, dividing by the
					// rectangular floor area.
					if (this.RecordField.Tank.TotalMass > 0.0)
					{
						this.TrendBuffer.SetStartOffset(Math.Truncate(Math.Round(this.RecordField.Tank.TotalMass / 1000.0 / this.RecordField.Tank.FloorArea * 1000.0 * 0.0980665 * 100.0)) / 100.0);
					}
				}
			}
			else
			{
				// When the guard fails, a missing or non-Ungiessen coating only blanks the outputs
				// and keeps the record values.
				if (!this.AlarmQueueField.HasCoatingMaterial() || this.RecordField.Tank.CoatingMaterial != ChannelKind.Ungiessen)
				{
					this.TankFloorAreaOutput.Text = string.Empty;
					this.TankWallAreaOutput.Text = string.Empty;
					this.TankBottomAreaOutput.Text = string.Empty;
					this.TankTotalAreaOutput.Text = string.Empty;
					this.TankCoatingMassOutput.Text = string.Empty;
					this.TankTotalMassOutput.Text = string.Empty;
					this.TankWaterSurfaceAreaOutput.Text = string.Empty;
				}
				else
				{
					// With an Ungiessen coating the outputs show fixed placeholders instead of
					// numbers. Every area, mass and factor in RecordField is zeroed, and
					// BottomKind is forced to ohne.
					this.TankCoatingMassOutput.Text = "отсутствует | не учтено";
					this.TankTotalMassOutput.Text = "отсутствует | не учтено";
					this.TankFloorAreaOutput.Text = "-";
					this.TankWallAreaOutput.Text = "-";
					this.TankBottomAreaOutput.Text = "-";
					this.TankTotalAreaOutput.Text = "-";
					this.TankWaterSurfaceAreaOutput.Text = "-";
					this.RecordField.WaterSurfaceArea = 0.0;
					this.RecordField.Tank.TotalArea = 0.0;
					this.RecordField.Tank.FloorArea = 0.0;
					this.RecordField.Tank.WallArea = 0.0;
					this.RecordField.Tank.BottomArea = 0.0;
					this.RecordField.Tank.TotalArea = 0.0;
					this.RecordField.Tank.TotalMass = 0.0;
					this.RecordField.Tank.CoatingMass = 0.0;
					this.RecordField.Tank.CoatingFactor = 0.0;
					this.RecordField.Tank.TotalMass = 0.0;
					this.RecordField.Tank.TotalFactor = 0.0;
					// Forcing ohne means the Kegel-dependent checks in ValidateInput no longer
					// apply to this record.
					this.RecordField.Tank.BottomKind = StateKind.ohne;
					this.TrendBuffer.SetLossRatio(0.0);
					this.TrendBuffer.SetStartOffset(0.0);
				}
			}
		}
		else if (this.RecordField.CalculationMode == 1 || this.RecordField.CalculationMode == 4)
		{
			// Modes 1 and 4 use FillHeight for the wall and ignore any bottom section. When no
			// shape is set, nothing at all changes apart from the offset reset.
			if (this.AlarmQueueField.HasShape())
			{
				// Set when the chosen shape lacks a dimension, the fill height or the coating. A
				// selector index other than 0 or 1 leaves it false, and the previous FloorArea and
				// WallArea are used.
				bool tankIncomplete = false;
				if (this.TankShapeSelector.SelectedIndex == 0)
				{
					if (this.AlarmQueueField.HasDiameter() && this.AlarmQueueField.HasFillHeight() && this.AlarmQueueField.HasCoatingMaterial())
					{
						this.RecordField.Tank.FloorArea = AppUtilities.GetCircleArea(this.RecordField.Tank.Diameter);
						this.RecordField.Tank.WallArea = AppUtilities.GetLateralArea(this.RecordField.Tank.Diameter, this.RecordField.Tank.FillHeight);
					}
					else
					{
						tankIncomplete = true;
					}
				}
				else if (this.TankShapeSelector.SelectedIndex == 1)
				{
					if (this.AlarmQueueField.HasLength() && this.AlarmQueueField.HasWidth() && this.AlarmQueueField.HasFillHeight() && this.AlarmQueueField.HasCoatingMaterial())
					{
						this.RecordField.Tank.FloorArea = AppUtilities.GetRectangleArea(this.RecordField.Tank.Length, this.RecordField.Tank.Width);
						this.RecordField.Tank.WallArea = AppUtilities.GetPerimeterCost(this.RecordField.Tank.Length, this.RecordField.Tank.Width, this.RecordField.Tank.FillHeight);
					}
					else
					{
						tankIncomplete = true;
					}
				}
				// Only the outputs are blanked here. TankBottomAreaOutput is left untouched in
				// these modes, and RecordField keeps its earlier totals.
				if (tankIncomplete)
				{
					this.TankFloorAreaOutput.Text = string.Empty;
					this.TankWallAreaOutput.Text = string.Empty;
					this.TankTotalAreaOutput.Text = string.Empty;
					this.TankCoatingMassOutput.Text = string.Empty;
					this.TankTotalMassOutput.Text = string.Empty;
					this.TankWaterSurfaceAreaOutput.Text = string.Empty;
				}
				else
				{
					// Uses the same 0.1-for-Beton rule as modes 0 and 3, with TotalArea being
					// floor plus wall only, since these modes have no bottom section.
					this.RecordField.Tank.CoatingFactor = 0.0;
					if (this.RecordField.Tank.CoatingMaterial == ChannelKind.Beton)
					{
						this.RecordField.Tank.CoatingFactor = 0.1;
					}
					this.RecordField.Tank.TotalArea = this.RecordField.Tank.FloorArea + this.RecordField.Tank.WallArea;
					this.RecordField.WaterSurfaceArea = this.RecordField.Tank.FloorArea;
					this.RecordField.Tank.CoatingMass = this.RecordField.Tank.TotalArea * this.RecordField.Tank.CoatingFactor;
					this.RecordField.Tank.TotalMass = this.RecordField.Tank.CoatingMass;
					this.RecordField.Tank.TotalFactor = this.RecordField.Tank.CoatingFactor;
					this.TankFloorAreaOutput.Text = this.RecordField.Tank.FloorArea.ToString("N3");
					this.TankWallAreaOutput.Text = this.RecordField.Tank.WallArea.ToString("N3");
					this.TankTotalAreaOutput.Text = this.RecordField.Tank.TotalArea.ToString("N3");
					this.TankWaterSurfaceAreaOutput.Text = this.RecordField.WaterSurfaceArea.ToString("N3");
					this.TankCoatingMassOutput.Text = this.RecordField.Tank.CoatingMass.ToString("N3") + " кг | " + this.RecordField.Tank.CoatingFactor.ToString("N3");
					this.TankTotalMassOutput.Text = this.RecordField.Tank.TotalMass.ToString("N3") + " кг | " + this.RecordField.Tank.TotalFactor.ToString("N3");
					// Uses the same offset formula as the flat-bottom branches, where FloorArea is
					// the area over which the mass is spread.
					if (this.RecordField.Tank.TotalMass > 0.0)
					{
						this.TrendBuffer.SetStartOffset(Math.Truncate(Math.Round(this.RecordField.Tank.TotalMass / 1000.0 / this.RecordField.Tank.FloorArea * 1000.0 * 0.0980665 * 100.0)) / 100.0);
					}
				}
			}
		}
		else if (this.RecordField.CalculationMode == 2)
		{
			// Without a shape the tank counts as incomplete.
			bool tankIncomplete = !this.AlarmQueueField.HasShape();
			// In mode 2 the tank and the pipe are judged separately, so either one can be shown
			// without the other.
			bool pipeIncomplete = false;
			if (this.AlarmQueueField.HasShape())
			{
				if (this.TankShapeSelector.SelectedIndex == 0)
				{
					if (this.AlarmQueueField.HasDiameter() && this.AlarmQueueField.HasFillHeight() && this.AlarmQueueField.HasCoatingMaterial())
					{
						this.RecordField.Tank.FloorArea = AppUtilities.GetCircleArea(this.RecordField.Tank.Diameter);
						this.RecordField.Tank.WallArea = AppUtilities.GetLateralArea(this.RecordField.Tank.Diameter, this.RecordField.Tank.FillHeight);
					}
					else
					{
						tankIncomplete = true;
					}
				}
				else if (this.TankShapeSelector.SelectedIndex == 1)
				{
					if (this.AlarmQueueField.HasLength() && this.AlarmQueueField.HasWidth() && this.AlarmQueueField.HasFillHeight() && this.AlarmQueueField.HasCoatingMaterial())
					{
						this.RecordField.Tank.FloorArea = AppUtilities.GetRectangleArea(this.RecordField.Tank.Length, this.RecordField.Tank.Width);
						this.RecordField.Tank.WallArea = AppUtilities.GetPerimeterCost(this.RecordField.Tank.Length, this.RecordField.Tank.Width, this.RecordField.Tank.FillHeight);
					}
					else
					{
						tankIncomplete = true;
					}
				}
			}
			// Pipe data is evaluated whatever the state of the tank, so PipeArea is current before
			// either branch below runs.
			if (this.AlarmQueueField.HasPipeMaterial() && this.AlarmQueueField.HasPipeDiameter() && this.AlarmQueueField.HasPipeLength())
			{
				// The pipe diameter is divided by 1000 before GetLateralArea is called, unlike the
				// tank diameter. Example: 200 becomes 0.2.
				this.RecordField.Tank.PipeArea = AppUtilities.GetLateralArea(this.RecordField.Tank.PipeDiameter / 1000.0, this.RecordField.Tank.PipeLength);
			}
			else
			{
				pipeIncomplete = true;
			}
			// In mode 2 TankBottomAreaOutput shows the pipe area instead of a bottom area.
			if (tankIncomplete)
			{
				this.TankFloorAreaOutput.Text = string.Empty;
				this.TankWallAreaOutput.Text = string.Empty;
				this.TankTotalAreaOutput.Text = string.Empty;
				this.TankCoatingMassOutput.Text = string.Empty;
				this.TankTotalMassOutput.Text = string.Empty;
				this.TankWaterSurfaceAreaOutput.Text = string.Empty;
				// When both the tank and the pipe are incomplete, every output is blanked and the
				// method returns. The offset stays at 0.
				if (pipeIncomplete)
				{
					this.TankTotalAreaOutput.Text = string.Empty;
					this.TankBottomAreaOutput.Text = string.Empty;
					this.TankPipeMassOutput.Text = string.Empty;
					this.TankTotalMassOutput.Text = string.Empty;
					return;
				}
				// The pipe factor is fixed at 0.1 regardless of pipe material. Example: a PipeArea
				// of 10 gives a PipeMass of 1.
				this.RecordField.Tank.PipeFactor = 0.1;
				this.RecordField.Tank.PipeMass = this.RecordField.Tank.PipeArea * this.RecordField.Tank.PipeFactor;
				// With only the pipe complete, the pipe area and pipe mass are shown, but
				// TotalMass and the offset are not updated.
				this.TankBottomAreaOutput.Text = this.RecordField.Tank.PipeArea.ToString("N3");
				this.TankPipeMassOutput.Text = this.RecordField.Tank.PipeMass.ToString("N3") + " кг | " + this.RecordField.Tank.PipeFactor.ToString("N3");
			}
			else
			{
				// Applies the same Beton rule to the tank, but CoatingMass is computed from floor
				// plus wall without storing TotalArea first.
				this.RecordField.Tank.CoatingFactor = 0.0;
				if (this.RecordField.Tank.CoatingMaterial == ChannelKind.Beton)
				{
					this.RecordField.Tank.CoatingFactor = 0.1;
				}
				this.RecordField.WaterSurfaceArea = this.RecordField.Tank.FloorArea;
				this.RecordField.Tank.CoatingMass = (this.RecordField.Tank.FloorArea + this.RecordField.Tank.WallArea) * this.RecordField.Tank.CoatingFactor;
				this.TankFloorAreaOutput.Text = this.RecordField.Tank.FloorArea.ToString("N3");
				this.TankWallAreaOutput.Text = this.RecordField.Tank.WallArea.ToString("N3");
				// When the pipe is incomplete, the tank's floor and wall are shown but the totals
				// are blanked. The computed CoatingMass is never displayed and
				// RecordField.TotalMass is not updated.
				if (pipeIncomplete)
				{
					this.TankTotalAreaOutput.Text = string.Empty;
					this.TankBottomAreaOutput.Text = string.Empty;
					this.TankPipeMassOutput.Text = string.Empty;
					this.TankTotalMassOutput.Text = string.Empty;
					return;
				}
				// TotalArea here adds the pipe area to floor and wall, so the pipe takes part in
				// the totals.
				this.RecordField.Tank.TotalArea = this.RecordField.Tank.FloorArea + this.RecordField.Tank.WallArea + this.RecordField.Tank.PipeArea;
				this.RecordField.Tank.PipeFactor = 0.1;
				this.RecordField.Tank.PipeMass = this.RecordField.Tank.PipeArea * this.RecordField.Tank.PipeFactor;
				this.RecordField.Tank.TotalMass = this.RecordField.Tank.CoatingMass + this.RecordField.Tank.PipeMass;
				// TotalFactor is a mass-weighted factor over all areas. Example: floor 10, wall 30
				// and pipe 10 with Beton give masses 4 + 1 = 5 over an area of 50, a factor of
				// 0.1. Without Beton the total mass is 1, giving 0.02.
				this.RecordField.Tank.TotalFactor = this.RecordField.Tank.TotalMass / this.RecordField.Tank.TotalArea;
				this.TankBottomAreaOutput.Text = this.RecordField.Tank.PipeArea.ToString("N3");
				this.TankTotalAreaOutput.Text = this.RecordField.Tank.TotalArea.ToString("N3");
				this.TankWaterSurfaceAreaOutput.Text = this.RecordField.WaterSurfaceArea.ToString("N3");
				this.TankCoatingMassOutput.Text = this.RecordField.Tank.CoatingMass.ToString("N3") + " кг | " + this.RecordField.Tank.CoatingFactor.ToString("N3");
				this.TankPipeMassOutput.Text = this.RecordField.Tank.PipeMass.ToString("N3") + " кг | " + this.RecordField.Tank.PipeFactor.ToString("N3");
				this.TankTotalMassOutput.Text = this.RecordField.Tank.TotalMass.ToString("N3") + " кг | " + this.RecordField.Tank.TotalFactor.ToString("N3");
				// The offset still divides by the tank floor area alone, even though TotalMass
				// includes the pipe's mass.
				if (this.RecordField.Tank.TotalMass > 0.0)
				{
					this.TrendBuffer.SetStartOffset(Math.Truncate(Math.Round(this.RecordField.Tank.TotalMass / 1000.0 / this.RecordField.Tank.FloorArea * 1000.0 * 0.0980665 * 100.0)) / 100.0);
				}
			}
		}
	}
}
