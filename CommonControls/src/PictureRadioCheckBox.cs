using System;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.CodeDom;

namespace CommonControls
{
    /// <summary>
    /// Selectable button that draws its own picture or text, a frame when checked and a focus
    /// rectangle. Its checked state is CheckBox.Checked.
    /// </summary>
    [Designer(typeof(PictureCheckBoxDesigner))]
    public class PictureRadioCheckBox : CheckBox
    {
        // the control holding the image on 
        protected PictureBox _pictureBox = new PictureBox();

        // the control holding the text on
        protected Label _label = new Label();

        // the thickness in pixels of the frame to draw around this control
        // if it is checked
        protected int _frameWidth = 2;

        // the gap between the edge of the control and the focus rectangle
        protected const int FocusRectGap = 1;

        // the color in which the frame will be drawn if Checked is true
        protected System.Drawing.Color _frameColor = Color.Blue;

        // event that lets the design environment update its name field
        // on changes
        private NameChangedEventHandler _nameChanged;

        // the pen to draw the frame
        protected Pen _framePen;

        // the image to display
        private Image _image;

        // the image to display when the control is disabled
        private Image _disabledImage;

        // do we paint gray scales version of the image or the actual one?
        protected bool _paintGrayScale;

        // indicate what type of contents this control has
        protected PictureCheckBoxContentsType _contentsType = PictureCheckBoxContentsType.Image;

        // indicates whether the control behaves like a radio button or a plain checkbox
        protected bool _isRadioButton;

        // the id of the control (for setting during load)
        protected ulong _ID;

        // indicates whether events have been set up on the control (for loading)
        protected bool _bEventIsBound;

        // the checked state of the control
        public bool _checked = false;

        /// <summary>
        /// Returns the system double-click interval in milliseconds. The mouse-down handler reads
        /// the same interval from SystemInformation.DoubleClickTime, which Mono also serves.
        /// </summary>
        [DllImport("user32", EntryPoint = "GetDoubleClickTime")]
        public static extern Int32 GetDoubleClickTime();

        /// <summary>
        /// Raised from the mouse-down handler when a press follows the previous press within the
        /// double-click interval.
        /// </summary>
        public event EventHandler<EventArgs> DoubleClick;

        private bool _handlefocusManually = false;

        /// <summary>
        /// Time of the previous mouse-down, starting at construction. It is never MinValue here, so
        /// the interval check in the handler always runs.
        /// </summary>
        private DateTime screenLag = DateTime.Now;
        /// <summary>
        /// Creates a new PictureCheckBox control.
        /// </summary>
        public PictureRadioCheckBox()
        {
            // Button appearance keeps the CheckBox from drawing its glyph, so OnPaint draws the
            // whole face.
            Appearance = System.Windows.Forms.Appearance.Button;
            // Mouse-down checks the control, so a click must not toggle it back.
            AutoCheck = false;
            // initialize the position and size of the inner
            // controls
            AdjustInnerControlSize(_pictureBox);
            AdjustInnerControlSize(_label);
            // The pen is built only after the frame fields are set, because it copies _frameColor
            // and _frameWidth.
            CreateFramePen();

            // Mouse-down checks a radio button and unchecks every sibling of this type; it toggles
            // a check box.
            this.MouseDown += new MouseEventHandler(PictureRadioCheckBox_MouseDown);
        }

        /// <summary>
        /// Disposes the old pen before replacing it, so every change to colour or width frees one
        /// GDI pen.
        /// </summary>
        protected void CreateFramePen()
        {
            if (_framePen != null)
            {
                _framePen.Dispose();
            }
            _framePen = new Pen(_frameColor, _frameWidth);
        }

