/*
 * Draws a small preview of a block of cells with its border lines, and turns clicks on it into a
 * chosen border part. The constructor fills six style slots, one for each border part, and
 * PenStyles can replace them. The paint handler draws crop marks and then calls DrawAndFormatPS
 * once for each visible part, which looks up that part's slot. The click handler tests the point
 * against the same geometry and raises BorderPartClicked through OnBorderPartClicked. The two
 * inner-border flags are read by both painting and hit testing, so turning one off both hides that
 * line and makes it unclickable.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ChartTamer
{
	public class FormatBorderPreview : UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel BoxPanel;

        /// <summary>
        /// Carries the border part that was hit. A new instance is built for every click that is
        /// raised.
        /// </summary>
        public class BorderFormatEventArgs : EventArgs
        {
            public FormatBordersDialog.BorderPart BorderPart;
        }
        public event EventHandler<BorderFormatEventArgs> BorderPartClicked;
		/// <summary>
		/// BoxSize and BoxMargin together set BorderOffset (3 + 5 = 8). This is the inset of the
		/// drawn box from the panel edge, and the click zones are measured from it as well.
		/// </summary>
		private int BoxSize = 5;
		private int BoxMargin = 3;
        /// <summary>
        /// Indexed by a BorderPart cast to int. Any array given through PenStyles must therefore
        /// have a slot for every part that is drawn.
        /// </summary>
        private FormatBordersDialog.BorderStyle[] m_penStyles = new FormatBordersDialog.BorderStyle[6];
        private bool borderInsideVertical = true;
        private bool borderInsideHorizontal = true;

		public FormatBorderPreview()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // Each slot starts as a set, thin, continuous line with the shared black pen, so a new
            // preview shows every border. The ColorIndex of -1 is only stored here and is not read
            // in this class.
            for(int i=0; i<6; i++)
            {
                m_penStyles[i] = new FormatBordersDialog.BorderStyle(FormatBordersDialog.SetType.Set, FormatBordersDialog.XlLineStyle.xlContinuous, FormatBordersDialog.XlBorderWeight.xlThin);
                m_penStyles[i].ColorIndex = -1;
                m_penStyles[i].Pen = Pens.Black;
            }

		}
		

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed. The pens in the style slots are not
			// disposed here.
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.BoxPanel = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// BoxPanel
			// 
			this.BoxPanel.BackColor = System.Drawing.SystemColors.Window;
			this.BoxPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.BoxPanel.Location = new System.Drawing.Point(0, 0);
			this.BoxPanel.Name = "BoxPanel";
			this.BoxPanel.Size = new System.Drawing.Size(150, 90);
			this.BoxPanel.TabIndex = 0;
			this.BoxPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.BoxPanel_Paint);
			this.BoxPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mouseClickedInPanel);
			// 
			// BorderPreview
			// 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.BoxPanel);
			this.Name = "BorderPreview";
			this.Size = new System.Drawing.Size(150, 90);
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// The setter swaps the array reference and does not repaint. The preview changes only at
        /// the panel's next paint.
        /// </summary>
        public FormatBordersDialog.BorderStyle[] PenStyles
        {
            get
            {
                return m_penStyles;
            }
            set
            {
                m_penStyles = value;
            }
        }
        /// <summary>
        /// Turning this off hides the inner vertical line and its marks, and also stops clicks near
        /// the centre column from selecting Vertical.
        /// </summary>
        public bool ShowInnerBordersVertical
        {
            get
            {
                return borderInsideVertical;
            }
            set
            {
                borderInsideVertical = value;
            }
        }
        public bool ShowInnerBordersHorizontal
        {
            get
            {
                return borderInsideHorizontal;
            }
            set
            {
                borderInsideHorizontal = value;
            }
        }

        /// <summary>
        /// Paint handler for the panel. It draws grey corner crop marks, then the
        /// four outer borders, then the inner lines only when shown, so the inner lines paint over
        /// the outer ones where they meet.
        /// </summary>
        private void BoxPanel_Paint(object sender, PaintEventArgs e)
        {
            Pen pen = Pens.DarkGray;
            int Right = BoxPanel.Width - 1;
            int Bottom = BoxPanel.Height - 1;
            // Half the inset, used as the half-length of the inner tick marks. With the defaults
            // this is (3 + 5) / 2 = 4, so each tick is 8 pixels long.
            int bm = (BoxMargin + BoxSize) / 2;

            // Light weight border around sheet:)
            e.Graphics.DrawLine(pen, BoxMargin, BoxMargin + BoxSize, BoxMargin + BoxSize, BoxMargin + BoxSize);   // the corner
            // Each corner gets two grey strokes that meet at the inset point. At the default 150
            // by 90 size, the top-left pair meets at (8, 8).
            e.Graphics.DrawLine(pen, BoxMargin + BoxSize, BoxMargin, BoxMargin + BoxSize, BoxMargin + BoxSize);	// extended corner
            e.Graphics.DrawLine(pen, BoxMargin, Bottom - (BoxMargin + BoxSize), BoxMargin + BoxSize, Bottom - (BoxMargin + BoxSize));   // the corner
            e.Graphics.DrawLine(pen, BoxMargin + BoxSize, Bottom - BoxMargin, BoxMargin + BoxSize, Bottom - (BoxMargin + BoxSize));   // extended corner

            e.Graphics.DrawLine(pen, Right - BoxMargin, BoxMargin + BoxSize, Right - (BoxMargin + BoxSize), BoxMargin + BoxSize);   // the corner
            e.Graphics.DrawLine(pen, Right - (BoxMargin + BoxSize), BoxMargin, Right - (BoxMargin + BoxSize), BoxMargin + BoxSize);   // extended corner
            e.Graphics.DrawLine(pen, Right - BoxMargin, Bottom - (BoxMargin + BoxSize), Right - (BoxMargin + BoxSize), Bottom - (BoxMargin + BoxSize));   // the corner
            e.Graphics.DrawLine(pen, Right - (BoxMargin + BoxSize), Bottom - BoxMargin, Right - (BoxMargin + BoxSize), Bottom - (BoxMargin + BoxSize));   // extended corner

            // Borders
            DrawAndFormatPS(e.Graphics, FormatBordersDialog.BorderPart.Top);
            DrawAndFormatPS(e.Graphics, FormatBordersDialog.BorderPart.Bottom);
            DrawAndFormatPS(e.Graphics, FormatBordersDialog.BorderPart.Left);
            DrawAndFormatPS(e.Graphics, FormatBordersDialog.BorderPart.Right);

            // Pulls the inner tick marks one pixel toward the box, so they sit just inside the
            // crop-mark corner.
            int edgeAdjust = 1;
            if (borderInsideHorizontal)
            {
                // With the default height, Bottom is 89 and the middle is at y = 44. This stroke
                // runs from x = 3 to x = 7, and the tick below it spans y = 40 to 48 at x = 7.
                e.Graphics.DrawLine(pen, BoxMargin, Bottom / 2, BoxMargin + BoxSize - edgeAdjust, Bottom / 2);   // middle line on left
                e.Graphics.DrawLine(pen, Right - BoxMargin, Bottom / 2, Right - (BoxMargin + BoxSize - edgeAdjust), Bottom / 2);   // middle line on right
                e.Graphics.DrawLine(pen, BoxMargin + BoxSize - edgeAdjust, Bottom / 2 - bm, BoxMargin + BoxSize - edgeAdjust, Bottom / 2 + bm);   // >| on left
                e.Graphics.DrawLine(pen, Right - (BoxMargin + BoxSize) + edgeAdjust, Bottom / 2 - bm, Right - (BoxMargin + BoxSize) + edgeAdjust, Bottom / 2 + bm);   // >| on right
                DrawAndFormatPS(e.Graphics, FormatBordersDialog.BorderPart.Horizontal);
            }

            if (borderInsideVertical)
            {
                // Same marks as the horizontal case, turned through the centre column. At the
                // default width, Right / 2 is 149 / 2 = 74.
                e.Graphics.DrawLine(pen, Right / 2, BoxMargin, Right / 2, BoxMargin + BoxSize - edgeAdjust);   // middle line on top
                e.Graphics.DrawLine(pen, Right / 2, Bottom - BoxMargin, Right / 2, Bottom - (BoxMargin + BoxSize - edgeAdjust));   // middle line on bottom
                e.Graphics.DrawLine(pen, Right / 2 - bm, BoxMargin + BoxSize - edgeAdjust, Right / 2 + bm, BoxMargin + BoxSize - edgeAdjust);   // >| on top
                e.Graphics.DrawLine(pen, Right / 2 - bm, Bottom - (BoxMargin + BoxSize) + edgeAdjust, Right / 2 + bm, Bottom - (BoxMargin + BoxSize) + edgeAdjust);   // >| on bottom
                DrawAndFormatPS(e.Graphics, FormatBordersDialog.BorderPart.Vertical);
            }
        }

        /// <summary>
        /// Draws one border part from its style slot. A slot that is not set, or has no line style,
        /// draws nothing. An undefined slot draws a grey hatched band. Otherwise it draws one line,
        /// or two lines for the double style.
        /// </summary>
        private void DrawAndFormatPS(Graphics graphics, FormatBordersDialog.BorderPart bp)
        {
            int Right = BoxPanel.Width - 1;
            int Bottom = BoxPanel.Height - 1;
            // At the default size of 150 by 90, Top runs from (8, 8) to (141, 8) and Left runs
            // from (8, 8) to (8, 81).
            int BorderOffset = BoxMargin + BoxSize;
            int startX = 0;
            int startY = 0;
            int endX = 0;
            int endY = 0;
            int rightAdjust = 0;
            int bottomAdjust = 0;
            // The pen is read before the early returns below, but it is used only on the single
            // and double paths.
            Pen pen = m_penStyles[(int)bp].Pen;
            /// Do not show lines for non defined:)
            if (m_penStyles[(int)bp].IsSet == FormatBordersDialog.SetType.NotSet)
                return;
            if (m_penStyles[(int)bp].LineStyle == FormatBordersDialog.XlLineStyle.xlLineStyleNone)
                return; // If none, it don't exist.
            // Lets go
            switch (bp)
            {
                case FormatBordersDialog.BorderPart.Top:
                    startX = BorderOffset;
                    startY = BorderOffset;
                    endX = Right - BorderOffset;
                    endY = BorderOffset;
                    // rightAdjust and bottomAdjust are used only for the double style. They set
                    // where the second line goes: 2 pixels inward for the outer edges, and 2
                    // pixels right or down for the inner lines.
                    bottomAdjust = 2;
                    break;
                case FormatBordersDialog.BorderPart.Horizontal:
                    startX = BorderOffset;
                    startY = Bottom / 2;
                    endX = Right - BorderOffset;
                    endY = Bottom / 2;
                    bottomAdjust = 2;
                    break;
                case FormatBordersDialog.BorderPart.Bottom:
                    startX = BorderOffset;
                    startY = Bottom - BorderOffset;
                    endX = Right - BorderOffset;
                    endY = Bottom - BorderOffset;
                    bottomAdjust = -2;
                    break;
                case FormatBordersDialog.BorderPart.Left:
                    startX = BorderOffset;
                    startY = BorderOffset;
                    endX = BorderOffset;
                    endY = Bottom - BorderOffset;
                    rightAdjust = 2;
                    break;
                case FormatBordersDialog.BorderPart.Vertical:
                    startX = Right / 2;
                    startY = BorderOffset;
                    endX = Right / 2;
                    endY = Bottom - BorderOffset;
                    rightAdjust = 2;
                    break;
                case FormatBordersDialog.BorderPart.Right:
                    startX = Right - BorderOffset;
                    startY = BorderOffset;
                    endX = Right - BorderOffset;
                    endY = Bottom - BorderOffset;
                    rightAdjust = -2;
                    break;
            }
            // If fourth state; the boarder value may vary
            if (m_penStyles[(int)bp].IsSet == FormatBordersDialog.SetType.Undefined)
            {
                // A 3-pixel band of 50% black and background hatch marks a part whose style
                // differs across the selection. It returns before the double-line logic, so the
                // line style is ignored in this state.
                using (HatchBrush hb = new HatchBrush(HatchStyle.Percent50, Color.Black, BoxPanel.BackColor))
                using (Pen dp = new Pen(hb))
                {
                    dp.Width = 3;
                    graphics.DrawLine(dp, startX, startY, endX, endY);
                }
                return;
            }

            // Draw the lines, and another for xlDouble
            if (m_penStyles[(int)bp].LineStyle == FormatBordersDialog.XlLineStyle.xlDouble)
            {
                // A separate with and two double lines
                if (bp == FormatBordersDialog.BorderPart.Horizontal)
                {
                    // The inner lines move back one pixel before the second line is added 2 pixels
                    // on, so the pair straddles the centre. At the default height the horizontal
                    // pair lands at y = 43 and y = 45.
                    startY--;
                    endY--;
                }
                if (bp == FormatBordersDialog.BorderPart.Vertical)
                {
                    startX--;
                    endX--;
                }
                graphics.DrawLine(pen, startX, startY, endX, endY);
                graphics.DrawLine(pen, startX + rightAdjust, startY + bottomAdjust, endX + rightAdjust, endY + bottomAdjust);
            }
            else
            {
                // Normal one-line output
                graphics.DrawLine(pen, startX, startY, endX, endY);
            }
        }
        /// <summary>
        /// Maps a click to a border part using 8-pixel tolerance bands. The tests run in a fixed
        /// order and the first match wins. A click that matches no band raises nothing.
        /// </summary>
        private void mouseClickedInPanel(object sender, MouseEventArgs e)
        {
            int size = 8;
            int marg = BoxMargin + BoxSize;
            int Right = BoxPanel.Width - 1;
            int Bottom = BoxPanel.Height - 1;
            // The inner lines are tested first, so a click where the centre column crosses an
            // outer edge selects Vertical or Horizontal. At the default width, Vertical covers x
            // from 67 to 81, strictly inside 66 and 82.
            if (borderInsideVertical && e.X > Right / 2 - size && e.X < Right / 2 + size)
            {
                OnBorderPartClicked(FormatBordersDialog.BorderPart.Vertical);
                return;
            }
            // At the default height this band is y from 37 to 51, around the middle line at 44.
            if (borderInsideHorizontal && e.Y > Bottom / 2 - size && e.Y < Bottom / 2 + size)
            {
                OnBorderPartClicked(FormatBordersDialog.BorderPart.Horizontal);
                return;
            }
            // With marg = 8, Left catches x < 16 at any height. Right catches x > 133. Because
            // left and right are tested before top and bottom, a corner click selects a side
            // border rather than Top or Bottom.
            if (e.X < marg + size)
            {
                OnBorderPartClicked(FormatBordersDialog.BorderPart.Left);
                return;
            }
            if (e.X > Right - (marg + size))
            {
                OnBorderPartClicked(FormatBordersDialog.BorderPart.Right);
                return;
            }
            // Top catches y < 16 and Bottom catches y > 73, both at the default size. They are
            // reached only when no vertical band matched.
            if (e.Y < marg + size)
            {
                OnBorderPartClicked(FormatBordersDialog.BorderPart.Top);
                return;
            }
            if (e.Y > Bottom - (marg + size))
            {
                OnBorderPartClicked(FormatBordersDialog.BorderPart.Bottom);
                return;
            }
        }

        /// <summary>
        /// Raises BorderPartClicked only when it has subscribers. With none, the click is dropped
        /// without building event args.
        /// </summary>
        private void OnBorderPartClicked(FormatBordersDialog.BorderPart bp)
        {
            if (BorderPartClicked != null)
            {
                BorderFormatEventArgs bfea = new BorderFormatEventArgs();
                bfea.BorderPart = bp;
                BorderPartClicked(this, bfea);
            }
        }
    }
}
