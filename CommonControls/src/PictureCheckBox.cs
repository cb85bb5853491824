/*
 * Draws a checkbox in button appearance whose face shows either an image or a text label, rendered
 * from an inner PictureBox or Label into a bitmap and painted inside a frame that appears while
 * checked. The inner controls are inset by the frame width plus a one-pixel gap, and they are laid
 * out again whenever the frame width or the client size changes. Painting first fills the
 * background with a color that has gone through the same disabled or mouse-hover change as the
 * contents, then draws the frame, the contents and the focus rectangle. With IsRadioButton set,
 * checking one instance unchecks sibling instances that also have it set, and two presses within
 * the system double-click time check the control and raise DoubleClick.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Drawing.Imaging;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms.Design;
using System.ComponentModel;

namespace CommonControls
{
	[Designer(typeof(PictureCheckBoxDesigner))]
	public class PictureCheckBox : CheckBox
	{
		#region Kernel Function Imports
		[DllImport("user32")]
		public static extern Int32 GetDoubleClickTime();
		#endregion

		#region Own Events
		public event NameChangedEventHandler NameChanged;
		#endregion

		#region Custom Events
		/// <summary>
		/// Raised only by this_MouseDown below, not by the base control's own double-click
		/// handling.
		/// </summary>
		public event EventHandler<EventArgs> DoubleClick;
		#endregion

		#region Event Handlers

		#region Custom Event
		/// <summary>
		/// Time of the previous mouse press; it starts at construction time, so a press within the
		/// double-click interval after the control is created already counts as the second of a
		/// pair.
		/// </summary>
		private DateTime lastClickTime = DateTime.Now;
		/// <summary>
		/// Compares each press with the previous one: with a 500 ms system interval, presses at 0
		/// ms and 300 ms give 300 &lt;= 500, so the control is checked and DoubleClick fires if
		/// anyone listens. The stamp then moves to the second press, so a third press 200 ms later
		/// pairs with it again.
		/// </summary>
		private void this_MouseDown(Object sender, MouseEventArgs e)
		{
			if (lastClickTime != DateTime.MinValue)
			{
				if (DateTime.Now.Subtract(lastClickTime).TotalMilliseconds <= SystemInformation.DoubleClickTime)
				{
					Checked = true;
					if (DoubleClick != null)
					{
						Checked = true;
						DoubleClick(this, new EventArgs());
					}
				}
			}
			lastClickTime = DateTime.Now;
		}
		#endregion
		#endregion

		#region Protected Constants
		/// <summary>
		/// One-pixel gap kept between the frame and the inner contents, used both for layout and
		/// for the frame's offset in OnPaint.
		/// </summary>
		protected const int FocusRectGap = 1;
		#endregion

		#region Public Members
		public PictureCheckBox()
			: base()
		{
			// By Default PictureCheckBox should look like a Button (as it is a Button)
			Appearance = Appearance.Button;

			// The field initializers for _pictureBox, _label and _frameWidth have already run, so
			// the inset can be applied here and CreateFramePen has a width and color to use.
			AdjustInnerControlSize(_pictureBox);
			AdjustInnerControlSize(_label);

			CreateFramePen();

			this.MouseDown += new MouseEventHandler(this_MouseDown);
		}
		#endregion

		#region Frame Width
		protected int _frameWidth = 2;

		[DefaultValue(2)]
		[Category("Appearance")]
		[Description("The thickness in which the frame is drawn if the PictureCheckBox is checked.")]
		public int FrameWidth
		{
			get
			{
				return _frameWidth;
			}

			// Zero is allowed and suppresses the frame in OnPaint; a new width needs a new pen and
			// moves the inner controls, because their inset depends on it.
			set
			{
				if (value < 0)
				{
					throw new System.ArgumentOutOfRangeException("FrameWidth");
				}

				_frameWidth = value;
				CreateFramePen();

				AdjustInnerControlSize(_pictureBox);
				AdjustInnerControlSize(_label);

				Invalidate();
			}
		}
		#endregion

		#region Frame Color
		protected Color _frameColor = Color.Blue;

		[DefaultValue(typeof(Color), "Blue")]
		[Category("Appearance")]
		[Description("The color in which the frame is drawn if the PictureCheckBox is checked.")]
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
				Invalidate();
			}
		}
		#endregion

		#region framePen
		protected Pen _framePen;

		/// <summary>
		/// Disposes the old pen before replacing it, so every change to frame width or color must
		/// go through here to keep _framePen in step with _frameColor and _frameWidth.
		/// </summary>
		protected void CreateFramePen()
		{
			if (_framePen != null)
			{
				_framePen.Dispose();
			}

			_framePen = new Pen(_frameColor, _frameWidth);
		}
		#endregion

		#region Image
		protected PictureBox _pictureBox = new PictureBox();

		/// <summary>
		/// Stored on the inner PictureBox, which OnPaint renders into a bitmap; the picture box
		/// holds both the image and its SizeMode.
		/// </summary>
		public Image Image
		{
			get
			{
				return _pictureBox.Image;
			}

			set
			{
				_pictureBox.Image = value;
				Invalidate();
			}
		}
		#endregion

		#region SizeMode
		[DefaultValue(PictureBoxSizeMode.Normal)]
		[Category("Behavior")]
		[Description("Gets or Sets how this control handles placement and sizing of the image.")]
		public PictureBoxSizeMode SizeMode
		{
			get
			{
				return _pictureBox.SizeMode;
			}

			set
			{
				_pictureBox.SizeMode = value;
				Invalidate();
			}
		}
		#endregion

		#region ContentsType
		/// <summary>
		/// Selects which inner control OnPaint renders; a value other than Image or Label leaves
		/// the face showing only background and frame.
		/// </summary>
		protected PictureCheckBoxContentsType _contentsType = PictureCheckBoxContentsType.Image;

		[Description("Controls what type of contents this control displays.")]
		[DefaultValue(PictureCheckBoxContentsType.Image)]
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
		#endregion

		#region PaintGrayScale
		/// <summary>
		/// Takes effect only while Enabled is false; then both contents and background pass through
		/// ControlPaint.DrawImageDisabled.
		/// </summary>
		protected bool _paintGrayScale = false;

		[Category("Appearance")]
		[Description("Indicates whether contents will be grayed out if the control is disabled.")]
		[DefaultValue(false)]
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
		#endregion

		#region label
		protected Label _label = new Label();
		#endregion

		#region IsRadioButton Property
		protected bool _isRadioButton = false;

		[Description("Indicates whether sibling controls whill be unchecked if this control is checked.")]
		[Category("Behavior")]
		[DefaultValue(false)]
		public bool IsRadioButton
		{
			get
			{
				return this._isRadioButton;
			}

			set
			{
				this._isRadioButton = value;
			}
		}
		#endregion

		#region PosX
		/// <summary>
		/// Defaults to -1 and can be set only from within this assembly.
		/// </summary>
		protected int _posX = -1;

		public int PosX
		{
			get
			{
				return this._posX;
			}

			internal set
			{
				this._posX = value;
			}
		}
		#endregion

		#region PosY
		protected int _posY = -1;

		public int PosY
		{
			get
			{
				return this._posY;
			}

			internal set
			{
				this._posY = value;
			}
		}
		#endregion

		#region Override Name Property
		/// <summary>
		/// Hides the base Name so that every assignment through this type raises NameChanged with
		/// the previous name, even when the new value equals the old one.
		/// </summary>
		public new string Name
		{
			get
			{
				return base.Name;
			}

			set
			{
				string oldName = base.Name;
				base.Name = value;

				OnNameChanged(new NameChangedEventArgs(oldName));
			}
		}
		#endregion

		#region ID
		protected UInt64 _ID;

		public UInt64 ID
		{
			get
			{
				return this._ID;
			}

			set
			{
				this._ID = value;
			}
		}
		#endregion

		#region Event bound
		protected bool _bEventIsBound = false;

		public bool EventBound
		{
			get
			{
				return this._bEventIsBound;
			}

			set
			{
				this._bEventIsBound = value;
			}
		}
		#endregion

		#region Protected Members
		#region AdjustInnerControlsSize
		/// <summary>
		/// Insets the control by frame width plus FocusRectGap on every side: with the default
		/// width 2 and a 100 x 40 client area it sits at (3, 3) with size 94 x 34.
		/// </summary>
		protected void AdjustInnerControlSize(Control ctrl)
		{
			ctrl.Location = new System.Drawing.Point(_frameWidth + FocusRectGap, _frameWidth + FocusRectGap);
			ctrl.Size = new System.Drawing.Size(this.ClientSize.Width - 2 * (_frameWidth + FocusRectGap),
				this.ClientSize.Height - 2 * (_frameWidth + FocusRectGap));
		}
		#endregion
		#endregion

		#region Mouse Hover
		#region Mouse Hover Map
		protected ColorMap[] _mouseHoverMap = new ColorMap[0];

		public ColorMap[] MouseHoverMap
		{
			get
			{
				return _mouseHoverMap;
			}

			// Rebuilds _mouseHoverAttributes from the map, which is used on hover when
			// MouseHoverColor is Color.Empty; a null or empty map leaves the attributes with no
			// remap table.
			set
			{
				_mouseHoverMap = value;

				_mouseHoverAttributes.ClearColorMatrix();
				_mouseHoverAttributes.ClearRemapTable();

				if ((_mouseHoverMap != null) && (_mouseHoverMap.Length > 0))
				{
					_mouseHoverAttributes.SetRemapTable(_mouseHoverMap);
				}
			}
		}

		/// <summary>
		/// Owned by this control and disposed in Dispose; used by DrawImage in both
		/// DrawInternalImage and GetCurrentBackgroundColor.
		/// </summary>
		protected ImageAttributes _mouseHoverAttributes = new ImageAttributes();
		#endregion

		#region Mouse Hover Shading
		/// <summary>
		/// Set to Color.Empty to switch hover rendering from the per-pixel shift in
		/// ApplyMouseHoverColor to the remap table built from MouseHoverMap.
		/// </summary>
		protected Color _mouseHoverColor = SystemColors.ButtonShadow;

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
		#endregion

		#region MouseHoverCurrently
		/// <summary>
		/// Set by OnMouseEnter and cleared by OnMouseLeave; read while painting to choose the hover
		/// rendering.
		/// </summary>
		protected bool _isMouseHoverCurrently = false;
		#endregion

		#region Helper Functions
		/// <summary>
		/// Shifts every pixel of the bitmap in place by the hover color's channels minus 222 and
		/// keeps alpha. With a hover red of 160 the shift is -62, so a red of 200 becomes 138 and a
		/// red of 40 clamps to 0 in AdjustRGB. It walks the bitmap with GetPixel and SetPixel, so
		/// its cost grows with the pixel count.
		/// </summary>
		protected void ApplyMouseHoverColor(Bitmap bmp)
		{
			int adjustRed = _mouseHoverColor.R - 222;
			int adjustGreen = _mouseHoverColor.G - 222;
			int adjustBlue = _mouseHoverColor.B - 222;

			for (int x = 0; x < bmp.Width; x++)
			{
				for (int y = 0; y < bmp.Height; y++)
				{
					Color color = bmp.GetPixel(x, y);

					color = Color.FromArgb(
						color.A,
						AdjustRGB(color.R, adjustRed),
						AdjustRGB(color.G, adjustGreen),
						AdjustRGB(color.B, adjustBlue)
					);

					bmp.SetPixel(x, y, color);
				}
			}
		}

		/// <summary>
		/// Clamps the sum to the 0 to 255 channel range, so Color.FromArgb never receives an
		/// out-of-range value.
		/// </summary>
		protected int AdjustRGB(int Value, int adjust)
		{
			int v = Value + adjust;

			if (v < 0)
			{
				v = 0;
			}

			if (v > 255)
			{
				v = 255;
			}

			return v;
		}
		#endregion
		#endregion

		#region Protected Members
		#region DrawInternalImage
		/// <summary>
		/// Draws into the inner control's bounds in one of three ways: the disabled image when
		/// disabled with PaintGrayScale set, the hover rendering while the mouse is over the
		/// control, or a plain draw. The per-pixel hover branch changes bmp itself before drawing
		/// it, so callers pass a bitmap they own.
		/// </summary>
		protected void DrawInternalImage(PaintEventArgs pe, Bitmap bmp, Control ctrl)
		{
			if (!Enabled && _paintGrayScale)
			{
				ControlPaint.DrawImageDisabled(pe.Graphics, bmp, ctrl.Bounds.X, ctrl.Bounds.Y, Color.Red);
			}
			else
			{
				if (_isMouseHoverCurrently)
				{
					if (_mouseHoverColor == Color.Empty)
					{
						pe.Graphics.DrawImage(
							bmp,
							ctrl.Bounds,
							0, 0,
							bmp.Width, bmp.Height,
							GraphicsUnit.Pixel,
							_mouseHoverAttributes
						);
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
		}
		#endregion

		#region GetCurrentBackgroundColor
		/// <summary>
		/// Pushes BackColor through the same change that DrawInternalImage applies to the contents,
		/// by painting it into a 1 x 1 bitmap and reading the pixel back, so the background fill in
		/// OnPaint matches the processed contents. Outside the disabled and hover cases it returns
		/// BackColor unchanged.
		/// </summary>
		protected Color GetCurrentBackgroundColor()
		{
			Color backColor = BackColor;

			if (!Enabled && _paintGrayScale)
			{
				// not Enabled and PaintGrayScale
				using (Bitmap img = new Bitmap(1, 1))
				{
					using (Graphics g = Graphics.FromImage(img))
					{
						img.SetPixel(0, 0, BackColor);
						ControlPaint.DrawImageDisabled(g, img, 0, 0, BackColor);
						backColor = img.GetPixel(0, 0);
					}
				}
			}
			else
			{
				if (_isMouseHoverCurrently)
				{
					// MouseHover

					using (Bitmap img = new Bitmap(1, 1))
					{
						using (Graphics g = Graphics.FromImage(img))
						{
							img.SetPixel(0, 0, BackColor);

							if (_mouseHoverColor == Color.Empty)
							{

								// Draws the one-pixel bitmap onto itself through the remap
								// attributes, so a BackColor listed in MouseHoverMap is replaced
								// by its mapped color.
								g.DrawImage(
									img,
									new Rectangle(0, 0, 1, 1),
									0, 0,
									1, 1,
									GraphicsUnit.Pixel,
									_mouseHoverAttributes
								);
							}
							else
							{
								ApplyMouseHoverColor(img);

							}

							backColor = img.GetPixel(0, 0);
						}
					}
				}
			}

			return backColor;
		}
		#endregion
		#endregion

		#region Override Methods
		#region OnPaint
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);

			// Draw a rectangle in the current back colour to hide the native checkbox scroll
			using (Brush backgroundFillBrush = new SolidBrush(GetCurrentBackgroundColor()))
			{
				Rectangle rect = this.ClientRectangle;
				// The inset is 2 pixels unless FlatStyle is Flat, where it follows
				// FlatAppearance.BorderSize, so the fill stays inside the border drawn by the base
				// control.
				int flatBorderSize = 2;
				if (FlatStyle == FlatStyle.Flat)
				{
					flatBorderSize = this.FlatAppearance.BorderSize;
				}
				rect.X += flatBorderSize;
				rect.Y += flatBorderSize;
				rect.Width -= 2 * flatBorderSize;
				rect.Height -= 2 * flatBorderSize;
				pe.Graphics.FillRectangle(backgroundFillBrush, rect);
			}

			if (Checked)
			{
				if (_frameWidth > 0)
				{
					Size currSize = this.ClientSize;
					// The pen is centered on the rectangle outline, so the outline sits half a
					// frame width inside the focus gap. With width 3 the offset is 1 + 1 = 2, and
					// the rectangle is the client width minus 4, then one less because the width
					// is odd.
					int pixOffsetForFrame = FocusRectGap + _frameWidth / 2;

					int width = currSize.Width - 2 * pixOffsetForFrame;
					int height = currSize.Height - 2 * pixOffsetForFrame;

					if ((_frameWidth / 2) * 2 != _frameWidth)
					{
						// odd number
						height -= 1;
						width -= 1;

					}

					pe.Graphics.DrawRectangle(_framePen, pixOffsetForFrame, pixOffsetForFrame, width, height);
				}
			}

			if (ContentsType == PictureCheckBoxContentsType.Image)
			{
				using (Bitmap bmp = new Bitmap(_pictureBox.Width, _pictureBox.Height))
				{
					// The picture box's background is set to BackColor before rendering, so the
					// parts of the bitmap the image does not cover match the control.
					_pictureBox.BackColor = BackColor;
					_pictureBox.DrawToBitmap(bmp, _pictureBox.ClientRectangle);
					DrawInternalImage(pe, bmp, _pictureBox);
				}
			}
			else if (ContentsType == PictureCheckBoxContentsType.Label)
			{
				using (Bitmap bmp = new Bitmap(_label.Width, _label.Height))
				{
					// TextAlign is copied on each paint because the change handlers mirror only
					// text, font and colors into the label.
					_label.TextAlign = this.TextAlign;
					_label.DrawToBitmap(bmp, _label.ClientRectangle);
					DrawInternalImage(pe, bmp, _label);
				}
			}

			// Draw focus rectangle
			if (this.Focused)
			{
				ControlPaint.DrawFocusRectangle(pe.Graphics, this.ClientRectangle);
			}
		}
		#endregion

		#region OnCausesValidationChanged
		protected override void OnCausesValidationChanged(EventArgs e)
		{
			base.OnCausesValidationChanged(e);
		}
		#endregion

		#region OnCheckedChanged
		/// <summary>
		/// Unchecks only sibling PictureCheckBox instances in the same parent that also have
		/// IsRadioButton set; each uncheck re-enters OnCheckedChanged on that sibling with Checked
		/// false, so it does not cascade. The base call comes last, so CheckedChanged handlers see
		/// the siblings already cleared.
		/// </summary>
		protected override void OnCheckedChanged(EventArgs e)
		{
			//
			// PictureCheckBox that behaves like a PictureRadioButton
			//

			if (_isRadioButton)
			{
				if (Checked)
				{
					if (Parent != null)
					{
						foreach (Control ctrl in Parent.Controls)
						{
							PictureCheckBox cb = ctrl as PictureCheckBox;

							if ((cb != null) && (cb != this))
							{
								if (cb._isRadioButton && cb.Checked)
								{
									cb.Checked = false;
								}
							}
						}
					}
				}
			}

			base.OnCheckedChanged(e);
		}
		#endregion

		#region OnNameChanged
		protected virtual void OnNameChanged(NameChangedEventArgs e)
		{
			if (NameChanged != null)
			{
				NameChanged(this, e);
			}
		}
		#endregion

		#region OnClientSizeChanged
		/// <summary>
		/// Keeps both inner controls inset to the new client area before the base raises its
		/// events.
		/// </summary>
		protected override void OnClientSizeChanged(EventArgs e)
		{
			AdjustInnerControlSize(_pictureBox);
			AdjustInnerControlSize(_label);
			base.OnClientSizeChanged(e);
		}
		#endregion

		#region OnTextChanged
		/// <summary>
		/// OnPaint renders _label through DrawToBitmap, so this handler and the three after it copy
		/// the control's text, font and colors into it.
		/// </summary>
		protected override void OnTextChanged(EventArgs e)
		{
			_label.Text = Text;
			base.OnTextChanged(e);
		}
		#endregion

		#region OnFontChanged
		protected override void OnFontChanged(EventArgs e)
		{
			_label.Font = Font;
			base.OnFontChanged(e);
		}
		#endregion

		#region OnForeColorChanged
		protected override void OnForeColorChanged(EventArgs e)
		{
			_label.ForeColor = ForeColor;
			base.OnForeColorChanged(e);
		}
		#endregion

		#region OnBackColorChanged
		protected override void OnBackColorChanged(EventArgs e)
		{
			_label.BackColor = BackColor;
			base.OnBackColorChanged(e);
		}
		#endregion

		#region OnMouseEnter
		protected override void OnMouseEnter(EventArgs e)
		{
			_isMouseHoverCurrently = true;
			base.OnMouseEnter(e);
		}
		#endregion

		#region OnMouseLeave
		protected override void OnMouseLeave(EventArgs e)
		{
			_isMouseHoverCurrently = false;
			base.OnMouseLeave(e);
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Releases the pen, both inner controls and the hover attributes that this control creates
		/// itself.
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
		#endregion
		#endregion
	}
}
