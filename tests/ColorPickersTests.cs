/*
 * Tests the swatch controls on their own: the ColorPicker grid, the ColorPickerList that stacks
 * grids, and the drawing styles of SelectableColor. A helper fills each grid by numbering the
 * swatches row by row from a first index, so every expected index follows from that rule. Clicks
 * are raised by calling the protected OnClick with mouse arguments, and the other test classes
 * reuse this helper for their own swatches and buttons.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ColorPickers;
using Xunit;

namespace Tests
{
	public class ColorPickersTests
	{
		// A swatch click as WinForms raises it: Click with the mouse's MouseEventArgs.
		internal static void ClickControl(Control control)
		{
			// Calls the protected OnClick directly, so no window or message loop is needed; the
			// MouseEventArgs let handlers read which button was used.
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0) });
		}

		static ColorPicker Picker(int rows, int columns, int firstIndex)
		{
			var picker = new ColorPicker { Rows = rows, Columns = columns };
			for (int r = 0; r < rows; r++)
				for (int c = 0; c < columns; c++)
					picker.SetColor(r, c, Color.FromArgb(10 * r, 10 * c, 200), firstIndex + r * columns + c);
			return picker;
		}

		[Fact]
		public void ColorPickerGridSelectsOneSwatchAndRaisesColorClickWithItsIndex()
		{
			var picker = Picker(3, 4, 100);
			Assert.Equal(3, picker.ColorControls.Count);
			Assert.All(picker.ColorControls, row => Assert.Equal(4, row.Count));
			Assert.Equal(106, picker.GetColorIndex(1, 2));
			Assert.Equal(Color.FromArgb(10, 20, 200), picker.GetColor(1, 2));

			picker.SetSelectedColor(1, 2);
			Assert.Equal(106, picker.SelectedColorIndex);
			// 111 is row 2, column 3 (100 + 8 + 3); selecting it clears the earlier selection.
			Assert.True(picker.SetSelectedColor(111));
			Assert.False(picker.GetColorControl(1, 2).Selected);
			// An index that no swatch has returns false and keeps the current selection.
			Assert.False(picker.SetSelectedColor(999));
			Assert.Equal(111, picker.SelectedColorIndex);

			ColorPickerEventArgs clicked = null;
			picker.ColorClick += (s, e) => clicked = e;
			// Clicking (0, 3) reports 100 + 3 and moves the selection there.
			ClickControl(picker.GetColorControl(0, 3));
			Assert.Equal(103, clicked.ColorIndex);
			Assert.Equal(MouseButtons.Left, clicked.Button);
			Assert.Equal(103, picker.SelectedColorIndex);
			Assert.False(picker.GetColorControl(2, 3).Selected);
		}

		[Fact]
		public void ColorPickerListKeepsOneSelectionAcrossPickers()
		{
			var list = new ColorPickerList();
			// Four swatches numbered 0 to 3, then eight numbered 10 to 17; the second grid is laid
			// out below the first.
			list.AddColorPicker(Picker(1, 4, 0));
			list.AddColorPicker(Picker(2, 4, 10));
			Assert.True(list.ColorPickers[1].Top >= list.ColorPickers[0].Bottom);

			// 15 lies in the second grid at row 1, column 1 (10 + 4 + 1).
			list.SetSelectedColor(15);
			Assert.Equal(15, list.SelectedColorIndex);
			ColorPickerEventArgs clicked = null;
			list.ColorClick += (s, e) => clicked = e;
			ClickControl(list.ColorPickers[0].GetColorControl(0, 2));
			Assert.Equal(2, clicked.ColorIndex);
			Assert.Equal(2, list.SelectedColorIndex);
			// A click in the first grid clears the selection in the second, so one selection spans
			// the whole list.
			Assert.Equal(Color.Empty, list.ColorPickers[1].SelectedColor);

			// Picker 1, row 0, column 3 gives 10 + 3 = 13.
			list.SetSelectedColor(1, 0, 3);
			Assert.Equal(13, list.SelectedColorIndex);
			list.DeselectAllColors();
			Assert.Equal(Color.Empty, list.SelectedColor);
		}

		static Bitmap Draw(DrawStyle style, bool selected)
		{
			var swatch = new SelectableColor { DrawStyle = style, Color = Color.Blue, Size = new Size(20, 20), Selected = selected };
			var bitmap = new Bitmap(20, 20);
			swatch.DrawToBitmap(bitmap, new Rectangle(0, 0, 20, 20));
			return bitmap;
		}

		[Fact]
		public void SelectableColorDrawsEachStyleIncludingTheAliases()
		{
			int blue = Color.Blue.ToArgb();
			// Each style is drawn unselected and selected; the checks against Rectangle and
			// Ellipse hold for whichever of these styles share those values.
			foreach (var style in new[] { DrawStyle.sdRoundRect, DrawStyle.sdCircle, DrawStyle.EllipseWithRectagleSelection })
			{
				Bitmap plain = Draw(style, false), selected = Draw(style, true);
				Assert.Equal(blue, plain.GetPixel(10, 10).ToArgb());
				// Only a rectangle paints the corner area at (2, 2); the other shapes leave it
				// unpainted.
				Assert.Equal(style == DrawStyle.Rectangle, plain.GetPixel(2, 2).ToArgb() == blue);
				// a selected rectangle is framed in SelectionColor (black) around a white inner ring
				Assert.Equal(style != DrawStyle.Ellipse, selected.GetPixel(0, 0).ToArgb() == Color.Black.ToArgb());
				// Selection adds only a frame, so the centre keeps the swatch colour.
				Assert.Equal(blue, selected.GetPixel(10, 10).ToArgb());
			}
		}

		[Fact]
		public void SelectableColorImageTakesItsColorWhereTheImageHasTheOverrideColor()
		{
			// The chart object swatches: a picture whose gray parts show the swatch's colour.
			var image = new Bitmap(10, 10);
			using (var g = Graphics.FromImage(image))
				g.Clear(Color.Gray);
			var swatch = new SelectableColor { DrawStyle = DrawStyle.Image, Image = image, Color = Color.Blue, Size = new Size(20, 20) };
			var bitmap = new Bitmap(20, 20);
			swatch.DrawToBitmap(bitmap, new Rectangle(0, 0, 20, 20));
			// (5, 5) falls in the gray image, so it shows the swatch colour in place of the gray.
			Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(5, 5).ToArgb());
		}
	}
}
