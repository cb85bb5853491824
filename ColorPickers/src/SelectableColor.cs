/*
 * Paints one color swatch as a filled rectangle, an ellipse, or an image whose key color is
 * recolored, and frames it by hover and selection state. Setting Color shows or hides the control
 * and raises ColorChanged only when the value differs. Mouse enter and leave flip Hover and queue
 * a repaint, and a click sets Selected and clears Hover. OnPaint reads Selected and Hover to pick
 * a frame color, then layers fill, optional NoFill hole, border and centered ButtonText, each
 * painted over the last. Nothing in the control clears Selected, so it stays set until assigned
 * false through the property.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ColorPickers
{
    [Serializable]
    public class SelectableColor : UserControl
    {
        private System.ComponentModel.IContainer components;

        public SelectableColor()
        {
            InitializeComponent();
            // An Empty BackColor makes a WinForms control take its parent's back color, which
            // OnPaint reuses as the hatch background and for the NoFill holes, so they blend with
            // whatever the control sits on.
            this.BackColor = Color.Empty;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The tooltip exists only if ToolTipText was ever set to a non-empty value.
            if (disposing && _toolTip != null)
            {
                _toolTip.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SelectableColor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SelectableColor";
            this.Size = new System.Drawing.Size(77, 62);
            this.Load += new System.EventHandler(this.SelectableColor_Load);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Starts as Aqua without passing through the Color setter, so a new control is visible and
        /// no ColorChanged fires for this initial value.
        /// </summary>
        private Color _color = Color.Aqua;       

        /// <summary>
        /// Takes effect only when ColorIndex is -1, not when Color is Empty; OnPaint then swaps the
        /// solid brush for a black hatch over BackColor.
        /// </summary>
        private bool _drawHatchIfColorEmpty = false;
        public bool DrawHatchIfColorEmpty
        {
            get { return _drawHatchIfColorEmpty; }
            set { _drawHatchIfColorEmpty = value; }
        }


        /// <summary>
        /// When set, OnPaint fills the shape's interior again with BackColor, leaving only a ring
        /// of the swatch color.
        /// </summary>
        private bool _noFill = false;
        public bool NoFill
        {
            get { return _noFill; }
            set { _noFill = value; }
        }

        private DrawStyle _drawStyle = DrawStyle.Rectangle;
        public DrawStyle DrawStyle
        {
            get { return _drawStyle; }
            set { _drawStyle = value; }
        }

        public Color Color
        {
            get { return _color; }
            set
            {
                // Color's == also compares name and known-color state, so Color.Red and
                // Color.FromArgb(255, 0, 0) count as different and raise ColorChanged.
                bool changed = _color != value;
                _color = value;
                // Visibility is refreshed on every set, even an unchanged one; only Color.Empty
                // hides the control, while a transparent FromArgb(0, 0, 0, 0) still shows it.
                if (_color == Color.Empty)
                {
                    this.Visible = false;
                }
                else
                {
                    this.Visible = true;
                }
                if (changed)
                {
                    // Copying the delegate first keeps a handler removed on another thread between
                    // the null check and the call from causing a null reference.
                    var handler = ColorChanged;
                    if (handler != null)
                    {
                        var e = new ColorPickerEventArgs();
                        e.Color = _color;
                        handler(this, e);
                    }
                }
            }
        }

        /// <summary>
        /// Besides storage, -1 is the value OnPaint checks to draw the hatch instead of the color.
        /// </summary>
        private int _colorindex;
        public int ColorIndex
        {
            get { return _colorindex; }
            set { _colorindex = value; }
        }

        private bool _hasBorder = true;

        public bool HasBorder
        {
            get { return _hasBorder; }
            set { _hasBorder = value; }
        }

        /// <summary>
        /// Write-only; OnPaint reads it for the one-pixel border drawn when the swatch is neither
        /// hovered nor selected.
        /// </summary>
        Color _borderColor = Color.LightGray;
        public Color BorderColor
        {
            set { _borderColor = value; }
        }

        private string _toolTipText = string.Empty;
        private System.Windows.Forms.ToolTip _toolTip;

        /// <summary>
        /// A non-empty value replaces the ToolTip with a new one bound to this control; null or
        /// empty only removes the text and keeps the existing instance for Dispose to release.
        /// </summary>
        public string ToolTipText
        {
            get
            {
                return _toolTipText;
            }
            set
            {
                _toolTipText = value;
                if (!string.IsNullOrEmpty(_toolTipText))
                {
                    // The old ToolTip is cleared and disposed before a new one is made.
                    if (_toolTip != null)
                    {
                        _toolTip.RemoveAll();
                        _toolTip.Dispose();
                    }
                    _toolTip = new ToolTip();
                    _toolTip.SetToolTip(this, _toolTipText);
                }
                else
                {
                    if (_toolTip != null)
                        _toolTip.RemoveAll();
                }
            }
        }

        /// <summary>
        /// OnPaint picks the frame color from these three: SelectionColor when selected and not
        /// hovered, SelectedHoverColor when both, HoverColor when only hovered; with neither state
        /// the frame color is Empty and the unselected drawing runs.
        /// </summary>
        private Color _hoverColor = Color.DarkGray;
        public Color HoverColor
        {
            get { return _hoverColor; }
            set { _hoverColor = value; }
        }

        private Color _selectionColor = Color.Black;
        public Color SelectionColor
        {
            get { return _selectionColor; }
            set { _selectionColor = value; }
        }


        private Color _selectedHoverColor = Color.Black;
        public Color SelectedHoverColor
        {
            get { return _selectedHoverColor; }
            set { _selectedHoverColor = value; }
        }

        private Image _image;
        public Image Image
        {
            get { return _image; }
            set { _image = value; }
        }

        /// <summary>
        /// Image pixels exactly matching this ARGB, alpha included, are painted in Color; with the
        /// default Gray, an opaque 128, 128, 128 pixel becomes the swatch color.
        /// </summary>
        private Color _imageColorToOverride = Color.Gray;
        public Color ImageColorToOverride
        {
            get { return _imageColorToOverride; }
            set { _imageColorToOverride = value; }
        }

        public event EventHandler<ColorPickerEventArgs> ColorChanged;


        /// <summary>
        /// Empty makes the selected branch skip the inner ring and fill the color straight from the
        /// frame inset, and suppresses the border in the unselected branch.
        /// </summary>
        private Color _innerSelectionColor = Color.White;

        public Color InnerSelectionColor
        {
            get { return _innerSelectionColor; }
            set { _innerSelectionColor = value; }
        }

        /// <summary>
        /// Pixel inset on each side between the control edge and the swatch, which is also the
        /// thickness of the selection frame.
        /// </summary>
        private int _selectionRectLineWidth = 1;
        public int SelectionRectLineWidth
        {
            get { return _selectionRectLineWidth; }
            set { _selectionRectLineWidth = value; }
        }

        private bool _selected;
        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; }
        }

        protected bool _hover;
        public bool Hover
        {
            get { return _hover; }
            set { _hover = value; }
        }

        private Color _buttonTextColor = Color.Black;
        public Color ButtonTextColor
        {
            get { return _buttonTextColor; }
            set { _buttonTextColor = value; }
        }

        /// <summary>
        /// When non-empty, OnPaint centers it over the swatch, in black over a WhiteSmoke fill if
        /// Selected, in dim gray otherwise.
        /// </summary>
        private string _buttonText = string.Empty;
        public string ButtonText
        {
            get { return _buttonText; }
            set { _buttonText = value; }
        }

        /// <summary>
        /// Returns a copy of the image in which every pixel whose ARGB value equals oldColor's,
        /// alpha included, becomes newColor; the source image is not changed.
        /// </summary>
        private Bitmap ChangeImageColor(Image image, Color oldColor, Color newColor)
        {
            var bm = new Bitmap(image);
            // GetPixel and SetPixel work one pixel at a time, so cost grows with width times
            // height and is paid on every Image-style paint.
            for (var x = 0; x < bm.Width; x++)
            {
                for (var y = 0; y < bm.Height; y++)
                {
                    if (bm.GetPixel(x, y).ToArgb() == oldColor.ToArgb())
                    {
                        bm.SetPixel(x, y, newColor);
                    }
                }
            }
            return bm;
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            // Stays Empty when neither selected nor hovered, which routes painting to the
            // unselected branch.
            Color selectionColor = Color.Empty;
            if (Selected && !Hover)
            {
                selectionColor = SelectionColor;
            }
            else if (Selected && Hover)
            {
                selectionColor = SelectedHoverColor;
            }
            else if (Hover)
            {
                selectionColor = HoverColor;
            }

            Brush brush = new SolidBrush(_color);
            // The hatch replaces the solid brush, which is disposed at once; the remaining brush
            // is disposed at the end of OnPaint or before the Image early return.
            if (_colorindex == -1 && DrawHatchIfColorEmpty)
            {
                var brushEmpty = new HatchBrush(HatchStyle.Percent60, Color.Black, this.BackColor);
                brush.Dispose();
                brush = brushEmpty;
            }

            // Thickness of the color ring around NoFill holes in the rectangle cases.
            var penwidth = 2;
            var selectionRectWidth = SelectionRectLineWidth;
            // Image style draws the recolored copy at (1, 1), leaving the outer pixel for a frame
            // of size Width-1 by Height-1, then returns early, so no ButtonText is drawn; a null
            // Image leaves only the frame.
            if (DrawStyle == DrawStyle.Image)
            {
                if (_image != null)
                {
                    using (var bitmap = ChangeImageColor(_image, ImageColorToOverride, _color))
                        e.Graphics.DrawImage(bitmap, 1, 1);
                }
                if (selectionColor != Color.Empty)
                {
                    e.Graphics.DrawRectangle(new Pen(selectionColor), 0, 0, this.ClientRectangle.Width-1, this.ClientRectangle.Height-1);
                }
                brush.Dispose();
                return;
            }
            if (selectionColor != Color.Empty)
            {
                // A solid block of selection color over the whole client area, which later fills
                // only partly cover, leaving a frame SelectionRectLineWidth pixels thick.
                if (DrawStyle == DrawStyle.Rectangle || DrawStyle == DrawStyle.EllipseWithRectagleSelection )
                    e.Graphics.FillRectangle(new SolidBrush(selectionColor), 0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height);
                // Width-1 and Height-1 keep the outline's right and bottom edges inside the client
                // area.
                if (DrawStyle == DrawStyle.Ellipse)
                {
                    e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                    e.Graphics.DrawEllipse(new Pen (selectionColor), 0, 0, this.ClientRectangle.Width-1, this.ClientRectangle.Height-1);
                }
                if (_innerSelectionColor != Color.Empty)
                {
                    // For a 20 by 20 client and line width 1: selection color covers 20 by 20,
                    // inner color 18 by 18 at (1, 1), the swatch 16 by 16 at (2, 2), and a NoFill
                    // hole 12 by 12 at (4, 4), leaving a two-pixel ring.
                    if (DrawStyle == DrawStyle.Rectangle)
                    {
                        e.Graphics.FillRectangle(new SolidBrush(_innerSelectionColor), selectionRectWidth, selectionRectWidth, this.ClientRectangle.Width - selectionRectWidth * 2, this.ClientRectangle.Height - selectionRectWidth * 2);
                    }
                    if (DrawStyle == DrawStyle.Rectangle)
                    {
                        e.Graphics.FillRectangle(brush, selectionRectWidth + 1, selectionRectWidth + 1, this.ClientRectangle.Width - selectionRectWidth * 2 - 2, this.ClientRectangle.Height - selectionRectWidth * 2 - 2);
                        if (NoFill)
                        {
                            e.Graphics.FillRectangle(new SolidBrush(this.BackColor), selectionRectWidth + 1 + penwidth, selectionRectWidth + 1 + penwidth, this.ClientRectangle.Width - selectionRectWidth * 2 - 2 - penwidth * 2, this.ClientRectangle.Height - selectionRectWidth * 2 - 2 - penwidth * 2);
                        }
                    }
                    else if (this.DrawStyle == DrawStyle.EllipseWithRectagleSelection)
                    {
                        e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                        e.Graphics.FillEllipse(brush, selectionRectWidth, selectionRectWidth, this.ClientRectangle.Width - selectionRectWidth * 2 - 1, this.ClientRectangle.Height - selectionRectWidth * 2 - 1);
                        if (NoFill)
                        {
                            e.Graphics.FillEllipse(new SolidBrush(this.BackColor), selectionRectWidth + 1, selectionRectWidth + 1, this.ClientRectangle.Width - selectionRectWidth * 2 - 1 - 1, this.ClientRectangle.Height - selectionRectWidth * 2 - 1 - 1);
                        }
                    }
                    else if (this.DrawStyle == DrawStyle.Ellipse)
                    {
                        // Starts one pixel inside the inset so the fill stays clear of the
                        // outline; the NoFill hole starts two pixels further in and ends two
                        // pixels short.
                        e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                        e.Graphics.FillEllipse(brush, selectionRectWidth + 1, selectionRectWidth + 1, this.ClientRectangle.Width - selectionRectWidth * 2 - 3, this.ClientRectangle.Height - selectionRectWidth * 2 - 3);
                        if(NoFill)
                        {
                            e.Graphics.FillEllipse(new SolidBrush(this.BackColor),selectionRectWidth + 3,selectionRectWidth + 3,this.ClientRectangle.Width - selectionRectWidth * 2 - 3 - 4,this.ClientRectangle.Height - selectionRectWidth * 2 - 3 - 4);
                        }
                    }
                }
                else
                {
                    // Without an inner color the swatch fills from the line-width inset as a
                    // rectangle.
                    e.Graphics.FillRectangle(brush, selectionRectWidth, selectionRectWidth, this.ClientRectangle.Width - selectionRectWidth * 2, this.ClientRectangle.Height - selectionRectWidth * 2);
                    if (NoFill)
                    {
                        e.Graphics.FillRectangle(new SolidBrush(this.BackColor), selectionRectWidth + penwidth, selectionRectWidth + penwidth, this.ClientRectangle.Width - selectionRectWidth * 2 - 1 - penwidth * 2, this.ClientRectangle.Height - selectionRectWidth * 2 - penwidth * 2);
                    }
                }
            }
            else
            {
                // For a 20 by 20 client and line width 1, the fill covers 19 by 19 from (1, 1),
                // and the border below, drawn at (1, 1) sized 18 by 18, outlines pixels 1 through
                // 19, so its edge matches the fill.
                if (this.DrawStyle == DrawStyle.Rectangle)
                {
                    e.Graphics.FillRectangle(brush, selectionRectWidth, selectionRectWidth, this.ClientRectangle.Width - selectionRectWidth * 2 + 1, this.ClientRectangle.Height - selectionRectWidth * 2 + 1);
                    if (NoFill)
                    {
                        e.Graphics.FillRectangle(new SolidBrush(this.BackColor), selectionRectWidth + penwidth + 1, selectionRectWidth + penwidth + 1, this.ClientRectangle.Width - selectionRectWidth * 2 - penwidth * 2 - 1, this.ClientRectangle.Height - selectionRectWidth * 2 - penwidth * 2 - 1);
                    }
                }
                else if (this.DrawStyle == DrawStyle.Ellipse || this.DrawStyle == DrawStyle.EllipseWithRectagleSelection)
                {
                    // Both ellipse styles share this unselected ellipse; its NoFill hole is inset
                    // two pixels on each side.
                    e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                    e.Graphics.FillEllipse(brush, selectionRectWidth, selectionRectWidth, this.ClientRectangle.Width - selectionRectWidth * 2 - 1, this.ClientRectangle.Height - selectionRectWidth * 2 - 1);
                    if (NoFill)
                    {
                        e.Graphics.FillEllipse(new SolidBrush(this.BackColor), selectionRectWidth + 2, selectionRectWidth + 2, this.ClientRectangle.Width - selectionRectWidth * 2 - 1 - 4, this.ClientRectangle.Height - selectionRectWidth * 2 - 1 - 4);
                    }
                }
                // Borders need HasBorder and a non-Empty InnerSelectionColor;
                // EllipseWithRectagleSelection gets a rectangle around its ellipse, Ellipse an
                // anti-aliased outline.
                if (_hasBorder && _innerSelectionColor != Color.Empty && this.DrawStyle != DrawStyle.Ellipse)
                {
                    e.Graphics.DrawRectangle(new Pen(_borderColor, 1), selectionRectWidth, selectionRectWidth, this.ClientRectangle.Width - selectionRectWidth * 2, this.ClientRectangle.Height - selectionRectWidth * 2);
                }
                if (_hasBorder && _innerSelectionColor != Color.Empty && this.DrawStyle == DrawStyle.Ellipse)
                {
                    e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    e.Graphics.DrawEllipse(new Pen(_borderColor, 1), selectionRectWidth, selectionRectWidth, this.ClientRectangle.Width - selectionRectWidth * 2 - 1, this.ClientRectangle.Height - selectionRectWidth * 2 - 1);
                }
            }

            if (!string.IsNullOrEmpty(_buttonText))
            {
                var titleSize = e.Graphics.MeasureString(_buttonText, Font);
                // (Width - inset) / 2 is integer division: with Width 77 and inset 1 the center
                // lands at 1 + 38 = 39, and x is 39 minus half the text width.
                float x = selectionRectWidth + ((this.ClientRectangle.Width - selectionRectWidth) / 2) - (titleSize.Width / 2);
                float y = selectionRectWidth + ((this.ClientRectangle.Height - selectionRectWidth) / 2) - (titleSize.Height / 2) + 1;
                if (Selected)
                {
                    // Covers the swatch inside a one-pixel margin, so only text and the outermost
                    // frame pixels show.
                    e.Graphics.FillRectangle(new SolidBrush(Color.WhiteSmoke), 1,1,ClientRectangle.Width -2,ClientRectangle.Height -2);
                    e.Graphics.DrawString(_buttonText, Font, new SolidBrush(Color.Black), x, y);
                }
                else
                {
                    e.Graphics.DrawString(_buttonText, Font, new SolidBrush(Color.DimGray), x, y);
                }
            }
            brush.Dispose();
        }

        /// <summary>
        /// Hover is set before the base raises MouseEnter so handlers see the new state; Invalidate
        /// queues the repaint showing the hover frame.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            Hover = true;
            base.OnMouseEnter(e);
            this.Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            Hover = false;
            base.OnMouseLeave(e);
            this.Invalidate();
        }

        /// <summary>
        /// Invalidate only queues a paint, so the repaint runs after OnClick has set Selected for
        /// the same click.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            this.Invalidate();
        }

        /// <summary>
        /// Clearing Hover makes the frame use SelectionColor rather than SelectedHoverColor until
        /// the pointer leaves and re-enters.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Selected = true;
            Hover = false;
        }

        /// <summary>
        /// Turning on double buffering composes the stacked fills off-screen before display.
        /// </summary>
        private void SelectableColor_Load(object sender, EventArgs e)
        {
            this.DoubleBuffered = true;
        }
    }
}
