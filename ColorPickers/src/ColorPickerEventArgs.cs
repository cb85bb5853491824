/*
 * Carries the clicked swatch's color, selection flag, color index and mouse button to ColorClick
 * handlers.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ColorPickers
{
	public class ColorPickerEventArgs : EventArgs
	{
		public Color Color;
		public bool Selected;
		public int ColorIndex;
		public MouseButtons Button;

		public ColorPickerEventArgs()
		{
		}
	}
}
