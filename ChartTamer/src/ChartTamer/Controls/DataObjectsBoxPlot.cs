namespace ChartTamer.Controls
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>Provides a UI control that previews box plot data series information</summary>
    public class DataObjectsBoxPlot : UserControl
    {
        /// <summary>Inherited</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>The top offset length</summary>
        private int topLength = 10;

        /// <summary>The color data border color</summary>
        private Color theBorder = Color.Black;

        /// <summary>The color data fill color</summary>
        private Color theFill = Color.Transparent;

        /// <summary>The color data box plot lines color on both sides</summary>
        private Color theLine = Color.Black;

        /// <summary>The color data box plot lines color in the center</summary>
        private Color theCenter = Color.Black;


        /// <summary>Constructor</summary>
        public DataObjectsBoxPlot()
        {
            InitializeComponent();
        }

        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose();}
            base.Dispose(disposing);
        }

        #region "Initialization"

        #region Component Designer generated code

        /// <summary>Provides the control layout</summary>
        private void InitializeComponent()
        {
            // "DataObjectsBoxPlot"
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.Transparent;
            Name = "DataObjectsBoxPlot";
            Size = new System.Drawing.Size(16, 60);
            ResumeLayout(false);
        }
        #endregion
        #endregion

        #region "Properties"

        /// <summary>Gets or sets the data border color</summary>
        public Color Border
        {
            get { return theBorder; }
            set 
            { 
                theBorder = value;
                Invalidate();
            }
        }

        /// <summary>Gets or sets the data fill color</summary>
        public Color Fill
        {
            get { return theFill; }
            set 
            {
                theFill = value;
                Invalidate();
            }
        }

        /// <summary>Gets or sets the data box plot lines color on both sides</summary>
        public Color Line
        {
            get { return theLine; }
            set
            {
                theLine = value;
                Invalidate();
            }
        }

        /// <summary>Gets or sets the center data line </summary>
        public Color Center
        {
            get { return theCenter; }
            set 
            {
                theCenter = value;
                Invalidate();
            }
        }
        #endregion

        #region "Events"

        /// <summary>Draws the visuals for the control</summary>
        /// <param name="e">a paint event with event details</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Layout
            Int32 width;
            Int32 height;
            Size size = ClientSize;
            // Subtracting 1 makes width and height the last pixel index. The default 16x60 gives
            // width 15 and height 59.
            width = size.Width - 1;
            height = ClientSize.Height - 1;

            // Line
            if (theLine != Color.Empty)
            {
                // Whiskers sit at x = width/2 + 1 (8 by default) and run topLength (10) px from
                // each edge: y 0..10 and 49..59.
                using (Pen pen = new Pen(theLine, 2))
                {
                    e.Graphics.DrawLine(pen, width / 2 + 1, 0, width / 2 + 1, topLength);
                    e.Graphics.DrawLine(pen, width / 2 + 1, height - topLength, width / 2 + 1, height);
                }
            }
            // Fill
            if (theFill != Color.Empty)
            {
                // The box spans from y topLength with height height - 2*topLength (39 by default),
                // so it needs a client height above 21. Color.Empty skips a part; the Transparent
                // default fill still passes the test.
                using (SolidBrush brush = new SolidBrush(theFill))
                {
                    e.Graphics.FillRectangle(brush, 0, topLength, width, height - topLength * 2);
                }
            }
            // Center
            if (theCenter != Color.Empty)
            {
                // The median line is drawn after the fill so it stays visible on an opaque fill.
                using (Pen pen = new Pen(theCenter, 2))
                {
                    e.Graphics.DrawLine(pen, 0, height / 2, width, height / 2);
                }
            }
            // Border 
            if (theBorder != Color.Empty)
            {
                // Border drawn last so it covers the fill edges. Starting at x 1 with width - 1
                // keeps the 2 px pen inside the client area.
                using (Pen pen = new Pen(theBorder, 2))
                {
                    e.Graphics.DrawRectangle(pen, 1, topLength, width - 1, height - topLength * 2);
                }
            }
        }

        #endregion
    }
}
