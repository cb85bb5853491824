/*
 * Lets the user choose which of six border parts (top, bottom, left, right and the inner
 * horizontal and vertical lines) are drawn, with which line style, weight and palette color, and
 * shows the result in a FormatBorderPreview. InitPens builds a fixed catalog of fourteen pen,
 * style and weight entries. A list box offers nine of them, and the clicked one becomes
 * _CurBorderLine. Each border-changing handler (preset buttons, preview clicks, part check boxes)
 * resolves the current color index and calls SetBorderStyle. SetBorderStyle clones a catalog pen
 * into _borderStyles for that part, syncs its check box and copies all six styles into the
 * preview, which the handler then refreshes. Callers read the outcome through BorderStyles.
 */
using ColorPickers;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ChartTamer.Properties;
using System.IO;
using System.Reflection;
using CommonControls;

namespace ChartTamer
{
    /// <summary>
    /// The per-part arrays _borderStyles and _picCheckBoxs, and the preview's PenStyles, all share
    /// one index order given by the int values of BorderPart.
    /// </summary>
    public class FormatBordersDialog : Form
    {
        /// <summary>
        /// Palette index used whenever the current color index is -1, so the border-changing
        /// handlers never pass -1 to SetBorderStyle; only the constructor's initial styles use -1,
        /// which SetBorderStyle draws in black.
        /// </summary>
        private const int AutomaticColorIndex = 15;

        /// <summary>
        /// Line style and weight applied by every border-changing handler. It starts as continuous
        /// thin and is replaced by a copy of the clicked list entry; the handlers read only its
        /// LineStyle and Weight, never its Pen.
        /// </summary>
        private BorderStyle _CurBorderLine;
        private System.ComponentModel.IContainer components = null;
        private PictureCheckBox pcbTop;
        private PictureCheckBox pcbHorizontal;
        private PictureCheckBox pcbBottom;
        private PictureCheckBox pcbLeft;
        private PictureCheckBox pcbVertical;
        private PictureCheckBox pcbRight;
        private Button btnNone;
        private Button btnOutline;
        private Button btnInside;
        private ExtendedListBox lbWeights;
        private FormatBorderPreview preBorders;
        private ColorPickerUICtl cpickerBordersBackground1;
        private Button btnCancel;
        private Button btnOk;
        private HeaderLabel lblPresets;
        private HeaderLabel lblPreview;
        private HeaderLabel lblBorders;
        /// <summary>
        /// Current style of each border part, indexed by the int value of BorderPart; entries start
        /// as default structs with a null Pen until the constructor's SetBorderStyle calls fill
        /// them.
        /// </summary>
        private BorderStyle[] _borderStyles = new BorderStyle[6];
        private bool _showInnerBordersHorizontal = true;
        private bool _showInnerBordersVertical = true;
        /// <summary>
        /// Palette index picked in the color picker, or -1 before any pick; Load replaces the -1
        /// with AutomaticColorIndex.
        /// </summary>
        private int _curSelectedColorIndex = -1;
        /// <summary>
        /// Catalog of fourteen style, weight and pen combinations filled by InitPens;
        /// SetBorderStyle clones pens from it and the list box shows a subset of its entries.
        /// </summary>
        BorderStyle[] _penStyles = new BorderStyle[14];
        /// <summary>
        /// Part check boxes in BorderPart order, so SetBorderStyle reaches a part's box through the
        /// same index it uses for _borderStyles.
        /// </summary>
        private PictureCheckBox[] _picCheckBoxs = new PictureCheckBox[6];

        /// <summary>
        /// Order matters here: InitializeComponent creates the controls, InitPens fills the catalog
        /// that the list and SetBorderStyle read, and _picCheckBoxs must be filled before
        /// SetBorderStyle indexes into it.
        /// </summary>
        public FormatBordersDialog()
        {
            InitializeComponent();

            InitPens();

            pcbTop.Tag = BorderPart.Top;
            _picCheckBoxs[0] = pcbTop;
            pcbHorizontal.Tag = BorderPart.Horizontal;
            _picCheckBoxs[1] = pcbHorizontal;
            pcbBottom.Tag = BorderPart.Bottom;
            _picCheckBoxs[2] = pcbBottom;
            pcbLeft.Tag = BorderPart.Left;
            _picCheckBoxs[3] = pcbLeft;
            pcbVertical.Tag = BorderPart.Vertical;
            _picCheckBoxs[4] = pcbVertical;
            pcbRight.Tag = BorderPart.Right;
            _picCheckBoxs[5] = pcbRight;


            // Load sizes the list to five rows, so this multi-column list shows None, dotted
            // hairline, thin, medium and thick solid in the first column, then the placeholder,
            // 2-2 dot, thin dash, medium dash and double in the second.
            lbWeights.Items.Clear();
            lbWeights.Items.Add(_penStyles[0]);
            lbWeights.Items.Add(_penStyles[1]);
            lbWeights.Items.Add(_penStyles[6]);
            lbWeights.Items.Add(_penStyles[11]);
            lbWeights.Items.Add(_penStyles[12]);
            // Blank cell at the top of the second column; DrawItem paints nothing for strings, and
            // the Click handler moves the selection past it.
            lbWeights.Items.Add(string.Empty);
            lbWeights.Items.Add(_penStyles[3]);
            lbWeights.Items.Add(_penStyles[2]);
            lbWeights.Items.Add(_penStyles[10]);
            lbWeights.Items.Add(_penStyles[13]);



            // init border styles
            SetBorderStyle(BorderPart.Top, SetType.Set, XlLineStyle.xlContinuous, XlBorderWeight.xlThin, -1);
            SetBorderStyle(BorderPart.Bottom, SetType.Set, XlLineStyle.xlContinuous, XlBorderWeight.xlThin, -1);
            SetBorderStyle(BorderPart.Left, SetType.Set, XlLineStyle.xlContinuous, XlBorderWeight.xlThin, -1);
            SetBorderStyle(BorderPart.Right, SetType.Set, XlLineStyle.xlContinuous, XlBorderWeight.xlThin, -1);
            // The inner parts start Undefined, so their check boxes are cleared, and the first
            // preview click on one of them sets it.
            SetBorderStyle(BorderPart.Horizontal, SetType.Undefined, XlLineStyle.xlContinuous, XlBorderWeight.xlThin, -1);
            SetBorderStyle(BorderPart.Vertical, SetType.Undefined, XlLineStyle.xlContinuous, XlBorderWeight.xlThin, -1);
            ColorPicker.MainUILoad();
            // Sizes the client area around the color picker after MainUILoad has run. With the
            // designer bounds of the picker and the Cancel button, the width is 148 + 218 + 8 =
            // 374 and the height is 4 + 278 + 24 + 16 = 322.
            int topMargin = ColorPicker.Height + ColorPicker.Top + btnCancel.Height + 16;
            int width = ColorPicker.Left + ColorPicker.Width + 8;
            ClientSize = new Size(width, topMargin);
        }

