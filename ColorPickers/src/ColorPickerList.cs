/*
 * Stacks ColorPicker controls vertically and treats them as one palette with a single selection.
 * Each added picker is hooked so that a click in one clears the selection in all the others before
 * ColorClick is raised again, and its swatch mouse clicks are passed on through ColorMouseClick.
 * The selection and color helpers either address a picker by its position in the list or search
 * every picker for a ColorIndex.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ColorPickers
{
	public class ColorPickerList : UserControl
	{
		private List<ColorPicker> colorpickers = new List<ColorPicker>();
		private Color horizontalSeparatorColor = Color.Empty;

		public ColorPickerList()
        {
            InitializeComponent();
			this.DoubleBuffered = true;
		}

		public List<ColorPicker> ColorPickers
		{
			get
			{
				return colorpickers;
			}
		}

		/// <summary>
		/// Each add recomputes the position of every picker, which also resets the list's width and
		/// height.
		/// </summary>
		public void AddColorPicker(ColorPicker colorpicker)
		{
			colorpickers.Add(colorpicker);
			this.Controls.Add(colorpicker);

			colorpicker.ColorClick += colorpicker_click;
			colorpicker.ColorMouseClick += colorpicker_click;

			AdjustColorPickerPositions();
			colorpicker.Visible = true;
		}

		public Color HorizontalSeparatorColor
		{
			get
			{
				{
					return horizontalSeparatorColor;
				}
			}
			set
			{
				{
					horizontalSeparatorColor = value;
				}
			}
		}

		public void SetColor(int picker, int row, int column, Color color)
		{
			colorpickers[picker].SetColor(row, column, color);
		}
		public void SetColor(int picker, int row, int column, Color color, int colorIndex)
		{
			colorpickers[picker].SetColor(row, column, color, colorIndex);
		}
		public void SetColor(int picker, int row, int column, Color color, int colorIndex, string toolTipText)
		{
			colorpickers[picker].SetColor(row, column, color, colorIndex, toolTipText);
		}
		public void SetColor(int picker, int row, int column, Color color, string toolTipText)
		{
			colorpickers[picker].SetColor(row, column, color, toolTipText);
		}
		/// <summary>
		/// Clears every picker so that the chosen swatch becomes the only selection in the whole
		/// list.
		/// </summary>
		public void SetSelectedColor(int picker, int row, int column)
		{
			foreach (ColorPicker cp in colorpickers)
			{
				cp.DeselectAllColors();
			}
			colorpickers[picker].SetSelectedColor(row, column);
		}
		public void DeselectAllColors()
		{
			foreach (ColorPicker cp in colorpickers)
			{
				cp.DeselectAllColors();
			}
		}
		/// <summary>
		/// Clears all pickers, then selects in the first picker that holds the index; if no picker
		/// holds it, nothing stays selected.
		/// </summary>
		public void SetSelectedColor(int colorIndex)
		{
			foreach (ColorPicker cp in colorpickers)
			{
				cp.DeselectAllColors();
			}
			foreach (ColorPicker cp in colorpickers)
			{
				if ((cp.SetSelectedColor(colorIndex)))
					return;
			}
		}
		public void SetColorForColorIndex(int colorIndex, Color color)
		{
			foreach (ColorPicker cp in colorpickers)
			{
				cp.SetColorForColorIndex(colorIndex, color);
			}
		}

		public event EventHandler<ColorPickerEventArgs> ColorClick;
		/// <summary>
		/// The sending picker has already selected its own swatch, so only the others are cleared;
		/// ColorClick is raised again with the inner picker as sender, not the list.
		/// </summary>
		void colorpicker_click(object sender, ColorPickerEventArgs e)
		{
			ColorPicker colorpicker = (ColorPicker)sender;

			foreach (ColorPicker cp in colorpickers)
			{
				if (!(colorpicker.Equals(cp)))
				{
					cp.DeselectAllColors();
				}
			}

			EventHandler<ColorPickerEventArgs> handler = ColorClick;

			if (handler != null)
			{
				ColorClick(sender, e);
			}
		}

		public event EventHandler<MouseEventArgs> ColorMouseClick;
		/// <summary>
		/// The sender here is the clicked swatch, as passed on by ColorPicker.
		/// </summary>
		void colorpicker_click(object sender, MouseEventArgs e)
		{
			EventHandler<MouseEventArgs> handler = ColorMouseClick;

			if ((handler != null))
			{
				handler(sender, e);
			}
		}

		/// <summary>
		/// Only AdjustColorPickerPositions reads this, so a change shows after the next add or an
		/// explicit call.
		/// </summary>
		private int spaceBetweenPickers = 20;

		public int SpaceBetweenPickers
		{
			get
			{
				{
					return spaceBetweenPickers;
				}
			}
			set
			{
				{
					spaceBetweenPickers = value;
				}
			}
		}

		public void AdjustColorPickerPositions()
		{
			// Two pickers 44 pixels high with spacing 20 get tops 0 and 64, and the list height
			// becomes 128, the trailing gap included.
			int top = 0;
			foreach (ColorPicker cp in colorpickers)
			{
				cp.AdjustSize();

				cp.Top = top;
				top += cp.Height + SpaceBetweenPickers;
				
				// The list ends up as wide as the last picker in it.
				this.Width = cp.Width;
			}
			this.Height = top;
		}

		/// <summary>
		/// Picks the first picker in list order whose SelectedColor is not Color.Empty;
		/// SelectedColorName and SelectedColorIndex use the same test.
		/// </summary>
		public Color SelectedColor
		{
			get
			{
				for (int i = 0; i < colorpickers.Count; i++)
				{
					if (colorpickers[i].SelectedColor != Color.Empty)
						return colorpickers[i].SelectedColor;
				}
				return Color.Empty;
			}
		}

		public string SelectedColorName
		{
			get
			{
				for (int i = 0; i < colorpickers.Count; i++)
				{
					if (colorpickers[i].SelectedColor != Color.Empty)
						return colorpickers[i].SelectedColorName;
				}
				return string.Empty;
			}
		}
		public int SelectedColorIndex
		{
			get
			{
				for (int i = 0; i < colorpickers.Count; i++)
				{
					if (colorpickers[i].SelectedColor != Color.Empty)
						return colorpickers[i].SelectedColorIndex;
				}
				return 0;
			}
		}

		private void ColorPickerList_Load(object sender, EventArgs e)
		{
		}

		#region Designer Stuff

		//Required by the Windows Form Designer
		private IContainer components;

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

		private void InitializeComponent()
		{
			this.SuspendLayout();
			//
			//ColorPickerList
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Size = new System.Drawing.Size(395, 167);
			this.Load += new System.EventHandler(this.ColorPickerList_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
