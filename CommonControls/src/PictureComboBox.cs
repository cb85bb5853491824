/*
 * Provides an owner-drawn, drop-down-list combo box whose items may be PictureComboBoxItem objects
 * carrying an image, a display size and a size mode. For each item, OnDrawItem draws the
 * background, then the image sized through a reusable PictureBox at ImageGapLeft from the item's
 * left edge, then the item's ToString text at TextGapLeft, then the focus rectangle. Other objects
 * can be items too; they get text but no image.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace CommonControls
{
	public class PictureComboBox : ComboBox
	{
		#region Protected Members
		protected int _imageGapLeft = 0;

		protected int _textGapLeft = 50;

		protected bool _displayTextClosed = true;

		protected bool _textVerticallyCentered = true;

		/// <summary>
		/// Reused for every item: it is resized and given a copy of the item's image, rendered to a
		/// bitmap and emptied again, and it is disposed with the combo box.
		/// </summary>
		protected PictureBox _pb = new PictureBox();
		#endregion

		#region Public Members
		#region PictureComboBox
		public PictureComboBox()
		{
			// Owner-draw fixed makes OnDrawItem responsible for every item's appearance at a fixed
			// height; DropDownList prevents text editing, so the closed box is drawn as an item
			// too.
			DrawMode = DrawMode.OwnerDrawFixed;
			DropDownStyle = ComboBoxStyle.DropDownList;
		}
		#endregion

		#region ImageGapLeft
		[DefaultValue(0)]
		[Description("The gap between Image and left border of the PictureComboBoxItem.")]
		[Category("Appearance")]
		public int ImageGapLeft
		{
			get
			{
				return _imageGapLeft;
			}

			set
			{
				_imageGapLeft = value;
			}
		}
		#endregion

		#region TextGapLeft
		[DefaultValue(50)]
		[Category("Appearance")]
		[Description("The gap between Text and left border of the PictureComboBoxItem.")]
		public int TextGapLeft
		{
			get
			{
				return _textGapLeft;
			}

			set
			{
				_textGapLeft = value;
			}
		}
		#endregion

		#region Do not Draw Text if the ComboBox is closed
		[Description("Indicates whether to display text when the ComboBox is closed")]
		[Category("Appearance")]
		[DefaultValue(true)]
		public bool DisplayTextClosed
		{
			get
			{
				return _displayTextClosed;
			}

			set
			{
				_displayTextClosed = value;
			}
		}
		#endregion

		#region TextVerticallyCentered
		[Description("Indicates whether text is displayed vertically centered.")]
		[Category("Appearance")]
		[DefaultValue(true)]
		public bool TextVerticallyCentered
		{
			get
			{
				return _textVerticallyCentered;
			}

			set
			{
				_textVerticallyCentered = value;
			}
		}
		#endregion
		#endregion

		#region Protected Members
		#region OnDraw
		/// <summary>
		/// Copies the item's image into a new Bitmap, so the picture box can dispose it afterwards
		/// without touching the item's Image. The picture box applies SizeMode at ImageDisplaySize,
		/// and its rendering is drawn unscaled at the item's top edge.
		/// </summary>
		protected void OnDraw_DrawImage(DrawItemEventArgs e)
		{
			if (Items[e.Index] is PictureComboBoxItem)
			{
				PictureComboBoxItem currentBoxItem = (PictureComboBoxItem)Items[e.Index];

				if (currentBoxItem.Image != null)
				{
					_pb.Size = currentBoxItem.ImageDisplaySize;
					_pb.SizeMode = currentBoxItem.SizeMode;
					_pb.BackColor = e.BackColor;
					_pb.Image = new Bitmap(currentBoxItem.Image);

					using (Bitmap bmp = new Bitmap(_pb.Width, _pb.Height))
					{
						_pb.DrawToBitmap(bmp, _pb.Bounds);
						e.Graphics.DrawImage(bmp, e.Bounds.Left + _imageGapLeft, e.Bounds.Top);
					}
					_pb.Image.Dispose();
					_pb.Image = null;
				}
			}
		}

		protected void OnDraw_DrawText(DrawItemEventArgs e)
		{
			// Text is always drawn when DisplayTextClosed is set; otherwise only rows in the open
			// list get text, since the closed box is drawn with the ComboBoxEdit state.
			if (_displayTextClosed || (DroppedDown && ((e.State & DrawItemState.ComboBoxEdit) == 0)))
			{

				string textItem = Items[e.Index].ToString();

				PointF point;

				point = new PointF(e.Bounds.Left + _textGapLeft, e.Bounds.Top);

				if (_textVerticallyCentered)
				{
					SizeF sizeText = e.Graphics.MeasureString(textItem, e.Font, e.Bounds.Size);
					// Centers the measured text in the row: a 20-pixel row with 14-pixel text
					// moves it down by 3.
					point.Y += (e.Bounds.Height - sizeText.Height) / 2;
				}

				Brush brushForeGround = new SolidBrush(e.ForeColor);

				try
				{
					e.Graphics.DrawString(
					textItem,
					e.Font,
					brushForeGround,
					point
				);
				}
				finally
				{
					if(brushForeGround != null)
						brushForeGround.Dispose();
				}
			}
		}
		#endregion
		#endregion

		#region Override Methods
		#region OnDrawItem
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			base.OnDrawItem(e);

			// Draw Background
			e.DrawBackground();

			// Index is -1 when there is no item to draw, such as an empty selection; the
			// background and the focus rectangle are still drawn.
			if (e.Index >= 0)
			{
				// Draw Image
				OnDraw_DrawImage(e);

				// Draw Text
				OnDraw_DrawText(e);
			}

			// HandleFocusRectangle
			e.DrawFocusRectangle();

		}
		#endregion

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing && _pb != null)
			{
				_pb.Dispose();
			}

			base.Dispose(disposing);
		}
		#endregion
		#endregion
	}

	#region PictureComboBoxItem
	/// <summary>
	/// Item type for PictureComboBox; ToString returns Text, which is what the combo box draws, and
	/// Dispose releases the item's Image.
	/// </summary>
	public class PictureComboBoxItem : IDisposable
	{
		#region Public Members
		public object Tag;

		#region Image
		protected Image _image;

		[Description("The image to show for this item.")]
		[Category("Appearance")]
		[DefaultValue(null)]
		public Image Image
		{
			get
			{
				return _image;
			}

			set
			{
				_image = value;
			}
		}
		#endregion

		#region ImageDisplaySize
		protected Size _imageDisplaySize = new Size(32, 32);

		[DefaultValue(typeof(Size), "32,32")]
		[Category("Appearance")]
		[Description("The size to display the image in.")]
		public Size ImageDisplaySize
		{
			get
			{
				return _imageDisplaySize;
			}

			set
			{
				_imageDisplaySize = value;
			}
		}
		#endregion

		#region SizeMode
		[Category("Appearance")]
		[Description("Controls how images are drawn.")]
		[DefaultValue(PictureBoxSizeMode.Normal)]
		protected PictureBoxSizeMode _sizeMode;

		public PictureBoxSizeMode SizeMode
		{
			get
			{
				return _sizeMode;
			}

			set
			{
				_sizeMode = value;
			}
		}
		#endregion

		#region Text
		protected string _text = string.Empty;

		[Description("The text to show for this item.")]
		[DefaultValue("")]
		[Category("Appearance")]
		public string Text
		{
			get
			{
				return _text;
			}

			set
			{
				_text = value;
			}
		}
		#endregion
		#endregion

		#region Public Methods
		public PictureComboBoxItem()
			: base()
		{
		}

		public PictureComboBoxItem(Image image, string text)
		{
			this._image = image;
			this._text = text;
		}

		public override string ToString()
		{
			return _text;
		}
		#endregion

		#region IDisposable Members
		public void Dispose()
		{
			if (_image != null)
			{
				_image.Dispose();
			}
		}
		#endregion
	}
	#endregion
}