        public ColorPickerUICtl ColorPicker
        {
            get { return cpickerBordersBackground1; }
            set { cpickerBordersBackground1 = value; }
        }
        /// <summary>
        /// Returns the live array rather than a copy, so a caller sees every later change, and its
        /// own writes reach the dialog's state.
        /// </summary>
        public BorderStyle[] BorderStyles
        {
            get { return _borderStyles; }
        }

        /// <summary>
        /// Finds the first catalog entry whose LineStyle and Weight both equal the arguments; if
        /// none does, it returns false and changes nothing. On a match the part gets its own clone
        /// of the catalog pen, colored black for -1 or from the palette otherwise, so recoloring
        /// never touches the catalog pen the list box draws with. For example, xlContinuous with
        /// xlThin matches entry 6, while xlDash with xlThin stops at entry 2, so entry 5, which has
        /// the same key, is never chosen.
        /// </summary>
        public bool SetBorderStyle(BorderPart part, SetType IsSet, XlLineStyle lineStyle, XlBorderWeight weight, int colorIndex)
        {
            int i = 0;
            for (; i < _penStyles.Length; i++)
            {
                if (_penStyles[i].LineStyle == lineStyle
                    && _penStyles[i].Weight == weight
                    )
                {
                    // The part's previous pen is released once the preview holds the new one.
                    Pen oldPen = _borderStyles[(int)part].Pen;
                    _borderStyles[(int)part].Pen = (System.Drawing.Pen)_penStyles[i].Pen.Clone();
                    _borderStyles[(int)part].LineStyle = lineStyle;
                    _borderStyles[(int)part].Weight = weight;

                    // ColorIndex keeps -1 when -1 was passed, while the pen itself is painted
                    // black.
                    _borderStyles[(int)part].ColorIndex = colorIndex;

                    if (colorIndex == -1)
                    {
                        _borderStyles[(int)part].Pen.Color = Color.Black;
                    }
                    else
                    {
                        _borderStyles[(int)part].Pen.Color = ColorPalette.Instance.GetColorAtIndex(colorIndex);
                    }
                    _borderStyles[(int)part].IsSet = IsSet;

                    // Set checks the part's box, while NotSet and Undefined both clear it, so the
                    // box alone cannot tell those two states apart.
                    if (IsSet == SetType.Set)
                    {
                        if (!_picCheckBoxs[(int)part].Checked)
                        {
                            _picCheckBoxs[(int)part].Checked = true;
                        }
                    }
                    else
                    {
                        _picCheckBoxs[(int)part].Checked = false;
                    }
                    // This only copies the styles into the preview; each caller repaints it
                    // afterwards with preBorders.Refresh.
                    OnBorderStyleChanged();
                    if (oldPen != null)
                    {
                        oldPen.Dispose();
                    }

                    return true;
                }
            }
            return false;
        }



