/*
 * Draws its own stored text turned a quarter turn, reading bottom to top or top to bottom
 * according to TextDrawMode. The overridden Text property keeps its value in _Text. When AutoSize
 * is on, setting Text resizes the control from the measured text before invalidating. OnPaint
 * clears the background, then rotates the Graphics before drawing the string.
 */
using System;
using System.ComponentModel;
using System.Drawing.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Tamer.Controls
{
	/// <summary>
	/// Represents a vertically drawn text label.
	/// </summary>
	[ToolboxBitmap(typeof(VerticalLabel), "VerticalLabel.ico")]
	public class VerticalLabel : Control
	{
		private string _Text = string.Empty;
		private DrawMode _TextDrawMode = DrawMode.BottomUp;
		private System.ComponentModel.Container components = new System.ComponentModel.Container();

		public VerticalLabel()
		{
			CreateControl();
            InitializeComponent();
		}

		#region Code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.Size = new System.Drawing.Size(24, 100);
		}
		#endregion


		#endregion

		#region Methods
		/// <summary>
		/// A pen and two brushes are created from the current colors on each paint and disposed at
		/// the end.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			Color BasicBackColor = this.BackColor;
			Pen pBasicBackColor = new Pen(BasicBackColor, 0);
			SolidBrush sBasicBackColor = new SolidBrush(BasicBackColor);
			SolidBrush sBasicForeGroundColor = new SolidBrush(this.ForeColor);

			base.OnPaint(e);
			float TotalWidth;
			float TotalHeight;

			TotalWidth = this.Size.Width;
			TotalHeight = this.Size.Height;

			e.Graphics.DrawRectangle(pBasicBackColor, 0, 0, TotalWidth, TotalHeight);
			e.Graphics.FillRectangle(sBasicBackColor, 0, 0, TotalWidth, TotalHeight);
			e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

			if (this.TextDrawMode == DrawMode.BottomUp)
			{
				// Moving the origin to the bottom-left corner and rotating 270 degrees makes x run
				// upward, so the string reads from bottom to top.
				e.Graphics.TranslateTransform(0, TotalHeight);
				e.Graphics.RotateTransform(270);
				e.Graphics.DrawString(_Text, this.Font, sBasicForeGroundColor, 0, 0);
			}
			else
			{
				// Here the origin moves to the top-right corner, and a 90-degree turn makes x run
				// downward; the text uses typographic formatting.
				e.Graphics.TranslateTransform(TotalWidth, 0);
				e.Graphics.RotateTransform(90);
				e.Graphics.DrawString(_Text, this.Font, sBasicForeGroundColor, 0, 0, StringFormat.GenericTypographic);
			}
			pBasicBackColor.Dispose();
			sBasicBackColor.Dispose();
			sBasicForeGroundColor.Dispose();
		}

		#endregion


		#region Events
		private void VerticalLabel_TextChanged(object sender, EventArgs e)
		{
			this.Invalidate();
		}
		#endregion


		#region Properties

		#region Overide Properites
		public override bool AutoSize
		{
			get { return base.AutoSize; }
			set
			{
				base.AutoSize = value;
				if (this.AutoSize == true)
					this.AdjustSize();
			}
		}
		#endregion


		#region Custom Properities

		/// <summary>
		/// Puts the measured text's height into the control's width and its width into the
		/// control's height, less the trims. Text measured as 60 by 15 gives a control 13 wide and
		/// 57 high. Null or empty text leaves the size unchanged.
		/// </summary>
		private void AdjustSize()
		{
			if (!string.IsNullOrEmpty(this.Text))
			{
                using (Graphics graph = this.CreateGraphics())
                {
                    SizeF ST = graph.MeasureString(this.Text, this.Font);
                    this.Width = (int)ST.Height - 2; // -2 for bottom to top, and -3 for top to bottom.
                    this.Height = (int)ST.Width - 3;
                }
			}
		}


		[Description("Text is displayed vertically in container."), Category("VerticalLabel")]
		public override string Text
		{
			set
			{
				this._Text = value;
				if (this.AutoSize == true)
					this.AdjustSize();

				this.Invalidate();
			}
			get { return this._Text; }
		}


		[Category("Properties"), Description("Whether the text will be drawn from Bottom or from Top.")]
		public DrawMode TextDrawMode
		{
			// Setting the mode does not invalidate the control, so a new mode appears on the next
			// paint.
			set { this._TextDrawMode = value; }
			get { return this._TextDrawMode; }
		}
		#endregion
		#endregion
	}

	#region Enums
	public enum DrawMode
	{
		BottomUp = 1,
		TopBottom = 2
	}
	#endregion
}
