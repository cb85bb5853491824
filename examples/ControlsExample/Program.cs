/*
 * Builds one form by hand with the library's picture and colour controls and runs it. The form
 * holds a combo of three coloured swatches, a colour-picker combo, three picture radio buttons of
 * which the first starts checked, and a picture box whose magenta border is drawn transparent.
 * Every picture is a single-colour bitmap from Filled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ChartTamer;
using CommonControls;

namespace ControlsExample
{
    /// <summary>
    /// One form with the library controls that no dialog places: PictureComboBox, PictureRadioButton,
    /// TransparentPictureBox and ComboBoxColorPicker. The pictures are plain filled placeholders.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Form form = new Form { Text = "Controls example", ClientSize = new Size(420, 200) };

            PictureComboBox combo = new PictureComboBox { Location = new Point(10, 10), Width = 180, ItemHeight = 20, TextGapLeft = 24 };
            foreach (Color color in new[] { Color.Red, Color.Green, Color.Blue })
            {
                combo.Items.Add(new PictureComboBoxItem(Filled(color, 16, 16), color.Name) { ImageDisplaySize = new Size(16, 16) });
            }
            combo.SelectedIndex = 0;

            ComboBoxColorPicker colorPicker = new ComboBoxColorPicker { Location = new Point(210, 10), Width = 180 };

            form.Controls.AddRange(new Control[] { combo, colorPicker });
            for (int i = 0; i < 3; i++)
            {
                // The buttons sit 60 pixels apart, at x 10, 70 and 130. Each is 50 wide, which
                // leaves 10-pixel gaps between them.
                form.Controls.Add(new PictureRadioButton { Location = new Point(10 + 60 * i, 60), Size = new Size(50, 50), Image = Filled(Color.SteelBlue, 36, 36), Checked = i == 0 });
            }

            // The outer ring of the picture is magenta, made transparent, so the form shows around the square.
            Bitmap picture = Filled(Color.Magenta, 60, 60);
            using (Graphics g = Graphics.FromImage(picture))
            {
                // A 30-pixel square at 15,15 in the 60-pixel picture leaves a 15-pixel magenta
                // ring on every side.
                g.FillRectangle(Brushes.Orange, 15, 15, 30, 30);
            }
            form.Controls.Add(new TransparentPictureBox { Location = new Point(210, 60), Size = new Size(60, 60), BackColor = Color.Transparent, Image = picture, TransparentColor = Color.Magenta });

            Application.Run(form);
        }

        /// <summary>
        /// Returns a new bitmap that the caller keeps; only the Graphics used to paint it is
        /// disposed.
        /// </summary>
        static Bitmap Filled(Color color, int width, int height)
        {
            Bitmap bmp = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(color);
            }
            return bmp;
        }
    }
}