        /// <summary>
        /// Gets or sets a value indicating whether or not the preview of the dialog should
        /// show a horizontal inside line.
        /// </summary>
        public bool ShowInnerBordersHorizontal
        {
            get { return _showInnerBordersHorizontal; }
            // Load reads this field, and its vertical twin, to hide the matching check box and to
            // disable the Inside button when both are false, so set them before the dialog is
            // shown.
            set
            {
                _showInnerBordersHorizontal = value;
                preBorders.ShowInnerBordersHorizontal = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not the preview of the dialog should
        /// show a vertical inside line.
        /// </summary>
        public bool ShowInnerBordersVertical
        {
            get { return _showInnerBordersVertical; }
            set
            {
                _showInnerBordersVertical = value;
                preBorders.ShowInnerBordersVertical = value;
            }
        }
        /// <summary>
        /// Copies the six structs by value into the preview's array. The copies share Pen objects
        /// with _borderStyles, but later changes to IsSet, style or color reach the preview only
        /// when this runs again.
        /// </summary>
        private void OnBorderStyleChanged()
        {
            for (int i = 0; i < 6; i++)
            {
                preBorders.PenStyles[i] = _borderStyles[i];
            }
        }


        /// <summary>
        /// Reads the box's Checked state after the click to choose Set or NotSet, then reapplies
        /// the part with the current list style and color, so toggling a box also restyles that
        /// part.
        /// </summary>
        private void PcbBorderPart_Click(object sender, EventArgs e)
        {
            PictureCheckBox pcb = sender as PictureCheckBox;
            SetType isSet = (pcb.Checked) ? SetType.Set : SetType.NotSet;
            int ci = _curSelectedColorIndex;
            if (_curSelectedColorIndex == -1)
            {
                ci = AutomaticColorIndex;
            }
            SetBorderStyle((BorderPart)pcb.Tag,
                            isSet,
                            _CurBorderLine.LineStyle,
                            _CurBorderLine.Weight, ci);
            preBorders.Refresh();
        }
        private void PcbNone_Click(object sender, EventArgs e)
        {
            int ci = _curSelectedColorIndex;
            if (_curSelectedColorIndex == -1)
            {
                ci = AutomaticColorIndex;
            }
            // Looping over the array length relies on BorderPart values running from 0 to 5 in
            // step with _borderStyles; every part is cleared but still takes on the current style
            // and color.
            for (int i = 0; i < _borderStyles.Length; i++)
            {
                SetBorderStyle((BorderPart)i,
                                SetType.NotSet,
                                _CurBorderLine.LineStyle,
                                _CurBorderLine.Weight,
                                ci
                            );
            }
            preBorders.Refresh();
        }
        /// <summary>
        /// Handles the Click event of the btnOutline control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void PcbBorderBox_Click(object sender, EventArgs e)
        {
            int ci = _curSelectedColorIndex;
            if (_curSelectedColorIndex == -1)
            {
                ci = AutomaticColorIndex;
            }
            // Sets only the four outer parts; the inner parts keep whatever state they already
            // had.
            SetBorderStyle(BorderPart.Top, SetType.Set, _CurBorderLine.LineStyle, _CurBorderLine.Weight, ci);
            SetBorderStyle(BorderPart.Left, SetType.Set, _CurBorderLine.LineStyle, _CurBorderLine.Weight, ci);
            SetBorderStyle(BorderPart.Bottom, SetType.Set, _CurBorderLine.LineStyle, _CurBorderLine.Weight, ci);
            SetBorderStyle(BorderPart.Right, SetType.Set, _CurBorderLine.LineStyle, _CurBorderLine.Weight, ci);
            preBorders.Refresh();
        }
        /// <summary>
        /// Handles the Click event of the btnInside control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void PcbInside_Click(object sender, EventArgs e)
        {
            int ci = _curSelectedColorIndex;
            if (_curSelectedColorIndex == -1)
            {
                ci = AutomaticColorIndex;
            }
            // Both inner parts are set even when only one of them is shown, because Load disables
            // this button only when both ShowInnerBorders flags are false.
            SetBorderStyle(BorderPart.Vertical, SetType.Set, _CurBorderLine.LineStyle, _CurBorderLine.Weight, ci);
            SetBorderStyle(BorderPart.Horizontal, SetType.Set, _CurBorderLine.LineStyle, _CurBorderLine.Weight, ci);
            preBorders.Refresh();
        }
        /// <summary>
        /// Handles the DrawItem event of the lbWeights control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DrawItemEventArgs"/> instance containing the event data.</param>
        private void LbLineStyles_DrawItem(object sender, DrawItemEventArgs e)
        {
            int borderMargin = 1;
            // Clipping to the item and moving the origin to its corner let the drawing below use
            // item-relative coordinates from 0,0; both are reset at the end so the next item does
            // not inherit them.
            e.Graphics.SetClip(e.Bounds);
            e.Graphics.TranslateTransform(e.Bounds.Left, e.Bounds.Top);
            e.Graphics.Clear(lbWeights.BackColor);

            if (e.Index == 0)
            {
                // draw None string on top row
                int leftPos = e.Bounds.Width / 2 - (int)(e.Graphics.MeasureString("None", lbWeights.Font).Width / 2);
                // Centers the text: with an item 61 pixels wide and text 25 pixels wide, leftPos
                // is 30 - 12 = 18.
                e.Graphics.DrawString("None", lbWeights.Font, Brushes.Black, leftPos, 2);
            }
            else
            {
                // Index 0 is the None entry, whose catalog pen has Color.Empty, so it gets a text
                // label instead of a line; the string placeholder is left blank.
                if (!(lbWeights.Items[e.Index] is string))
                    DrawBorderItem(e);
            }
            // The dotted focus frame is inset by one pixel on every side, in item-relative
            // coordinates.
            if ((e.State & DrawItemState.Focus) > 0)
            {
                using (Pen borderPen = new Pen(Color.Black))
                {
                    borderPen.DashStyle = DashStyle.Dot;
                    e.Graphics.DrawRectangle(borderPen, borderMargin, borderMargin, e.Bounds.Width - (borderMargin * 2), e.Bounds.Height - (borderMargin * 2));
                }
            }
            e.Graphics.ResetTransform();
            e.Graphics.ResetClip();
        }
        /// <summary>
        /// Draws the border item.
        /// </summary>
        /// <param name="e">The <see cref="System.Windows.Forms.DrawItemEventArgs"/> instance containing the event data.</param>
        private void DrawBorderItem(DrawItemEventArgs e)
        {
            int leftMargin = 3;
            // Lines run at mid-height from x 6 to the width minus 6. For a 15-pixel item that is y
            // 7; the double style instead draws two strokes of its 1-pixel pen at y 6 and y 8.
            Pen pen = ((BorderStyle)lbWeights.Items[e.Index]).Pen;
            if (((BorderStyle)lbWeights.Items[e.Index]).LineStyle != XlLineStyle.xlDouble)
            {
                e.Graphics.DrawLine(pen, leftMargin * 2, e.Bounds.Height / 2, e.Bounds.Width - (2 * leftMargin), e.Bounds.Height / 2);
            }
            else
            {
                e.Graphics.DrawLine(pen, leftMargin * 2, e.Bounds.Height / 2 - 1, e.Bounds.Width - (2 * leftMargin), e.Bounds.Height / 2 - 1);
                e.Graphics.DrawLine(pen, leftMargin * 2, e.Bounds.Height / 2 + 1, e.Bounds.Width - (2 * leftMargin), e.Bounds.Height / 2 + 1);
            }
        }

        /// <summary>
        /// Inits the pens.
        /// </summary>
        private void InitPens()
        {
            // weight and lineStyle live outside the loop, so cases that do not assign weight
            // inherit it: entry 0 keeps the initial xlThin, entry 4 takes xlThin from entry 3, and
            // entries 5 and 6 keep it too. Reordering the cases changes those weights and
            // therefore which entries SetBorderStyle can match.
            XlBorderWeight weight = XlBorderWeight.xlThin;
            XlLineStyle lineStyle = XlLineStyle.xlContinuous;

            // _CurBorderLine starts as continuous thin, with its own black pen and color index -1,
            // matching the styles the constructor applies.
            _CurBorderLine = new BorderStyle(SetType.Set,
                                  XlLineStyle.xlContinuous, XlBorderWeight.xlThin);_CurBorderLine.Pen = new System.Drawing.Pen(System.Drawing.Color.Black);
            _CurBorderLine.ColorIndex = -1;

            for (int i = 0; i < _penStyles.Length; i++)
            {
                // Each entry starts as a new black pen of width 1; the cases then override its
                // dash style, width and color.
                Pen p = new Pen(Color.Black);
                p.Width = 1;
                switch (i)
                {
                    case 0:
                        p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        // The None entry's pen has no color; SetBorderStyle recolors its clones,
                        // so this affects only the catalog pen.
                        p.Color = Color.Empty;
                        lineStyle = XlLineStyle.xlLineStyleNone;
                        break;

                    case 1:
                        p.DashStyle = DashStyle.Dot;
                        lineStyle = XlLineStyle.xlDot;
                        weight = XlBorderWeight.xlHairline;
                        p.Width = 1;
                        break;

                    case 2:
                        p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                        lineStyle = XlLineStyle.xlDash;
                        weight = XlBorderWeight.xlThin;
                        break;

                    case 3:
                        p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        // Replaces the dot spacing with a 2-on, 2-off pattern; in GDI+, setting
                        // DashPattern also switches DashStyle to Custom.
                        p.DashPattern = new float[]{
                                    2, 2
                                };
                        lineStyle = XlLineStyle.xlDot;
                        weight = XlBorderWeight.xlThin;
                        p.Width = 1;
                        break;

                    case 4:
                        p.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
                        lineStyle = XlLineStyle.xlDashDot;
                        break;

                    case 5:
                        p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        lineStyle = XlLineStyle.xlDash;
                        break;

                    case 6:
                        p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        lineStyle = XlLineStyle.xlContinuous;
                        break;

                    case 7:
                        p.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
                        lineStyle = XlLineStyle.xlDashDotDot;
                        weight = XlBorderWeight.xlMedium;
                        p.Width = 2;
                        break;

                    case 8:
                        p.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
                        lineStyle = XlLineStyle.xlDashDotDot;
                        weight = XlBorderWeight.xlMedium;
                        p.Width = 2;
                        break;

                    case 9:
                        p.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
                        lineStyle = XlLineStyle.xlDashDot;
                        weight = XlBorderWeight.xlMedium;
                        p.Width = 2;
                        break;

                    case 10:
                        p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                        lineStyle = XlLineStyle.xlDash;
                        weight = XlBorderWeight.xlMedium;
                        p.Width = 2;
                        break;

                    case 11:
                        p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        lineStyle = XlLineStyle.xlContinuous;
                        weight = XlBorderWeight.xlMedium;
                        p.Width = 2;
                        break;

                    case 12:
                        p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        lineStyle = XlLineStyle.xlContinuous;
                        weight = XlBorderWeight.xlThick;
                        p.Width = 3;
                        break;

                    case 13:
                        p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        lineStyle = XlLineStyle.xlDouble;
                        weight = XlBorderWeight.xlThick;
                        // The double style keeps a 1-pixel pen because DrawBorderItem draws it as
                        // two separate strokes.
                        p.Width = 1;
                        break;
                }

                // _penStyles[i] is an array element, so these assignments update the stored struct
                // in place rather than a copy.
                _penStyles[i].Pen = p;
                _penStyles[i].Weight = weight;
                _penStyles[i].LineStyle = lineStyle;
            }
        }


        /// <summary>
        /// Handles the Load event of the FormatBordersDialog control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void FormatBordersDialog_Load(object sender, EventArgs e)
        {
            // none is selected by default
            cpickerBordersBackground1.SetSelectedColor(-1);
            // The picker is cleared with -1, but the working index becomes AutomaticColorIndex, so
            // borders applied before any color pick use that palette color.
            _curSelectedColorIndex = AutomaticColorIndex;
            OnBorderStyleChanged();
            preBorders.Refresh();
            cpickerBordersBackground1.DefaultButtonText = "Automatic";
            // adjust the height of the listbox based on DPI
            using (Graphics graphics = this.CreateGraphics())
            {
                // Item height scales with horizontal DPI: 96 gives 15, 120 gives 18.75 rounded to
                // 19, and 144 gives 22.5, which Math.Round takes to the even value 22.
                lbWeights.ItemHeight = (int)Math.Round(.15625 * graphics.DpiX);
            }
            // Exactly five rows tall, so the multi-column list wraps after five items; at 96 DPI
            // that is 75 pixels, the designer height.
            lbWeights.ClientSize = new Size(lbWeights.ClientSize.Width, 5 * (lbWeights.ItemHeight));
            lbWeights.ColumnWidth = (lbWeights.Width / 2) - 4; // because of the 2 pixel margin
            lbWeights.Refresh();
            // Aligns the list's bottom with the picker's bottom and places the Style label
            // directly above the list.
            lbWeights.Top = cpickerBordersBackground1.Bottom - lbWeights.Height;
            lblBorders.Top = lbWeights.Top - lblBorders.Height;
            // apply system colors
            ColorDefaults.SetControls(this);
            using (Graphics graphics = this.CreateGraphics())
            {
                // At 120 DPI or more the picker is narrowed by 5 pixels; this happens after the
                // constructor has already sized the client area from the picker.
                if (graphics.DpiX >= 120f)
                {
                    cpickerBordersBackground1.Width -= 5;
                }
            }

            // The inner check boxes and the Inside button follow the ShowInnerBorders fields as
            // they stand when Load runs; setting the properties later does not update these
            // controls.
            if (_showInnerBordersHorizontal == false && _showInnerBordersVertical == false)
            {
                btnInside.Enabled = false;
            }
            if (_showInnerBordersHorizontal == false)
            {
                pcbHorizontal.Visible = false;
            }

            if (_showInnerBordersVertical == false)
            {
                pcbVertical.Visible = false;
            }
        }
        /// <summary>
        /// Handles the BorderPartClicked event of the preBorders control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ChartTamer.FormatBorderPreview.BorderFormatEventArgs"/> instance containing the event data.</param>
        private void PreBorders_BorderPartClicked(object sender, FormatBorderPreview.BorderFormatEventArgs e)
        {
            // check/uncheck the correct border
            BorderStyle bs = _borderStyles[(int)e.BorderPart];
            // Cycles the clicked part: Undefined and NotSet become Set, and Set becomes NotSet.
            // The part is restyled with the current line and color even when it is being turned
            // off.
            SetType isSet = SetType.Undefined;
            if (bs.IsSet == SetType.Undefined)
                isSet = SetType.Set;
            else if (bs.IsSet == SetType.NotSet)
                isSet = SetType.Set;
            else if (bs.IsSet == SetType.Set)
                isSet = SetType.NotSet;

            int colorIndex = _curSelectedColorIndex;
            if (_curSelectedColorIndex == -1)
            {
                colorIndex = AutomaticColorIndex;
            }
            SetBorderStyle(e.BorderPart, isSet, _CurBorderLine.LineStyle, _CurBorderLine.Weight, colorIndex);
            preBorders.Refresh();
        }
        /// <summary>
        /// Handles the Click event of the lbWeights control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void LbLineStyles_Click(object sender, EventArgs e)
        {
            // A click on the placeholder moves the selection to the next item, the 2-2 dot entry,
            // so the placeholder is never taken as a style; the struct is then copied into
            // _CurBorderLine.
            if (lbWeights.Items[lbWeights.SelectedIndex] is string)
                lbWeights.SelectedIndex = lbWeights.SelectedIndex + 1;
            _CurBorderLine = (BorderStyle)lbWeights.Items[lbWeights.SelectedIndex];
        }
        /// <summary>
        /// Handles the ColorClick event of the cpickerBordersBackground1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ColorPickers.ColorPickerEventArgs"/> instance containing the event data.</param>
        private void cpickerBordersBackground1_ColorClick(object sender, ColorPickerEventArgs e)
        {
            // Only records the index; existing borders keep their color until a handler reapplies
            // them.
            _curSelectedColorIndex = cpickerBordersBackground1.SelectedColorIndex;
        }
        /// <summary>
        /// Handles the Click event of the btnOk control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Reports OK after closing so the caller can tell acceptance from Cancel, whose button
            // also carries DialogResult.Cancel from the designer.
            Close();
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        /// <summary>
        /// Handles the Click event of the btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
        /// <summary>
        /// Handles the HelpRequested event of the FormatBordersDialog control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.HelpEventArgs"/> instance containing the event data.</param>
        private void FormatBordersDialog_HelpRequested(object sender, HelpEventArgs e)
        {
            ShowHelp();
        }
        /// <summary>
        /// Shows the help.
        /// </summary>
        private void ShowHelp()
        {
            string assemblyLocation = Assembly.GetExecutingAssembly().CodeBase;
            FileInfo assemblyFile = new FileInfo(assemblyLocation.Replace("file:///", string.Empty));
            string installDirectory = assemblyFile.Directory.FullName;
            Help.ShowHelp(this, installDirectory + @"\ChartTamerHelp.pdf", @"colortamer.htm");
        }
        /// <summary>
        /// Handles the HelpButtonClicked event of the FormatBordersDialog control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void FormatBordersDialog_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            ShowHelp();
            // Cancelling keeps the form from entering its question-mark help cursor mode after the
            // help file has been opened.
            e.Cancel = true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the form's child controls are disposed
            // by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: binds the form's Location to the FormatBodersPosition setting and uses
        /// a manual start position, so the dialog reopens where it was last moved. The part check
        /// boxes start hidden, and the style list is owner-drawn.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnNone = new System.Windows.Forms.Button();
            this.btnInside = new System.Windows.Forms.Button();
            this.lbWeights = new CommonControls.ExtendedListBox();
            this.btnOutline = new System.Windows.Forms.Button();
            this.pcbLeft = new CommonControls.PictureCheckBox();
            this.pcbVertical = new CommonControls.PictureCheckBox();
            this.pcbRight = new CommonControls.PictureCheckBox();
            this.pcbBottom = new CommonControls.PictureCheckBox();
            this.pcbHorizontal = new CommonControls.PictureCheckBox();
            this.pcbTop = new CommonControls.PictureCheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblBorders = new ChartTamer.HeaderLabel();
            this.lblPreview = new ChartTamer.HeaderLabel();
            this.lblPresets = new ChartTamer.HeaderLabel();
            this.cpickerBordersBackground1 = new ColorPickerUICtl();
            this.preBorders = new ChartTamer.FormatBorderPreview();
            this.SuspendLayout();
            // 
            // btnNone
            // 
            this.btnNone.Image = Resources.BorderNone;
            this.btnNone.Location = new System.Drawing.Point(12, 27);
            this.btnNone.Name = "btnNone";
            this.btnNone.Size = new System.Drawing.Size(36, 36);
            this.btnNone.TabIndex = 0;
            this.btnNone.UseVisualStyleBackColor = true;
            this.btnNone.Click += new System.EventHandler(this.PcbNone_Click);
            // 
            // btnInside
            // 
            this.btnInside.Image = Resources.BorderInside;
            this.btnInside.Location = new System.Drawing.Point(99, 27);
            this.btnInside.Name = "btnInside";
            this.btnInside.Size = new System.Drawing.Size(36, 36);
            this.btnInside.TabIndex = 2;
            this.btnInside.UseVisualStyleBackColor = true;
            this.btnInside.Click += new System.EventHandler(this.PcbInside_Click);
            // 
            // lbWeights
            // 
            this.lbWeights.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbWeights.ColumnWidth = 65;
            this.lbWeights.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lbWeights.FormattingEnabled = true;
            this.lbWeights.ItemHeight = 15;
            this.lbWeights.Location = new System.Drawing.Point(10, 201);
            this.lbWeights.MultiColumn = true;
            this.lbWeights.Name = "lbWeights";
            this.lbWeights.Size = new System.Drawing.Size(130, 75);
            this.lbWeights.TabIndex = 10;
            this.lbWeights.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.LbLineStyles_DrawItem);
            this.lbWeights.Click += new System.EventHandler(this.LbLineStyles_Click);
            // 
            // btnOutline
            // 
            this.btnOutline.Image = Resources.BorderOutline;
            this.btnOutline.Location = new System.Drawing.Point(55, 27);
            this.btnOutline.Name = "btnOutline";
            this.btnOutline.Size = new System.Drawing.Size(36, 36);
            this.btnOutline.TabIndex = 1;
            this.btnOutline.UseVisualStyleBackColor = true;
            this.btnOutline.Click += new System.EventHandler(this.PcbBorderBox_Click);
            // 
            // pcbLeft
            // 
            this.pcbLeft.Appearance = System.Windows.Forms.Appearance.Button;
            this.pcbLeft.BackColor = System.Drawing.Color.White;
            this.pcbLeft.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pcbLeft.EventBound = false;
            this.pcbLeft.FlatAppearance.BorderSize = 0;
            this.pcbLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pcbLeft.FrameColor = System.Drawing.Color.Black;
            this.pcbLeft.FrameWidth = 1;
            this.pcbLeft.ID = 0UL;
            this.pcbLeft.Image = Resources.BorderLeft;
            this.pcbLeft.Location = new System.Drawing.Point(132, 283);
            this.pcbLeft.MouseHoverMap = new System.Drawing.Imaging.ColorMap[0];
            this.pcbLeft.Name = "pcbLeft";
            this.pcbLeft.Size = new System.Drawing.Size(22, 22);
            this.pcbLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pcbLeft.TabIndex = 6;
            this.pcbLeft.UseVisualStyleBackColor = false;
            this.pcbLeft.Visible = false;
            this.pcbLeft.Click += new System.EventHandler(this.PcbBorderPart_Click);
            // 
            // pcbVertical
            // 
            this.pcbVertical.Appearance = System.Windows.Forms.Appearance.Button;
            this.pcbVertical.BackColor = System.Drawing.Color.White;
            this.pcbVertical.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pcbVertical.EventBound = false;
            this.pcbVertical.FlatAppearance.BorderSize = 0;
            this.pcbVertical.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pcbVertical.FrameColor = System.Drawing.Color.Black;
            this.pcbVertical.FrameWidth = 1;
            this.pcbVertical.ID = 0UL;
            this.pcbVertical.Image = Resources.BorderVertical;
            this.pcbVertical.Location = new System.Drawing.Point(173, 283);
            this.pcbVertical.MouseHoverMap = new System.Drawing.Imaging.ColorMap[0];
            this.pcbVertical.Name = "pcbVertical";
            this.pcbVertical.Size = new System.Drawing.Size(22, 22);
            this.pcbVertical.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pcbVertical.TabIndex = 7;
            this.pcbVertical.UseVisualStyleBackColor = false;
            this.pcbVertical.Visible = false;
            this.pcbVertical.Click += new System.EventHandler(this.PcbBorderPart_Click);
            // 
            // pcbRight
            // 
            this.pcbRight.Appearance = System.Windows.Forms.Appearance.Button;
            this.pcbRight.BackColor = System.Drawing.Color.White;
            this.pcbRight.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pcbRight.EventBound = false;
            this.pcbRight.FlatAppearance.BorderSize = 0;
            this.pcbRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pcbRight.FrameColor = System.Drawing.Color.Black;
            this.pcbRight.FrameWidth = 1;
            this.pcbRight.ID = 0UL;
            this.pcbRight.Image = Resources.BorderRight;
            this.pcbRight.Location = new System.Drawing.Point(214, 283);
            this.pcbRight.MouseHoverMap = new System.Drawing.Imaging.ColorMap[0];
            this.pcbRight.Name = "pcbRight";
            this.pcbRight.Size = new System.Drawing.Size(22, 22);
            this.pcbRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pcbRight.TabIndex = 8;
            this.pcbRight.UseVisualStyleBackColor = false;
            this.pcbRight.Visible = false;
            this.pcbRight.Click += new System.EventHandler(this.PcbBorderPart_Click);
            // 
            // pcbBottom
            // 
            this.pcbBottom.Appearance = System.Windows.Forms.Appearance.Button;
            this.pcbBottom.BackColor = System.Drawing.Color.White;
            this.pcbBottom.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pcbBottom.EventBound = false;
            this.pcbBottom.FlatAppearance.BorderSize = 0;
            this.pcbBottom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pcbBottom.FrameColor = System.Drawing.Color.Black;
            this.pcbBottom.FrameWidth = 1;
            this.pcbBottom.ID = 0UL;
            this.pcbBottom.Image = Resources.BorderBottom;
            this.pcbBottom.Location = new System.Drawing.Point(105, 257);
            this.pcbBottom.MouseHoverMap = new System.Drawing.Imaging.ColorMap[0];
            this.pcbBottom.Name = "pcbBottom";
            this.pcbBottom.Size = new System.Drawing.Size(22, 22);
            this.pcbBottom.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pcbBottom.TabIndex = 5;
            this.pcbBottom.UseVisualStyleBackColor = false;
            this.pcbBottom.Visible = false;
            this.pcbBottom.Click += new System.EventHandler(this.PcbBorderPart_Click);
            // 
            // pcbHorizontal
            // 
            this.pcbHorizontal.Appearance = System.Windows.Forms.Appearance.Button;
            this.pcbHorizontal.BackColor = System.Drawing.Color.White;
            this.pcbHorizontal.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pcbHorizontal.EventBound = false;
            this.pcbHorizontal.FlatAppearance.BorderSize = 0;
            this.pcbHorizontal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pcbHorizontal.FrameColor = System.Drawing.Color.Black;
            this.pcbHorizontal.FrameWidth = 1;
            this.pcbHorizontal.ID = 0UL;
            this.pcbHorizontal.Image = Resources.BorderHorizontal;
            this.pcbHorizontal.Location = new System.Drawing.Point(105, 230);
            this.pcbHorizontal.MouseHoverMap = new System.Drawing.Imaging.ColorMap[0];
            this.pcbHorizontal.Name = "pcbHorizontal";
            this.pcbHorizontal.Size = new System.Drawing.Size(22, 22);
            this.pcbHorizontal.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pcbHorizontal.TabIndex = 4;
            this.pcbHorizontal.UseVisualStyleBackColor = false;
            this.pcbHorizontal.Visible = false;
            this.pcbHorizontal.Click += new System.EventHandler(this.PcbBorderPart_Click);
            // 
            // pcbTop
            // 
            this.pcbTop.Appearance = System.Windows.Forms.Appearance.Button;
            this.pcbTop.BackColor = System.Drawing.Color.White;
            this.pcbTop.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pcbTop.EventBound = false;
            this.pcbTop.FlatAppearance.BorderSize = 0;
            this.pcbTop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pcbTop.FrameColor = System.Drawing.Color.Black;
            this.pcbTop.FrameWidth = 1;
            this.pcbTop.ID = 0UL;
            this.pcbTop.Image = Resources.BorderTop;
            this.pcbTop.Location = new System.Drawing.Point(105, 203);
            this.pcbTop.MouseHoverMap = new System.Drawing.Imaging.ColorMap[0];
            this.pcbTop.Name = "pcbTop";
            this.pcbTop.Size = new System.Drawing.Size(22, 22);
            this.pcbTop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pcbTop.TabIndex = 3;
            this.pcbTop.ThreeState = true;
            this.pcbTop.UseVisualStyleBackColor = false;
            this.pcbTop.Visible = false;
            this.pcbTop.Click += new System.EventHandler(this.PcbBorderPart_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(296, 282);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 24);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(220, 282);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(70, 24);
            this.btnOk.TabIndex = 12;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblBorders
            // 
            this.lblBorders.Location = new System.Drawing.Point(6, 178);
            this.lblBorders.Name = "lblBorders";
            this.lblBorders.Size = new System.Drawing.Size(133, 19);
            this.lblBorders.TabIndex = 15;
            this.lblBorders.Text = "Style";
            // 
            // lblPreview
            // 
            this.lblPreview.Location = new System.Drawing.Point(6, 72);
            this.lblPreview.Name = "lblPreview";
            this.lblPreview.Size = new System.Drawing.Size(132, 14);
            this.lblPreview.TabIndex = 14;
            this.lblPreview.Text = "Border";
            // 
            // lblPresets
            // 
            this.lblPresets.Location = new System.Drawing.Point(6, 6);
            this.lblPresets.Name = "lblPresets";
            this.lblPresets.Size = new System.Drawing.Size(133, 15);
            this.lblPresets.TabIndex = 13;
            this.lblPresets.Text = "Presets";
            // 
            // cpickerBordersBackground1
            // 
            this.cpickerBordersBackground1.BackColor = System.Drawing.Color.White;
            this.cpickerBordersBackground1.DefaultButtonText = "Default";
            this.cpickerBordersBackground1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cpickerBordersBackground1.ListItemsSelectedIndex = -1;
            this.cpickerBordersBackground1.Location = new System.Drawing.Point(148, 4);
            this.cpickerBordersBackground1.Margin = new System.Windows.Forms.Padding(4);
            this.cpickerBordersBackground1.Name = "cpickerBordersBackground1";
            this.cpickerBordersBackground1.SelectedListItem = ColorPickerUICtl.ColorPickerListItemTypes.None;
            this.cpickerBordersBackground1.Size = new System.Drawing.Size(218, 278);
            this.cpickerBordersBackground1.TabIndex = 11;
            this.cpickerBordersBackground1.ColorClick += new System.EventHandler<ColorPickers.ColorPickerEventArgs>(this.cpickerBordersBackground1_ColorClick);
            // 
            // preBorders
            // 
            this.preBorders.Location = new System.Drawing.Point(11, 90);
            this.preBorders.Margin = new System.Windows.Forms.Padding(4);
            this.preBorders.Name = "preBorders";
            this.preBorders.ShowInnerBordersHorizontal = true;
            this.preBorders.ShowInnerBordersVertical = true;
            this.preBorders.Size = new System.Drawing.Size(129, 81);
            this.preBorders.TabIndex = 9;
            this.preBorders.BorderPartClicked += new System.EventHandler<ChartTamer.FormatBorderPreview.BorderFormatEventArgs>(this.PreBorders_BorderPartClicked);
            // 
            // FormatBordersDialog
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(370, 311);
            this.Controls.Add(this.lblBorders);
            this.Controls.Add(this.lblPreview);
            this.Controls.Add(this.lblPresets);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.cpickerBordersBackground1);
            this.Controls.Add(this.preBorders);
            this.Controls.Add(this.lbWeights);
            this.Controls.Add(this.btnInside);
            this.Controls.Add(this.btnOutline);
            this.Controls.Add(this.btnNone);
            this.Controls.Add(this.pcbLeft);
            this.Controls.Add(this.pcbVertical);
            this.Controls.Add(this.pcbRight);
            this.Controls.Add(this.pcbBottom);
            this.Controls.Add(this.pcbHorizontal);
            this.Controls.Add(this.pcbTop);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Location", ChartTamer.Properties.Settings.Default, "FormatBodersPosition", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Location = ChartTamer.Properties.Settings.Default.FormatBodersPosition;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormatBordersDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Format Borders";
            this.Load += new System.EventHandler(this.FormatBordersDialog_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.FormatBordersDialog_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FormatBordersDialog_HelpRequested);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Mutable value type: copying it duplicates the fields but shares the Pen, which is why
        /// SetBorderStyle gives each part a cloned pen and disposes the one it replaces. Both
        /// constructors start with ColorIndex -1 and the shared system black pen.
        /// </summary>
        public struct BorderStyle
        {
            public SetType IsSet;
            public XlLineStyle LineStyle;
            public XlBorderWeight Weight;
            public int ColorIndex;
            public Pen Pen;

