/*
 * Tests the picture combo box, the picture radio buttons, the transparent picture box and the
 * colour picker combo box by what they draw and which events they raise. Solid square bitmaps
 * serve as pictures, so reading one pixel tells whether the picture was drawn. Combo items are
 * painted by invoking the protected OnDrawItem into a bitmap, as the combo paints its edit area.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChartTamer;
using ColorPickers;
using CommonControls;
using Xunit;

namespace Tests
{
	// The controls of examples/ControlsExample, used as the example places them.
	public class ControlsTests
	{
		static Bitmap Filled(Color color, int size)
		{
			var bmp = new Bitmap(size, size);
			using (var g = Graphics.FromImage(bmp))
				g.Clear(color);
			return bmp;
		}

		// Draws the item at index as the combo box paints its box area; returns the pixel at (x, y).
		static Color DrawItem(ComboBox combo, int index, int x, int y)
		{
			using (var bmp = new Bitmap(combo.Width, 20))
			using (var g = Graphics.FromImage(bmp))
			{
				// Draws with the ComboBoxEdit state, meaning the item shown in the closed box,
				// into a 20-pixel-high strip as wide as the combo.
				combo.GetType().GetMethod("OnDrawItem", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(combo,
					new object[] { new DrawItemEventArgs(g, combo.Font, new Rectangle(0, 0, combo.Width, 20), index, DrawItemState.ComboBoxEdit) });
				return bmp.GetPixel(x, y);
			}
		}

		[Fact]
		public void PictureComboBoxSelectsAnItemAndDrawsItsPicture()
		{
			// A 24-pixel text gap leaves room for the 16 by 16 picture at the left, and (8, 8)
			// falls in its middle.
			var combo = new PictureComboBox { TextGapLeft = 24 };
			foreach (var color in new[] { Color.Red, Color.Blue })
				combo.Items.Add(new PictureComboBoxItem(Filled(color, 16), color.Name) { ImageDisplaySize = new Size(16, 16) });
			combo.SelectedIndex = 1;
			Assert.Equal("Blue", combo.SelectedItem.ToString());
			Assert.Equal(Color.Blue.ToArgb(), DrawItem(combo, combo.SelectedIndex, 8, 8).ToArgb());
		}

		[Fact]
		public void PictureRadioButtonsCheckOneAtATimeAndFrameTheCheckedOne()
		{
			var form = new Form();
			var buttons = Enumerable.Range(0, 3).Select(i => new PictureRadioButton { Size = new Size(50, 50), Image = Filled(Color.SteelBlue, 36) }).ToArray();
			// All three buttons share the form as parent, which is what makes checking one uncheck
			// the others.
			form.Controls.AddRange(buttons);
			buttons[0].Checked = true;
			ColorPickersTests.ClickControl(buttons[2]);
			Assert.Equal(new[] { false, false, true }, buttons.Select(b => b.Checked));
			using (var bmp = new Bitmap(50, 50))
			{
				buttons[2].DrawToBitmap(bmp, new Rectangle(0, 0, 50, 50));
				// (5, 25) lies on the left edge outside the 36-pixel picture, where only the
				// checked button draws its blue frame.
				Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(5, 25).ToArgb());
				buttons[0].DrawToBitmap(bmp, new Rectangle(0, 0, 50, 50));
				Assert.NotEqual(Color.Blue.ToArgb(), bmp.GetPixel(5, 25).ToArgb());
				// A button too small for the picture inset still paints its frame.
				buttons[2].Size = new Size(14, 14);
				buttons[2].DrawToBitmap(bmp, new Rectangle(0, 0, 14, 14));
				// At 14 by 14 the picture no longer fits, but the blue frame is still drawn at the
				// edge.
				Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(5, 7).ToArgb());
			}
		}

		[Fact]
		public void TransparentPictureBoxShowsACopyWithItsColorMadeTransparent()
		{
			var image = Filled(Color.Magenta, 8);
			// The box shows a copy with magenta made transparent, so the shown image has alpha 0
			// while the bitmap passed in stays magenta.
			var box = new TransparentPictureBox { TransparentColor = Color.Magenta, Image = image };
			box.Image = image;
			Assert.Equal(0, ((Bitmap)box.Image).GetPixel(1, 1).A);
			Assert.Equal(Color.Magenta.ToArgb(), image.GetPixel(1, 1).ToArgb());
			// Null is accepted and clears the image.
			box.Image = null;
			Assert.Null(box.Image);
		}

		[Fact]
		public void ComboBoxColorPickerTakesThePickedColorAndRaisesItsEvents()
		{
			var picker = new ComboBoxColorPicker();
			int changed = 0, clicked = 0;
			picker.SelectedColorChanged += (s, e) => changed++;
			picker.ColorClick += (s, e) => clicked++;
			// The first opaque swatch with a positive colour index, found by walking the picker's
			// nested controls.
			SelectableColor swatch = Swatches(picker.ColorPicker).First(c => c.ColorIndex > 0 && c.Color.A == 255);

			ColorPickersTests.ClickControl(swatch);
			Assert.Equal(swatch.Color, picker.SelectedColor);
			// A swatch click raises SelectedColorChanged and ColorClick once each, and the closed
			// box then draws the picked colour.
			Assert.Equal((1, 1), (changed, clicked));
			Assert.Equal(swatch.Color.ToArgb(), DrawItem(picker, 0, 6, 6).ToArgb());

			// A modification raises SelectedColorChanged but not ColorClick.
			picker.ColorPicker.OnColorModified(picker.ColorPicker, new ColorPickerEventArgs());
			Assert.Equal((2, 1), (changed, clicked));
		}

		static System.Collections.Generic.IEnumerable<SelectableColor> Swatches(Control control)
		{
			// Searches depth first: a SelectableColor is returned itself, and any other control is
			// searched through its children.
			return control.Controls.Cast<Control>().SelectMany(c => c is SelectableColor s ? new[] { s } : Swatches(c));
		}
	}
}
