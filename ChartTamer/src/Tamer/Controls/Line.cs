/*
 * A user control that paints one dashed line from its top-left corner to its bottom-right corner.
 * The colour defaults to dark red and the dash style to Dash. Changing either property invalidates
 * the control, so the Paint handler wired in InitializeComponent redraws it with the new values.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace Tamer.Controls
{
	/// <summary>
	/// Draws a dashed line across the control.
	/// </summary>
	public class Line : System.Windows.Forms.UserControl
	{
        Color lineColor;
        DashStyle dashStyle;

        private System.ComponentModel.IContainer components = null;

        public Line()
        {
            InitializeComponent();
            lineColor = Color.DarkRed;
            this.dashStyle = DashStyle.Dash;
        }

        public Color Color
        {
            get 
            {
                return lineColor; 
            }
            set
            {
                lineColor = value;
                Invalidate();
            }
        }

        public DashStyle DashStyle
        {
            get
            {
                return dashStyle;
            }
            set
            {
                dashStyle = value;
                Invalidate();
            }
        }

        private void Line_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // A new pen is made on each paint and disposed at the end. The end point uses Right-1
            // and Bottom-1 because Right and Bottom lie one pixel outside the client area. For
            // example, a control 1 pixel high has Top 0 and Bottom 1, so it draws a horizontal
            // line at y 0.
            Pen pen = new Pen(lineColor);
            pen.DashStyle = dashStyle;
            e.Graphics.DrawLine(pen, ClientRectangle.Left, ClientRectangle.Top, ClientRectangle.Right-1, ClientRectangle.Bottom-1);
            pen.Dispose();
        }

        private void Line_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Line
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "Line";
            this.Load += new System.EventHandler(this.Line_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Line_Paint);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
