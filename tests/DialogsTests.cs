/*
 * Tests the defaults dialog, the chart picker dialog and the configuration object against the
 * add-in's shared user settings. Each settings test runs inside KeepingSettings, which takes a
 * snapshot of every setting and saves it back afterwards, because the dialogs read from and save
 * to the real settings store. Dialog internals are reached through private fields by name. A
 * colour pick is made by selecting an index in a shared ColorPickerUICtl and raising its
 * ColorClick as the palette would. The chart picker tests read which chart cells and relation
 * boxes are enabled, to check the rules that tie relations and features to chart types.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChartTamer;
using ColorPickers;
using CommonControls;
using Xunit;
using Chart = ChartTamer.ChartPickerDialog.ChartType;

namespace Tests
{
    public class DialogsTests
    {
        /// <summary>
        /// The application's single default settings object, shared by every test in this class.
        /// </summary>
        private static readonly ChartTamer.Properties.Settings Settings = ChartTamer.Properties.Settings.Default;

        private static T Field<T>(object owner, string name)
        {
            // Looks the field up on the runtime type, so a private field declared on a base class
            // is not found and the call then fails with a null reference.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Runs action and then puts every setting back as it was and saves them.
        /// </summary>
        private static void KeepingSettings(Action action)
        {
            // Snapshot of every setting by name, taken before the action changes anything.
            Dictionary<string, object> saved = Settings.Properties.Cast<SettingsProperty>().ToDictionary(p => p.Name, p => Settings[p.Name]);
            try
            {
                action();
            }
            finally
            {
                foreach (KeyValuePair<string, object> setting in saved)
                {
                    Settings[setting.Key] = setting.Value;
                }
                // The tests call Save and Reload themselves, so the restored values must be saved
                // too, or the values those tests saved would stay in the store.
                Settings.Save();
            }
        }

        /// <summary>
        /// A click on a swatch of the dialog's shared colour picker, as its palette list raises it.
        /// </summary>
        private static void PickColor(ColorPickerUICtl picker, int colorIndex)
        {
            // Selecting first means SelectedColor already holds the colour at that index when the
            // click event carries it.
            picker.SetSelectedColor(colorIndex);
            picker.OnColorClick(picker, new ColorPickerEventArgs { ColorIndex = colorIndex, Color = picker.SelectedColor, Button = MouseButtons.Left });
        }

        #region TamerDefaultsDialog

        [Fact]
        public void DefaultsDialogLoadsEverySettingIntoItsPickers()
        {
            KeepingSettings(() =>
            {
                for (int i = 1; i <= 6; i++)
                {
                    // Slots 1 to 6 get 1 to 6 for points, 11 to 16 for lines and 21 to 26 for
                    // bars.
                    Settings["pointsPickerCI" + i] = i;
                    Settings["linesPickerCI" + i] = 10 + i;
                    Settings["barsPickerCI" + i] = 20 + i;
                }
                // A stored 0 is shown by the points picker as -1, as the first assertion reads.
                Settings.pointsPickerCI2 = 0;
                // Setting colour indexes for the border and point colours makes their colour
                // radios checked when the dialog loads.
                Settings.BarBorder = 40;
                Settings.LinePointColor = 41;
                Settings.PointFillsVisible = false;
                Settings.BoxFill = 42; Settings.BoxBorder = 43; Settings.BoxCenter = 44; Settings.BoxLine = 45;
                Settings.StockCenter = 46; Settings.StockLine = 47;
                Settings.PlotAreaFill = 1; Settings.PlotAreaBorder = 2; Settings.LegendBorder = 3; Settings.LegendFill = 4;
                Settings.ChartFill = 5; Settings.ChartBorder = 6; Settings.AxesAndTickMarks = 7; Settings.GridLines = 8;
                using (TamerDefaultsDialog dialog = new TamerDefaultsDialog())
                {
                    dialog.Show();
                    DataObjects data = Field<DataObjects>(dialog, "dataObjectsPicker");
                    EmbeddedNonDataChartObjects nonData = Field<EmbeddedNonDataChartObjects>(dialog, "nonDataChartObjects");
                    // Points slot 2 reads -1 from the 0 set above; every other slot reads what was
                    // stored.
                    Assert.Equal(new[] { 1, -1, 3, 4, 5, 6 }, Enumerable.Range(0, 6).Select(i => data.GetColorIndex(DataObjects.PickerType.Point, i)));
                    Assert.Equal(Enumerable.Range(11, 6), Enumerable.Range(0, 6).Select(i => data.GetColorIndex(DataObjects.PickerType.Line, i)));
                    Assert.Equal(Enumerable.Range(21, 6), Enumerable.Range(0, 6).Select(i => data.colorPickerBars.GetColorIndex(0, i)));
                    Assert.Equal(ColorPalette.Instance.GetColorAtIndex(23), data.colorPickerBars.GetColor(0, 2));
                    Assert.True(data.radioBordersColor.Checked);
                    Assert.Equal(40, data.colorPickerBordersColor.GetColorIndex(0, 0));
                    Assert.True(data.radioPointsColor.Checked);
                    Assert.Equal(41, data.colorPickerPointsColor.GetColorIndex(0, 0));
                    Assert.True(data.radioPointFillNotVisible.Checked);
                    Assert.Equal(new[] { 42, 43, 44, 45, 46, 47 }, new[] { data.colorPickerBoxPlotFill, data.colorPickerBoxPlotBorder, data.colorPickerBoxPlotCenterMark, data.colorPickerBoxPlotLine, data.colorPickerStockPlotCloseMark, data.colorPickerStockPlotLine }.Select(p => p.GetColorIndex(0, 0)));
                    Assert.Equal(new[] { 7, 8, 6, 5, 3, 4, 1, 2 }, Enumerable.Range(0, 8).Select(i => nonData.GetColorIndex((NonDataObjectColor)i)));
                    // The swatch shows the palette colour at the stored index.
                    Assert.Equal(ColorPalette.Instance.GetColorAtIndex(6), nonData.GetColor(NonDataObjectColor.ChartBorder));
                }
            });
        }

        [Fact]
        public void DefaultsDialogOkSavesThePickersAndCancelLeavesTheSettings()
        {
            KeepingSettings(() =>
            {
                // Cancel runs first and OK second, each from the same saved start.
                foreach (bool ok in new[] { false, true })
                {
                    Settings.barsPickerCI3 = 5; Settings.linesPickerCI6 = 6; Settings.BoxFill = 7; Settings.LegendFill = 8;
                    Settings.BarBorder = 9; Settings.LinePointColor = -1; Settings.PointFillsVisible = true;
                    // Saved so that the Reload below returns these values when Cancel stores
                    // nothing.
                    Settings.Save();
                    using (TamerDefaultsDialog dialog = new TamerDefaultsDialog())
                    {
                        dialog.Show();
                        DataObjects data = Field<DataObjects>(dialog, "dataObjectsPicker");
                        ColorPickerUICtl dataColors = Field<ColorPickerUICtl>(dialog, "nonDataColorPicker");
                        // Each swatch click chooses which setting the next pick goes to: bar slot
                        // 3, line slot 6, box fill, and later legend fill through the chart
                        // objects' picker.
                        ColorPickersTests.ClickControl(data.colorPickerBars.GetColorControl(0, 2));
                        PickColor(dataColors, 33);
                        ColorPickersTests.ClickControl(data.colorPickerLines.GetColorControl(0, 5));
                        PickColor(dataColors, 34);
                        ColorPickersTests.ClickControl(data.colorPickerBoxPlotFill.GetColorControl(0, 0));
                        PickColor(dataColors, 35);
                        // Radio changes: no borders, the point colour radio on with no colour
                        // picked, and point fills hidden.
                        data.radioBordersNone.Checked = true;
                        data.radioPointsColor.Checked = true;
                        data.radioPointFillNotVisible.Checked = true;
                        EmbeddedNonDataChartObjects nonData = Field<EmbeddedNonDataChartObjects>(dialog, "nonDataChartObjects");
                        ColorPickersTests.ClickControl(nonData.Colors[(int)NonDataObjectColor.LegendFill]);
                        PickColor(Field<ColorPickerUICtl>(dialog, "multiColorPicker"), 36);
                        Field<Button>(dialog, ok ? "okButton" : "cancelButton").PerformClick();
                        Assert.False(dialog.Visible);
                    }
                    // Reload reads the stored values, so only what the dialog saved is seen.
                    Settings.Reload();
                    // After OK, no borders gives -1 and the point colour radio with no pick gives
                    // 16; after Cancel every value is the one saved before the dialog opened.
                    Assert.Equal(ok ? new[] { 33, 34, 35, 36, -1, 16 } : new[] { 5, 6, 7, 8, 9, -1 }, new[] { Settings.barsPickerCI3, Settings.linesPickerCI6, Settings.BoxFill, Settings.LegendFill, Settings.BarBorder, Settings.LinePointColor });
                    Assert.Equal(!ok, Settings.PointFillsVisible);
                }
            });
        }

        [Fact]
        public void DefaultsButtonsResetTheDataAndChartObjectPickers()
        {
            KeepingSettings(() =>
            {
                Settings.pointsPickerCI1 = 5; Settings.BarBorder = 9; Settings.LinePointColor = 10; Settings.PointFillsVisible = false;
                Settings.BoxLine = 11; Settings.AxesAndTickMarks = 12; Settings.ChartFill = 13; Settings.GridLines = 14;
                using (TamerDefaultsDialog dialog = new TamerDefaultsDialog())
                {
                    dialog.Show();
                    DataObjects data = Field<DataObjects>(dialog, "dataObjectsPicker");
                    EmbeddedNonDataChartObjects nonData = Field<EmbeddedNonDataChartObjects>(dialog, "nonDataChartObjects");
                    // This button resets the data objects' pickers and radios but, as the axis
                    // check shows, not the chart object colours.
                    Field<Button>(dialog, "defaultsButton").PerformClick();
                    Assert.Equal(-1, data.GetColorIndex(DataObjects.PickerType.Point, 0));
                    Assert.Equal(25, data.colorPickerPoints.GetColorIndex(0, 0));
                    Assert.Equal(16, data.colorPickerBoxPlotLine.GetColorIndex(0, 0));
                    Assert.True(data.radioBordersNone.Checked && data.radioPointsSameAsLine.Checked && data.radioPointFillVisible.Checked);
                    // 12 is still the value AxesAndTickMarks was set to.
                    Assert.Equal(12, nonData.GetColorIndex(NonDataObjectColor.Axis));
                    // The chart colours' defaults button is pressed with its tab selected.
                    Field<TabControl>(dialog, "tabControl1").SelectedIndex = 1;
                    Field<Button>(dialog, "defaultColorsButton").PerformClick();
                    Assert.Equal(new[] { 15, 49, -1, -1, -1, -1, -1, -1 }, Enumerable.Range(0, 8).Select(i => nonData.GetColorIndex((NonDataObjectColor)i)));
                }
            });
        }

        [Fact]
        public void DefaultColourPicksStoreTheAxisAndGridIndexesAndSwitchBordersAndPointsOff()
        {
            KeepingSettings(() =>
            {
                Settings.BarBorder = 9; Settings.LinePointColor = 10;
                using (TamerDefaultsDialog dialog = new TamerDefaultsDialog())
                {
                    dialog.Show();
                    EmbeddedNonDataChartObjects nonData = Field<EmbeddedNonDataChartObjects>(dialog, "nonDataChartObjects");
                    ColorPickerUICtl chartColors = Field<ColorPickerUICtl>(dialog, "multiColorPicker");
                    foreach (NonDataObjectColor item in new[] { NonDataObjectColor.Axis, NonDataObjectColor.VerticalGridLines, NonDataObjectColor.ChartBorder })
                    {
                        ColorPickersTests.ClickControl(nonData.Colors[(int)item]);
                        // Picking -1 stores the defaults for axes (15) and grid lines (49), while
                        // the chart border keeps -1.
                        PickColor(chartColors, -1);
                    }
                    Assert.Equal(new[] { 15, 49, -1 }, new[] { 0, 1, 2 }.Select(i => nonData.GetColorIndex((NonDataObjectColor)i)));

                    DataObjects data = Field<DataObjects>(dialog, "dataObjectsPicker");
                    ColorPickerUICtl dataColors = Field<ColorPickerUICtl>(dialog, "nonDataColorPicker");
                    ColorPickersTests.ClickControl(data.colorPickerBordersColor.GetColorControl(0, 0));
                    // Picking -1 for the border or point colour turns that colour off by checking
                    // the none and same-as-line radios.
                    PickColor(dataColors, -1);
                    ColorPickersTests.ClickControl(data.colorPickerPointsColor.GetColorControl(0, 0));
                    PickColor(dataColors, -1);
                    Assert.True(data.radioBordersNone.Checked && data.radioPointsSameAsLine.Checked);
                }
            });
        }

        #endregion

        #region ChartPickerDialog

        private static Chart[] EnabledCharts(ChartPickerDialog dialog)
        {
            GraphicalPicker grid = Field<GraphicalPicker>(dialog, "gpkChartType");
            // Rows 1 and 2 of the seven columns hold the chart cells; each cell's name is the
            // numeric value of its chart type, and the result is sorted so it compares with
            // Charts.
            return Enumerable.Range(0, 7).SelectMany(c => new[] { grid.Cells[c, 1], grid.Cells[c, 2] }).Where(cell => cell.Enabled).Select(cell => (Chart)int.Parse(cell.Name)).OrderBy(c => c).ToArray();
        }

        private static Chart[] Charts(Chart mask)
        {
            // Every single chart type in the mask, in enum order, leaving out None, All and
            // DotEmpty.
            return Enum.GetValues(typeof(Chart)).Cast<Chart>().Where(c => c != Chart.None && c != Chart.All && c != Chart.DotEmpty && (mask & c) != 0).ToArray();
        }

        private static string[] EnabledRelations(ChartPickerDialog dialog)
        {
            // Relation boxes that are still open: enabled and unchecked, with the first 11
            // characters (chkRelation) cut from the name.
            return dialog.Controls.OfType<ExtendedCheckBox>().Where(box => box.Enabled && !box.Checked).Select(box => box.Name.Substring(11)).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void ChartSelectorEnablesTheChartsOfTheChosenRelationAndFeatureAndResetClears()
        {
            using (ChartPickerDialog dialog = new AddinModule().ChartSelectorUI())
            {
                dialog.SelectedChartOnInit = Chart.Box;
                // In Dialog mode the Finish button is hidden and the OK button reads OK.
                dialog.DialogType = ChartPickerDialog.DialogTypeType.Dialog;
                dialog.Show();
                Assert.Equal(Chart.Box, dialog.SelectedChart);
                Assert.False(Field<Button>(dialog, "btnFinish").Visible);
                Assert.Equal("OK", Field<Button>(dialog, "btnOK").Text);
                // With no relation checked, every chart is enabled.
                Assert.Equal(Charts(Chart.All), EnabledCharts(dialog));

                Field<CheckBox>(dialog, "chkRelationTimeSeries").Checked = true;
                // After a relation is checked, the Both feature is the checked one.
                Assert.True(Field<RadioButton>(dialog, "radFeatureBoth").Checked);
                Assert.Equal(new[] { "DistributionMultiple", "PartToWhole" }, EnabledRelations(dialog));
                Field<RadioButton>(dialog, "radFeatureOverallTrends").Checked = true;
                Assert.Equal(new[] { Chart.Line, Chart.LinePoints }, EnabledCharts(dialog));
                // Box is no longer among the allowed charts, so the selection is cleared.
                Assert.Equal(Chart.None, dialog.SelectedChart);
                dialog.SelectChart(Chart.LinePoints);
                Assert.Equal(Chart.LinePoints, dialog.SelectedChart);
                GraphicalPicker grid = Field<GraphicalPicker>(dialog, "gpkChartType");
                // Only column 3's header keeps its normal colour, since the two allowed charts sit
                // in that column.
                Assert.Equal(new[] { 3 }, Enumerable.Range(0, 7).Where(c => grid.Cells[c, 0].ForeColor != ColorDefaults.DisabledColor));

                Field<Button>(dialog, "butReset").PerformClick();
                Assert.Equal(Chart.None, dialog.SelectedChart);
                // Reset unchecks every relation box and enables them all again, and no header
                // stays grey.
                Assert.DoesNotContain(dialog.Controls.OfType<ExtendedCheckBox>(), box => box.Checked || !box.Enabled);
                Assert.Equal(Charts(Chart.All), EnabledCharts(dialog));
                Assert.DoesNotContain(Enumerable.Range(0, 7), c => grid.Cells[c, 0].ForeColor == ColorDefaults.DisabledColor);
            }
        }

        /// <summary>
        /// Relations are comma-separated and checked in turn; an empty feature leaves the feature
        /// radios as the relations set them; allowed is the mask of chart types that must be
        /// enabled.
        /// </summary>
        [Theory]
        [InlineData("Value", "", Chart.ColumnStacked | Chart.Column | Chart.Bar | Chart.BarStacked | Chart.Dot)]
        [InlineData("PartToWhole", "", Chart.ColumnStacked | Chart.Column | Chart.Bar | Chart.BarStacked | Chart.Dot)]
        [InlineData("TimeSeries", "", Chart.Column | Chart.ColumnLines | Chart.ColumnPoints | Chart.ColumnStacked | Chart.Line | Chart.LinePoints)]
        [InlineData("TimeSeries", "IndividualValues", Chart.Column | Chart.ColumnPoints | Chart.ColumnStacked)]
        [InlineData("DistributionSingle", "", Chart.ColumnStacked | Chart.Column | Chart.Bar | Chart.BarStacked | Chart.Line | Chart.LinePoints)]
        [InlineData("DistributionSingle", "OverallTrends", Chart.Line | Chart.LinePoints)]
        [InlineData("DistributionSingle", "IndividualValues", Chart.ColumnStacked | Chart.Column | Chart.Bar | Chart.BarStacked)]
        [InlineData("DistributionMultiple", "", Chart.Stock | Chart.Box | Chart.Strip)]
        [InlineData("Correlation", "", Chart.Scatter | Chart.Bubble)]
        [InlineData("Value,PartToWhole", "", Chart.ColumnStacked | Chart.BarStacked)]
        [InlineData("TimeSeries,PartToWhole", "", Chart.ColumnStacked)]
        [InlineData("TimeSeries,DistributionMultiple", "", Chart.Stock | Chart.Box | Chart.Strip)]
        public void EachRelationAndFeatureAllowsItsChartTypesAndGreysTheLabelsOfTheOthers(string relations, string feature, Chart allowed)
        {
            using (ChartPickerDialog dialog = new ChartPickerDialog())
            {
                dialog.Show();
                foreach (string relation in relations.Split(','))
                {
                    Field<CheckBox>(dialog, "chkRelation" + relation).Checked = true;
                }
                if (feature != "")
                {
                    Field<RadioButton>(dialog, "radFeature" + feature).Checked = true;
                }
                Assert.Equal(Charts(allowed), EnabledCharts(dialog));
                GraphicalPicker grid = Field<GraphicalPicker>(dialog, "gpkChartType");
                // A column's header is greyed exactly when both chart cells in that column are
                // disabled.
                Assert.All(Enumerable.Range(0, 7), c => Assert.Equal(grid.Cells[c, 1].Enabled || grid.Cells[c, 2].Enabled ? ColorDefaults.Control : ColorDefaults.DisabledColor, grid.Cells[c, 0].ForeColor));
            }
        }

        [Fact]
        public void RelationsDisableTheBoxesTheyCannotCombineWithAndSetTheirFeatures()
        {
            using (ChartPickerDialog dialog = new ChartPickerDialog())
            {
                dialog.Show();
                CheckBox correlation = Field<CheckBox>(dialog, "chkRelationCorrelation");
                // Correlation combines with no other relation, forces Overall trends and disables
                // the other two features.
                correlation.Checked = true;
                Assert.Empty(EnabledRelations(dialog));
                Assert.True(Field<RadioButton>(dialog, "radFeatureOverallTrends").Checked);
                Assert.False(Field<RadioButton>(dialog, "radFeatureBoth").Enabled || Field<RadioButton>(dialog, "radFeatureIndividualValues").Enabled);
                // Unchecking it opens all six other relations again and disables Overall trends.
                correlation.Checked = false;
                Assert.Equal(6, EnabledRelations(dialog).Length);
                Assert.False(Field<RadioButton>(dialog, "radFeatureOverallTrends").Enabled);

                // Value combines only with Part to whole and selects Individual values; checking
                // both leaves no relation open.
                Field<CheckBox>(dialog, "chkRelationValue").Checked = true;
                Assert.Equal(new[] { "PartToWhole" }, EnabledRelations(dialog));
                Assert.True(Field<RadioButton>(dialog, "radFeatureIndividualValues").Checked);
                Field<CheckBox>(dialog, "chkRelationPartToWhole").Checked = true;
                Assert.Empty(EnabledRelations(dialog));
            }
        }

        [Fact]
        public void ClosingNeedsARelationAndAChartUnlessCancelled()
        {
            using (ChartPickerDialog dialog = new ChartPickerDialog())
            {
                dialog.Show();
                ErrorProvider errors = Field<ErrorProvider>(dialog, "errorProvider1");
                // Finish with nothing chosen keeps the dialog open and sets an error on the chart
                // category label.
                Field<Button>(dialog, "btnFinish").PerformClick();
                Assert.True(dialog.Visible);
                Assert.Equal("Please pick a chart", errors.GetError(Field<Label>(dialog, "lblChartCategory")));
                Field<CheckBox>(dialog, "chkRelationCorrelation").Checked = true;
                // A relation alone is not enough: OK still keeps the dialog open while no chart is
                // picked.
                Field<Button>(dialog, "btnOK").PerformClick();
                Assert.True(dialog.Visible);
                dialog.SelectChart(Chart.Bubble);
                // With a relation and a chart, Finish closes the dialog with DialogResult.Ignore.
                Field<Button>(dialog, "btnFinish").PerformClick();
                Assert.False(dialog.Visible);
                Assert.Equal(DialogResult.Ignore, dialog.DialogResult);
            }
            using (ChartPickerDialog dialog = new ChartPickerDialog())
            {
                dialog.Show();
                // Cancel closes the dialog without any of these checks.
                Field<Button>(dialog, "btnCancel").PerformClick();
                Assert.False(dialog.Visible);
            }
        }

        #endregion

        [Fact]
        public void TamerConfigReadsAndWritesEverySettingItNames()
        {
            KeepingSettings(() =>
            {
                // A config object whose public properties each read and write the setting of the
                // same name.
                object config = new AddinModule().TamerConfig();
                int n = 100;
                foreach (PropertyInfo property in config.GetType().GetProperties())
                {
                    // The first property gets 100 (as "0.100" for a string, or true for a bool),
                    // the next gets 101 and so on, converted to the property's type.
                    object value = property.PropertyType == typeof(string) ? "0." + n : property.PropertyType == typeof(bool) ? (object)(n % 2 == 0) : Convert.ChangeType(n, property.PropertyType);
                    property.SetValue(config, value);
                    Assert.Equal(value, Settings[property.Name]);
                    // Writing the other way, the setting is changed to a different value ("#100",
                    // the opposite bool or -100), which the property must then return.
                    Settings[property.Name] = property.PropertyType == typeof(string) ? "#" + n : property.PropertyType == typeof(bool) ? (object)(n % 2 != 0) : Convert.ChangeType(-n, property.PropertyType);
                    Assert.Equal(Settings[property.Name], property.GetValue(config));
                    n++;
                }
                // Fifty-one properties were visited, each backed by a setting of its own name.
                Assert.Equal(51, n - 100);
            });
        }
    }
}
