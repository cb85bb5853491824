/*
 * Keeps one shared table of 57 colors, addressed by index 0 to 56 and filled once when the
 * Instance singleton is built. Callers read colors through GetColorAtIndex, which turns
 * out-of-range indexes into white. They replace colors through SetColorAtIndex, which raises
 * ColorChanged with the index and the new color. Four indexes form a user-default group:
 * GetUserDefaultColors reports their starting colors, and ResetUserDefaultColor writes those
 * colors back and notifies subscribers the same way.
 */
using System;
using System.Drawing;
using ColorPickers;

namespace ChartTamer
{
    public class ColorPalette
    {
        /// <summary>
        /// The constructor is private so that Instance is the only palette, and the table is filled
        /// before any caller can reach it.
        /// </summary>
        private ColorPalette()
        {
            this.InitializeColors();
        }
        /// <summary>
        /// Pairs a color with its palette index; both values are set only by the constructor.
        /// </summary>
        public class ColorWithIndex
        {
            private Color color;
            private int index;

            public ColorWithIndex(Color color, int index)
            {
                this.color = color;
                this.index = index;
            }
        }
        public static readonly ColorPalette Instance = new ColorPalette();

        private Color[] colors = new Color[57];
        /// <summary>
        /// Backing delegate for ColorChanged. Subscriptions go through the custom accessors below,
        /// which lock on the palette while adding or removing a handler.
        /// </summary>
        private event EventHandler<ColorPickerEventArgs> _colorChanged;

        public event EventHandler<ColorPickerEventArgs> ColorChanged
        {
            add
            {
                lock (this)
                {
                    this._colorChanged += value;
                }
            }
            remove
            {
                lock (this)
                {
                    this._colorChanged -= value;
                }
            }
        }

        /// <summary>
        /// An index of -1 means "not set" and is replaced by defaultIndex before the range check,
        /// so the default is range-checked too. Example: (-1, 13) returns colors[13], while (-1,
        /// 60) and (57, 0) both return Color.White.
        /// </summary>
        public Color GetColorAtIndex(int index,int defaultIndex)
        {
            if (index == -1)
                index = defaultIndex;
            if (index < 0 || index > 56)
                return Color.White;
            else
                return this.colors[index];
        }

        /// <summary>
        /// Uses the same range rule as the overload above, but -1 is not substituted and so yields
        /// white.
        /// </summary>
        public Color GetColorAtIndex(int index)
        {
            if (index < 0 || index > 56)
                return Color.White;
            else
                return this.colors[index];
        }

        /// <summary>
        /// There is no range check here: index must be 0 to 56, or the array access throws before
        /// any event fires. The event is raised after the store, so handlers that read the palette
        /// see the new color.
        /// </summary>
        public void SetColorAtIndex(int index, Color color)
        {
            this.colors[index] = color;

            // With no subscribers the color is still stored; only the notification is skipped.
            if (_colorChanged != null)
            {
                var args = new ColorPickerEventArgs();
                args.ColorIndex = index;
                args.Color = color;
                _colorChanged(this, args);
            }
        }

        /// <summary>
        /// Returns a new array on each call. Each pair holds the same color that InitializeColors
        /// puts at that index, in the order 47, 13, 54, 39.
        /// </summary>
        public ColorWithIndex[] GetUserDefaultColors()
        {
            var colors = new ColorWithIndex[4];
            colors[0] = new ColorWithIndex(Color.FromArgb(255, 243, 228, 0), 47);
            colors[1] = new ColorWithIndex(Color.FromArgb(255, 255, 248, 147), 13);
            colors[2] = new ColorWithIndex(Color.FromArgb(255, 255, 253, 198), 54);
            colors[3] = new ColorWithIndex(Color.FromArgb(255, 255, 255, 230), 39);
            return colors;
        }

        /// <summary>
        /// Restores one of the four user-default indexes to its starting color and raises
        /// ColorChanged through SetColorAtIndex. Any other index is ignored and no event fires.
        /// </summary>
        public void ResetUserDefaultColor(int index)
        {
            if (index == 13)
                this.SetColorAtIndex(13, Color.FromArgb(255, 255, 248, 147));
            if (index == 39)
                this.SetColorAtIndex(39, Color.FromArgb(255, 255, 255, 230));
            if (index == 47)
                this.SetColorAtIndex(47, Color.FromArgb(255, 243, 228, 0));
            if (index == 54)
                this.SetColorAtIndex(54, Color.FromArgb(255, 255, 253, 198));
        }