        /// <summary>
        /// Occurs when the name of the control changes. Used by the designer in
        /// the VS environment.
        /// </summary>
        public event NameChangedEventHandler NameChanged {
            add {

                _nameChanged += value;
            }
            remove {
                _nameChanged -= value;
            }

        }
        /// <summary>
        /// Gets or sets the width in pixels of the frame drawn around the
        /// control if the check box is marked checked.
        /// </summary>
        [Description("The thickness in which the frame is drawn if the PictureCheckBox is checked.")]
        [DefaultValue(2)]
        [Category("Appearance")]
        public int FrameWidth
        {
            get
            {
                return _frameWidth;
            }
            set
            {
                // Zero is allowed and turns the frame off. OnPaint draws it only when the width is
                // above zero.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("FrameWidth");
                }
                _frameWidth = value;
                CreateFramePen();
                // The inner controls are inset by the frame width, so they must be moved and
                // resized whenever the width changes.
                AdjustInnerControlSize(_pictureBox);
                AdjustInnerControlSize(_label);
                this.Invalidate();
            }
        }
        /// <summary>
        /// Gets or sets the color of the frame drawn around the control when
        /// the checkbox is a checked state.
        /// </summary>
        [Category("Appearance")]
        [Description("The color in which the frame is drawn if the PictureCheckBox is checked.")]
        [DefaultValue(typeof(Color), "Blue")]
        public Color FrameColor
        {
            get
            {
                return _frameColor;
            }
            set
            {
                _frameColor = value;
                CreateFramePen();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the image to display on this control.
        /// </summary>
        public Image Image
        {
            get
            {
                return _image;
            }
            set
            {
                _image = value;
                // The inner picture box gets the image too. OnPaint reassigns it each time anyway,
                // picking the disabled image when that applies.
                _pictureBox.Image = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the image to display placed over this control if it is disabled. Set this to 
        /// null to enable automatic gray scaling of the normal image if PaintGrayScale is set to true.
        /// </summary>
        public Image DisabledImage
        {
            get
            {
                return _disabledImage;
            }
            set
            {
                _disabledImage = value;
            }
        }

        [Category("Behavior")]
        [DefaultValue(System.Windows.Forms.PictureBoxSizeMode.Normal)]
        [Description("Gets or Sets how this control handles placement and sizing of the image.")]
        public new System.Windows.Forms.PictureBoxSizeMode SizeMode
        {
            get
            {
                return _pictureBox.SizeMode;
            }
            set
            {
                // OnPaint renders the inner picture box into a bitmap, so the size mode takes
                // effect there.
                _pictureBox.SizeMode = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets what contents this control should display.
        /// </summary>
        [DefaultValue(PictureCheckBoxContentsType.Image)]
        [Description("Controls what type of contents this control displays.")]
        [Category("Appearance")]
        public PictureCheckBoxContentsType ContentsType
        {
            get
            {
                return _contentsType;
            }
            set
            {
                _contentsType = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this control should paint its image or text as gray scale if the control is disabled.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(false)]
        [Description("Indicates whether contents will be grayed out if the control is disabled.")]
        public bool PaintGrayScale
        {
            get
            {
                return _paintGrayScale;
            }
            set
            {
                _paintGrayScale = value;
            }
        }

        /// <summary>
        /// Indicates that this control is radio button - its siblings must
        /// be unchecked if this control's Checked property is set to true. Defaults
        /// to false.
        /// </summary>
        [Category("Behavior")]
        [Description("Indicates whether sibling controls whill be unchecked if this control is checked.")]
        [DefaultValue(false)]
        public bool IsRadioButton
        {
            get
            {
                return _isRadioButton;
            }
            set
            {
                _isRadioButton = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the control. When set, the NameChanged
        /// event is fired. Used by design environments like VS to recognize when
        /// the developer changes the name of the control.
        /// </summary>
        public new string Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                string old = base.Name;
                base.Name = value;
                // The event carries the old name, and it is raised even when the name is set to
                // the same value.
                OnNameChanged(new NameChangedEventArgs(old));
            }
        }

        /// <summary>
        /// Gets or sets an ID for use by this control. Used by designers to quickly
        /// load this control on a form.
        /// </summary>
        public ulong ID
        {
            get
            {
                return _ID;
            }
            set
            {
                _ID = value;
            }
        }

        /// <summary>
        /// Gets or sets whether event have been set up on this control for designers.
        /// </summary>
        public bool EventBound
        {
            get
            {
                return _bEventIsBound;
            }
            set
            {
                _bEventIsBound = value;
            }
        }

        /// <summary>
        /// Resizes the inner control so that it accounts for the frame width of this
        /// control.
        /// </summary>
        /// <param name="ctrl"></param>
        protected void AdjustInnerControlSize(Control ctrl)
        {
            // account for FocusRectGap gap (because the location gets moved over a little bit, we can't decrement FROM the clientsize width 
            // and height to get the same bounds.
            ctrl.Location = new Point(_frameWidth + FocusRectGap, _frameWidth + FocusRectGap);
            // Insets both sides by frame width plus gap. With width 2 and a 40x30 client, the
            // inner control sits at (3,3) with size 34x24. A client smaller than 2*(width+1) gives
            // a negative size.
            ctrl.Size = new Size(this.ClientSize.Width - ((2 * (_frameWidth + FocusRectGap))), this.ClientSize.Height - ((2 * (_frameWidth + FocusRectGap))));
        }

        protected ImageAttributes _mouseHoverAttributes = new ImageAttributes();
        protected ColorMap[] _mouseHoverMap = new ColorMap[] { };

        /// <summary>
        /// Gets or sets a ColorMap object that represents the effect to use when drawing
        /// the control's image or text when the mouse is hovering over it.
        /// </summary>
        public ColorMap[] MouseHoverMap
        {
            get
            {
                return _mouseHoverMap;
            }
            set
            {
                _mouseHoverMap = value;
                _mouseHoverAttributes.ClearColorMatrix();
                _mouseHoverAttributes.ClearRemapTable();
                // A null or empty map leaves the attributes with no remap, so the hover drawing
                // shows the image unchanged.
                if (_mouseHoverMap != null && _mouseHoverMap.Length > 0)
                {
                    _mouseHoverAttributes.SetRemapTable(_mouseHoverMap);
                }
            }
        }

        /// <summary>
        /// Any colour other than Color.Empty makes hover shift the pixel values. Color.Empty
        /// switches to MouseHoverMap.
        /// </summary>
        protected Color _mouseHoverColor = SystemColors.ButtonShadow;
        /// <summary>
        /// Gets or sets the color to use for the mouse hover effect. Setting this to Color.Empty
        /// causes the MouseHoverMap property to take precedence.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "ButtonShadow")]
        [Description("Controls which color to use for the mouse hover effect.")]
        public Color MouseHoverColor
        {
            get
            {
                return _mouseHoverColor;
            }
            set
            {
                _mouseHoverColor = value;
            }
        }

        /// <summary>
        /// Remaps the pixel colors in the picture box and label controls on this control so they
        /// display as this control's MouseHoverColor property value indicates.
        /// </summary>
        /// <param name="bmp"></param>
        protected void ApplyMouseHoverColor(Bitmap bmp)
        {
            // Each channel is shifted by the hover colour minus 222. With ButtonShadow at
            // 160,160,160 every channel drops by 62, so white 255 becomes 193. Alpha is kept.
            int RedAdjust = _mouseHoverColor.R - 222;
            int GreenAdjust = _mouseHoverColor.G - 222;
            int BlueAdjust = _mouseHoverColor.B - 222;

            // Changes the bitmap passed in, pixel by pixel with GetPixel and SetPixel, so the cost
            // grows with the image area on every hovered paint.
            for (int x = 0; x < bmp.Width; x++)
            {
                for (int y = 0; y < bmp.Height; y++)
                {
                    Color c = bmp.GetPixel(x, y);
                    c = Color.FromArgb(c.A, AdjustRGB(c.R, RedAdjust), AdjustRGB(c.G, GreenAdjust), AdjustRGB(c.B, BlueAdjust));
                    bmp.SetPixel(x, y, c);
                }
            }
        }
        /// <summary>
        /// Adds the offset and clamps the result to 0..255. For example 240 + 40 gives 255, and 10
        /// - 62 gives 0.
        /// </summary>
        protected int AdjustRGB(int value, int adjust)
        {
            int i = value + adjust;
            if (i < 0)
            {
                i = 0;
            }
            if (i > 255)
            {
                i = 255;
            }
            return i;
        }
        /// <summary>
        /// Draws _image to pe.Graphics using appropriate settings based on whether this control is enabled
        /// and whether the mouse is over it or not.
        /// </summary>
        /// <param name="pe"></param>
        protected void DrawInternalImage(PaintEventArgs pe, Bitmap bmp, Control ctrl)
        {
            // if we are disabled and we were given an Image, use it to paint the control
            if (!this.Enabled && _disabledImage != null)
            {
                // The disabled image has already been put into bmp by OnPaint, so it is drawn with
                // no greying or hover effect.
                pe.Graphics.DrawImage(bmp, ctrl.Bounds);
                return;
            }
            if (!this.Enabled && _paintGrayScale)
            {
                // Draws at the control's position using the bitmap's own size, not stretched to
                // the bounds like the other branches.
                ControlPaint.DrawImageDisabled(pe.Graphics, bmp, ctrl.Bounds.X, ctrl.Bounds.Y, Color.White);
                return;
            }

            if (_isMouseHoverCurrently)
            {
                // if we are using a mouse hover color, shift the pixels that aren't white
                // toward that color, otherwise just use the color matrix for mouse hovering
                if (_mouseHoverColor == Color.Empty)
                {
                    pe.Graphics.DrawImage(bmp, ctrl.Bounds,
                        0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel, _mouseHoverAttributes);
                }
                else
                {
                    ApplyMouseHoverColor(bmp);
                    pe.Graphics.DrawImage(bmp, ctrl.Bounds);
                }
            }
            else
            {
                pe.Graphics.DrawImage(bmp, ctrl.Bounds);
            }
        }

        // Get the actual color of the BackColor of the composite (enabled, disabled, mousehover)
        protected Color GetCurrentBackgroundColor()
        {
            // Works out the background as seen after the disabled or hover effect by running a
            // single pixel through the same process. This method is not called in this file.
            Color backColor = this.BackColor;
            if (!this.Enabled && _paintGrayScale)
            {
                using (Bitmap bm = new Bitmap(1,1))
                {
                    using (Graphics g = Graphics.FromImage(bm))
                    {
                        bm.SetPixel(0, 0, this.BackColor);
                        ControlPaint.DrawImageDisabled(g, bm, 0,0, this.BackColor);
                        backColor = bm.GetPixel(0, 0);
                    } // using g
                } // using bm
            }
            else if (_isMouseHoverCurrently)
            {
                using (Bitmap bm = new Bitmap(1, 1))
                {
                    using (Graphics g = Graphics.FromImage(bm))
                    {
                        bm.SetPixel(0, 0, this.BackColor);
                        if (_mouseHoverColor == Color.Empty)
                        {
                            g.DrawImage(bm, new Rectangle(0,0,1,1),
                                0, 0, 1, 1, GraphicsUnit.Pixel, _mouseHoverAttributes);
                        }
                        else
                        {
                            ApplyMouseHoverColor(bm);
                        }
                        backColor = bm.GetPixel(0, 0);
                    } 
                } 
            }

            return backColor;
        }
        /// <summary>
        /// Adds code to paint the frame around this control depending on its properties and
        /// state.
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // The base paint runs first, and everything below draws over it.
            base.OnPaint(pe);

            // This must be here because apparently the way that the radio button and checkbox
            // interact with the parent controls leads to a paint event happening after the backcolor
            // is set but before its been able to override the back color with a fully client rectangle filling
            // action.
            using (System.Drawing.SolidBrush WhiteBrush = new System.Drawing.SolidBrush(System.Drawing.Color.White))
            {
                // paint the background
                Rectangle r = this.ClientRectangle;
                // Fills inside the button border: 2 pixels by default, or the flat border size, so
                // the border stays visible.
                int bwidth = 2;
                if (this.FlatStyle == FlatStyle.Flat)
                {
                    bwidth = this.FlatAppearance.BorderSize;
                }
                r.X += bwidth;
                r.Y += bwidth;
                r.Width -= (2 * bwidth);
                r.Height -= (2 * bwidth);

                pe.Graphics.FillRectangle(WhiteBrush, r);
            }

            // draw the frame if checked
            if (Checked && _frameWidth > 0)
            {
                Size clientSize = this.ClientSize;
                // A pen is centred on its path, so the rectangle is inset by half the width plus
                // one. For width 3 that is an offset of 2; odd widths also take a pixel off each
                // side below.
                int penWidthOffset = 1 + (_frameWidth / 2);
                int width = clientSize.Width - (2 * penWidthOffset);
                int height = clientSize.Height - (2 * penWidthOffset);
                if ((_frameWidth / 2) * 2 != _frameWidth)
                {
                    height--;
                    width--;
                }
                pe.Graphics.DrawRectangle(_framePen, penWidthOffset, penWidthOffset, width, height);
            }

            // paint the contents
            if (ContentsType == PictureCheckBoxContentsType.Image)
            {
                // The picture box is never added as a child. It is rendered off-screen to a bitmap
                // and then drawn onto this control.
                using (Bitmap bmp = new Bitmap(_pictureBox.Width, _pictureBox.Height))
                {
                    // Each bitmap is new and disposed after the paint, so the hover pixel shift
                    // never builds up across paints.
                    _pictureBox.BackColor = this.BackColor;
                    if (_disabledImage != null && !this.Enabled)
                    {
                        _pictureBox.Image = _disabledImage;
                    }
                    else
                    {
                        _pictureBox.Image = _image;
                    }
                    _pictureBox.DrawToBitmap(bmp, _pictureBox.ClientRectangle);

                    DrawInternalImage(pe, bmp, _pictureBox);
                }
            }
            else if (ContentsType == PictureCheckBoxContentsType.Text)
            {
                using (Bitmap bmp = new Bitmap(_label.Width, _label.Height))
                {
                    // The label is synced again before every render because TextAlign is only
                    // copied here.
                    _label.ForeColor = this.ForeColor;
                    _label.TextAlign = this.TextAlign;
                    _label.DrawToBitmap(bmp, _label.ClientRectangle);
                    DrawInternalImage(pe, bmp, _label);
                }
            }
            // Drawn last so it sits over the contents and the frame.
            if (this.Focused)
            {
                ControlPaint.DrawFocusRectangle(pe.Graphics, this.ClientRectangle);
            }
        }

        protected override void OnCausesValidationChanged(EventArgs e)
        {
            base.OnCausesValidationChanged(e);   
        }

        /// <summary>
        /// Keeps the state in base.Checked, so callers holding a CheckBox read the same state. The
        /// change event fires only on a real change, but the control always repaints.
        /// </summary>
        public new bool Checked
        {
            get
            {
                return base.Checked;
            }
            set
            {
                _checked = value;
                base.Checked = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Raised by base.Checked on a real change; it then calls the base to raise CheckedChanged.
        /// </summary>
        protected override void OnCheckedChanged(EventArgs e)
        {
            // Unchecking a sibling fires its own OnCheckedChanged, but that sibling is now
            // unchecked, so the loop does not recurse further.
            if (this.IsRadioButton &&
                this.Checked && this.Parent != null )
            {
                foreach (Control ctrl in this.Parent.Controls)
                {
                    PictureRadioCheckBox cb = ctrl as PictureRadioCheckBox;
                    if (cb != null)
                    {
                        if (cb.IsRadioButton && cb.Checked && !cb.Equals(this))
                        {
                            cb.Checked = false;
                        }
                    }
                }
            }
            base.OnCheckedChanged(e);
        }

        void PictureRadioCheckBox_MouseDown(object sender, MouseEventArgs e)
        {
            Checked = IsRadioButton || !Checked;
            // This needs a Parent. A mouse-down on a control with no parent throws here.
            foreach (Control ctrl in this.Parent.Controls)
            {
                PictureRadioCheckBox cb = ctrl as PictureRadioCheckBox;
                if (cb != null)
                {
                    if (IsRadioButton && cb.Checked && !cb.Equals(this))
                    {
                        cb.Checked = false;
                    }
                }
            }
            if (screenLag != DateTime.MinValue)
            {
                DateTime ct = DateTime.Now;
                // Measured from the previous mouse-down on this control. It is also true for a
                // first press made soon after construction.
                if (ct.Subtract(screenLag).TotalMilliseconds <= SystemInformation.DoubleClickTime)
                {
                    Checked = true;
                    if (DoubleClick != null)
                    {
                        Checked = true;
                        DoubleClick(this, new EventArgs());
                    }
                }
            }
            screenLag = DateTime.Now;

        }

        // when the key is pressed, act like the mouse button was pressed on the control for
        // switching focus
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Space only checks the control. Siblings are unchecked only when IsRadioButton is
            // set.
            if (e.KeyChar == ' ')
            {
                Checked = true;
            }
            base.OnKeyPress(e);
        }
        // when the client size changes, resize the inner controls this way the image will fill the box
        /// <summary>
        /// Called when the size of the control is changed, whether programmatically or by the user.
        /// Manipulates the size of the inner controls within this control.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClientSizeChanged(EventArgs e)
        {
            // Inner sizes follow the client size, so the rendered bitmaps always fill the area
            // inside the frame.
            AdjustInnerControlSize(_pictureBox);
            AdjustInnerControlSize(_label);
            base.OnClientSizeChanged(e);
        }

        /// <summary>
        /// Called when the text of the controls is changed. Passes the new text on to the inner
        /// label control.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnTextChanged(EventArgs e)
        {
            _label.Text = this.Text;
            base.OnTextChanged(e);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            _label.Font = this.Font;
            base.OnFontChanged(e);
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            _label.ForeColor = this.ForeColor;
            base.OnForeColorChanged(e);
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            _label.BackColor = this.BackColor;
            base.OnBackColorChanged(e);
        }
        protected virtual void OnNameChanged(NameChangedEventArgs e)
        {
            if (_nameChanged != null)
            {
                _nameChanged(this, e);
            }
        }

        /// <summary>
        /// Set on mouse enter and cleared on leave. No repaint is asked for here, so the hover look
        /// changes on the next paint.
        /// </summary>
        protected bool _isMouseHoverCurrently = false;

        protected override void OnMouseEnter(EventArgs e)
        {
            _isMouseHoverCurrently = true;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _isMouseHoverCurrently = false;
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// -1 means the position has not been set. Only code in this assembly can set it.
        /// </summary>
        protected int _posX = -1;
        public int PosX
        {
            get
            {
                return _posX;
            }
        }

        internal void setPosX( int px )
        {
            _posX = px;
        }

        protected int _posY = -1;
        public int PosY
        {
            get
            {
                return _posY;
            }
        }
        internal void setPosY(int py)
        {
            _posY = py;
        }

        /// <summary>
        /// The inner controls, pen and attributes are owned by this control and freed here. The
        /// images are not disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_framePen != null)
                {
                    _framePen.Dispose();
                }
                if (_label != null)
                {
                    _label.Dispose();
                }
                if (_pictureBox != null)
                {
                    _pictureBox.Dispose();
                }
                if (_mouseHoverAttributes != null)
                {
                    _mouseHoverAttributes.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
