/*
 * Tests drive the add-in's borders dialog against an Excel application object, reaching private
 * AddinModule methods and dialog controls by reflection. Fill repeats the module's own filling
 * steps: it stores a new dialog in the module's formatBordersDialog field, then lets
 * InitBorderStyles judge whether each inner direction is uniform and InitBorderStyle write every
 * part. The public getters then read each part's set type, line style, weight and colour index
 * back through State. The tests cover running the FormatBorders macro on OK, the uniformity rule,
 * single-row and single-column selections, and how line, colour and part clicks reach the preview.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChartTamer;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;
using Part = ChartTamer.FormatBordersDialog.BorderPart;

namespace Tests
{
    public class FormatBordersTests
    {
        /// <summary>
        /// Non-public instance members only, so the helpers below find neither public nor static
        /// members, nor private members declared on a base class.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Looks the method up on the runtime type; an overloaded name throws
        /// AmbiguousMatchException, and a missing one fails on the null result.
        /// </summary>
        private static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, Private).Invoke(owner, args);
        }

        /// <summary>
        /// The cast throws InvalidCastException when T does not match the field's type.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Private).GetValue(owner);
        }

        /// <summary>
        /// Sets style, weight and colour index on one border of the range, overwriting all three
        /// each time.
        /// </summary>
        private static void Edge(Excel.Range range, Excel.XlBordersIndex index, Excel.XlLineStyle style, Excel.XlBorderWeight weight, int colorIndex)
        {
            range.Borders[index].LineStyle = (int)style;
            range.Borders[index].Weight = (int)weight;
            range.Borders[index].ColorIndex = colorIndex;
        }

        /// <summary>
        /// The selection at B2: a thick top in colour 3, every cell's bottom dashed, medium, colour 7
        /// (so the inner horizontal edges are uniform), and one inner vertical edge among none.
        /// </summary>
        private static Excel.Range Select(Excel.Application excel, int rows, int columns)
        {
            // For a 3x3 call this covers B2:D4.
            Excel.Range selection = new Excel.Range(excel, 2, 2, rows, columns);
            excel.Selection = selection;
            // Each cell's bottom is set, so for 3 rows the bottoms of rows 1 and 2 are the two
            // inner horizontal edges, all dashed, medium, colour 7; row 3's bottom is the outer
            // bottom.
            foreach (Excel.Range cell in selection)
            {
                Edge(cell, Excel.XlBordersIndex.xlEdgeBottom, Excel.XlLineStyle.xlDash, Excel.XlBorderWeight.xlMedium, 7);
            }
            // The outer top is applied to the whole selection after the cells, so it keeps its
            // thick colour 3 line.
            Edge(selection, Excel.XlBordersIndex.xlEdgeTop, Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThick, 3);
            // Only the first cell's right edge gets a line, so of the six inner vertical segments
            // in a 3x3 selection one is drawn and five are not, which makes the vertical direction
            // mixed.
            Edge(selection[1, 1], Excel.XlBordersIndex.xlEdgeRight, Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, 1);
            return selection;
        }

        /// <summary>
        /// What ShowFormatBodersDialog does behind the licence gate: a new dialog filled from the
        /// selection's borders, the inner ones marked Undefined unless uniform.
        /// </summary>
        private static FormatBordersDialog Fill(AddinModule module, Excel.Range selection)
        {
            FormatBordersDialog dialog = new FormatBordersDialog();
            // Stored before any Init call so the module's methods act on this dialog.
            typeof(AddinModule).GetField("formatBordersDialog", Private).SetValue(module, dialog);
            // Inner sections are shown only when there is more than one row, or, on the next line,
            // more than one column.
            dialog.ShowInnerBordersHorizontal = selection.Rows.Count > 1;
            dialog.ShowInnerBordersVertical = selection.Columns.Count > 1;
            // The third argument is the negation of "uniform": for 3x3 the horizontal edges are
            // uniform, so false is passed and the part reads Set, while the mixed vertical edges
            // pass true and read Undefined.
            Call(module, "InitBorderStyle", Part.Horizontal, selection, !(bool)Call(module, "InitBorderStyles", selection, true));
            Call(module, "InitBorderStyle", Part.Vertical, selection, !(bool)Call(module, "InitBorderStyles", selection, false));
            // Outer edges are always passed false, so they are never marked Undefined.
            foreach (Part part in new[] { Part.Top, Part.Bottom, Part.Left, Part.Right })
            {
                Call(module, "InitBorderStyle", part, selection, false);
            }
            return dialog;
        }

        /// <summary>
        /// Formats as "SetType LineStyle Weight ColorIndex", e.g. "Set xlDash xlMedium 7".
        /// </summary>
        private static string State(AddinModule module, Part part)
        {
            return $"{module.GetBorderStyleSetType(part)} {module.GetBorderStyleLineStyle(part)} {module.GetBorderStyleBorderWeight(part)} {module.GetBorderStyleColorIndex(part)}";
        }

        /// <summary>
        /// Calls the protected On* method directly, raising the control's event without user input
        /// or a message loop.
        /// </summary>
        private static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, Private).Invoke(control, new object[] { e });
        }

        [Fact]
        public void SelectionFillsTheDialogAndOkRunsFormatBordersWhichReadsAndSetsItsState()
        {
            Excel.Application excel = new Excel.Application();
            AddinModule module = new AddinModule { HostApplication = excel };
            FormatBordersDialog dialog = Fill(module, Select(excel, 3, 3));
            string[] seen = null;
            // When the macro runs it records the state of every Part in enum order; seen stays
            // null if it never runs.
            excel.Macros["FormatBorders"] = args => seen = Enum.GetValues(typeof(Part)).Cast<Part>().Select(p => State(module, p)).ToArray();
            // ShowDialog blocks in its own modal loop; the timer's tick runs inside that loop,
            // stops itself so it fires once, and clicks OK.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) => { timer.Stop(); Field<Button>(dialog, "btnOk").PerformClick(); };
                timer.Start();
                if (dialog.ShowDialog(new APIUtils.WindowWrapper(APIUtils.GetXLMainWindowHandle(APIUtils.GetDesktopWindow()))) == DialogResult.OK)
                {
                    // Runs only on an OK result, so a dialog closed any other way leaves seen null
                    // and the assertion below fails.
                    module.ExcelApp.Run("FormatBorders");
                }
            }

            // Top, Horizontal, Bottom, Left, Vertical, Right: uniform inner edges are set, mixed ones
            // Undefined, edges without a line NotSet; the automatic colour reads -1.
            Assert.Equal(new[] { "Set xlContinuous xlThick 3", "Set xlDash xlMedium 7", "Set xlDash xlMedium 7", "NotSet xlLineStyleNone xlThin -1", "Undefined xlContinuous xlThin -1", "NotSet xlLineStyleNone xlThin -1" }, seen);
            // Horizontal was filled as Set, so its inner borders are formatted; vertical was
            // Undefined, so they are not.
            Assert.True(module.FormatInnerBordersHorizontal());
            Assert.False(module.FormatInnerBordersVertical());
            // Setting the Undefined vertical part explicitly makes its inner borders formatted.
            module.SetBorderStyles(Part.Vertical, FormatBordersDialog.SetType.Set, FormatBordersDialog.XlLineStyle.xlDouble, FormatBordersDialog.XlBorderWeight.xlThick, 5);
            Assert.Equal("Set xlDouble xlThick 5", State(module, Part.Vertical));
            Assert.True(module.FormatInnerBordersVertical());
        }

        [Fact]
        public void InnerEdgesAreUniformOnlyWhenStyleWeightAndColourAllMatchOuterEdgesAside()
        {
            Excel.Application excel = new Excel.Application();
            AddinModule module = new AddinModule { HostApplication = excel };
            Excel.Range selection = Select(excel, 3, 3);
            // Re-reads the selection's borders on every call, so each edit below is seen.
            Func<bool> uniform = () => (bool)Call(module, "InitBorderStyles", selection, true);

            // Changing the selection's outer bottom leaves the inner edges uniform.
            Edge(selection, Excel.XlBordersIndex.xlEdgeBottom, Excel.XlLineStyle.xlDouble, Excel.XlBorderWeight.xlThick, 1);
            Assert.True(uniform());
            // Each tuple differs from dash, medium, colour 7 in exactly one of style, weight or
            // colour.
            foreach (var (style, weight, colour) in new[] { (Excel.XlLineStyle.xlDot, Excel.XlBorderWeight.xlMedium, 7), (Excel.XlLineStyle.xlDash, Excel.XlBorderWeight.xlThin, 7), (Excel.XlLineStyle.xlDash, Excel.XlBorderWeight.xlMedium, 8) })
            {
                // The top of C3 is the edge shared with the bottom of the cell above it, an inner
                // horizontal edge; each pass overwrites all three values, so it differs in only
                // that tuple's one value.
                Edge(selection[3, 3], Excel.XlBordersIndex.xlEdgeTop, style, weight, colour);
                Assert.False(uniform());
            }

            // Uniform edges without a line are NotSet, not Undefined.
            Fill(module, new Excel.Range(excel, 10, 1, 2, 2));
            // Nothing was drawn on the 2x2 range at row 10, so both inner directions are uniform
            // with no line.
            Assert.Equal("NotSet xlLineStyleNone xlThin -1", State(module, Part.Horizontal));
            Assert.Equal("NotSet xlLineStyleNone xlThin -1", State(module, Part.Vertical));
        }

        [Fact]
        public void SingleRowOrColumnHidesItsInnerSection()
        {
            Excel.Application excel = new Excel.Application();
            AddinModule module = new AddinModule { HostApplication = excel };
            Excel.Range row = Select(excel, 1, 3);
            // A single row has no inner horizontal edges, so it does not count as uniform; a
            // single column likewise has no inner vertical ones.
            Assert.False((bool)Call(module, "InitBorderStyles", row, true));
            Assert.False((bool)Call(module, "InitBorderStyles", new Excel.Range(excel, 2, 2, 3, 1), false));

            FormatBordersDialog dialog = Fill(module, row);
            FormatBorderPreview preview = Field<FormatBorderPreview>(dialog, "preBorders");
            Part clicked = Part.Top;
            // clicked starts as Top, so the assertion below fails if the click raises no event.
            preview.BorderPartClicked += (sender, e) => clicked = e.BorderPart;
            module.SetBorderStyles(Part.Horizontal, FormatBordersDialog.SetType.Set, FormatBordersDialog.XlLineStyle.xlContinuous, FormatBordersDialog.XlBorderWeight.xlThin, 1);
            // Even with the part Set, a hidden inner section is not formatted.
            Assert.False(module.FormatInnerBordersHorizontal());
            // A click on the hidden middle line hits the left edge.
            Raise(Field<Panel>(preview, "BoxPanel"), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 4, preview.Height / 2, 0));
            Assert.Equal(Part.Left, clicked);

            // With both inner sections hidden, the Inside button is disabled once the dialog is
            // shown.
            dialog.ShowInnerBordersVertical = false;
            dialog.Show();
            Assert.False(Field<Button>(dialog, "btnInside").Enabled);
            dialog.Close();
        }

        [Fact]
        public void PickingLineColourAndPartsUpdatesThePreview()
        {
            Excel.Application excel = new Excel.Application();
            AddinModule module = new AddinModule { HostApplication = excel };
            FormatBordersDialog dialog = Fill(module, Select(excel, 3, 3));
            dialog.Show();
            // The list of line choices the user picks from.
            ListBox lines = Field<ListBox>(dialog, "lbWeights");
            Panel box = Field<Panel>(Field<FormatBorderPreview>(dialog, "preBorders"), "BoxPanel");
            Color colour = ColorPalette.Instance.GetColorAtIndex(7);
            Func<Bitmap> draw = () =>
            {
                Bitmap bitmap = new Bitmap(box.Width, box.Height);
                box.DrawToBitmap(bitmap, new Rectangle(Point.Empty, box.Size));
                return bitmap;
            };

            // The spacer moves the pick on to the next line; every line is drawn.
            lines.SelectedIndex = 5;
            Raise(lines, "OnClick", EventArgs.Empty);
            // Index 5 is the spacer, so the click moves the pick to 6.
            Assert.Equal(6, lines.SelectedIndex);
            using (Bitmap bitmap = new Bitmap(lines.Width, lines.Height))
            {
                lines.DrawToBitmap(bitmap, new Rectangle(Point.Empty, lines.Size));
                // ItemHeight * 3 / 2 is the middle of the second row of items; any pixel darker
                // than brightness 0.5 in the second column shows a line was drawn there.
                Assert.Contains(Enumerable.Range(0, lines.ColumnWidth), x => bitmap.GetPixel(lines.ColumnWidth + x, lines.ItemHeight * 3 / 2).GetBrightness() < 0.5);
            }

            // The later assertion shows that index 8 gives a dashed, medium line.
            lines.SelectedIndex = 8;
            Raise(lines, "OnClick", EventArgs.Empty);
            dialog.ColorPicker.SetSelectedColor(7);
            // A null sender and empty args apply the colour just selected.
            dialog.ColorPicker.OnColorClick(null, new ColorPickers.ColorPickerEventArgs());
            // A click at the centre, 20 pixels down, hits the inner vertical line.
            Raise(box, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, box.Width / 2, 20, 0));
            Assert.Equal("Set xlDash xlMedium 7", State(module, Part.Vertical));
            using (Bitmap bitmap = draw())
            {
                // Searches the centre column, leaving 10 pixels at each end, for a pixel in
                // palette colour 7.
                Assert.Contains(Enumerable.Range(10, box.Height - 20), y => bitmap.GetPixel((box.Width - 1) / 2, y).ToArgb() == colour.ToArgb());
            }
            // A second click on the same spot turns the part off.
            Raise(box, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, box.Width / 2, 20, 0));
            Assert.Equal(FormatBordersDialog.SetType.NotSet, module.GetBorderStyleSetType(Part.Vertical));

            Field<Button>(dialog, "btnNone").PerformClick();
            Assert.All(Enum.GetValues(typeof(Part)).Cast<Part>(), p => Assert.Equal(FormatBordersDialog.SetType.NotSet, module.GetBorderStyleSetType(p)));
            using (Bitmap bitmap = draw())
            {
                // Colour 3 is the thick top's colour; no pixel of it on row 8 means the top line
                // is gone from the preview.
                Assert.DoesNotContain(Enumerable.Range(0, box.Width), x => bitmap.GetPixel(x, 8).ToArgb() == ColorPalette.Instance.GetColorAtIndex(3).ToArgb());
            }
            Field<Button>(dialog, "btnOutline").PerformClick();
            // Outline sets the outer edges from the current pick, while the inner Horizontal part
            // stays NotSet even though its style reads the current pick.
            Assert.Equal(new[] { "Set xlDash xlMedium 7", "NotSet xlDash xlMedium 7" }, new[] { State(module, Part.Left), State(module, Part.Horizontal) });
            dialog.Close();
        }
    }
}
