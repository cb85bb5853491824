/*
 * Draws a radio button in button appearance that paints an image from an inner PictureBox over the
 * base rendering and outlines itself with a frame while checked. The picture box is inset by the
 * frame width plus a five-pixel gap and is laid out again when the frame width or the client size
 * changes; changes to frame color or width rebuild the pen. A designer class in the same file
 * resets Checked and Name on newly placed instances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.ComponentModel.Design;

namespace CommonControls
{
	[Designer(typeof(PictureRadioButtonDesigner))]
	public class PictureRadioButton : RadioButton
	{
		#region Protected Constants
		/// <summary>
		/// Gap kept between the frame and the picture; it sets the layout inset and, less one
		/// pixel, the frame offset in OnPaint.
		/// </summary>
		protected const int BorderGap = 5;
		#endregion

		#region Public Members
		public PictureRadioButton()
			: base()
		{
			// By Default PictureRadioButton should look like a Button (as it is a Button)
			Appearance = Appearance.Button;

			AdjustPictureBoxSize();

			CreateFramePen();
		}
		#endregion

		#region Frame Width
		protected int _frameWidth = 2;

		[DefaultValue(2)]
		[Category("Appearance")]
		[Description("The thickness in which the frame is drawn if the PictureRadioButton is checked.")]
		public int FrameWidth
		{
			get
			{
				return _frameWidth;
			}
			// Zero is allowed and hides the frame; a new width rebuilds the pen and moves the
			// picture box, whose inset depends on it.
			set
			{
				if (value < 0)
				{
					throw new System.ArgumentOutOfRangeException("FrameWidth");
				}

				_frameWidth = value;
				CreateFramePen();

				AdjustPictureBoxSize();

				Invalidate();
			}
		}
		#endregion

		#region Frame Color
		protected Color _frameColor = Color.Blue;

		[DefaultValue(typeof(Color), "Blue")]
		[Category("Appearance")]
		[Description("The color in which the frame is drawn if the PictureRadioButton is checked.")]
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
		/// Disposes the previous pen before replacing it, so the pen always matches the current
		/// color and width.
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
		/// Held by the inner picture box, which OnPaint renders into a bitmap together with its
		/// SizeMode.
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

		#region Protected Members
		#region AdjustPictureBoxSize
		/// <summary>
		/// Lays out the picture box again after the base has handled the size change.
		/// </summary>
		protected override void OnClientSizeChanged(EventArgs e)
		{
			base.OnClientSizeChanged(e);

			AdjustPictureBoxSize();
		}

		/// <summary>
		/// With the default frame width 2, the picture sits at (7, 7) and is 14 pixels narrower and
		/// shorter than the client area; small client areas leave no room, which OnPaint checks
		/// before drawing.
		/// </summary>
		protected void AdjustPictureBoxSize()
		{
			_pictureBox.Location = new System.Drawing.Point(_frameWidth + BorderGap, _frameWidth + BorderGap);

			_pictureBox.Size = new System.Drawing.Size(
				ClientSize.Width - 2 * (_frameWidth + BorderGap),
				ClientSize.Height - 2 * (_frameWidth + BorderGap)
			);
		}
		#endregion
		#endregion

		#region Override Methods
		#region OnPaint
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);

			if (Checked)
			{
				// draw frame
				if (_frameWidth > 0)
				{
					Size currSize = this.ClientSize;
					// With width 3 the offset is 5 + 1 - 1 = 5, and the rectangle is the client
					// width minus 10, then one less because the width is odd.
					int pixOffsetForFrame = (BorderGap + (_frameWidth) / 2) - 1;
					int width = currSize.Width - 2 * pixOffsetForFrame;
					int height = currSize.Height - 2 * pixOffsetForFrame;

					if ((_frameWidth / 2) * 2 != _frameWidth)
					{
						// odd number
						height--;
						width--;
					}

					pe.Graphics.DrawRectangle(_framePen, pixOffsetForFrame, pixOffsetForFrame, width, height);
				}
			}

			// The picture is painted over whatever base drew in every layout except
			// TextBeforeImage, and only while the inset leaves it any room.
			if (TextImageRelation != TextImageRelation.TextBeforeImage && _pictureBox.Width > 0 && _pictureBox.Height > 0)
			{
				using (Bitmap bmp = new Bitmap(_pictureBox.Width, _pictureBox.Height))
				{
					_pictureBox.DrawToBitmap(bmp, _pictureBox.ClientRectangle);
					pe.Graphics.DrawImage(bmp, _pictureBox.Bounds);
				}
			}
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Releases the pen and the picture box created by this control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_framePen != null)
				{
					_framePen.Dispose();
				}

				if (_pictureBox != null)
				{
					_pictureBox.Dispose();
				}
			}

			base.Dispose(disposing);
		}
		#endregion
		#endregion
	}

	#region PictureRadioButtonDesigner
	public class PictureRadioButtonDesigner : ControlDesigner
	{
		#region Public Memebers
		#region Protected Members
		#region InitializeNewComponent
		/// <summary>
		/// On a newly placed instance, sets Name to an empty string along with Checked to false,
		/// each only if the property exists with the expected type.
		/// </summary>
		public override void InitializeNewComponent(IDictionary defaultValues)
		{
			base.InitializeNewComponent(defaultValues);

			// Set "Checked" to "false" by default
			PropertyDescriptor propertyDescriptor =
				TypeDescriptor.GetProperties(Component)["Checked"];

			if ((propertyDescriptor != null) &&
				(propertyDescriptor.PropertyType == typeof(Boolean))
				)
			{
				propertyDescriptor.SetValue(Component, false);
			}

			propertyDescriptor =
				TypeDescriptor.GetProperties(Component)["Name"];

			if ((propertyDescriptor != null) &&
				(propertyDescriptor.PropertyType == typeof(string))
				)
			{
				propertyDescriptor.SetValue(Component, string.Empty);
			}

		}
		#endregion
		#endregion
		#endregion
	}
	#endregion
}