        /// <summary>
        /// Fills indexes 1 to 56; several entries share a color, for example 18 and 45, 17 and 46,
        /// and 21 and 53.
        /// </summary>
        private void InitializeColors()
        {
            this.colors[1] = Color.FromArgb(255, 73, 71, 75);
            this.colors[2] = Color.FromArgb(255, 221, 221, 221);
            this.colors[3] = Color.FromArgb(255, 208, 118, 28);
            this.colors[4] = Color.FromArgb(255, 252, 189, 189);
            this.colors[5] = Color.FromArgb(255, 242, 249, 255);
            this.colors[6] = Color.FromArgb(255, 248, 143, 143);
            this.colors[7] = Color.FromArgb(255, 176, 24, 24);

            this.colors[8] = Color.FromArgb(255, 255, 224, 224);

            this.colors[9] = Color.FromArgb(255, 23, 87, 157);
            this.colors[10] = Color.FromArgb(255, 198, 216, 245);
            this.colors[11] = Color.FromArgb(255, 248, 248, 248);
            this.colors[12] = Color.FromArgb(255, 157, 182, 232);
            this.colors[13] = Color.FromArgb(255, 255, 248, 147);
            this.colors[14] = Color.FromArgb(255, 225, 235, 250);
            this.colors[15] = Color.FromArgb(255, 187, 187, 187);
            this.colors[16] = Color.FromArgb(255, 125, 125, 125);
            this.colors[17] = Color.FromArgb(255, 112, 149, 219);
            this.colors[18] = Color.FromArgb(255, 255, 157, 67);
            this.colors[19] = Color.FromArgb(255, 132, 186, 91);
            this.colors[20] = Color.FromArgb(255, 235, 93, 93);
            this.colors[21] = Color.FromArgb(255, 127, 133, 133);
            this.colors[22] = Color.FromArgb(255, 204, 195, 116);
            this.colors[23] = Color.FromArgb(255, 171, 104, 86);
            this.colors[24] = Color.FromArgb(255, 144, 102, 176);
            this.colors[25] = Color.FromArgb(255, 24, 104, 207);
            this.colors[26] = Color.FromArgb(255, 255, 127, 0);
            this.colors[27] = Color.FromArgb(255, 60, 150, 26);
            this.colors[28] = Color.FromArgb(255, 219, 0, 0);
            this.colors[29] = Color.FromArgb(255, 82, 80, 84);
            this.colors[30] = Color.FromArgb(255, 149, 138, 0);
            this.colors[31] = Color.FromArgb(255, 146, 33, 32);
            this.colors[32] = Color.FromArgb(255, 111, 56, 191);
            this.colors[33] = Color.FromArgb(255, 255, 242, 242);
            this.colors[34] = Color.FromArgb(255, 224, 242, 199);
            this.colors[35] = Color.FromArgb(255, 196, 229, 149);
            this.colors[36] = Color.FromArgb(255, 168, 210, 124);
            this.colors[37] = Color.FromArgb(255, 242, 255, 222);
            this.colors[38] = Color.FromArgb(255, 60, 110, 40);
            this.colors[39] = Color.FromArgb(255, 255, 255, 230);
            this.colors[40] = Color.FromArgb(255, 140, 191, 100);
            this.colors[41] = Color.FromArgb(255, 255, 246, 232);
            this.colors[42] = Color.FromArgb(255, 255, 232, 199);
            this.colors[43] = Color.FromArgb(255, 255, 182, 115);
            this.colors[44] = Color.FromArgb(255, 238, 93, 93);
            this.colors[45] = Color.FromArgb(255, 255, 157, 67);
            this.colors[46] = Color.FromArgb(255, 112, 149, 219);
            this.colors[47] = Color.FromArgb(255, 243, 228, 0);
            this.colors[48] = Color.FromArgb(255, 155, 155, 155);
            this.colors[49] = Color.FromArgb(255, 238, 238, 238);
            this.colors[50] = Color.FromArgb(255, 255, 207, 161);
            this.colors[51] = Color.FromArgb(255, 215, 215, 210);
            this.colors[52] = Color.FromArgb(255, 185, 180, 180);
            this.colors[53] = Color.FromArgb(255, 127, 133, 133);
            this.colors[54] = Color.FromArgb(255, 255, 253, 198);
            this.colors[55] = Color.FromArgb(255, 255, 255, 255);
            this.colors[56] = Color.FromArgb(255, 0, 0, 0);
        }
    }
}
