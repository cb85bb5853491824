/*
 * Edits the add-in's default chart colours in a two-tab dialog and keeps them in user settings. On
 * load it builds both colour pickers, sizes the tabs and the form to fit them, connects the
 * data-object panel to its shared picker, and then reads every setting into the controls. OK
 * copies the controls back into the settings and saves them, while Cancel only closes. On each tab
 * one colour picker serves many objects: clicking an object loads its current index into the
 * picker, and clicking a colour in the picker writes that colour back to the selected object. The
 * shared palette's change event keeps the non-data objects in step for as long as the dialog is
 * alive.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace ChartTamer
{
    /// <summary>
    /// The controls hold the edited state between SetOptions and SaveOptions, and the dialog keeps
    /// no copy of its own, so nothing reaches the settings unless OK is pressed.
    /// </summary>
    public class TamerDefaultsDialog : Form
    {
        private System.ComponentModel.IContainer components;
        private Button cancelButton;
        private Button okButton;
        /// <summary>
        /// Clickable diagram of the chart's non-data objects. Its selected object is the target of
        /// multiColorPicker, and its Colors list is what palette_ColorChanged walks.
        /// </summary>
        private ColorPickers.EmbeddedNonDataChartObjects nonDataChartObjects;
        private TabControl tabControl1;
        private TabPage dataObjectsTab;
        /// <summary>
        /// Picker on the non-data tab. It edits whichever object nonDataChartObjects has selected.
        /// </summary>
        private ColorPickerUICtl multiColorPicker;
        private TabPage nonDataObjectsTab;
        /// <summary>
        /// Holds the point, line and bar slots, the border and point-colour controls with their
        /// radios, and the box-plot and stock-plot colour controls.
        /// </summary>
        private DataObjects dataObjectsPicker;
        /// <summary>
        /// Sits on the data-objects tab and writes into whichever slot dataObjectsPicker has
        /// selected.
        /// </summary>
        private ColorPickerUICtl nonDataColorPicker;
        /// <summary>
        /// defaultsButton resets the data-object slots and defaultColorsButton resets the non-data
        /// objects. They sit at the same position, each on its own tab.
        /// </summary>
        private Button defaultsButton;
        private Button defaultColorsButton;
        private ToolTip toolTip1;

        /// <summary>
        /// Fixed palette indexes that Axis and gridlines get in place of -1 whenever their default
        /// is chosen or the defaults button is pressed.
        /// </summary>
        int defaultAxisColorIndex = 15;
        int defaultGridLinesColorIndex = 49;
        /// <summary>
        /// The single shared palette instance, used for every index-to-colour lookup in this
        /// dialog.
        /// </summary>
        ColorPalette palette = ColorPalette.Instance;

        /// <summary>
        /// Subscribes to the shared palette so that palette edits show up in the non-data objects,
        /// until the dialog is disposed.
        /// </summary>
        public TamerDefaultsDialog()
        {
            // The controls must exist before the subscription, because the handler reads
            // nonDataChartObjects.
            InitializeComponent();

            palette.ColorChanged += new EventHandler<ColorPickers.ColorPickerEventArgs>(palette_ColorChanged);
        }

        /// <summary>
        /// Exposes the non-data objects' colour list directly, not a copy.
        /// </summary>
        public List<ColorPickers.SelectableColor> Colors
        {
            get
            {
                return nonDataChartObjects.Colors;
            }
        }

        /// <summary>
        /// Keeps the non-data objects in step when a palette entry changes. Every object that uses
        /// the changed index gets the new colour.
        /// </summary>
        void palette_ColorChanged(object sender, ColorPickers.ColorPickerEventArgs e)
        {
            for (int i = 0; i < nonDataChartObjects.Colors.Count; i++)
            {
                ColorPickers.SelectableColor selColor = nonDataChartObjects.Colors[i];
                // Objects are matched by index, not by colour, so an object on a different index
                // that happens to hold the same colour is left alone.
                if (selColor.ColorIndex == e.ColorIndex)
                {
                    selColor.Color = e.Color;
                    // The loop index is cast to NonDataObjectColor, so the order of the Colors
                    // list must match that enum.
                    nonDataChartObjects.SetColor((ColorPickers.NonDataObjectColor)i, e.Color, e.ColorIndex);
                }
            }
        }

        void nonDataChartObjects_ColorChanged(object sender, ColorPickers.ColorPickerEventArgs e)
        {
            
        }

        /// <summary>
        /// Loads user settings into both tabs. Non-data objects get their colour from the palette
        /// together with their index, and the data pickers get indexes only.
        /// </summary>
        private void SetOptions()
        {
            
            // Two objects are stored under different setting names: VerticalGridLines reads
            // GridLines and Axis reads AxesAndTickMarks. SaveOptions writes the same pairs back.
            nonDataChartObjects.SetColor(ColorPickers.NonDataObjectColor.PlotAreaFill, palette.GetColorAtIndex(Properties.Settings.Default.PlotAreaFill), Properties.Settings.Default.PlotAreaFill);
            nonDataChartObjects.SetColor(ColorPickers.NonDataObjectColor.LegendBorder, palette.GetColorAtIndex(Properties.Settings.Default.LegendBorder), Properties.Settings.Default.LegendBorder);
            nonDataChartObjects.SetColor(ColorPickers.NonDataObjectColor.LegendFill, palette.GetColorAtIndex(Properties.Settings.Default.LegendFill), Properties.Settings.Default.LegendFill);
            nonDataChartObjects.SetColor(ColorPickers.NonDataObjectColor.ChartFill, palette.GetColorAtIndex(Properties.Settings.Default.ChartFill), Properties.Settings.Default.ChartFill);
            nonDataChartObjects.SetColor(ColorPickers.NonDataObjectColor.ChartBorder, palette.GetColorAtIndex(Properties.Settings.Default.ChartBorder), Properties.Settings.Default.ChartBorder);
            nonDataChartObjects.SetColor(ColorPickers.NonDataObjectColor.VerticalGridLines, palette.GetColorAtIndex(Properties.Settings.Default.GridLines), Properties.Settings.Default.GridLines);
            nonDataChartObjects.SetColor(ColorPickers.NonDataObjectColor.PlotAreaBorder, palette.GetColorAtIndex(Properties.Settings.Default.PlotAreaBorder), Properties.Settings.Default.PlotAreaBorder);
            // The axis colour uses the same index for both the colour lookup and the stored value,
            // so it matches what defaultColorsButton_Click applies for Axis.
            nonDataChartObjects.SetColor(ColorPickers.NonDataObjectColor.Axis, palette.GetColorAtIndex(Properties.Settings.Default.AxesAndTickMarks, defaultAxisColorIndex), Properties.Settings.Default.AxesAndTickMarks);

            // PlotAreaBorder is left selected here. TamerDefaultsForm_Load selects it again after
            // SetOptions returns and then brings multiColorPicker into line with it.
            nonDataChartObjects.SelectObject(ColorPickers.NonDataObjectColor.PlotAreaBorder);

            // A stored index of 0 is loaded as -1, so it reaches the picker as the "default" index
            // rather than as palette entry 0. A setting that is missing or can't be converted is
            // skipped and leaves that slot as it was.
            for (int i = 0; i < 6; i++)
            {
                try
                {
                    // Setting names are 1-based, running from pointsPickerCI1 to pointsPickerCI6,
                    // while the picker slots are 0-based.
                    int ci = Convert.ToInt32(Properties.Settings.Default["pointsPickerCI" + (i + 1).ToString()]);
                    if (ci == 0)
                    {
                        ci = -1;
                    }
                    // For example, pointsPickerCI3 = 0 reaches point slot 2 as -1, while
                    // pointsPickerCI3 = 7 reaches it as 7.
                    dataObjectsPicker.SetColorIndex(DataObjects.PickerType.Point, i, ci);
                }
                catch
                {
                }
            }


            // Bars and lines follow the same naming, mapping and error handling as the points loop
            // above.
            for (int i = 0; i < 6; i++)
            {
                try
                {
                    int ci = Convert.ToInt32(Properties.Settings.Default["barsPickerCI" + (i + 1).ToString()]);
                    if (ci == 0)
                    {
                        ci = -1;
                    }
                    dataObjectsPicker.SetColorIndex(DataObjects.PickerType.Bar, i, ci);
                }
                catch
                {
                }
            }

            for (int i = 0; i < 6; i++)
            {
                try
                {
                    int ci = Convert.ToInt32(Properties.Settings.Default["linesPickerCI" + (i + 1).ToString()]);
                    if (ci == 0)
                    {
                        ci = -1;
                    }
                    dataObjectsPicker.SetColorIndex(DataObjects.PickerType.Line, i, ci);
                }
                catch
                {
                }
            }


            // A BarBorder value that can't be used is ignored here. The radio handling further
            // down sets the border state again from the same setting.
            int bordersColor = 0;
            try
            {
                // bordersColor keeps 0 if Convert throws, but the call that uses it sits inside
                // the same try, so in that case nothing is set.
                bordersColor = Convert.ToInt32(Properties.Settings.Default.BarBorder);

                dataObjectsPicker.colorPickerBordersColor.SetColor(0, 0, palette.GetColorAtIndex(bordersColor), bordersColor);
                
            }
            catch
            {

            }

            //// boxplot
            dataObjectsPicker.SetColorIndex(DataObjects.PickerType.BPLine, 0, Properties.Settings.Default.BoxLine);
            // The box-plot and stock-plot settings, the BPLine call above included, go in exactly
            // as stored, with no 0-to--1 mapping and no try, so a stored 0 stays palette index 0.
            dataObjectsPicker.SetColorIndex(DataObjects.PickerType.BPBorder, 0, Properties.Settings.Default.BoxBorder);
            dataObjectsPicker.SetColorIndex(DataObjects.PickerType.BPCM, 0, Properties.Settings.Default.BoxCenter);
            dataObjectsPicker.SetColorIndex(DataObjects.PickerType.BPFill, 0, Properties.Settings.Default.BoxFill);
            //////

            //// stockplot
            dataObjectsPicker.SetColorIndex(DataObjects.PickerType.SPC, 0, Properties.Settings.Default.StockCenter);
            dataObjectsPicker.SetColorIndex(DataObjects.PickerType.SPL, 0, Properties.Settings.Default.StockLine);
            //////
 

            int bc = Properties.Settings.Default.BarBorder;
            // -1 is the stored marker for "no borders".
            if (bc == -1)
            {
                // Only the radio changes for None. The border colour control keeps whatever the
                // try block above gave it.
                dataObjectsPicker.radioBordersNone.Checked = true;
            }
            else
            {
                dataObjectsPicker.radioBordersColor.Checked = true;
                dataObjectsPicker.SetColorIndex(DataObjects.PickerType.BordersColor, 0, bc);
            }

            // -1 is the stored marker for "points same as line".
            int lc = Properties.Settings.Default.LinePointColor;
            if (lc == -1)
            {
                dataObjectsPicker.radioPointsSameAsLine.Checked = true;
            }
            else
            {
                dataObjectsPicker.radioPointsColor.Checked = true;
                dataObjectsPicker.SetColorIndex(DataObjects.PickerType.PointsColor, 0, lc);
            }
            // PointFillsVisible is a bool, so exactly one of the two fill radios ends up checked.
            if (Properties.Settings.Default.PointFillsVisible)
            {
                dataObjectsPicker.radioPointFillVisible.Checked = true;
            }
            else
            {
                dataObjectsPicker.radioPointFillNotVisible.Checked = true;
            }
            //////

            dataObjectsPicker.SetPointsFillOptions();
            // Like the call above it, this runs after every radio has been set, so the dependent
            // controls see the loaded states. TamerDefaultsForm_Load runs SetBordersOptions and
            // SetPointsFillOptions again at its end.
            dataObjectsPicker.SetPointsOptions();
            dataObjectsPicker.SetBordersOptions();
            
        }

        /// <summary>
        /// Copies every picker value into user settings and saves them once at the end. This runs
        /// only from OK, so Cancel discards the changes.
        /// </summary>
        private void SaveOptions()
        {
            // Each non-data object is written to the setting that SetOptions read it from,
            // including the pairs Axis to AxesAndTickMarks and VerticalGridLines to GridLines.
            Properties.Settings.Default.PlotAreaFill = nonDataChartObjects.GetColorIndex(ColorPickers.NonDataObjectColor.PlotAreaFill);
            Properties.Settings.Default.LegendBorder = nonDataChartObjects.GetColorIndex(ColorPickers.NonDataObjectColor.LegendBorder);
            Properties.Settings.Default.LegendFill = nonDataChartObjects.GetColorIndex(ColorPickers.NonDataObjectColor.LegendFill);
            Properties.Settings.Default.ChartFill = nonDataChartObjects.GetColorIndex(ColorPickers.NonDataObjectColor.ChartFill);
            Properties.Settings.Default.ChartBorder = nonDataChartObjects.GetColorIndex(ColorPickers.NonDataObjectColor.ChartBorder);
            Properties.Settings.Default.AxesAndTickMarks = nonDataChartObjects.GetColorIndex(ColorPickers.NonDataObjectColor.Axis);
            Properties.Settings.Default.GridLines = nonDataChartObjects.GetColorIndex(ColorPickers.NonDataObjectColor.VerticalGridLines);
            Properties.Settings.Default.PlotAreaBorder = nonDataChartObjects.GetColorIndex(ColorPickers.NonDataObjectColor.PlotAreaBorder);



            // Names are built the same way as in SetOptions, slot i to suffix i + 1. This loop has
            // no try, so a name missing from the settings makes the indexer throw and stops the
            // save.
            for (int i = 0; i < 6; i++)
            {
                Properties.Settings.Default["pointsPickerCI" + (i + 1).ToString()] = dataObjectsPicker.GetColorIndex(DataObjects.PickerType.Point, i);
            }


            for (int i = 0; i < 6; i++)
            {
                Properties.Settings.Default["linesPickerCI" + (i + 1).ToString()] = dataObjectsPicker.GetColorIndex(DataObjects.PickerType.Line, i);
            }
            
            for (int i = 0; i < 6; i++)
            {
                Properties.Settings.Default["barsPickerCI" + (i + 1).ToString()] = dataObjectsPicker.GetColorIndex(DataObjects.PickerType.Bar, i);
            }

            // BarBorder is written here and again below, depending on the radio state. The later
            // write is the one that gets saved.
            try
            {
                 Properties.Settings.Default.BarBorder = dataObjectsPicker.colorPickerBordersColor.GetColorIndex(0, 0);
            }
            catch
            {

            }

            // boxplot
            Properties.Settings.Default.BoxFill = dataObjectsPicker.colorPickerBoxPlotFill.GetColorIndex(0,0);
            // Like BoxFill above, each box-plot and stock-plot value is read from its own control
            // at cell (0, 0) rather than through a PickerType.
            Properties.Settings.Default.BoxBorder = dataObjectsPicker.colorPickerBoxPlotBorder.GetColorIndex(0, 0);
            Properties.Settings.Default.BoxLine = dataObjectsPicker.colorPickerBoxPlotLine.GetColorIndex(0, 0);
            Properties.Settings.Default.BoxCenter = dataObjectsPicker.colorPickerBoxPlotCenterMark.GetColorIndex(0, 0);
            // stockplot
            Properties.Settings.Default.StockLine = dataObjectsPicker.colorPickerStockPlotLine.GetColorIndex(0, 0); 
            Properties.Settings.Default.StockCenter = dataObjectsPicker.colorPickerStockPlotCloseMark.GetColorIndex(0, 0);
            //////
            
            if (dataObjectsPicker.radioBordersColor.Checked)
            {
                Properties.Settings.Default.BarBorder = dataObjectsPicker.colorPickerBordersColor.GetColorIndex(0, 0);
            }
            else
            {
                Properties.Settings.Default.BarBorder = -1;
            }

            // -1 means points use the line colour, and SetOptions checks the same-as-line radio
            // when it reads it.
            if (dataObjectsPicker.radioPointsColor.Checked)
            {
                Properties.Settings.Default.LinePointColor = dataObjectsPicker.colorPickerPointsColor.GetColorIndex(0, 0);
            }
            else
            {
                Properties.Settings.Default.LinePointColor = -1;
            }

            // Only the checked state of the visible radio is stored. The other radio is implied by
            // it.
            Properties.Settings.Default.PointFillsVisible = dataObjectsPicker.radioPointFillVisible.Checked;
            
            // Save runs once, after every assignment. If it throws, okButton_Click never reaches
            // Close and the dialog stays open.
            Properties.Settings.Default.Save();
        }

        private void nonDataChartObjects_ColorClick(object sender, EventArgs e)
        {
            
            // Axis and gridlines share one label, and all the fill and border objects share
            // another. Any other value leaves the current text unchanged.
            switch (nonDataChartObjects.SelectedObject)
            {
                case ColorPickers.NonDataObjectColor.Axis:
                case ColorPickers.NonDataObjectColor.VerticalGridLines:
                    multiColorPicker.DefaultButtonText = "Default Axis & Gridline Colors";
                    break;
                case ColorPickers.NonDataObjectColor.ChartBorder:
                case ColorPickers.NonDataObjectColor.ChartFill:
                case ColorPickers.NonDataObjectColor.LegendBorder:
                case ColorPickers.NonDataObjectColor.LegendFill:
                case ColorPickers.NonDataObjectColor.PlotAreaFill:
                case ColorPickers.NonDataObjectColor.PlotAreaBorder:
                    multiColorPicker.DefaultButtonText = "Default Chart Color";
                    break;
            
            }
            
            // Loads the selected object's current index into multiColorPicker, so the picker's
            // highlight matches that object before any colour is picked.
            multiColorPicker.SetSelectedColor(nonDataChartObjects.GetColorIndex(nonDataChartObjects.SelectedObject));
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Saving comes before DialogResult is set, so the caller sees OK only after a save
            // that did not throw.
            SaveOptions();

            DialogResult = DialogResult.OK;
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // The settings are not touched here. Edits made in the controls are dropped with the
            // form.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Scales a length given at 96 DPI to the current screen DPI, rounding to the nearest
        /// pixel. For example, 30 at 120 DPI gives 37.5, which rounds to 38.
        /// </summary>
        private int ScaleByDPI(int i)
        {
            float dpi;
            // A temporary Graphics is created only to read DpiX and is disposed at once. The
            // horizontal DPI is also used for vertical lengths.
            System.Drawing.Graphics graphics = this.CreateGraphics();
            dpi = graphics.DpiX;
            graphics.Dispose();
            return (int)Math.Round(i * dpi / 96);
        }

        private void TamerDefaultsForm_Load(object sender, EventArgs e)
        {
            // Each picker's UI is built first. Its default button then gets the text for the
            // object first shown on that tab: PlotAreaBorder on the non-data tab and the first bar
            // slot on the data tab.
            multiColorPicker.MainUILoad();
            multiColorPicker.DefaultButtonText = "Default Chart Color";

            nonDataColorPicker.MainUILoad();
            nonDataColorPicker.DefaultButtonText = "Default Axis & Gridline Colors";

            // Both object panels take the picker's height, so the contents of each tab end at the
            // same line.
            dataObjectsPicker.Height = nonDataColorPicker.Height;
            nonDataChartObjects.Height = nonDataColorPicker.Height;

            // for dialog sizing         
            this.tabControl1.ClientSize = new System.Drawing.Size(this.tabControl1.ClientSize.Width, nonDataColorPicker.Top + nonDataColorPicker.Height + ScaleByDPI(30));

            // Dialog height is the bottom of the tab control plus one button height plus a
            // 16-pixel margin, so the OK and Cancel buttons stay just below the tabs once the tabs
            // have been resized.
            int heightDiff = (tabControl1.Top + tabControl1.Height + cancelButton.Height + 16) ;
            // Only the height changes. For example, with the tab control at Top 4 and 305 high and
            // the 24-pixel Cancel button, the client height is 4 + 305 + 24 + 16 = 349.
            this.ClientSize = new Size(this.ClientSize.Width,heightDiff);

            // This wiring must come before SetOptions, because the data-object picker forwards its
            // selection through nonDataColorPicker.
            dataObjectsPicker.DataObjectsPicker = nonDataColorPicker;

            // Loading settings must follow MainUILoad on both pickers, because the pickers need
            // their UI built before colours can be set.
            SetOptions();


            nonDataChartObjects.SelectObject(ColorPickers.NonDataObjectColor.PlotAreaBorder);

            // Called directly so multiColorPicker shows the button text and colour for the
            // preselected PlotAreaBorder before the user clicks anything.
            nonDataChartObjects_ColorClick(this, null);
            // Selects the first bar slot, and the next line mirrors its colour in the shared
            // picker.
            dataObjectsPicker.colorPickerBars.SetSelectedColor(0, 0);

            nonDataColorPicker.SetSelectedColor(dataObjectsPicker.GetSelectedColorIndex());


            // These are run again after the selections above, so the radio-dependent controls
            // reflect the loaded settings.
            dataObjectsPicker.SetBordersOptions();
            dataObjectsPicker.SetPointsFillOptions();
        }

        private void nonDataChartObjects_Load(object sender, EventArgs e)
        {

        }

        private void multiColorPicker_ColorClick(object sender, ColorPickers.ColorPickerEventArgs e)
        {
            // This handler is attached only to multiColorPicker, so sender is that control, and
            // the chosen colour is read from it rather than from e.
            Color c = (sender as ColorPickerUICtl).SelectedColor;

            // Choosing the default (-1) for Axis or VerticalGridLines stores a fixed palette index
            // instead of -1: defaultAxisColorIndex for Axis and defaultGridLinesColorIndex for
            // gridlines. This matches what the defaults button applies. Every other object stores
            // the picked index, -1 included.
            if (nonDataChartObjects.SelectedObject == ColorPickers.NonDataObjectColor.Axis)
            {
                if ((sender as ColorPickerUICtl).SelectedColorIndex == -1)
                {
                    c = palette.GetColorAtIndex(defaultAxisColorIndex);
                    // The return skips the general SetColor below, which would otherwise store -1
                    // for Axis.
                    nonDataChartObjects.SetColor(nonDataChartObjects.SelectedObject, c , defaultAxisColorIndex); 
                    return;
                }
            }

            if (nonDataChartObjects.SelectedObject == ColorPickers.NonDataObjectColor.VerticalGridLines)
            {
                if ((sender as ColorPickerUICtl).SelectedColorIndex == -1)
                {

                    c = palette.GetColorAtIndex(defaultGridLinesColorIndex);
                    nonDataChartObjects.SetColor(nonDataChartObjects.SelectedObject, c, defaultGridLinesColorIndex); 
                    return;
                }
                    
            }

            // For example, picking index 5 for LegendFill stores that colour with index 5, and
            // picking the default for it stores -1.
            nonDataChartObjects.SetColor(nonDataChartObjects.SelectedObject, c, (sender as ColorPickerUICtl).SelectedColorIndex);
        }

        /// <summary>
        /// The text on the shared picker's default button follows the kind of data object chosen,
        /// and then the picker shows that object's current index.
        /// </summary>
        private void dataObjectsPicker_ColorClick(object sender, DataObjects.DataObjectColorPickerEventArgs e)
        {
            // The text on the default button is the only thing that depends on the type here.
            // Mapping -1 for the border and point-colour controls is done in
            // nonDataColorPicker_ColorClick.
            if (e.PickerType == DataObjects.PickerType.BPBorder ||
                e.PickerType == DataObjects.PickerType.BordersColor)
            {
                nonDataColorPicker.DefaultButtonText = "Default Chart Color";
            }
            else if (e.PickerType == DataObjects.PickerType.PointsColor)
            {
                nonDataColorPicker.DefaultButtonText = "Chart Background Color";
            }
            else
            {
                nonDataColorPicker.DefaultButtonText = "Default Axis & Gridline Colors";
            }

            nonDataColorPicker.SetSelectedColor(dataObjectsPicker.GetSelectedColorIndex());
            
        }

        /// <summary>
        /// A single colour picker serves every data-object picker. The target is whichever colour
        /// control dataObjectsPicker currently has selected, and nothing is done when none is
        /// selected.
        /// </summary>
        private void nonDataColorPicker_ColorClick(object sender, ColorPickers.ColorPickerEventArgs e)
        {
            // For Data Objects Color Pickers with None option
            // None option should not trigger color click

            // dataObjectsPicker Button Color Changed (not radio button selection)
            if (dataObjectsPicker.SelectedColorControl != null)
            {
                // Picking the default (-1) while the border-colour control is active switches the
                // None radio on instead of storing -1 as a colour.
                if (dataObjectsPicker.colorPickerBordersColor.Equals(
                    dataObjectsPicker.SelectedColorControl.Parent)
                    && e.ColorIndex == -1)
                {
                    // The return leaves the stored border index as it was. Only the radio changes.
                    dataObjectsPicker.radioBordersNone.Checked = true;
                    return;
                }

                // In the same way, -1 on the points-colour control switches to "same as line".
                if (dataObjectsPicker.colorPickerPointsColor.Equals(
                      dataObjectsPicker.SelectedColorControl.Parent)
                      && e.ColorIndex == -1)
                {
                    dataObjectsPicker.radioPointsSameAsLine.Checked = true;
                    return;
                }

                // Writes the picked index into the selected slot, and Refresh repaints the panel
                // so the swatch shows it at once.
                dataObjectsPicker.SetSelectedColorIndex(e.ColorIndex);
                dataObjectsPicker.Refresh();
            }
            
        }

        /// <summary>
        /// Only the data-object colours are reset here. Nothing is saved until OK is pressed.
        /// </summary>
        private void defaultsButton_Click(object sender, EventArgs e)
        {
            // nonDataColorPicker is not brought into line here, so it keeps showing the previously
            // selected index until the next click on a data object.
            dataObjectsPicker.SetDefaultColors();
            dataObjectsPicker.Refresh();

        }

        /// <summary>
        /// Resets the chart objects to their defaults. Most get -1, but Axis and gridlines get
        /// their fixed palette indexes, matching multiColorPicker_ColorClick.
        /// </summary>
        private void defaultColorsButton_Click(object sender, EventArgs e)
        {
            // Each object gets the palette's colour for -1 together with the index -1 itself.
            nonDataChartObjects.SetColor(ColorPickers.NonDataObjectColor.PlotAreaFill, palette.GetColorAtIndex(-1), -1);
            nonDataChartObjects.SetColor(ColorPickers.NonDataObjectColor.LegendBorder, palette.GetColorAtIndex(-1), -1);
            nonDataChartObjects.SetColor(ColorPickers.NonDataObjectColor.LegendFill, palette.GetColorAtIndex(-1),-1);
            nonDataChartObjects.SetColor(ColorPickers.NonDataObjectColor.ChartFill, palette.GetColorAtIndex(-1),-1);
            nonDataChartObjects.SetColor(ColorPickers.NonDataObjectColor.ChartBorder, palette.GetColorAtIndex(-1),-1);
            nonDataChartObjects.SetColor(ColorPickers.NonDataObjectColor.Axis, palette.GetColorAtIndex(defaultAxisColorIndex), defaultAxisColorIndex);
            nonDataChartObjects.SetColor(ColorPickers.NonDataObjectColor.VerticalGridLines, palette.GetColorAtIndex(defaultGridLinesColorIndex), defaultGridLinesColorIndex);
            nonDataChartObjects.SetColor(ColorPickers.NonDataObjectColor.PlotAreaBorder, palette.GetColorAtIndex(-1), -1);
        }


        private void TamerDefaultsForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ShowHelp();
        }

        private void ShowHelp()
        {
            // Help.chm is looked up in the folder of the running assembly. Removing the file URI
            // prefix turns CodeBase into a file-system path.
            string path = Assembly.GetExecutingAssembly().CodeBase;
            FileInfo info = new FileInfo(path.Replace("file:///", String.Empty));
            string dir = info.Directory.FullName;
            // The third argument names the topic page to open inside the help file.
            Help.ShowHelp(this, dir + @"\Help.chm", "Standups_Tame_Excel_Chart_Colors.htm");
        }

        /// <summary>
        /// The click is cancelled so the form doesn't enter its context-help mode after showing the
        /// help file.
        /// </summary>
        private void TamerDefaultsForm_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            ShowHelp();
            e.Cancel = true;
        }

        protected override void Dispose(bool disposing)
        {
            // components owns toolTip1, so disposing it also frees the tooltip.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing)
            {
                // Removing the handler pairs with the constructor. Without it the palette keeps a
                // reference to this dialog after it closes and goes on calling
                // palette_ColorChanged.
                palette.ColorChanged -= palette_ColorChanged;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: it creates and places the controls and attaches every event handler
        /// above. The Load handler later resizes the tabs and the form from the pickers' actual
        /// heights.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.dataObjectsTab = new System.Windows.Forms.TabPage();
            this.defaultsButton = new System.Windows.Forms.Button();
            this.dataObjectsPicker = new DataObjects();
            this.nonDataColorPicker = new ColorPickerUICtl();
            this.nonDataObjectsTab = new System.Windows.Forms.TabPage();
            this.defaultColorsButton = new System.Windows.Forms.Button();
            this.multiColorPicker = new ColorPickerUICtl();
            this.nonDataChartObjects = new ColorPickers.EmbeddedNonDataChartObjects();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl1.SuspendLayout();
            this.dataObjectsTab.SuspendLayout();
            this.nonDataObjectsTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(483, 315);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(70, 24);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.okButton.Location = new System.Drawing.Point(407, 315);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(70, 24);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.dataObjectsTab);
            this.tabControl1.Controls.Add(this.nonDataObjectsTab);
            this.tabControl1.Location = new System.Drawing.Point(3, 4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(556, 305);
            this.tabControl1.TabIndex = 3;
            // 
            // dataObjectsTab
            // 
            this.dataObjectsTab.Controls.Add(this.defaultsButton);
            this.dataObjectsTab.Controls.Add(this.dataObjectsPicker);
            this.dataObjectsTab.Controls.Add(this.nonDataColorPicker);
            this.dataObjectsTab.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataObjectsTab.Location = new System.Drawing.Point(4, 22);
            this.dataObjectsTab.Name = "dataObjectsTab";
            this.dataObjectsTab.Padding = new System.Windows.Forms.Padding(3);
            this.dataObjectsTab.Size = new System.Drawing.Size(548, 279);
            this.dataObjectsTab.TabIndex = 0;
            this.dataObjectsTab.Text = "Data Objects";
            this.dataObjectsTab.UseVisualStyleBackColor = true;
            // 
            // defaultsButton
            // 
            this.defaultsButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.defaultsButton.BackColor = System.Drawing.Color.White;
            this.defaultsButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.GrayText;
            this.defaultsButton.FlatAppearance.BorderSize = 0;
            this.defaultsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.defaultsButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.defaultsButton.Image = Properties.Resources.DefaultColors;
            this.defaultsButton.Location = new System.Drawing.Point(283, 8);
            this.defaultsButton.Name = "defaultsButton";
            this.defaultsButton.Size = new System.Drawing.Size(28, 28);
            this.defaultsButton.TabIndex = 4;
            this.toolTip1.SetToolTip(this.defaultsButton, "Reset data object colors to defaults");
            this.defaultsButton.UseVisualStyleBackColor = false;
            this.defaultsButton.Click += new System.EventHandler(this.defaultsButton_Click);
            // 
            // dataObjectsPicker
            // 
            this.dataObjectsPicker.BackColor = System.Drawing.Color.White;
            this.dataObjectsPicker.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataObjectsPicker.Location = new System.Drawing.Point(6, 8);
            this.dataObjectsPicker.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.dataObjectsPicker.Name = "dataObjectsPicker";
            this.dataObjectsPicker.Size = new System.Drawing.Size(307, 267);
            this.dataObjectsPicker.TabIndex = 8;
            this.dataObjectsPicker.TabStop = false;
            this.dataObjectsPicker.ColorClick += new System.EventHandler<DataObjects.DataObjectColorPickerEventArgs>(this.dataObjectsPicker_ColorClick);
            // 
            // nonDataColorPicker
            // 
            this.nonDataColorPicker.BackColor = System.Drawing.Color.White;
            this.nonDataColorPicker.DefaultButtonText = "Default";
            this.nonDataColorPicker.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nonDataColorPicker.ListItemsSelectedIndex = -1;
            this.nonDataColorPicker.Location = new System.Drawing.Point(324, 8);
            this.nonDataColorPicker.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.nonDataColorPicker.Name = "nonDataColorPicker";
            this.nonDataColorPicker.SelectedListItem = ColorPickerUICtl.ColorPickerListItemTypes.None;
            this.nonDataColorPicker.Size = new System.Drawing.Size(220, 266);
            this.nonDataColorPicker.TabIndex = 7;
            this.nonDataColorPicker.TabStop = false;
            this.nonDataColorPicker.ColorClick += new System.EventHandler<ColorPickers.ColorPickerEventArgs>(this.nonDataColorPicker_ColorClick);
            // 
            // nonDataObjectsTab
            // 
            this.nonDataObjectsTab.Controls.Add(this.defaultColorsButton);
            this.nonDataObjectsTab.Controls.Add(this.multiColorPicker);
            this.nonDataObjectsTab.Controls.Add(this.nonDataChartObjects);
            this.nonDataObjectsTab.Location = new System.Drawing.Point(4, 22);
            this.nonDataObjectsTab.Name = "nonDataObjectsTab";
            this.nonDataObjectsTab.Padding = new System.Windows.Forms.Padding(3);
            this.nonDataObjectsTab.Size = new System.Drawing.Size(548, 279);
            this.nonDataObjectsTab.TabIndex = 1;
            this.nonDataObjectsTab.Text = "Non-Data Objects";
            this.nonDataObjectsTab.UseVisualStyleBackColor = true;
            // 
            // defaultColorsButton
            // 
            this.defaultColorsButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.defaultColorsButton.BackColor = System.Drawing.Color.White;
            this.defaultColorsButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.GrayText;
            this.defaultColorsButton.FlatAppearance.BorderSize = 0;
            this.defaultColorsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.defaultColorsButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.defaultColorsButton.Image = Properties.Resources.DefaultColors;
            this.defaultColorsButton.Location = new System.Drawing.Point(283, 8);
            this.defaultColorsButton.Name = "defaultColorsButton";
            this.defaultColorsButton.Size = new System.Drawing.Size(28, 28);
            this.defaultColorsButton.TabIndex = 5;
            this.toolTip1.SetToolTip(this.defaultColorsButton, "Reset chart object colors to defaults");
            this.defaultColorsButton.UseVisualStyleBackColor = false;
            this.defaultColorsButton.Click += new System.EventHandler(this.defaultColorsButton_Click);
            // 
            // multiColorPicker
            // 
            this.multiColorPicker.BackColor = System.Drawing.Color.White;
            this.multiColorPicker.DefaultButtonText = "Default";
            this.multiColorPicker.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.multiColorPicker.ListItemsSelectedIndex = -1;
            this.multiColorPicker.Location = new System.Drawing.Point(324, 8);
            this.multiColorPicker.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.multiColorPicker.Name = "multiColorPicker";
            this.multiColorPicker.SelectedListItem = ColorPickerUICtl.ColorPickerListItemTypes.None;
            this.multiColorPicker.Size = new System.Drawing.Size(220, 266);
            this.multiColorPicker.TabIndex = 6;
            this.multiColorPicker.TabStop = false;
            this.multiColorPicker.ColorClick += new System.EventHandler<ColorPickers.ColorPickerEventArgs>(this.multiColorPicker_ColorClick);
            // 
            // nonDataChartObjects
            // 
            this.nonDataChartObjects.BackColor = System.Drawing.SystemColors.Window;
            this.nonDataChartObjects.Location = new System.Drawing.Point(6, 8);
            this.nonDataChartObjects.Name = "nonDataChartObjects";
            this.nonDataChartObjects.SelectedColor = null;
            this.nonDataChartObjects.Size = new System.Drawing.Size(307, 265);
            this.nonDataChartObjects.TabIndex = 0;
            this.nonDataChartObjects.TabStop = false;
            this.toolTip1.SetToolTip(this.nonDataChartObjects, "Click a chart object to choose its color");
            this.nonDataChartObjects.ColorChanged += new System.EventHandler<ColorPickers.ColorPickerEventArgs>(this.nonDataChartObjects_ColorChanged);
            this.nonDataChartObjects.Load += new System.EventHandler(this.nonDataChartObjects_Load);
            this.nonDataChartObjects.ColorClick += new System.EventHandler(this.nonDataChartObjects_ColorClick);
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 700;
            this.toolTip1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolTip1.IsBalloon = true;
            // 
            // TamerDefaultsDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(562, 346);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TamerDefaultsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Chart Color Defaults";
            this.Load += new System.EventHandler(this.TamerDefaultsForm_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.TamerDefaultsForm_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.TamerDefaultsForm_HelpRequested);
            this.tabControl1.ResumeLayout(false);
            this.dataObjectsTab.ResumeLayout(false);
            this.nonDataObjectsTab.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
