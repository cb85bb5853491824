namespace ChartTamer.Controls
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>Provides a UI control that previews stock plot data series information</summary>
    public class DataObjectsStockPlot : UserControl
    {
        /// <summary>Inherited</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>The color data line</summary>
        private Color theLine = Color.Black;

        /// <summary>The color data center line</summary>
        private Color theCenter = Color.Black;


        /// <summary>Constructor</summary>
        public DataObjectsStockPlot()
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
            // "DataObjectsStockPlot"
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "DataObjectsStockPlot";
            Size = new System.Drawing.Size(12, 31);
            ResumeLayout(false);
        }
        #endregion
        #endregion

        #region "Properties"

        /// <summary>Gets or sets the data line color </summary>
        public Color Line
        {
            get { return theLine; }
            set 
            {
                theLine = value;
                Invalidate();
            }
        }

        /// <summary>Gets or sets the center data line color</summary>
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
            width = size.Width - 1;
            // The default 12x31 gives width 11 and height 30, so the center line lies at y 15
            // across the full width.
            height = ClientSize.Height - 1;

            // Center
            if (theCenter != Color.Empty)
            {
                // Color.Empty hides a part; the Black defaults draw both.
                using (Pen pen = new Pen(theCenter, 2))
                {
                    e.Graphics.DrawLine(pen, 0, height / 2, width, height / 2);
                }
            }
            // Line
            if (theLine != Color.Empty)
            {
                // The vertical line is drawn after the center line, so it covers the crossing. It
                // sits at x 1 so the 2 px pen stays inside the left edge.
                using (Pen pen = new Pen(theLine, 2))
                {
                    e.Graphics.DrawLine(pen, 1, 0, 1, height);
                }
            }
        }

        #endregion
    }
}
