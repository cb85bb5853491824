/*
 * Drives a palette editor for chart elements: eleven color pickers (six-slot rows for points,
 * lines and bars, single slots for box plot, stock plot, border and point overrides) are tied by
 * the PickerType ordinal to entries in the pickers array and in two jagged arrays of current and
 * default palette indexes. DataObjects_Load fills the pickers array, scales the layout for non-96
 * DPI, subscribes to picker clicks and palette changes, and then loads defaults, so most other
 * methods depend on Load having run. SetColorIndex is the single path that changes a slot: it
 * stores the index, paints the swatch from the shared palette, and updates the box plot and stock
 * plot previews through SetControlColors.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ChartTamer
{
    public partial class DataObjects : UserControl
    {

        /// <summary>
        /// Each member's ordinal is used directly as an index into pickers, colorIndexs and
        /// defaultcolorIndexes, so the order must match the assignments in DataObjects_Load (for
        /// example, BPFill is 3 and maps to colorPickerBoxPlotFill).
        /// </summary>
        public enum PickerType // starts at zero index
        {
            Point,
            Line,
            Bar,
            BPFill,
            BPBorder,
            BPCM,
            BPLine,
            SPC,
            SPL,
            BordersColor,
            PointsColor
        }


        public DataObjects()
        {
            //init form
            InitializeComponent();
        }


        #region "ColorPickers"

        /// <summary>
        /// Returns the first selected swatch found, scanning in PickerType order. Before Load fills
        /// the array its elements are null, and `null is ColorPicker` is false, so the property
        /// returns null.
        /// </summary>
        public ColorPickers.SelectableColor SelectedColorControl
        {
            get
            {
                ColorPickers.SelectableColor sColor = null;
                foreach (Control c in pickers)
                {
                    if (c is ColorPickers.ColorPicker)
                    {
                        sColor = ((ColorPickers.ColorPicker)c).SelectedColorControl;
                        if (sColor != null)
                            return sColor;
                    }
                }
                return null;
            }
        }

        #region "Color Indexes"

        /// <summary>
        /// A colorIndex of -1 means "use the default". The -1 is stored, but the swatch is painted
        /// from the default table. For example, SetColorIndex(Bar, 2, -1) stores -1 and shows
        /// palette entry 19. colorIndexs and defaultcolorIndexes must already be filled by
        /// SetDefaultColors, and index must be 0 for single-slot pickers.
        /// </summary>
        public void SetColorIndex(PickerType pickerType, int index, int colorIndex)
        {
            colorIndexs[(int)pickerType][index] = colorIndex;
            if (colorIndex == -1)
            {
                pickers[(int)pickerType].SetColor(0, index, palette.GetColorAtIndex(defaultcolorIndexes[(int)pickerType][index]), defaultcolorIndexes[(int)pickerType][index]);
            }
            else
            {
                pickers[(int)pickerType].SetColor(0, index, palette.GetColorAtIndex(colorIndex), colorIndex);
            }
            // Runs after every slot change so the previews always follow the picker swatches.
            SetControlColors();
        }

        /// <summary>
        /// Can return -1, meaning the slot shows its default rather than an explicit palette
        /// choice.
        /// </summary>
        public int GetColorIndex(PickerType pickerType, int index)
        {
            return colorIndexs[(int)pickerType][index];
        }

        /// <summary>
        /// Returns the stored index of the first selected slot in row 0, which may be -1. It also
        /// returns 0 when nothing is selected, so a result of 0 does not tell that case apart from
        /// palette index 0.
        /// </summary>
        public int GetSelectedColorIndex()
        {
            for (int p = 0; p < PickersCount; p++)
            {
                for (int c = 0; c < pickers[p].Columns; c++)
                {
                    if (pickers[p].ColorControls[0][c].Selected)
                        return colorIndexs[p][c];
                }
            }
            return 0;
        }

        /// <summary>
        /// Applies colorIndex to every selected slot. HandleColorClick normally leaves at most one
        /// slot selected across all pickers.
        /// </summary>
        public void SetSelectedColorIndex(int colorIndex)
        {
            for (int p = 0; p < PickersCount; p++)
            {
                for (int c = 0; c < pickers[p].Columns; c++)
                {
                    if (pickers[p].ColorControls[0][c].Selected)
                        SetColorIndex((PickerType)p, c, colorIndex);
                }
            }
        }


        #endregion

        #endregion

        #region "Form"

        #region "Private variables"

        private ColorPalette palette = ColorPalette.Instance;

        /// <summary>
        /// the colorpickers
        /// </summary>
        private ColorPickers.ColorPicker[] pickers = new ColorPickers.ColorPicker[PickersCount];
        /// <summary>
        /// The current colorIndexes
        /// </summary>
        private int[][] colorIndexs = new int[PickersCount][];
        /// <summary>
        /// The default colorIndexes
        /// </summary>
        private int[][] defaultcolorIndexes = new int[PickersCount][];

        #endregion

        #region "Public Properties/Methods"

        /// <summary>
        /// Colorpicker for points group
        /// </summary>
        public int ColorPickerPointsColorDefaultColor = -1;

        /// <summary>
        /// Colorpicker for borders group
        /// </summary>
        public int ColorPickerBordersColorDefaultColor = -1;

        /// <summary>
        /// The external event to subscribe to
        /// </summary>
        public event EventHandler<DataObjectColorPickerEventArgs> ColorClick;

        /// <summary>
        /// Extends the picker event data with the PickerType of the picker whose selection was
        /// found, so ColorClick subscribers can tell which chart element was clicked.
        /// </summary>
        public class DataObjectColorPickerEventArgs : ColorPickers.ColorPickerEventArgs
        {
            public PickerType PickerType;
        }

        #region "Helpers"

        /// <summary>
        /// The field initializers above use this value, which works because static fields are
        /// initialized before instance fields.
        /// </summary>
        private static int PickersCount = 11;

        /// <summary>
        /// Event for color picker, and then fires the external color click event
        /// </summary>
        private void HandleColorClick(object sender, ColorPickers.ColorPickerEventArgs e)
        {
            // Runs when any subscribed picker reports a click. It keeps a single selection across
            // all eleven pickers, refreshes the previews, and re-raises the click as ColorClick
            // with the PickerType added.
            int i;
            // unselect all colors in other pickers so only one color is selected. 
            for (i = 0; i < pickers.Length; i++)
            {
                if (!pickers[i].Equals(sender))
                    pickers[i].DeselectAllColors();
            }

            // find which picker has the color now and send it to the user
            PickerType pt = PickerType.Bar;
            // The last picker in array order with a nonzero SelectedColorIndex wins. If none
            // qualifies, Bar is reported.
            for (i = 0; i < pickers.Length; i++)
            {
                if (pickers[i].SelectedColorIndex != 0)
                    pt = (PickerType)i;
            }
            // update the box plot and stock plot previews
            SetControlColors();

            DataObjectColorPickerEventArgs clickArgs = new DataObjectColorPickerEventArgs();
            clickArgs.Color = e.Color;
            clickArgs.ColorIndex = e.ColorIndex;
            clickArgs.PickerType = pt;
            // The sender passed on is the inner picker, not this control.
            if (ColorClick != null)
            {
                ColorClick(sender, clickArgs); // reflect click
            }
        }

        /// <summary>
        /// Show the default options
        /// </summary>
        public void SetDefaultColors()
        {
            // Points and lines share this set of defaults; bars get their own.
            int[] DefaultColors = { 25, 26, 27, 28, 29, 30 };

            defaultcolorIndexes[(int)PickerType.Bar] = new int[] { 17, 18, 19, 20, 21, 22 };
            // Cloning gives Line and Point separate arrays, so changing one default table later
            // does not change the other.
            defaultcolorIndexes[(int)PickerType.Line] = DefaultColors.Clone() as int[];
            defaultcolorIndexes[(int)PickerType.Point] = DefaultColors.Clone() as int[];
            // A box plot border default of -1 leaves the slot index at -1, which SetControlColors
            // turns into an empty preview border.
            defaultcolorIndexes[(int)PickerType.BPBorder] = new int[1] { -1 };
            defaultcolorIndexes[(int)PickerType.BPCM] = new int[1] { 55 };
            defaultcolorIndexes[(int)PickerType.BPFill] = new int[1] { 16 };
            defaultcolorIndexes[(int)PickerType.SPC] = new int[1] { 16 };
            defaultcolorIndexes[(int)PickerType.SPL] = new int[1] { 48 };
            defaultcolorIndexes[(int)PickerType.BPLine] = new int[1] { 16 };
            defaultcolorIndexes[(int)PickerType.BordersColor] = new int[1] { 16 };
            defaultcolorIndexes[(int)PickerType.PointsColor] = new int[1] { 16 };

            // show defaults
            for (int p = 0; p < PickersCount; p++)
            {
                // Every picker gets six slots so the arrays have a uniform shape, though only the
                // first three pickers use more than slot 0.
                colorIndexs[p] = new int[6] { -1, -1, -1, -1, -1, -1 };
            }
            // PickerType 0 to 2 (Point, Line, Bar) are the six-column pickers; the rest are
            // handled one slot each below.
            for (int p = 0; p < 3; p++)
            {
                for (int i = 0; i < 6; i++)
                {
                    SetColorIndex((PickerType)p, i, -1);
                }
            }

            for (int p = 3; p < pickers.Length; p++)
            {
                SetColorIndex((PickerType)p, 0, -1);
            }

            // Returns the radios to their designer defaults, then reapplies all three option
            // states explicitly, since a radio that is already checked raises no CheckedChanged.
            radioBordersNone.Checked = true;
            radioPointsSameAsLine.Checked = true;
            radioPointFillVisible.Checked = true;
            SetPointsFillOptions();
            SetPointsOptions();
            SetBordersOptions();
        }


        /// <summary>
        /// Scale for display
        /// </summary>
        private int SC(int n)
        {
            // Scales a 96-DPI design value with Math.Round, which rounds halves to even. At 144
            // DPI, SC(22) = 33. At 120 DPI, SC(10) = 12.5, which rounds to 12.
            return (int)Math.Round(((double)n * (double)Dpi) / 96.0d);
        }


        public int Dpi
        {
            // Creates and disposes a Graphics object on every read, and truncates DpiX to an int.
            get { using (Graphics graphics = this.CreateGraphics()) { return (int)graphics.DpiX; } }
        }



        #endregion

        #endregion

        #region "Private Methods"

        private void colorPickerPoints_Load(object sender, EventArgs e)
        {
        }

        private void colorPickerLines_Load(object sender, EventArgs e)
        {
        }

        private void colorPickerBars_Load(object sender, EventArgs e)
        {

        }

        private void colorPickerBoxPlotBorder_Load(object sender, EventArgs e)
        {
        }

        private void colorPickerPointsColor_Load(object sender, EventArgs e)
        {

        }

        #region "Borders, Points Color Pickers"

        /// <summary>
        /// Both radios in the group are wired here, so one click fires this handler twice (one
        /// radio unchecks, the other checks). The result depends only on the final Checked state.
        /// </summary>
        private void radioBordersOption_CheckedChanged(object sender, EventArgs e)
        {
            SetBordersOptions();
        }

        public void SetBordersOptions()
        {
            // During Load this runs before SetDefaultColors. The Color branch reads
            // defaultcolorIndexes and calls SetColorIndex, so at that point it relies on None
            // being checked, which is the designer default.
            if (radioBordersNone.Checked)
            {
                colorPickerBordersColor.Enabled = false;
                // Shows white with slot index -1 while borders are off. The value stored in
                // colorIndexs is not changed here.
                colorPickerBordersColor.SetColor(0, 0, Color.White, -1);
                colorPickerBordersColor.ColorControls[0][0].DrawHatchIfColorEmpty = false;
                colorPickerBordersColor.Refresh();
            }
            else
            {
                colorPickerBordersColor.Enabled = true;
                colorPickerBordersColor.ColorControls[0][0].DrawHatchIfColorEmpty = false;
                // A slot index of -1, as left by the None branch, is replaced with the default
                // (16) through SetColorIndex, which also stores it in colorIndexs.
                if (colorPickerBordersColor.ColorControls[0][0].ColorIndex == -1)
                {
                    SetColorIndex(PickerType.BordersColor, 0, defaultcolorIndexes[(int)PickerType.BordersColor][0]);
                }
                colorPickerBordersColor.Refresh();
            }
        }

        private void radioPointsOption_CheckedChanged(object sender, EventArgs e)
        {
            SetPointsOptions();
        }

        /// <summary>
        /// Mirrors SetBordersOptions: "Same As Line" disables the override picker and blanks it to
        /// index -1, and "Color" enables it and restores the default index if the slot is at -1.
        /// </summary>
        public void SetPointsOptions()
        {
            if (radioPointsSameAsLine.Checked)
            {
                colorPickerPointsColor.Enabled = false;
                colorPickerPointsColor.SetColor(0, 0, Color.White, -1);
                colorPickerPointsColor.ColorControls[0][0].DrawHatchIfColorEmpty = false;
                colorPickerPointsColor.Refresh();
            }
            else
            {
                colorPickerPointsColor.Enabled = true;
                colorPickerPointsColor.ColorControls[0][0].DrawHatchIfColorEmpty = false;
                if (colorPickerPointsColor.ColorControls[0][0].ColorIndex == -1)
                {
                    SetColorIndex(PickerType.PointsColor, 0, defaultcolorIndexes[(int)PickerType.PointsColor][0]);
                }
                colorPickerPointsColor.Refresh();
            }
        }

        private void radioPointFillOptions_CheckedChanged(object sender, EventArgs e)
        {
            SetPointsFillOptions();
        }

        /// <summary>
        /// Set the radio button fill option of the points
        /// </summary>
        public void SetPointsFillOptions()
        {
            // Every swatch in row 0 of the points picker is switched to outline-only when "Not
            // Visible" is chosen.
            for (int i = 0; i < colorPickerPoints.ColorControls[0].Count; i++)
            {
                colorPickerPoints.ColorControls[0][i].NoFill = !radioPointFillVisible.Checked;
            }
            colorPickerPoints.Refresh();
        }

        #endregion

        private void Label10_Click(object sender, EventArgs e)
        {

        }

        private void Label12_Click(object sender, EventArgs e)
        {

        }

        private void Label20_Click(object sender, EventArgs e)
        {

        }

        private void Panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void Panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        #region "Winmgr Scaling"

        /// <summary>
        /// Scales the current positions and sizes in place, so it must run only once per control. A
        /// second call would compound the factor (for example 96→144 twice gives 2.25×). Load calls
        /// it only when Dpi is not 96.
        /// </summary>
        private void RepositionWinMgrComponents()
        {
            foreach (Control ctrl in this.Controls)
            {
                // Every direct child is moved. Lines are also widened, but not made taller, which
                // keeps the separators one pixel high.
                if (!(ctrl is Tamer.Controls.Line))
                {
                    ctrl.Top = SC(ctrl.Top);
                    ctrl.Left = SC(ctrl.Left);
                }
                else
                {
                    ctrl.Top = SC(ctrl.Top);
                    ctrl.Left = SC(ctrl.Left);
                    ctrl.Width = SC(ctrl.Width);
                }
                // positions for panel 
                if (ctrl is Panel)
                {
                    ctrl.Width = SC(ctrl.Width);
                    ctrl.Height = SC(ctrl.Height);
                    // colorpicker
                    foreach (Control c in ctrl.Controls)
                    {
                        c.Top = SC(c.Top);
                        c.Left = SC(c.Left);
                        if (c is ColorPickers.ColorPicker)
                        {
                            // set sizes of the colors
                            ColorPickers.ColorPicker cPick = ((ColorPickers.ColorPicker)c);
                            cPick.ColorControlSize = new Size(SC(cPick.ColorControlSize.Width), SC(cPick.ColorControlSize.Height));
                            cPick.ColorControlSpaceBetweenColumns = SC(cPick.ColorControlSpaceBetweenColumns);
                            cPick.Height = SC(cPick.Height);
                        }
                    }
                }
                // set color picker sizes
                if (ctrl is ColorPickers.ColorPicker)
                {
                    // set sizes of colors
                    ColorPickers.ColorPicker cPick = ((ColorPickers.ColorPicker)ctrl);
                    cPick.ColorControlSize = new Size(SC(cPick.ColorControlSize.Width), SC(cPick.ColorControlSize.Height));
                    cPick.ColorControlSpaceBetweenColumns = SC(cPick.ColorControlSpaceBetweenColumns);
                    cPick.Height = SC(cPick.Height);
                    // Recomputes the picker's overall size from the newly scaled swatch size and
                    // spacing.
                    cPick.AdjustSize();
                }
            }
            // The previews and Label20 are sized here because the loop above only moves them.
            DataObjectsBoxPlot.Width = SC(DataObjectsBoxPlot.Width);
            DataObjectsBoxPlot.Height = SC(DataObjectsBoxPlot.Height);

            DataObjectsStockPlot.Width = SC(DataObjectsStockPlot.Width);
            DataObjectsStockPlot.Height = SC(DataObjectsStockPlot.Height);

            Label20.Height = SC(Label20.Height);
            Label20.Width = SC(Label20.Width);
        }
        #endregion

        /// <summary>
        /// The order matters. The pickers array is filled first because every later step indexes
        /// into it. Scaling comes before defaults, and click subscription comes before
        /// SetDefaultColors.
        /// </summary>
        private void DataObjects_Load(System.Object sender, System.EventArgs e)
        {
            // assign pickers
            pickers[0] = colorPickerPoints;
            pickers[1] = colorPickerLines;
            pickers[2] = colorPickerBars;
            pickers[4] = colorPickerBoxPlotBorder;
            pickers[5] = colorPickerBoxPlotCenterMark;
            pickers[3] = colorPickerBoxPlotFill;
            pickers[6] = colorPickerBoxPlotLine;
            pickers[7] = colorPickerStockPlotCloseMark;
            pickers[8] = colorPickerStockPlotLine;
            pickers[9] = colorPickerBordersColor;
            pickers[10] = colorPickerPointsColor;

            // The border override swatch starts without fill.
            colorPickerBordersColor.ColorControls[0][0].NoFill = true;
            if (Dpi != 96)
            {
                RepositionWinMgrComponents();
            }

            ColorDefaults.SetControls(this);
            SetBordersOptions();
            SetPointsOptions();
            SetPointsFillOptions();
            // add shared event for all color pickers
            HandleMultipleColorPickerClicks();
            // set default colors for dataobject
            SetDefaultColors();
            // update the box plot and stock plot previews
            SetControlColors();
            // redraw everything
            this.Refresh();

            // Subscribed last, so palette changes are only pushed once every picker exists and has
            // its defaults.
            palette.ColorChanged += HandleColorPaletteColorChanged;
        }

        #region "Color Helpers"

        /// <summary>
        /// Subscribe to external change of colors in palette (e.g. when the color scheme changes)
        /// </summary>
        private void HandleColorPaletteColorChanged(object sender, ColorPickers.ColorPickerEventArgs e)
        {
            // Repaints, in every picker, each swatch that uses the changed palette index, so a
            // scheme change shows up immediately.
            foreach (ColorPickers.ColorPicker p in pickers)
            {
                p.SetColorForColorIndex(e.ColorIndex, e.Color);
                p.Refresh();
            }
        }

        /// <summary>
        /// Adds on an event for a color picker when any colors are clicked
        /// </summary>
        private void HandleMultipleColorPickerClicks()
        {
            // Each picker gets HandleColorClick, which is what keeps a single selection across all
            // of them.
            foreach (Control c in pickers)
            {
                if (c is ColorPickers.ColorPicker)
                {
                    ((ColorPickers.ColorPicker)(c)).ColorClick += HandleColorClick;
                }
            }
        }

        /// <summary>
        /// Refreshes the components when data values are changed
        /// </summary>
        private void SetControlColors()
        {
            // dataobjectsbox plot
            if (colorPickerBoxPlotLine.ColorControls[0][0].Color != DataObjectsBoxPlot.Line)
            {
                // Each preview property is assigned only when it differs from the picker's slot-0
                // color, which skips redundant updates on repeated calls.
                DataObjectsBoxPlot.Line = colorPickerBoxPlotLine.ColorControls[0][0].Color;
            }
            if (colorPickerBoxPlotBorder.ColorControls[0][0].Color != DataObjectsBoxPlot.Border)
            {
                // A border slot index of -1 (the box plot border default) is shown as an empty
                // border instead of the palette color.
                if (colorPickerBoxPlotBorder.ColorControls[0][0].ColorIndex == -1)
                {
                    DataObjectsBoxPlot.Border = System.Drawing.Color.Empty;
                }
                else
                {
                    DataObjectsBoxPlot.Border = colorPickerBoxPlotBorder.ColorControls[0][0].Color;
                }
            }
            if (colorPickerBoxPlotFill.ColorControls[0][0].Color != DataObjectsBoxPlot.Fill)
            {
                DataObjectsBoxPlot.Fill = colorPickerBoxPlotFill.ColorControls[0][0].Color;
            }
            if (colorPickerBoxPlotCenterMark.ColorControls[0][0].Color != DataObjectsBoxPlot.Center)
            {
                DataObjectsBoxPlot.Center = colorPickerBoxPlotCenterMark.ColorControls[0][0].Color;
            }

            // dataobjectsstock plot
            if (colorPickerStockPlotLine.ColorControls[0][0].Color != DataObjectsStockPlot.Line)
            {
                // The stock plot preview uses two pickers: the line color and the close-mark
                // color, shown as Center.
                DataObjectsStockPlot.Line = colorPickerStockPlotLine.ColorControls[0][0].Color;
            }

            if (colorPickerStockPlotCloseMark.ColorControls[0][0].Color != DataObjectsStockPlot.Center)
            {
                DataObjectsStockPlot.Center = colorPickerStockPlotCloseMark.ColorControls[0][0].Color;
            }
        }


        #endregion

        /// <summary>
        /// Wired to Panel3's Paint event in the designer; the body is empty.
        /// </summary>
        private void Panel3_Paint(object sender, PaintEventArgs e)
        {
        }

        #endregion

        #endregion
    }
}
