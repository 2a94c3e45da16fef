/*
 * Builds the report file for one measurement. TryExportReport derives the target name from
 * settings and the entry, reuses an existing file unless asked to regenerate, and deletes older
 * files for the same id. It then loads an HTML template chosen by kind and subtype and fills it
 * through the Fill* methods, picked by TestKind and SubType. The result goes to a temporary file,
 * and an external converter is run to write the report. Selectors, formats and fixed texts all
 * come from ResourceStrings by number. Absent values, flagged by -1000 or by a zero or kind flag,
 * mostly receive one shared resource string.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using CsQuery;

/// <summary>
/// Keeps only the settings store; footer text, header kind, logo and address lines are read from it
/// during each export, so settings changed between exports appear in the next report.
/// </summary>
internal sealed class ReportExporter {
    private SettingsStore settings;

    internal ReportExporter() {
        // GetInstance is called once per exporter, and the same instance serves every later export
        // from this object.
        settings = SettingsStore.GetInstance();
        return;

    }

    /// Creates the report file for a measurement.
    /// Returns true if the report exists or was created successfully.
    internal bool TryExportReport(CacheEntry entry, string reportTitle, bool regenerate, out string reportPath) {
        // result is set on every path before returning. Only the catch block clears reportPath. A
        // converter that exits with a nonzero code gives false while reportPath still holds the
        // computed target, so callers can tell the two failures apart by the path.
        bool result;

        try {
            // Plain concatenation adds no separator between the personal folder and the resource
            // suffix, so any separator must come from the resource string itself.
            string reportDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + ResourceStrings.GetString(-2118663368);
            // Eleven parts alternate values and resource strings: footer text, measurement id,
            // date, type label, subtype label and Description1. String.Concat then joins them with
            // nothing added between.
            string[] nameParts = new string[11];
            nameParts[0] = settings.GetFooterText();
            nameParts[1] = ResourceStrings.GetString(-2118662264);
            // Invariant culture keeps the id digits independent of the user's locale, which
            // matches the id text used in the old-file search pattern below.
            nameParts[2] = entry.MeasurementId.ToString(CultureInfo.InvariantCulture);
            nameParts[3] = ResourceStrings.GetString(-2118660468);
            // The date format comes from resources and is applied with no culture argument, so
            // culture-dependent parts of it follow the current culture.
            nameParts[4] = entry.MeasurementDate.ToString(ResourceStrings.GetString(-2118694645));
            nameParts[5] = ResourceStrings.GetString(-2118660468);
            nameParts[6] = AppUtilities.GetTypeLabel(entry.Kind);
            nameParts[7] = ResourceStrings.GetString(-2118660468);
            nameParts[8] = AppUtilities.GetSubTypeLabel(entry.Kind, entry.SubType);
            nameParts[9] = ResourceStrings.GetString(-2118660468);
            nameParts[10] = entry.Description1;
            // Characters that a file name cannot hold are dropped, so a description can neither
            // leave the report folder nor end the converter's quoted argument.
            string fileName = String.Concat(String.Concat(nameParts).Split(Path.GetInvalidFileNameChars()));
            // reportPath is assigned before the early return below, so the out parameter also
            // holds the path when an existing file is reused.
            reportPath = reportDirectory + fileName + ResourceStrings.GetString(-2118694412);

            // With regenerate false, an existing file counts as success, and neither the template
            // nor the converter is touched.
            if (File.Exists(reportPath) && !regenerate) {
                result = true;
                return result;
            }
            // Directory.GetFiles below throws on a missing folder, so the folder is created on
            // first use.
            if (Directory.Exists(reportDirectory) == false) {
                Directory.CreateDirectory(reportDirectory);
            }

            //  delete older report files of this measurement
            string[] oldFiles = Directory.GetFiles(reportDirectory, ResourceStrings.GetString(-2118694417) + entry.MeasurementId.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118694432));
            for (int i = 0; i < oldFiles.Length; ++i) {
                File.Delete(oldFiles[i]);
            }

            // The template path joins the application folder, two resource parts and GetFlagLabel
            // of kind and subtype, so each kind and subtype pair can load its own template. Any
            // exception while loading ends in the catch block with false.
            CQ document = CQ.CreateDocumentFromFile(AppUtilities.AppDirectory + ResourceStrings.GetString(-2118694443) + AppUtilities.GetFlagLabel(entry.Kind, entry.SubType) + ResourceStrings.GetString(-2118694457));
            // Common cells are filled for every kind and always first. The stripped fileName, not
            // the full path, is what gets written into the document.
            FillCommonFields(entry, reportTitle, fileName, document);
            // Only Multichannel and Photometrie have chart cells. Multichannel then takes the
            // component branch, and every other kind takes device fields plus at most one
            // kind-specific group. Kinds other than the four named get common and device cells
            // only.
            if (entry.Kind == TestKind.Multichannel || entry.Kind == TestKind.Photometrie) {
                FillChartFields(entry, document);
            }
            if (entry.Kind == TestKind.Multichannel) {
                FillComponentFields(entry, document);
            } else {
                FillDeviceFields(entry, document);
                if (entry.Kind == TestKind.Photometrie) {
                    FillSpectrumFields(entry, document);
                } else if (entry.Kind == TestKind.Beton) {
                    FillChannelFields(entry, document);
                } else if (entry.Kind == TestKind.Radiometrie) {
                    FillLaserFields(entry, document);
                }
            }

            string tempHtmlPath = AppUtilities.AppDirectory + ResourceStrings.GetString(-2118694469);
            // The filled DOM is written with minimal HTML encoding to one fixed path in the
            // application folder; this path does not depend on the measurement.
            document.Save(tempHtmlPath, DomRenderingOptions.HtmlEncodingMinimum);
            document = null;

            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = AppUtilities.AppDirectory + ResourceStrings.GetString(-2118694498);
            // Only reportPath is inserted, between two resource strings; tempHtmlPath does not
            // appear in the arguments.
            startInfo.Arguments = ResourceStrings.GetString(-2118694517) + reportPath + ResourceStrings.GetString(-2118663526);
            // Process requires UseShellExecute to be false for the output and error redirection
            // set below.
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;
            // The working directory is the application folder, which is where the temporary HTML
            // was saved, so relative paths the converter uses resolve against it.
            startInfo.WorkingDirectory = AppUtilities.AppDirectory;

            Process process = new Process();
            process.StartInfo = startInfo;

            process.Start();
            // Both pipes are drained while the converter runs; a full pipe would block it.
            process.BeginOutputReadLine();
            // No OutputDataReceived or ErrorDataReceived handler is attached, so every line read
            // from either pipe is dropped.
            process.BeginErrorReadLine();
            // WaitForExit has no timeout and blocks the calling thread until the converter ends.
            process.WaitForExit();
            // The temporary file is removed after exit whatever the exit code. An exception thrown
            // before this line skips the deletion.
            File.Delete(tempHtmlPath);
            // ExitCode is read before Dispose, because a disposed Process no longer gives access
            // to it.
            int exitCode = process.ExitCode;
            process.Dispose();
            // Exit code 0 is the only success test; the method does not check whether the report
            // file exists afterwards.
            if (exitCode == 0) {
                result = true;
                return result;
            }
            result = false;
        } catch (Exception) {
            // Any exception above, from file access, template loading, a fill method or process
            // start, lands here and yields false with an empty path.
            reportPath = string.Empty;
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Fills device cells for every kind except Multichannel. These are the subtype label, Toggle
    /// in a resource format and two pressure readings. A reading at or below -1000 shows the
    /// placeholder: -1000.0 gives the placeholder, while -999.9 is formatted.
    /// </summary>
    private void FillDeviceFields(CacheEntry entry, CQ document) {
        // Select returns an empty set when the template has no matching cell, and Text on an empty
        // set changes nothing, so a template without a given cell skips it.
        CQ element= document.Select(ResourceStrings.GetString(-2118694833));
        element.Text(AppUtilities.GetSubTypeLabel(entry.Kind, entry.SubType));

        element= document.Select(ResourceStrings.GetString(-2118694845));
        element.Text(entry.Toggle.ToString(ResourceStrings.GetString(-2118694859)));

        element= document.Select(ResourceStrings.GetString(-2118694867));
        // The comparison is strict, so exactly -1000 counts as absent, as does any lower value.
        if (entry.StartMidReading > -1000.0000) {
            element.Text(entry.StartMidReading.ToString(ResourceStrings.GetString(-2118649873)));

        } else {
            element.Text(ResourceStrings.GetString(-2118662264));

        }

        element= document.Select(ResourceStrings.GetString(-2118694892));
        if (entry.PeakPressure > -1000.0000) {
            element.Text(entry.PeakPressure.ToString(ResourceStrings.GetString(-2118649873)));
        } else {
            element.Text(ResourceStrings.GetString(-2118662264));
        }

        element= null;
        return;

    }

    /// <summary>
    /// Writes the cells every template shares: name, footer and id, dates, logo, description,
    /// remark and address blocks, header texts, pressures, durations, the measurement image,
    /// status, people, reference number and layer images.
    /// </summary>
    private void FillCommonFields(CacheEntry entry, String reportTitle, string fileName, CQ document) {
        // Backslashes become forward slashes so the folder appears in that form inside the src
        // attribute values below, for example C:\App\ turning into C:/App/.
        string appDirectory = AppUtilities.AppDirectory.Replace('\\', '/');
        // One resource separator is placed between the parts of the three multi-part blocks; those
        // blocks go in through Html, so the separator is parsed as markup.
        string separator = ResourceStrings.GetString(-2118693018);

        CQ element= document.Select(ResourceStrings.GetString(-2118694910));
        element.Text(fileName);

        element= document.Select(ResourceStrings.GetString(-2118694666));
        // The same resource string that stands for absent values elsewhere joins footer text and
        // id here. The identical text is written to two cells.
        element.Text(settings.GetFooterText() + ResourceStrings.GetString(-2118662264) + entry.MeasurementId.ToString(CultureInfo.InvariantCulture));
        element= document.Select(ResourceStrings.GetString(-2118694678));
        element.Text(settings.GetFooterText() + ResourceStrings.GetString(-2118662264) + entry.MeasurementId.ToString(CultureInfo.InvariantCulture));
        element= document.Select(ResourceStrings.GetString(-2118694689));
        // The measurement date uses a resource format with no culture argument. It is written to
        // two cells, like the footer line above.
        element.Text(entry.MeasurementDate.ToString(ResourceStrings.GetString(-2118662272)));
        element= document.Select(ResourceStrings.GetString(-2118694708));
        element.Text(entry.MeasurementDate.ToString(ResourceStrings.GetString(-2118662272)));

        // Logo attributes are set only for header kind 0. For any other header kind the template's
        // logo element stays as loaded.
        if (settings.GetHeaderKind() == 0) {
            element= document.Select(ResourceStrings.GetString(-2118694718));
            // The src value is a resource prefix, the slash-converted application folder, a
            // resource part and the logo file name from settings. Width and height below are
            // written in invariant culture.
            element.Attr(ResourceStrings.GetString(-2118694730), ResourceStrings.GetString(-2118694744) + appDirectory + ResourceStrings.GetString(-2118694753) + settings.GetLogoFile());
            element.Attr(ResourceStrings.GetString(-2118694775), settings.GetLogoWidth().ToString(CultureInfo.InvariantCulture));
            element.Attr(ResourceStrings.GetString(-2118692995), settings.GetLogoHeight().ToString(CultureInfo.InvariantCulture));
        }

        element= document.Select(ResourceStrings.GetString(-2118693006));
        // Html rather than Text is used for this block and the next two, so tags in the stored
        // descriptions, remarks or address lines are parsed into elements instead of shown as
        // literal text.
        element.Html(entry.Description1 + separator + entry.Description2 + separator + entry.Description3 + separator + entry.Description4);
        element= document.Select(ResourceStrings.GetString(-2118693029));
        element.Html(entry.Remark1 + separator + entry.Remark2 + separator + entry.Remark3 + separator + entry.Remark4);
        element= document.Select(ResourceStrings.GetString(-2118693041));
        element.Html(settings.GetLine1() + separator + settings.GetLine2() + separator + settings.GetPhone() + separator + settings.GetLine3() + separator + settings.GetLine4());

        element= document.Select(ResourceStrings.GetString(-2118693060));
        element.Text(entry.HeaderText1);
        element= document.Select(ResourceStrings.GetString(-2118693072));
        element.Text(entry.HeaderText2);
        element= document.Select(ResourceStrings.GetString(-2118693077));
        // SecondaryDate uses the same resource format as MeasurementDate.
        element.Text(entry.SecondaryDate.ToString(ResourceStrings.GetString(-2118662272)));
        element= document.Select(ResourceStrings.GetString(-2118693089));
        element.Text(entry.DeviceName);

        // A UserNumber of 0 leaves the template's cell as loaded rather than printing 0.
        if (entry.UserNumber != 0) {
            element= document.Select(ResourceStrings.GetString(-2118693107));
            element.Text(entry.UserNumber.ToString(CultureInfo.InvariantCulture));

        }

        element= document.Select(ResourceStrings.GetString(-2118693113));
        element.Text(entry.Location);
        element= document.Select(ResourceStrings.GetString(-2118692880));
        element.Text(AppUtilities.FormatMinutesSeconds(entry.TotalDuration));

        // The pressures here use the same -1000 rule as the device cells, but a different resource
        // format.
        element= document.Select(ResourceStrings.GetString(-2118692894));
        if (entry.StartPressure > -1000.0000) {
            element.Text(entry.StartPressure.ToString(ResourceStrings.GetString(-2118662749)));
        } else {
            element.Text(ResourceStrings.GetString(-2118662264));
        }
        element= document.Select(ResourceStrings.GetString(-2118692916));
        if (entry.LastPressure > -1000.0000) {
            element.Text(entry.LastPressure.ToString(ResourceStrings.GetString(-2118662749)));
        } else {
            element.Text(ResourceStrings.GetString(-2118662264));
        }

        element= document.Select(ResourceStrings.GetString(-2118692931));
        element.Text(AppUtilities.FormatMinutesSeconds(entry.EvaluationDuration));
        element= document.Select(ResourceStrings.GetString(-2118692946));
        // The image path puts the invariant id between two resource strings under the application
        // folder, so each measurement points at its own image file name.
        element.Attr(ResourceStrings.GetString(-2118694730), ResourceStrings.GetString(-2118694744) + appDirectory + ResourceStrings.GetString(-2118692957) + entry.MeasurementId.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118660412));
        element= document.Select(ResourceStrings.GetString(-2118692977));
        element.Text(AppUtilities.GetStatusText(entry.Status));
        element= document.Select(ResourceStrings.GetString(-2118693251));
        element.Text(entry.Comment);
        element= document.Select(ResourceStrings.GetString(-2118693266));
        element.Text(reportTitle);
        element= document.Select(ResourceStrings.GetString(-2118693283));
        element.Text(entry.Author);
        element= document.Select(ResourceStrings.GetString(-2118693294));
        element.Text(entry.Reviewer);
        element= document.Select(ResourceStrings.GetString(-2118693311));
        // The reference number gets the same resource prefix in both cells.
        element.Text(ResourceStrings.GetString(-2118693327) + entry.ReferenceNumber);
        element= document.Select(ResourceStrings.GetString(-2118693343));
        element.Text(ResourceStrings.GetString(-2118693327) + entry.ReferenceNumber);

        //  layer images
        for (int i = 0; i < entry.Layers.Length; i++) {
            LayerItem layer = entry.Layers[i];
            if (layer.IsVisible) {
                element= document.Select(ResourceStrings.GetString(-2118693359) + layer.Index.ToString(CultureInfo.InvariantCulture));
                // The image file name is LayerId, the file-name separator resource and Index,
                // between resource prefix and suffix. For example, LayerId 12 and Index 3 give
                // "12", the separator, then "3".
                element.Attr(ResourceStrings.GetString(-2118694730), ResourceStrings.GetString(-2118694744) + appDirectory + ResourceStrings.GetString(-2118693371) + layer.LayerId.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118660468) + layer.Index.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118660412));
                element.Attr(ResourceStrings.GetString(-2118694775), layer.Width.ToString(CultureInfo.InvariantCulture));
                element.Attr(ResourceStrings.GetString(-2118692995), layer.Height.ToString(CultureInfo.InvariantCulture));
                // The caption selector is the layer's image selector plus a resource suffix, so
                // captions are addressed per Index too.
                element= document.Select(ResourceStrings.GetString(-2118693359) + layer.Index.ToString(CultureInfo.InvariantCulture) + ResourceStrings.GetString(-2118693129));
                element.Text(layer.Caption);
            }
        }

        element= null;
        return;

    }

    /// <summary>
    /// Fills chart cells for Multichannel and Photometrie. The three texts are copied as stored,
    /// and Category and Scope use a resource format.
    /// </summary>
    private void FillChartFields(CacheEntry entry, CQ document) {
        CQ element= document.Select(ResourceStrings.GetString(-2118693143));
        element.Text(entry.Chart.Text1);
        element= document.Select(ResourceStrings.GetString(-2118693160));
        element.Text(entry.Chart.Text2);
        element= document.Select(ResourceStrings.GetString(-2118693169));
        element.Text(entry.Chart.Text3);
        element= document.Select(ResourceStrings.GetString(-2118693186));
        // A zero Number1 is written as empty text rather than "0". Nonzero values use ToString
        // with the current culture. Number2 below follows the same rule.
        if (entry.Chart.Number1 != 0) {
            element.Text(entry.Chart.Number1.ToString());

        } else {
            element.Text(String.Empty);

        }
        element= document.Select(ResourceStrings.GetString(-2118693202));
        if (entry.Chart.Number2 != 0) {
            element.Text(entry.Chart.Number2.ToString());

        } else {
            element.Text(String.Empty);

        }
        element= document.Select(ResourceStrings.GetString(-2118693217));
        element.Text(entry.Chart.Category.ToString(ResourceStrings.GetString(-2118694859)));
        element= document.Select(ResourceStrings.GetString(-2118693231));
        element.Text(entry.Chart.Text4);
        element= document.Select(ResourceStrings.GetString(-2118693243));
        element.Text(entry.Chart.Scope.ToString(ResourceStrings.GetString(-2118694859)));
        element= null;
        return;

    }

    /// <summary>
    /// Multichannel only. It writes the component label, allowed and measured drop, count, type,
    /// value, test pressure and two durations.
    /// </summary>
    private void FillComponentFields(CacheEntry entry, CQ document) {
        CQ element= document.Select(ResourceStrings.GetString(-2118694833));
        // SubType 4 always shows the bare subtype label. Other subtypes append ConfigValue and the
        // variant only when the component type is Beton. For example, SubType 2 with a Beton
        // component shows label, ConfigValue and variant, while SubType 4 with the same component
        // shows only the label.
        if (entry.SubType != 4) {
            if (entry.Component.Type == ComponentType.Beton) {
                element.Text(AppUtilities.GetSubTypeLabel(entry.Kind, entry.SubType) + AppUtilities.ConfigValue + entry.Component.Variant.ToString(ResourceStrings.GetString(-2118694859)));

            } else {
                element.Text(AppUtilities.GetSubTypeLabel(entry.Kind, entry.SubType));

            }
        } else {
            element.Text(AppUtilities.GetSubTypeLabel(entry.Kind, entry.SubType));

        }
        element= document.Select(ResourceStrings.GetString(-2118693510));
        // AllowedDrop is formatted without the -1000 check that the measured drop below gets.
        element.Text(entry.Component.AllowedDrop.ToString(ResourceStrings.GetString(-2118649873)));
        element= document.Select(ResourceStrings.GetString(-2118693526));
        // PressureDrop follows the -1000 sentinel rule.
        if (entry.PressureDrop > -1000.0000) {
            element.Text(entry.PressureDrop.ToString(ResourceStrings.GetString(-2118649873)));
        } else {
            element.Text(ResourceStrings.GetString(-2118662264));
        }
        element= document.Select(ResourceStrings.GetString(-2118693543));
        element.Text(entry.Component.Count.ToString());
        element= document.Select(ResourceStrings.GetString(-2118693549));
        element.Text(entry.Component.Type.ToString(ResourceStrings.GetString(-2118694859)));
        element= document.Select(ResourceStrings.GetString(-2118693562));
        element.Text(entry.Component.Value.ToString(ResourceStrings.GetString(-2118662749)));
        element= document.Select(ResourceStrings.GetString(-2118693584));
        // TestPressure and Count use ToString with no format, so they follow the current culture.
        element.Text(entry.Component.TestPressure.ToString());
        element= document.Select(ResourceStrings.GetString(-2118693593));
        element.Text(AppUtilities.FormatMinutesSeconds(entry.PreparationDuration));
        element= document.Select(ResourceStrings.GetString(-2118693614));
        element.Text(AppUtilities.FormatMinutesSeconds(entry.MeasuringDuration));
        element= null;
        return;

    }

    /// <summary>
    /// Photometrie cells. Water surface, duration, range and the spectrum range, mean and
    /// efficiency are always written. Subtypes then split into three groups of four. {0,9,3,6} fill
    /// channel rows, {2,11,5,8} fill shape rows and {1,10,4,7} fill both. Any other subtype gets
    /// only the top cells.
    /// </summary>
    private void FillSpectrumFields(CacheEntry entry, CQ document) {
        CQ element= document.Select(ResourceStrings.GetString(-2118693380));
        element.Text(entry.WaterSurfaceArea.ToString(ResourceStrings.GetString(-2118648972)));

        element= document.Select(ResourceStrings.GetString(-2118693614));
        element.Text(AppUtilities.FormatMinutesSeconds(entry.MeasuringDuration));

        element= document.Select(ResourceStrings.GetString(-2118693526));
        // The range shows only when RangeStart is neither exactly -1000 nor exactly 0. It is
        // printed as RangeStart, a resource separator, then Value5. For example, 0 gives the
        // placeholder, 1.5 with Value5 4.0 prints both, and -1000.5 is still formatted because the
        // test is for equality.
        if (entry.RangeStart != -1000.0000 && entry.RangeStart != 0.0000) {
            element.Text(entry.RangeStart.ToString(ResourceStrings.GetString(-2118648972)) + ResourceStrings.GetString(-2118649030) + entry.Value5.ToString(ResourceStrings.GetString(-2118648972)));
        } else {
            element.Text(ResourceStrings.GetString(-2118662264));
        }

        element= document.Select(ResourceStrings.GetString(-2118693510));
        // The spectrum range is printed as low, separator, high with no absence check.
        element.Text(entry.Spectrum.RangeLow.ToString(ResourceStrings.GetString(-2118648972)) + ResourceStrings.GetString(-2118649030) + entry.Spectrum.RangeHigh.ToString(ResourceStrings.GetString(-2118648972)));

        element= document.Select(ResourceStrings.GetString(-2118693392));
        element.Text(entry.Spectrum.MeanValue.ToString(ResourceStrings.GetString(-2118648972)));
        element= document.Select(ResourceStrings.GetString(-2118693403));
        element.Text(entry.Spectrum.Efficiency.ToString(ResourceStrings.GetString(-2118648972)));

        if (entry.SubType == 0 || (entry.SubType == 9 || entry.SubType == 3 || entry.SubType == 6)) {
            element= document.Select(ResourceStrings.GetString(-2118693562));
            // The total is the plain sum of all three channel powers, including channels whose
            // rows FillChannelRows hides for zero current. For example, 1.5, 2.0 and 0.5 give 4.0
            // before formatting.
            double totalPower = entry.Spectrum.Channel1Power + entry.Spectrum.Channel2Power + entry.Spectrum.Channel3Power;
            element.Text(totalPower.ToString(ResourceStrings.GetString(-2118662749)));
            element= document.Select(ResourceStrings.GetString(-2118693418));
            element.Text(entry.Spectrum.Component.ToString(ResourceStrings.GetString(-2118694859)));
            element= document.Select(ResourceStrings.GetString(-2118693435));
            // This group has no single channel, so the channel cell gets the placeholder.
            element.Text(ResourceStrings.GetString(-2118662264));

            // IndexKind 0 shows one resource label with IndexValue. Any other IndexKind shows a
            // second label with the placeholder as value.
            if (entry.Spectrum.IndexKind == 0) {
                element= document.Select(ResourceStrings.GetString(-2118693445));
                element.Text(ResourceStrings.GetString(-2118680098));
                element= document.Select(ResourceStrings.GetString(-2118693459));
                element.Text(entry.Spectrum.IndexValue.ToString());
            } else {
                element= document.Select(ResourceStrings.GetString(-2118693445));
                element.Text(ResourceStrings.GetString(-2118680105));
                element= document.Select(ResourceStrings.GetString(-2118693459));
                element.Text(ResourceStrings.GetString(-2118662264));
            }
            // Channel rows are filled first. The cells blanked after it are the emitter, flux and
            // geometry cells that FillShapeRows writes, plus one more; the shape cells themselves
            // stay as loaded.
            FillChannelRows(entry, document);

            element= document.Select(ResourceStrings.GetString(-2118693873));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693640));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693656));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693677));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693700));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693715));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693731));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693747));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693757));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118696078));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118696090));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118696103));
            element.Text(ResourceStrings.GetString(-2118662264));
        } else if (entry.SubType == 2 || entry.SubType == 11 || entry.SubType == 5 || entry.SubType == 8) {
            element= document.Select(ResourceStrings.GetString(-2118693562));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693418));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693435));
            element.Text(entry.Spectrum.Channel.ToString(ResourceStrings.GetString(-2118694859)));
            element= document.Select(ResourceStrings.GetString(-2118693445));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693459));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693471));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693484));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693493));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693768));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693773));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693786));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693803));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693814));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693827));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693840));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693849));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693868));
            element.Text(ResourceStrings.GetString(-2118662264));
            FillShapeRows(entry, document);
        } else if (entry.SubType == 1 || entry.SubType == 10 || entry.SubType == 4 || entry.SubType == 7) {
            element= document.Select(ResourceStrings.GetString(-2118693562));
            element.Text((entry.Spectrum.Channel1Power + entry.Spectrum.Channel2Power + entry.Spectrum.Channel3Power).ToString(ResourceStrings.GetString(-2118662749)));

            element= document.Select(ResourceStrings.GetString(-2118693418));
            element.Text(entry.Spectrum.Component.ToString(ResourceStrings.GetString(-2118694859)));
            element= document.Select(ResourceStrings.GetString(-2118693435));
            element.Text(entry.Spectrum.Channel.ToString(ResourceStrings.GetString(-2118694859)));

            if (entry.Spectrum.IndexKind == 0) {
                element= document.Select(ResourceStrings.GetString(-2118693445));
                element.Text(ResourceStrings.GetString(-2118680098));
                element= document.Select(ResourceStrings.GetString(-2118693459));
                element.Text(entry.Spectrum.IndexValue.ToString());

            } else {
                element= document.Select(ResourceStrings.GetString(-2118693445));
                element.Text(ResourceStrings.GetString(-2118680105));
                element= document.Select(ResourceStrings.GetString(-2118693459));
                element.Text(ResourceStrings.GetString(-2118662264));

            }
            FillChannelRows(entry, document);
            FillShapeRows(entry, document);
        }
        element= null;
        return;

    }

    /// channel rows of the spectrum measurement
    private void FillChannelRows(CacheEntry entry, CQ document) {
        CQ element;
        // Each channel row shows only when its current is above 0. A zero or negative current sets
        // that row's item, power, count and current cells to the placeholder. For example,
        // Channel2Current 0.0 blanks row 2 even when Channel2Power is 3.0.
        if (entry.Spectrum.Channel1Current > 0.0000) {
            element= document.Select(ResourceStrings.GetString(-2118693471));
            element.Text(entry.Spectrum.Channel1Item.ToString());
            element= document.Select(ResourceStrings.GetString(-2118693484));
            element.Text(entry.Spectrum.Channel1Power.ToString(ResourceStrings.GetString(-2118662749)));
            element= document.Select(ResourceStrings.GetString(-2118693493));
            // Item and count use ToString with no format; power and current use the two resource
            // formats.
            element.Text(entry.Spectrum.Channel1Count.ToString());
            element= document.Select(ResourceStrings.GetString(-2118693768));
            element.Text(entry.Spectrum.Channel1Current.ToString(ResourceStrings.GetString(-2118648972)));
        } else {
            element= document.Select(ResourceStrings.GetString(-2118693471));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693484));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693493));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693768));
            element.Text(ResourceStrings.GetString(-2118662264));

        }
        if (entry.Spectrum.Channel2Current > 0.0000) {
            element= document.Select(ResourceStrings.GetString(-2118693773));
            element.Text(entry.Spectrum.Channel2Item.ToString());
            element= document.Select(ResourceStrings.GetString(-2118693786));
            element.Text(entry.Spectrum.Channel2Power.ToString(ResourceStrings.GetString(-2118662749)));
            element= document.Select(ResourceStrings.GetString(-2118693803));
            element.Text(entry.Spectrum.Channel2Count.ToString());
            element= document.Select(ResourceStrings.GetString(-2118693814));
            element.Text(entry.Spectrum.Channel2Current.ToString(ResourceStrings.GetString(-2118648972)));

        } else {
            element= document.Select(ResourceStrings.GetString(-2118693773));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693786));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693803));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693814));
            element.Text(ResourceStrings.GetString(-2118662264));

        }
        if (entry.Spectrum.Channel3Current > 0.0000) {
            element= document.Select(ResourceStrings.GetString(-2118693827));
            element.Text(entry.Spectrum.Channel3Item.ToString());
            element= document.Select(ResourceStrings.GetString(-2118693840));
            element.Text(entry.Spectrum.Channel3Power.ToString(ResourceStrings.GetString(-2118662749)));
            element= document.Select(ResourceStrings.GetString(-2118693849));
            element.Text(entry.Spectrum.Channel3Count.ToString());
            element= document.Select(ResourceStrings.GetString(-2118693868));
            element.Text(entry.Spectrum.Channel3Current.ToString(ResourceStrings.GetString(-2118648972)));

        } else {
            element= document.Select(ResourceStrings.GetString(-2118693827));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693840));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693849));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693868));
            element.Text(ResourceStrings.GetString(-2118662264));

        }
    }

    /// shape, emitter, flux and geometry rows of the spectrum measurement
    private void FillShapeRows(CacheEntry entry, CQ document) {
        // The shape kind is always written in a resource format. The label and dimension cells
        // depend on whether it is Quader or Runde, and any other ShapeKind leaves those four cells
        // as loaded.
        CQ element= document.Select(ResourceStrings.GetString(-2118696115));
        element.Text(entry.Spectrum.Shape.ToString(ResourceStrings.GetString(-2118694859)));
        if (entry.Spectrum.Shape == ShapeKind.Quader) {
            element= document.Select(ResourceStrings.GetString(-2118696132));
            element.Text(ResourceStrings.GetString(-2118649016));
            element= document.Select(ResourceStrings.GetString(-2118696145));
            // Linear dimensions are multiplied by 1000 before formatting, so a Length of 0.25 is
            // formatted from 250. Areas and volumes in this method are formatted unscaled.
            element.Text((entry.Spectrum.Length * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
            element= document.Select(ResourceStrings.GetString(-2118696170));
            element.Text(ResourceStrings.GetString(-2118665168));
            element= document.Select(ResourceStrings.GetString(-2118696185));
            element.Text((entry.Spectrum.Width * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
        } else if (entry.Spectrum.Shape == ShapeKind.Runde) {
            element= document.Select(ResourceStrings.GetString(-2118696132));
            element.Text(ResourceStrings.GetString(-2118648984));
            element= document.Select(ResourceStrings.GetString(-2118696145));
            element.Text((entry.Spectrum.Diameter * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
            element= document.Select(ResourceStrings.GetString(-2118696170));
            // Runde has a single dimension, so the second label and value are emptied with
            // String.Empty rather than given the placeholder.
            element.Text(String.Empty);
            element= document.Select(ResourceStrings.GetString(-2118696185));
            element.Text(String.Empty);
        }
        element= document.Select(ResourceStrings.GetString(-2118693640));
        element.Text((entry.Spectrum.EmitterHeight * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
        element= document.Select(ResourceStrings.GetString(-2118693656));
        element.Text((entry.Spectrum.EmitterWidth * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
        element= document.Select(ResourceStrings.GetString(-2118693677));
        element.Text(entry.Spectrum.EmitterArea.ToString(ResourceStrings.GetString(-2118648972)));
        element= document.Select(ResourceStrings.GetString(-2118693700));
        element.Text(entry.Spectrum.EmitterAreaPower.ToString(ResourceStrings.GetString(-2118648972)));
        // Only FluxKind 0 shows flux values: shell, length and width are scaled by 1000 and volume
        // is not. Any other FluxKind puts the placeholder in all four cells.
        if (entry.Spectrum.FluxKind == 0) {
            element= document.Select(ResourceStrings.GetString(-2118693715));
            element.Text((entry.Spectrum.FluxShell * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
            element= document.Select(ResourceStrings.GetString(-2118693731));
            element.Text((entry.Spectrum.FluxLength * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
            element= document.Select(ResourceStrings.GetString(-2118693747));
            element.Text((entry.Spectrum.FluxWidth * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
            element= document.Select(ResourceStrings.GetString(-2118693757));
            element.Text(entry.Spectrum.FluxVolume.ToString(ResourceStrings.GetString(-2118648972)));

        } else {
            element= document.Select(ResourceStrings.GetString(-2118693715));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693731));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693747));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693757));
            element.Text(ResourceStrings.GetString(-2118662264));

        }
        // Geometry follows the same pattern with GeometryKind 0: height and width are scaled and
        // area is printed unscaled.
        if (entry.Spectrum.GeometryKind == 0) {
            element= document.Select(ResourceStrings.GetString(-2118696078));
            element.Text((entry.Spectrum.GeometryHeight * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
            element= document.Select(ResourceStrings.GetString(-2118696090));
            element.Text((entry.Spectrum.GeometryWidth * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
            element= document.Select(ResourceStrings.GetString(-2118696103));
            element.Text(entry.Spectrum.GeometryArea.ToString(ResourceStrings.GetString(-2118648972)));
        } else {
            element= document.Select(ResourceStrings.GetString(-2118696078));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118696090));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118696103));
            element.Text(ResourceStrings.GetString(-2118662264));

        }
    }

    /// <summary>
    /// Beton cells. channelDetails decides whether measured dimensions are printed or replaced by
    /// fixed texts and placeholders. SubType then picks between the flux layout (0 and 3) and the
    /// field-angle and pipe layout (all others).
    /// </summary>
    private void FillChannelFields(CacheEntry entry, CQ document) {
        // True for any nonzero SubType, whatever Channel.Kind is. For SubType 0 it is true only
        // when Channel.Kind is Beton, so SubType 0 with another kind gives false.
        bool channelDetails = entry.SubType != 0 || entry.Channel.Kind == ChannelKind.Beton;

        CQ element= document.Select(ResourceStrings.GetString(-2118693380));
        if (channelDetails) {
            element.Text(entry.WaterSurfaceArea.ToString(ResourceStrings.GetString(-2118648972)));
        } else {
            element.Text(ResourceStrings.GetString(-2118662264));
        }
        element= document.Select(ResourceStrings.GetString(-2118693614));
        element.Text(AppUtilities.FormatMinutesSeconds(entry.MeasuringDuration));
        element= document.Select(ResourceStrings.GetString(-2118693526));
        // The range needs RangeStart to be neither exactly -1000 nor exactly 0. Without details, a
        // fixed resource text replaces the two numbers.
        if (entry.RangeStart != -1000.0000 && entry.RangeStart != 0.0000) {
            if (channelDetails) {
                element.Text(entry.RangeStart.ToString(ResourceStrings.GetString(-2118648972)) + ResourceStrings.GetString(-2118649030) + entry.Value5.ToString(ResourceStrings.GetString(-2118648972)));
            } else {
                element.Text(ResourceStrings.GetString(-2118653171));
            }
        } else {
            element.Text(ResourceStrings.GetString(-2118662264));
        }

        element= document.Select(ResourceStrings.GetString(-2118693510));
        // Total mass and factor are written for every subtype, with no absence check and
        // regardless of channelDetails.
        element.Text(entry.Channel.TotalMass.ToString(ResourceStrings.GetString(-2118648972)) + ResourceStrings.GetString(-2118649030) + entry.Channel.TotalFactor.ToString(ResourceStrings.GetString(-2118648972)));
        if (channelDetails) {
            element= document.Select(ResourceStrings.GetString(-2118695956));
            element.Text(entry.Channel.Shape.ToString(ResourceStrings.GetString(-2118694859)));
            element= document.Select(ResourceStrings.GetString(-2118695968));
            element.Text(entry.Channel.BandWidth.ToString(ResourceStrings.GetString(-2118648972)));
            element= document.Select(ResourceStrings.GetString(-2118695977));
            element.Text(entry.Channel.LimitWidth.ToString(ResourceStrings.GetString(-2118648972)));
            element= document.Select(ResourceStrings.GetString(-2118693392));
            element.Text(entry.Channel.Efficiency.ToString(ResourceStrings.GetString(-2118648972)));
        } else {
            element= document.Select(ResourceStrings.GetString(-2118695956));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118695968));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118695977));
            element.Text(ResourceStrings.GetString(-2118662264));
            element= document.Select(ResourceStrings.GetString(-2118693392));
            element.Text(ResourceStrings.GetString(-2118662264));
        }
        element= document.Select(ResourceStrings.GetString(-2118695996));
        element.Text(entry.Channel.Text1);
        element= document.Select(ResourceStrings.GetString(-2118696010));
        element.Text(entry.Channel.Text2);
        element= document.Select(ResourceStrings.GetString(-2118696023));
        // Kind is formatted with a resource format and always written, even when details are
        // hidden.
        element.Text(entry.Channel.Kind.ToString(ResourceStrings.GetString(-2118694859)));

        // SubType 3 makes channelDetails true, so the branch without details here is reached only
        // for SubType 0 with a non-Beton channel.
        if (entry.SubType == 0 || entry.SubType == 3) {
            if (channelDetails) {
                // Channel.Shape 0 takes the round layout. Only a round source with FluxKind 0
                // prints flux values; every other case clears the flux rows.
                if (entry.Channel.Shape == 0) {
                    FillRoundChannelRows(entry, document);
                    if (entry.Channel.FluxKind == 0) {
                        element= document.Select(ResourceStrings.GetString(-2118696402));
                        element.Text(ResourceStrings.GetString(-2118680098));
                        element= document.Select(ResourceStrings.GetString(-2118696420));
                        element.Text((entry.Channel.FluxHeight * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
                        element= document.Select(ResourceStrings.GetString(-2118696432));
                        element.Text((entry.Channel.FluxWidth * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
                        element= document.Select(ResourceStrings.GetString(-2118696444));
                        // Here FluxVolume is scaled by 1000 along with height and width.
                        // BottomArea is printed unscaled.
                        element.Text((entry.Channel.FluxVolume * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
                        element= document.Select(ResourceStrings.GetString(-2118696204));
                        element.Text(entry.Channel.BottomArea.ToString(ResourceStrings.GetString(-2118648972)));
                    } else {
                        element= document.Select(ResourceStrings.GetString(-2118696402));
                        if (channelDetails) {
                            element.Text(ResourceStrings.GetString(-2118680105));
                        } else {
                            element.Text(ResourceStrings.GetString(-2118662264));
                        }
                        ClearFluxRows(document);
                    }
                } else {
                    // Rectangular sources never show flux values: the flux label cell gets the
                    // placeholder and the four value cells are cleared.
                    FillRectangularChannelRows(entry, document);
                    element= document.Select(ResourceStrings.GetString(-2118696402));
                    element.Text(ResourceStrings.GetString(-2118662264));
                    ClearFluxRows(document);
                }
            } else {
                // Without details, the label cells get the same fixed resource texts as the round
                // layout, and the value cells get the placeholder.
                element= document.Select(ResourceStrings.GetString(-2118696132));
                element.Text(ResourceStrings.GetString(-2118648984));
                element= document.Select(ResourceStrings.GetString(-2118696040));
                element.Text(ResourceStrings.GetString(-2118662264));
                element= document.Select(ResourceStrings.GetString(-2118696056));
                element.Text(ResourceStrings.GetString(-2118667120));
                element= document.Select(ResourceStrings.GetString(-2118696330));
                element.Text(ResourceStrings.GetString(-2118662264));
                element= document.Select(ResourceStrings.GetString(-2118696351));
                element.Text(ResourceStrings.GetString(-2118664725));
                element= document.Select(ResourceStrings.GetString(-2118696379));
                element.Text(ResourceStrings.GetString(-2118662264));
                element= document.Select(ResourceStrings.GetString(-2118696402));
                element.Text(ResourceStrings.GetString(-2118662264));
                ClearFluxRows(document);
            }
        } else {
            // Subtypes other than 0 and 3 always print dimensions, whatever channelDetails is.
            // They also print the field angle range as low, resource separator, high.
            if (entry.Channel.Shape == 0) {
                FillRoundChannelRows(entry, document);
            } else {
                FillRectangularChannelRows(entry, document);
            }
            element= document.Select(ResourceStrings.GetString(-2118696260));
            element.Text(entry.Channel.FieldAngleLow.ToString(ResourceStrings.GetString(-2118648972)) + ResourceStrings.GetString(-2118649030) + entry.Channel.FieldAngleHigh.ToString(ResourceStrings.GetString(-2118648972)));
            // SubType 1 or 4 shows one pipe label with all pipe values as placeholders, and
            // SubType 2 prints the pipe values. Any other subtype leaves the pipe cells as loaded.
            if (entry.SubType == 1 || entry.SubType == 4) {
                element= document.Select(ResourceStrings.GetString(-2118696269));
                element.Text(ResourceStrings.GetString(-2118680105));
                element= document.Select(ResourceStrings.GetString(-2118696287));
                element.Text(ResourceStrings.GetString(-2118662264));
                element= document.Select(ResourceStrings.GetString(-2118696297));
                element.Text(ResourceStrings.GetString(-2118662264));
                element= document.Select(ResourceStrings.GetString(-2118693543));
                element.Text(ResourceStrings.GetString(-2118662264));
                element= document.Select(ResourceStrings.GetString(-2118696320));
                element.Text(ResourceStrings.GetString(-2118662264));
                element= document.Select(ResourceStrings.GetString(-2118696585));
                element.Text(ResourceStrings.GetString(-2118662264));

            } else if (entry.SubType == 2) {
                element= document.Select(ResourceStrings.GetString(-2118696269));
                element.Text(ResourceStrings.GetString(-2118680098));
                element= document.Select(ResourceStrings.GetString(-2118696287));
                element.Text(entry.Channel.PipeMaterial.ToString(ResourceStrings.GetString(-2118694859)));
                element= document.Select(ResourceStrings.GetString(-2118696297));
                element.Text(entry.Channel.PipeLength.ToString(ResourceStrings.GetString(-2118662749)));
                element= document.Select(ResourceStrings.GetString(-2118693543));
                // PipeDiameter goes into the same cell the component count uses and is formatted
                // with ToString under the current culture.
                element.Text(entry.Channel.PipeDiameter.ToString());
                element= document.Select(ResourceStrings.GetString(-2118696320));
                element.Text(entry.Channel.PipeMass.ToString(ResourceStrings.GetString(-2118648972)) + ResourceStrings.GetString(-2118649030) + entry.Channel.PipeFactor.ToString(ResourceStrings.GetString(-2118648972)));
                element= document.Select(ResourceStrings.GetString(-2118696585));
                element.Text(entry.Channel.PipeArea.ToString(ResourceStrings.GetString(-2118648972)));

            }
        }

        element= null;
        return;

    }

    /// dimension rows of a round light source
    private void FillRoundChannelRows(CacheEntry entry, CQ document) {
        // The round layout writes six cells: fixed resource labels alternating with Length,
        // Diameter and EmitterWidth, each scaled by 1000. The two extra cells the rectangular
        // layout fills stay as loaded.
        CQ element= document.Select(ResourceStrings.GetString(-2118696132));
        element.Text(ResourceStrings.GetString(-2118648984));
        element= document.Select(ResourceStrings.GetString(-2118696040));
        element.Text((entry.Channel.Length * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
        element= document.Select(ResourceStrings.GetString(-2118696056));
        element.Text(ResourceStrings.GetString(-2118667120));
        element= document.Select(ResourceStrings.GetString(-2118696330));
        element.Text((entry.Channel.Diameter * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
        element= document.Select(ResourceStrings.GetString(-2118696351));
        element.Text(ResourceStrings.GetString(-2118664725));
        element= document.Select(ResourceStrings.GetString(-2118696379));
        element.Text((entry.Channel.EmitterWidth * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
    }

    /// dimension rows of a rectangular light source
    private void FillRectangularChannelRows(CacheEntry entry, CQ document) {
        // The rectangular layout writes the same six cells as the round one with different labels
        // and values (RectLength, RectWidth, then Diameter). It also writes two more cells holding
        // a label and EmitterWidth; every value is scaled by 1000.
        CQ element= document.Select(ResourceStrings.GetString(-2118696132));
        element.Text(ResourceStrings.GetString(-2118649016));
        element= document.Select(ResourceStrings.GetString(-2118696040));
        element.Text((entry.Channel.RectLength * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
        element= document.Select(ResourceStrings.GetString(-2118696056));
        element.Text(ResourceStrings.GetString(-2118665168));
        element= document.Select(ResourceStrings.GetString(-2118696330));
        element.Text((entry.Channel.RectWidth * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
        element= document.Select(ResourceStrings.GetString(-2118696351));
        element.Text(ResourceStrings.GetString(-2118667120));
        element= document.Select(ResourceStrings.GetString(-2118696379));
        element.Text((entry.Channel.Diameter * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
        element= document.Select(ResourceStrings.GetString(-2118696215));
        element.Text(ResourceStrings.GetString(-2118664725));
        element= document.Select(ResourceStrings.GetString(-2118696240));
        element.Text((entry.Channel.EmitterWidth * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
    }

    /// empties the flux rows of the channel measurement
    private void ClearFluxRows(CQ document) {
        // Sets the four flux value cells to the placeholder. The flux label cell is not touched
        // here; each caller sets it before calling.
        CQ element= document.Select(ResourceStrings.GetString(-2118696420));
        element.Text(ResourceStrings.GetString(-2118662264));
        element= document.Select(ResourceStrings.GetString(-2118696432));
        element.Text(ResourceStrings.GetString(-2118662264));
        element= document.Select(ResourceStrings.GetString(-2118696444));
        element.Text(ResourceStrings.GetString(-2118662264));
        element= document.Select(ResourceStrings.GetString(-2118696204));
        element.Text(ResourceStrings.GetString(-2118662264));
    }

    /// <summary>
    /// Radiometrie cells. Water surface, volume limit and six texts are always written. SubType 0
    /// or 1 adds labels and up to three shape groups, 2 adds hose cells and 3 adds hose and cone
    /// dimensions. A closing section then handles the range cell for every subtype.
    /// </summary>
    private void FillLaserFields(CacheEntry entry, CQ document) {

        CQ element= document.Select(ResourceStrings.GetString(-2118693380));
        element.Text(entry.WaterSurfaceArea.ToString(ResourceStrings.GetString(-2118648972)));
        element= document.Select(ResourceStrings.GetString(-2118693510));
        // VolumeLimit uses ToString with no format, so it follows the current culture.
        element.Text(entry.Laser.VolumeLimit.ToString());
        element= document.Select(ResourceStrings.GetString(-2118695996));
        element.Text(entry.Laser.Text1);
        element= document.Select(ResourceStrings.GetString(-2118696604));
        element.Text(entry.Laser.Text2);
        element= document.Select(ResourceStrings.GetString(-2118696624));
        element.Text(entry.Laser.Text3);
        element= document.Select(ResourceStrings.GetString(-2118696644));
        element.Text(entry.Laser.Text4);
        element= document.Select(ResourceStrings.GetString(-2118696657));
        element.Text(entry.Laser.Text5);
        element= document.Select(ResourceStrings.GetString(-2118696679));
        element.Text(entry.Laser.Text6);
        // SubType 0 and 1 write fixed resource texts into the label cells and the mode in a
        // resource format.
        if (entry.SubType == 0 || entry.SubType == 1) {
            element= document.Select(ResourceStrings.GetString(-2118696698));
            element.Text(ResourceStrings.GetString(-2118671714));
            element= document.Select(ResourceStrings.GetString(-2118696468));
            element.Text(entry.Laser.Mode.ToString(ResourceStrings.GetString(-2118694859)));
            element= document.Select(ResourceStrings.GetString(-2118696481));
            element.Text(ResourceStrings.GetString(-2118696493));
            element= document.Select(ResourceStrings.GetString(-2118696515));
            element.Text(ResourceStrings.GetString(-2118696527));
            element= document.Select(ResourceStrings.GetString(-2118696541));
            element.Text(ResourceStrings.GetString(-2118696553));
            element= document.Select(ResourceStrings.GetString(-2118696575));
            element.Text(ResourceStrings.GetString(-2118668399));
            element= document.Select(ResourceStrings.GetString(-2118696847));
            element.Text(ResourceStrings.GetString(-2118668346));
            element= document.Select(ResourceStrings.GetString(-2118696867));
            element.Text(ResourceStrings.GetString(-2118668307));
            // && binds tighter than ||. The group is therefore written when Diameter1 is nonzero,
            // or when Length1 and Width1 are both nonzero. With Diameter1 0, Length1 0.3 and
            // Width1 0, nothing is written and the three cells stay as loaded.
            if (entry.Laser.Diameter1 != 0.0000 || entry.Laser.Length1 != 0.0000 && entry.Laser.Width1 != 0.0000) {
                // Quader shows length and width. Any other Shape1 shows Diameter1, scaled by 1000,
                // and puts the placeholder in the second value cell. Groups 2 and 3 below use the
                // same rules with their own cells.
                if (entry.Laser.Shape1 == ShapeKind.Quader) {
                    element= document.Select(ResourceStrings.GetString(-2118696881));
                    element.Text(ResourceStrings.GetString(-2118668614));
                    element= document.Select(ResourceStrings.GetString(-2118696899));
                    element.Text((entry.Laser.Length1 * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
                    element= document.Select(ResourceStrings.GetString(-2118696913));
                    element.Text((entry.Laser.Width1 * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
                } else {
                    element= document.Select(ResourceStrings.GetString(-2118696881));
                    element.Text(ResourceStrings.GetString(-2118668601));
                    element= document.Select(ResourceStrings.GetString(-2118696899));
                    element.Text((entry.Laser.Diameter1 * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
                    element= document.Select(ResourceStrings.GetString(-2118696913));
                    element.Text(ResourceStrings.GetString(-2118662264));
                }
            }
            if (entry.Laser.Diameter2 != 0.0000 || entry.Laser.Length2 != 0.0000 && entry.Laser.Width2 != 0.0000) {
                if (entry.Laser.Shape2 == ShapeKind.Quader) {
                    element= document.Select(ResourceStrings.GetString(-2118696929));
                    element.Text(ResourceStrings.GetString(-2118668614));
                    element= document.Select(ResourceStrings.GetString(-2118696947));
                    element.Text((entry.Laser.Length2 * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
                    element= document.Select(ResourceStrings.GetString(-2118696705));
                    element.Text((entry.Laser.Width2 * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
                } else {
                    element= document.Select(ResourceStrings.GetString(-2118696929));
                    element.Text(ResourceStrings.GetString(-2118668601));
                    element= document.Select(ResourceStrings.GetString(-2118696947));
                    element.Text((entry.Laser.Diameter2 * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
                    element= document.Select(ResourceStrings.GetString(-2118696705));
                    element.Text(ResourceStrings.GetString(-2118662264));
                }
            }
            if (entry.Laser.Diameter3 != 0.0000 || entry.Laser.Length3 != 0.0000 && entry.Laser.Width3 != 0.0000) {
                if (entry.Laser.Shape3 == ShapeKind.Quader) {
                    element= document.Select(ResourceStrings.GetString(-2118696721));
                    element.Text(ResourceStrings.GetString(-2118668614));
                    element= document.Select(ResourceStrings.GetString(-2118696739));
                    element.Text((entry.Laser.Length3 * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
                    element= document.Select(ResourceStrings.GetString(-2118696753));
                    element.Text((entry.Laser.Width3 * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
                } else {
                    element= document.Select(ResourceStrings.GetString(-2118696721));
                    element.Text(ResourceStrings.GetString(-2118668601));
                    element= document.Select(ResourceStrings.GetString(-2118696739));
                    element.Text((entry.Laser.Diameter3 * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
                    element= document.Select(ResourceStrings.GetString(-2118696753));
                    element.Text(ResourceStrings.GetString(-2118662264));
                }
            }
        } else if (entry.SubType == 2) {
            // SubType 2 empties most label cells with String.Empty. The hose diameter is written
            // into the cell that holds group 1's shape label for subtypes 0 and 1.
            element= document.Select(ResourceStrings.GetString(-2118696698));
            element.Text(String.Empty);
            element= document.Select(ResourceStrings.GetString(-2118696468));
            element.Text(String.Empty);
            // The closing section below runs for SubType 2 as well, so this label is overwritten
            // there: it becomes empty when Mode is 0.
            element= document.Select(ResourceStrings.GetString(-2118696769));
            element.Text(ResourceStrings.GetString(-2118650306));
            element= document.Select(ResourceStrings.GetString(-2118696481));
            element.Text(ResourceStrings.GetString(-2118696791));
            element= document.Select(ResourceStrings.GetString(-2118696515));
            element.Text(String.Empty);
            element= document.Select(ResourceStrings.GetString(-2118696541));
            element.Text(String.Empty);
            element= document.Select(ResourceStrings.GetString(-2118696575));
            element.Text(ResourceStrings.GetString(-2118696807));
            element= document.Select(ResourceStrings.GetString(-2118696847));
            element.Text(String.Empty);
            element= document.Select(ResourceStrings.GetString(-2118696867));
            element.Text(String.Empty);
            element= document.Select(ResourceStrings.GetString(-2118696881));
            element.Text((entry.Laser.HoseDiameter * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));

        } else if (entry.SubType == 3) {
            // SubType 3 writes hose and cone dimensions scaled by 1000. BaseOffset uses plain
            // ToString, and the surface area goes into the efficiency cell used by the other
            // kinds.
            element= document.Select(ResourceStrings.GetString(-2118696832));
            element.Text((entry.Laser.HoseDiameter * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
            element= document.Select(ResourceStrings.GetString(-2118695051));
            element.Text((entry.Laser.HoseLength * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
            element= document.Select(ResourceStrings.GetString(-2118695063));
            element.Text((entry.Laser.UpperDiameter * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
            element= document.Select(ResourceStrings.GetString(-2118695084));
            element.Text((entry.Laser.UpperHeight * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
            element= document.Select(ResourceStrings.GetString(-2118693640));
            element.Text((entry.Laser.MiddleHeight * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
            element= document.Select(ResourceStrings.GetString(-2118695098));
            element.Text((entry.Laser.LowerDiameter * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
            element= document.Select(ResourceStrings.GetString(-2118695116));
            element.Text((entry.Laser.ConeHeight * 1000.0000).ToString(ResourceStrings.GetString(-2118649008)));
            element= document.Select(ResourceStrings.GetString(-2118695128));
            element.Text(entry.Laser.BaseOffset.ToString());
            element= document.Select(ResourceStrings.GetString(-2118693614));
            element.Text(AppUtilities.FormatMinutesSeconds(entry.MeasuringDuration));
            element= document.Select(ResourceStrings.GetString(-2118693392));
            element.Text(entry.Laser.SurfaceArea.ToString(ResourceStrings.GetString(-2118648972)));

        }
        // For every subtype except 3, Mode 0 empties both the label and the range cell. Otherwise
        // the label is set and RangeStart is printed unless it is exactly -1000. Unlike the
        // spectrum and channel methods, RangeStart 0 is printed here, and without the 1000
        // scaling.
        if (entry.SubType != 3) {
            if (entry.Laser.Mode == 0) {
                element= document.Select(ResourceStrings.GetString(-2118696769));
                element.Text(String.Empty);
                element= document.Select(ResourceStrings.GetString(-2118693526));
                element.Text(String.Empty);
            } else if (entry.RangeStart != -1000.0000) {
                element= document.Select(ResourceStrings.GetString(-2118696769));
                element.Text(ResourceStrings.GetString(-2118650306));

                element= document.Select(ResourceStrings.GetString(-2118693526));
                element.Text(entry.RangeStart.ToString(ResourceStrings.GetString(-2118649008)));
            } else {
                element= document.Select(ResourceStrings.GetString(-2118696769));
                element.Text(ResourceStrings.GetString(-2118650306));

                element= document.Select(ResourceStrings.GetString(-2118693526));
                element.Text(ResourceStrings.GetString(-2118662264));
            }
        } else if (entry.RangeStart != -1000.0000) {
            element= document.Select(ResourceStrings.GetString(-2118693526));
            element.Text(entry.RangeStart.ToString(ResourceStrings.GetString(-2118649008)));
        } else {
            element= document.Select(ResourceStrings.GetString(-2118693526));
            element.Text(ResourceStrings.GetString(-2118662264));
        }
        element= null;
        return;

    }
}
