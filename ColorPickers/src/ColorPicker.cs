/*
 * Shows a grid of SelectableColor swatch controls, laid out from row, column, size, spacing and
 * padding settings, with two labels placed to the right of the grid. Any change to a grid layout
 * property disposes every swatch and builds a fresh grid, so colors, indexes, tooltips, images and
 * selection must be applied after the layout is set. Clicking a swatch clears the selection of all
 * swatches, selects the clicked one and raises ColorClick, and the same click is also passed on
 * through ColorMouseClick. The Selected* properties and the index helpers scan the grid row by row
 * and report the first selected or matching swatch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ColorPickers
{
	public class ColorPicker : UserControl
	{
		public ColorPicker()
		{
			this.DoubleBuffered = true;
			// InitializeComponent must run before CreateColorControls, because the grid build ends
			// in AdjustSize, which positions label and reads label2.
			InitializeComponent();
			// Field initializers have already run, so the first grid uses the defaults of 2 rows
			// by 8 columns of 15x15 swatches.
			CreateColorControls();
		}

		#region Designer Stuff

		//UserControl overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if ((disposing))
			{
				if ((components != null))
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer 
		private IContainer components;
		private Label label;
		private Label label2;

		private void InitializeComponent()
		{
			this.label = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			//
			//Label
			//
			this.label.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label.AutoSize = true;
			this.label.Location = new System.Drawing.Point(182, 9);
			this.label.Name = "Label";

			this.label.Size = new System.Drawing.Size(0, 13);
			this.label.TabIndex = 0;
			//
			//Label2
			//
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(243, 65);
			this.label2.Name = "Label2";

			this.label2.Size = new System.Drawing.Size(0, 13);
			this.label2.TabIndex = 1;
			//
			//ColorPicker
			//
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label);
            this.Name = "ColorPicker";
            this.Size = new System.Drawing.Size(301, 98);
            this.Load += new System.EventHandler(this.ColorPicker_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion


		/// <summary>
		/// Copied onto each swatch only when the grid is built, so setting it leaves existing
		/// swatches unchanged and takes effect at the next rebuild.
		/// </summary>
		private DrawStyle drawStyle;
		public DrawStyle DrawStyle
		{
			get
			{
				{
					return drawStyle;
				}
			}
			set
			{
				{
					drawStyle = value;
				}
			}
		}

		private int rows = 2;
		private int columns = 8;
		private Padding colorControlsPadding = new Padding(5, 5, 50, 5);
		private Size colorControlSize = new Size(15, 15);
		private int colorControlsSpaceBetweenRows = 2;
		private int colorControlsSpaceBetweenColumns = 2;

		/// <summary>
		/// Like each grid layout setter below, assigning this rebuilds the whole grid and discards
		/// the old swatches along with whatever was set on them; the new swatches start as
		/// Color.Red.
		/// </summary>
		public int Rows
		{
			get { return rows; }
			set
			{
				rows = value;
				CreateColorControls();
			}
		}
		public int Columns
		{
			get { return columns; }
			set
			{
				columns = value;
				CreateColorControls();
			}
		}
		public Padding ColorControlsPadding
		{
			get { return colorControlsPadding; }
			set
			{
				colorControlsPadding = value;
				CreateColorControls();
			}
		}
		public Size ColorControlSize
		{
			get { return colorControlSize; }
			set
			{
				colorControlSize = value;
				CreateColorControls();
			}
		}
		public int ColorControlSpaceBetweenRows
		{
			get { return colorControlsSpaceBetweenRows; }
			set
			{
				colorControlsSpaceBetweenRows = value;
				CreateColorControls();
			}
		}
		public int ColorControlSpaceBetweenColumns
		{
			get { return colorControlsSpaceBetweenColumns; }
			set
			{
				colorControlsSpaceBetweenColumns = value;
				CreateColorControls();
			}
		}
		/// <summary>
		/// AdjustSize is the only reader of this and the other label padding values, so a change
		/// shows only when AdjustSize runs again.
		/// </summary>
		private int labelPaddingLeft;
		public int LabelPaddingLeft
		{
			get
			{
				{
					return labelPaddingLeft;
				}
			}
			set
			{
				{
					labelPaddingLeft = value;
				}
			}
		}

		private int labelPaddingLeft2;
		public int LabelPaddingLeft2
		{
			get
			{
				{
					return labelPaddingLeft2;
				}
			}
			set
			{
				{
					labelPaddingLeft2 = value;
				}
			}
		}

		private int labelPaddingTop;
		public int LabelPaddingTop
		{
			get
			{
				{
					return labelPaddingTop;
				}
			}
			set
			{
				{
					labelPaddingTop = value;
				}
			}
		}
		private int labelPaddingTop2;
		public int LabelPaddingTop2
		{
			get
			{
				{
					return labelPaddingTop2;
				}
			}
			set
			{
				{
					labelPaddingTop2 = value;
				}
			}
		}

		public Label Label
		{
			get
			{
				{
					return label;
				}
			}
		}
		/// <summary>
		/// Zero-based grid row that label2 is vertically centered against; the default of 1 lines
		/// it up with the second row.
		/// </summary>
		private int label2Row = 1;
		public int Label2Row
		{
			get
			{
				{
					return label2Row;
				}
			}
			set
			{
				{
					label2Row = value;
				}
			}
		}
		public Label Label2
		{
			get
			{
				{
					return label2;
				}
			}
		}
		/// <summary>
		/// Reads and writes the first swatch's ButtonText, and any exception, such as one from an
		/// empty grid, is swallowed: a read gives string.Empty and a write does nothing.
		/// </summary>
		public string ButtonText
		{
			get
			{
				try
				{
					return ColorControls[0][0].ButtonText;
				}
				catch
				{
					return string.Empty;
				}
			}
			set
			{
				try
				{
					ColorControls[0][0].ButtonText = value;
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Targets the second swatch of the first row; with a single column the getter returns
		/// string.Empty and the setter's out-of-range exception is swallowed.
		/// </summary>
		public string ButtonText2
		{
			get
			{
				try
				{
					if ((ColorControls[0].Count > 1))
					{
						return ColorControls[0][1].ButtonText;
					}
					else
					{
						return string.Empty;
					}
				}
				catch
				{
					return string.Empty;
				}
			}
			set
			{
				try
				{
					ColorControls[0][1].ButtonText = value;
				}
				catch
				{
				}
			}
		}

		public Color ButtonText2Color
		{
			get
			{
				try
				{
					if ((ColorControls[0].Count > 1))
					{
						return ColorControls[0][1].ButtonTextColor;
					}
					else
					{
						return Color.Transparent;
					}
				}
				catch
				{
					return Color.Transparent;
				}
			}
			set
			{
				try
				{
					ColorControls[0][1].ButtonTextColor = value;
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// A read returns the first swatch's font, or null if the grid is empty; a write sets the
		/// font on the first one or two swatches of the first row only.
		/// </summary>
		public Font ButtonTextFont
		{
			get
			{
				try
				{
					return ColorControls[0][0].Font;
				}
				catch
				{
					return null;
				}
			}
			set
			{
				try
				{
					ColorControls[0][0].Font = value;

					if ((ColorControls[0].Count > 1))
					{
						ColorControls[0][1].Font = value;
					}
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// Scans rows top to bottom and each row left to right, and returns the first selected
		/// swatch's color, or Color.Empty when nothing is selected.
		/// </summary>
		public Color SelectedColor
		{
			get
			{
				// Loop until we find it
				for (int j = 0; j < ColorControls.Count; j++)
				{
					for (int i = 0; i < ColorControls[j].Count; i++)
					{
						if (ColorControls[j][i].Selected)
						{
							return ColorControls[j][i].Color;
						}
					}

				}
				return Color.Empty;
			}
		}
		public SelectableColor SelectedColorControl
		{
			get
			{
				// Loop until we find it
				for (int j = 0; j < ColorControls.Count; j++)
				{
					for (int i = 0; i < ColorControls[j].Count; i++)
					{
						if (ColorControls[j][i].Selected)
						{
							return ColorControls[j][i];
						}
					}
				}
				return null;
			}
		}


		public string SelectedColorName
		{
			get
			{
				// Loop until we find it
				for (int j = 0; j < ColorControls.Count; j++)
				{
					for (int i = 0; i < ColorControls[j].Count; i++)
					{
						if (ColorControls[j][i].Selected)
						{
							return ColorControls[j][i].ToolTipText;
						}
					}
				}
				return string.Empty;
			}
		}
		/// <summary>
		/// Returns 0 when nothing is selected, which cannot be told apart from a selected swatch
		/// whose ColorIndex is 0.
		/// </summary>
		public int SelectedColorIndex
		{
			get
			{
				// Loop until we find it
				for (int j = 0; j < ColorControls.Count; j++)
				{
					for (int i = 0; i < ColorControls[j].Count; i++)
					{
						if (ColorControls[j][i].Selected)
						{
							return ColorControls[j][i].ColorIndex;
						}
					}
				}
				return 0;
			}
		}

		/// <summary>
		/// All of the row/column helpers index ColorControls directly, so a row or column outside
		/// Rows or Columns throws ArgumentOutOfRangeException.
		/// </summary>
		public SelectableColor GetColorControl(int row, int column)
		{
			return ColorControls[row][column];
		}

		public void SetColor(int row, int column, Color color)
		{
			ColorControls[row][column].Color = color;
		}
		public void SetColor(int row, int column, Color color, string toolTipText)
		{
			ColorControls[row][column].Color = color;
			ColorControls[row][column].ToolTipText = toolTipText;
		}
		public void SetColor(int row, int column, Color color, int colorIndex)
		{
			ColorControls[row][column].Color = color;
			ColorControls[row][column].ColorIndex = colorIndex;
		}
		public void SetColor(int row, int column, Color color, int colorIndex, string toolTipText)
		{
			ColorControls[row][column].Color = color;
			ColorControls[row][column].ToolTipText = toolTipText;
			ColorControls[row][column].ColorIndex = colorIndex;
		}
		public Color GetColor(int row, int column)
		{
			return ColorControls[row][column].Color;
		}
		public int GetColorIndex(int row, int column)
		{
			return ColorControls[row][column].ColorIndex;
		}

		private bool autoWidth = false;
		private bool autoHeight = false;

		public bool AutoWidth
		{
			get
			{
				{
					return autoWidth;
				}
			}
			set
			{
				{
					autoWidth = value;

					AdjustSize();
				}
			}
		}

		public bool AutoHeight
		{
			get
			{
				{
					return autoHeight;
				}
			}
			set
			{
				{
					autoHeight = value;

					AdjustSize();
				}
			}
		}

		/// <summary>
		/// Switches only this swatch to image drawing; a later grid rebuild replaces it with a
		/// plain swatch that uses the picker's DrawStyle.
		/// </summary>
		public void SetImage(int row, int col, Image image, Color colorToOverride)
		{
			ColorControls[row][col].Image = image;
			ColorControls[row][col].ImageColorToOverride = colorToOverride;
			ColorControls[row][col].DrawStyle = ColorPickers.DrawStyle.Image;
		}

		/// <summary>
		/// The outer list holds the rows, and each inner list holds that row's swatches from left
		/// to right; the whole structure is replaced on each rebuild, so references to inner lists
		/// or swatches taken earlier go stale.
		/// </summary>
		private List<List<SelectableColor>> colorControls = new List<List<SelectableColor>>();
		public List<List<SelectableColor>> ColorControls
		{
			get
			{
				return colorControls;
			}
		}

		void ColorPicker_Load()
		{
			label.Top = colorControlsPadding.Top;
			label.Left = this.ClientRectangle.Width - label.Width - colorControlsPadding.Left;
		}

		/// <summary>
		/// Each swatch is removed from Controls before it is disposed, so the control tree no
		/// longer holds it.
		/// </summary>
		private void DeleteColorControls()
		{
			if (colorControls == null)
			{
				return;
			}

			for (int j = 0; j < colorControls.Count; j++)
			{
				for (int i = 0; i < colorControls[j].Count; i++)
				{
					this.Controls.Remove(colorControls[j][i]);
					colorControls[j][i].Dispose();
				}
				colorControls[j].Clear();
			}
			colorControls.Clear();
		}
		private void CreateColorControls()
		{
			DeleteColorControls();

			colorControls = new List<List<SelectableColor>>();
			for (int j = 0; j < Rows; j++)
			{
				List<SelectableColor> row = new List<SelectableColor>();
				for (int i = 0; i < Columns; i++)
				{

					SelectableColor cs;
					cs = new SelectableColor();
					cs.DrawStyle = DrawStyle;
					// Click binds to the EventArgs overload of cs_click and MouseClick binds to
					// the MouseEventArgs overload; the compiler picks each one by the delegate
					// type the event expects.
					cs.Click += cs_click;
					cs.MouseClick += cs_click;
					row.Add(cs);

					// Size and Location
					cs.Location = new Point(ColorControlsPadding.Left + (i * ColorControlSize.Width) + (i * ColorControlSpaceBetweenColumns), ColorControlsPadding.Top + (j * ColorControlSize.Height) + (j * ColorControlSpaceBetweenRows));
					// With the defaults (left and top padding 5, 15x15 swatches, spacing 2), the
					// location above puts the swatch at row 1, column 3 at x = 5 + 45 + 6 = 56 and
					// y = 5 + 15 + 2 = 22, a pitch of 17 pixels each way.
					cs.Size = ColorControlSize;
					cs.Color = Color.Red;
					cs.Visible = true;
					this.Controls.Add(cs);
				}
				colorControls.Add(row);
			}

			// Resizes the picker if AutoWidth or AutoHeight is on, and repositions both labels for
			// the new grid.
			AdjustSize();

			this.ResumeLayout(false);
		}

		public void AdjustSize()
		{
			if ((AutoHeight))
			{
				// Adds one row spacing after every row, the last one included; the defaults give 5
				// + 5 + 2*15 + 2*2 = 44.
				this.Height = ColorControlsPadding.Bottom + ColorControlsPadding.Top + (Rows * ColorControlSize.Height) + (Rows * ColorControlSpaceBetweenRows);

				if (Rows == 5)
				{
					using (Graphics graphics = CreateGraphics())
					{
						if (graphics.DpiX >= 120F)
						{
							this.Height += 13;
						}
					}
				}
			}
			if ((AutoWidth))
			{
				// Counts the right padding twice and adds the label width and its offset, so the
				// label fits to the right of the grid; the defaults give 5 + 50 + 50 + 120 + 14 =
				// 239, plus label width and LabelPaddingLeft.
				this.Width = ColorControlsPadding.Left + ColorControlsPadding.Right + ColorControlsPadding.Right + (Columns * ColorControlSize.Width) + ((Columns - 1) * ColorControlSpaceBetweenColumns) + label.Width + LabelPaddingLeft;
			}
			// Size and Location of the label
			label.Left = LabelPaddingLeft + ColorControlsPadding.Left + (Columns * ColorControlSize.Width) + ((Columns - 1) * ColorControlSpaceBetweenColumns);
			// The label's Left above equals LastColorControlX plus LabelPaddingLeft (139 with the
			// defaults); its Top centers it on the first row, so a 13-pixel label gets 7 - 6 + 5 +
			// 1 = 7 plus LabelPaddingTop.
			label.Top = LabelPaddingTop + (ColorControlSize.Height / 2) - (label.Height / 2) + ColorControlsPadding.Top + 1;

			// label2 is positioned only once it has text; it is then taken off AutoSize and
			// stretched to the picker's width less Padding.Left.
			if ((!string.IsNullOrEmpty(label2.Text)))
			{
				label2.AutoSize = false;
				label2.Left = LabelPaddingLeft2 + ColorControlsPadding.Left + (Columns * ColorControlSize.Width) + ((Columns - 1) * ColorControlSpaceBetweenColumns);
				label2.Width = this.Width - ColorControlsPadding.Left - label2.Left;
				// Steps down Label2Row rows of 17 pixels each (defaults) and centers using label's
				// height; row 1 with a 13-pixel label gives 17 + 7 - 6 + 5 + 1 = 24 plus
				// LabelPaddingTop2.
				label2.Top = LabelPaddingTop2 + (Label2Row * (ColorControlSize.Height + ColorControlSpaceBetweenRows)) + (ColorControlSize.Height / 2) - (label.Height / 2) + ColorControlsPadding.Top + 1;
			}
		}

		/// <summary>
		/// Right edge of the last column, not its left edge: 5 + 120 + 14 = 139 with the defaults.
		/// </summary>
		public int LastColorControlX
		{
			get
			{
				return ColorControlsPadding.Left + (Columns * ColorControlSize.Width) + ((Columns - 1) * ColorControlSpaceBetweenColumns);
			}
		}
		public int FirstColorControlX
		{
			get
			{
				return ColorControlsPadding.Left;
			}
		}
		/// <summary>
		/// Bottom edge of the last row, 5 + 30 + 2 = 37 with the defaults; AdjustSize's height
		/// differs because it also counts spacing after the last row.
		/// </summary>
		public int LastColorControlY
		{
			get
			{
				return ColorControlsPadding.Top + (Rows * ColorControlSize.Height) + ((Rows - 1) * ColorControlSpaceBetweenRows);
			}
		}
		public int FirstColorControlY
		{
			get
			{
				return ColorControlsPadding.Top;
			}
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
		}

		public event EventHandler<ColorPickerEventArgs> ColorClick;
		private void cs_click(object sender, EventArgs e)
		{
			// The button is read from e, so this cast only succeeds when the Click was raised with
			// MouseEventArgs.
			MouseEventArgs m = (MouseEventArgs)e;
			SelectableColor cs = (SelectableColor)sender;
			// Copying the event to a local before the null check means a handler removed between
			// the check and the call cannot cause a NullReferenceException.
			EventHandler<ColorPickerEventArgs> handler = ColorClick;
			ColorPickerEventArgs args = new ColorPickerEventArgs();

			// Clearing every swatch first keeps at most one swatch in the grid selected.
			DeselectAllColors();
			cs.Selected = true;
			args.Color = cs.Color;
			args.Selected = cs.Selected;
			args.ColorIndex = cs.ColorIndex;
			args.Button = m.Button;

			if ((handler != null))
			{
				handler(this, args);
			}
		}

		public event EventHandler<MouseEventArgs> ColorMouseClick;
		/// <summary>
		/// Forwards the swatch's MouseClick with the swatch itself as sender, not the picker.
		/// </summary>
		private void cs_click(object sender, MouseEventArgs e)
		{
			EventHandler<MouseEventArgs> handler = ColorMouseClick;

			if ((handler != null))
			{
				handler(sender, e);
			}
		}

		/// <summary>
		/// Only swatches that were selected are invalidated, so only those repaint.
		/// </summary>
		public void DeselectAllColors()
		{
			if (colorControls == null)
			{
				return;
			}

			for (int j = 0; j < colorControls.Count; j++)
			{
				for (int i = 0; i < colorControls[j].Count; i++)
				{
					if ((colorControls[j][i].Selected))
					{
						colorControls[j][i].Selected = false;
						colorControls[j][i].Invalidate();
					}
				}
			}
		}

		/// <summary>
		/// Indexing happens before deselecting, so an out-of-range row or column throws while the
		/// current selection stays intact; Refresh repaints at once.
		/// </summary>
		public void SetSelectedColor(int row, int column)
		{
			SelectableColor c = ColorControls[row][column];
			DeselectAllColors();
			c.Selected = true;
			this.Refresh();
		}
		/// <summary>
		/// Selects the first swatch, row by row, whose ColorIndex matches; when none matches it
		/// returns false and leaves the current selection alone.
		/// </summary>
		public bool SetSelectedColor(int colorIndex)
		{
			for (int i = 0; i < Rows; i++)
			{
				for (int j = 0; j < Columns; j++)
				{
					if ((ColorControls[i][j].ColorIndex == colorIndex))
					{
						DeselectAllColors();
						ColorControls[i][j].Selected = true;
						return true;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// Unlike SetSelectedColor, this updates every swatch that carries the ColorIndex, not just
		/// the first.
		/// </summary>
		public void SetColorForColorIndex(int colorIndex, Color color)
		{
			for (int i = 0; i < Rows; i++)
			{
				for (int j = 0; j < Columns; j++)
				{
					if ((ColorControls[i][j].ColorIndex == colorIndex))
					{
						ColorControls[i][j].Color = color;
					}
				}
			}
		}

		/// <summary>
		/// The getter reads only the first swatch while the setter writes all of them, and a grid
		/// rebuild discards the value.
		/// </summary>
		public Color InnerSelectionColor
		{
			get
			{
				return ColorControls[0][0].InnerSelectionColor;
			}
			set
			{
				for (int i = 0; i < Rows; i++)
				{
					for (int j = 0; j < Columns; j++)
					{
						ColorControls[i][j].InnerSelectionColor = value;
					}
				}
			}
		}

		private void ColorPicker_Load(object sender, EventArgs e)
		{
		}
	}
}
