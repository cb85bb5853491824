/*
 * Tests the GraphicalPicker grid of picture check boxes and the check box controls it is built
 * from. Most tests start from a 7 by 3 grid shaped like the chart type picker: a disabled
 * text-only header row 30 high, two rows 50 high, columns 53 wide and 3-pixel white gaps between
 * columns. Expected sizes and bounds are worked out from those numbers. Cells are indexed [column,
 * row], presses and clicks are raised through protected handlers, and drawing is checked by
 * scanning a rendered bitmap for one colour.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using CommonControls;
using Xunit;

namespace Tests
{
	public class CommonControlsTests
	{
		// A 7x3 picker set up as ChartPickerDialog.setupChartPicker does (at 96 dpi).
		static GraphicalPicker ChartPicker()
		{
			// With MultiCheck off the grid behaves as a single radio group.
			var picker = new GraphicalPicker { MultiCheck = false };
			picker.Dimensions = new Point(7, 3);
			// Every cell shows a picture and text; the header row is then switched to text only
			// and disabled.
			picker.SetContentType(PictureCheckBoxContentsType.PictureText);
			for (int a = 0; a < picker.Columns.Count; a++)
			{
				picker.Cells[a, 0].ContentsType = PictureCheckBoxContentsType.TextOnly;
				picker.Cells[a, 0].Enabled = false;
			}
			// Rows are 50 high and columns 53 wide, as the size assertions show; row 0 is then cut
			// to 30.
			picker.SetDefaultHeightAndWidth(50, 53, 0, 0);
			picker.Rows[0].Height = 30;
			picker.SetInterColour(Color.White);
			for (int a = 0; a < picker.Columns.Count; a++)
				picker.SetInterColWidth((ushort)a, 3);
			return picker;
		}

		static void MouseDown(Control control)
		{
			// Calls the protected OnMouseDown with a left press at (5, 5), which is what toggles a
			// cell.
			typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
		}

		[Fact]
		public void ChartPickerGridSizesItselfToItsColumnsRowsAndGaps()
		{
			var picker = ChartPicker();
			Assert.Equal(new Point(7, 3), picker.Dimensions);
			Assert.Equal(6, picker.InterColumns.Count);
			// The width is 7 * 53 + 6 * 3 = 389 and the height is 30 + 50 + 50 = 130; there is one
			// gap between each pair of columns and none after the last.
			Assert.Equal(new Size(7 * 53 + 6 * 3, 30 + 50 + 50), picker.ClientSize);
			// Column 2 starts after two columns and two gaps, at 2 * (53 + 3) = 112, and row 1
			// starts right below the 30-high header.
			Assert.Equal(new Rectangle(2 * 56, 30, 53, 50), picker.Cells[2, 1].Bounds);
			Assert.Equal(PictureCheckBoxContentsType.Image, picker.Cells[6, 2].ContentsType);
			// A 4-pixel gap under the header adds 4 to the height and moves row 1 down to 34.
			picker.InterRows[0].Height = 4;
			Assert.Equal(134, picker.ClientSize.Height);
			Assert.Equal(34, picker.Cells[0, 1].Top);
		}

		[Fact]
		public void OneCellIsCheckedAtATimeByCodeAndByClick()
		{
			var picker = ChartPicker();
			var changed = new List<PictureRadioCheckBox>();
			picker.CellCheckedChanged += (s, e) => changed.Add(e.Cell);
			// Checking a second cell unchecks the first, so the events come as [1, 1] checked, [1,
			// 1] unchecked, then [4, 2] checked.
			picker.Cells[1, 1].Checked = true;
			picker.Cells[4, 2].Checked = true;
			Assert.Equal(new[] { picker.Cells[4, 2] }, picker.CheckedCells);
			// The first cell is also read through the CheckBox base type, not only through the
			// picker's list of checked cells.
			Assert.False(((CheckBox)picker.Cells[1, 1]).Checked);
			Assert.Equal(new[] { picker.Cells[1, 1], picker.Cells[1, 1], picker.Cells[4, 2] }, changed);

			// A press followed by a click, in the order a real mouse gives them, leaves the
			// pressed cell checked.
			MouseDown(picker.Cells[2, 1]);
			ColorPickersTests.ClickControl(picker.Cells[2, 1]);
			Assert.Equal(new[] { picker.Cells[2, 1] }, picker.CheckedCells);
			Assert.True(((CheckBox)picker.Cells[2, 1]).Checked);

			picker.UncheckAll();
			Assert.Empty(picker.CheckedCells);
		}

		[Fact]
		public void CellsOfAMultiCheckPickerToggleByPressAndLeaveTheOthersChecked()
		{
			// MultiCheck keeps its default here, so a press on one cell leaves the others checked.
			var picker = new GraphicalPicker { Dimensions = new Point(3, 2) };
			picker.Cells[0, 0].Checked = true;
			MouseDown(picker.Cells[2, 1]);
			Assert.Equal(new[] { picker.Cells[0, 0], picker.Cells[2, 1] }, picker.CheckedCells);
			// Past the double-click interval, a press unchecks a checked cell.
			typeof(PictureRadioCheckBox).GetField("screenLag", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(picker.Cells[0, 0], DateTime.MinValue);
			MouseDown(picker.Cells[0, 0]);
			Assert.Equal(new[] { picker.Cells[2, 1] }, picker.CheckedCells);
		}

		[Fact]
		public void ColumnsAndRowsAreFoundByNameAfterARefusedRenameAndARemoval()
		{
			var picker = new GraphicalPicker { Dimensions = new Point(3, 3) };
			string[] names = { "a", "b", "c" };
			for (int i = 0; i < 3; i++)
			{
				picker.Columns[i].Name = names[i];
				picker.Rows[i].Name = names[i];
			}
			// A duplicate name throws and keeps the old name, for rows as well as columns.
			Assert.Throws<ArgumentException>(() => picker.Columns[1].Name = "a");
			Assert.Throws<ArgumentException>(() => picker.Rows[1].Name = "a");
			Assert.Equal("b", picker.Columns[1].Name);
			Assert.Same(picker.Rows[1], picker.Rows["b"]);

			GraphicalPickerColumn c = picker.Columns[2];
			GraphicalPickerRow r = picker.Rows[2];
			// After the first column and row are removed, lookup by name still finds the others,
			// and it follows a later rename.
			picker.Columns.RemoveAt(0);
			picker.Rows.RemoveAt(0);
			Assert.Same(c, picker.Columns["c"]);
			Assert.Same(r, picker.Rows["c"]);
			c.Name = "d";
			Assert.Same(c, picker.Columns["d"]);
		}

		[Fact]
		public void CellsAreFoundByTheirCurrentName()
		{
			var picker = ChartPicker();
			picker.Cells[3, 2].Name = "64";
			Assert.Same(picker.Cells[3, 2], picker.Cells["64"]);
			picker.Cells[3, 2].Name = "128";
			Assert.Same(picker.Cells[3, 2], picker.Cells["128"]);
			// Renaming removes the old name from the lookup.
			Assert.Throws<KeyNotFoundException>(() => picker.Cells["64"]);
		}

		[Fact]
		public void ColumnSettingsReachTheirCells()
		{
			var picker = ChartPicker();
			// A column's Enabled is passed to all three of its cells and to no cell of another
			// column.
			picker.Columns[5].Enabled = false;
			Assert.All(new[] { 0, 1, 2 }, row => Assert.False(picker.Cells[5, row].Enabled));
			Assert.True(picker.Cells[4, 1].Enabled);
			picker.Columns[5].Enabled = true;
			Assert.True(picker.Cells[5, 2].Enabled);
			// Label set on a column shows on its cells as Text.
			picker.Columns[5].ContentsType = PictureCheckBoxContentsType.Label;
			Assert.Equal(PictureCheckBoxContentsType.Text, picker.Cells[5, 1].ContentsType);
			// Widening column 5 from 53 to 60 adds 7 to the width: 389 + 7 = 396.
			picker.Columns[5].Width = 60;
			Assert.Equal(7 * 53 + 7 + 6 * 3, picker.ClientSize.Width);
		}

		static bool Shows(Control control, Color color)
		{
			// Renders the control and returns true at the first pixel whose ARGB equals the colour
			// exactly, so blended edge pixels do not count.
			var bitmap = new Bitmap(control.Width, control.Height);
			control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
			for (int x = 0; x < bitmap.Width; x++)
				for (int y = 0; y < bitmap.Height; y++)
					if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
						return true;
			return false;
		}

		[Fact]
		public void PictureCheckBoxesPaintEachContentsTypeAndTheirFrameWhenChecked()
		{
			var image = new Bitmap(20, 20);
			using (var g = Graphics.FromImage(image))
				g.Clear(Color.Red);
			var types = new[] { PictureCheckBoxContentsType.Image, PictureCheckBoxContentsType.PictureText, PictureCheckBoxContentsType.Text, PictureCheckBoxContentsType.Label, PictureCheckBoxContentsType.TextOnly };
			// The loop variable is a plain CheckBox, so ContentsType is set by reflection on
			// whichever box type it holds.
			foreach (CheckBox box in new CheckBox[] { new PictureCheckBox { Image = image }, new PictureRadioCheckBox { Image = image } })
			{
				box.Size = new Size(50, 40);
				box.Text = "Text";
				box.ForeColor = Color.Lime;
				foreach (var type in types)
				{
					box.GetType().GetProperty("ContentsType").SetValue(box, type);
					bool picture = type == PictureCheckBoxContentsType.Image;
					// Only Image shows the red picture without the lime text; every other contents
					// type shows the text and no picture.
					Assert.Equal(picture, Shows(box, Color.Red));
					Assert.Equal(!picture, Shows(box, Color.Lime));
				}
				Assert.False(Shows(box, Color.Blue));
				// Blue appears only once the box is checked, drawn as its frame.
				box.Checked = true;
				Assert.True(Shows(box, Color.Blue));
			}
		}

		[Fact]
		public void ExtendedCheckBoxAndRadioButtonDrawTheirBoxInTheDisabledColours()
		{
			foreach (ButtonBase button in new ButtonBase[] {
				new ExtendedCheckBox { DisabledCheckRectangleColor = Color.Red, DisabledCheckRectangleFillColor = Color.Lime, Size = new Size(60, 20) },
				new ExtendedRadioButton { DisabledCheckRectangleColor = Color.Red, DisabledCheckRectangleFillColor = Color.Lime, Size = new Size(60, 20) } })
			{
				Assert.False(Shows(button, Color.Lime));
				// The lime fill and the red border appear only after the control is disabled.
				button.Enabled = false;
				Assert.True(Shows(button, Color.Lime) && Shows(button, Color.Red));
			}
		}
	}
}