            public BorderStyle(XlLineStyle lineStyle, XlBorderWeight weight)
            {
                ColorIndex = -1;
                IsSet = SetType.Undefined;
                LineStyle = lineStyle;
                Weight = weight;
                Pen = Pens.Black;
            }

            public BorderStyle(SetType isSet, XlLineStyle lineStyle, XlBorderWeight weight)
            {
                ColorIndex = -1;
                IsSet = isSet;
                LineStyle = lineStyle;
                Weight = weight;
                Pen = Pens.Black;
            }

            /// <summary>
            /// Declared with new rather than override, so it replaces ToString only where the
            /// static type is BorderStyle.
            /// </summary>
            public new string ToString()
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// These values are array indexes shared by _borderStyles, _picCheckBoxs and the preview's
        /// PenStyles, and PcbNone_Click casts 0 through 5 back to parts, so they must stay 0 to 5.
        /// </summary>
        public enum BorderPart
        {
            Top = 0,
            Horizontal = 1,
            Bottom = 2,
            Left = 3,
            Vertical = 4,
            Right = 5,
        }

        public struct PenStyles
        {
            public Pen pen;
            public XlBorderWeight Weight;
            public XlLineStyle LineStyle;
            public Color color;
            public int ColorIndex;
        }

        /// <summary>
        /// Undefined marks a part that is neither explicitly on nor off; in this dialog only the
        /// inner parts start that way.
        /// </summary>
        public enum SetType
        {
            Set = 1,
            NotSet = 0,
            Undefined = -1,
        }

        /// <summary>
        /// In this file weights are only compared for equality against the catalog entries,
        /// together with the line style.
        /// </summary>
        public enum XlBorderWeight
        {
            xlMedium = -4138,
            xlHairline = 1,
            xlThin = 2,
            xlThick = 4,
        }

        /// <summary>
        /// A style that no catalog entry carries, such as xlSlantDashDot, makes SetBorderStyle
        /// return false and leave the part unchanged.
        /// </summary>
        public enum XlLineStyle
        {
            xlLineStyleNone = -4142,
            xlDouble = -4119,
            xlDot = -4118,
            xlDash = -4115,
            xlContinuous = 1,
            xlDashDot = 4,
            xlDashDotDot = 5,
            xlSlantDashDot = 13,
        }
    }
}
