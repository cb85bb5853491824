using System.Drawing;
using System.Windows.Forms;

namespace CommonControls
{
    /// <summary>
    /// Heading for a group of controls: its text followed by a line to the right edge.
    /// </summary>
    public class GroupLabel : Control
    {
        public GroupLabel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            TabStop = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Size textSize = TextRenderer.MeasureText(e.Graphics, Text, Font);
            TextRenderer.DrawText(e.Graphics, Text, Font, Point.Empty, ForeColor);
            int lineY = textSize.Height / 2;
            e.Graphics.DrawLine(SystemPens.ControlDark, textSize.Width, lineY, Width, lineY);
        }
    }
}
