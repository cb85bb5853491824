using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CommonControls
{
    /// <summary>
    /// CheckBox that draws its check box in its own colours while it is disabled.
    /// </summary>
    public class ExtendedCheckBox : CheckBox
    {
        protected Color _disabledCheckRectangleColor = SystemColors.ControlDark;
        [Category("Appearance")]
        [Description("The colour of the check box's frame and mark while the control is disabled.")]
        public Color DisabledCheckRectangleColor
        {
            get { return _disabledCheckRectangleColor; }
            set
            {
                _disabledCheckRectangleColor = value;
                Invalidate();
            }
        }

        protected Color _disabledCheckRectangleFillColor = SystemColors.Control;
        [Category("Appearance")]
        [Description("The colour inside the check box while the control is disabled.")]
        public Color DisabledCheckRectangleFillColor
        {
            get { return _disabledCheckRectangleFillColor; }
            set
            {
                _disabledCheckRectangleFillColor = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            if (!Enabled)
                DrawDisabledCheck(pe.Graphics, this, Checked, false, _disabledCheckRectangleColor, _disabledCheckRectangleFillColor);
        }

        /// <summary>
        /// Draws the 13-pixel check box (a circle when round) at the left middle of the control,
        /// where the check glyph of a left-aligned box sits, over the glyph the base drew.
        /// </summary>
        internal static void DrawDisabledCheck(Graphics g, Control ctrl, bool isChecked, bool round, Color frameColor, Color fillColor)
        {
            Rectangle box = new Rectangle(0, (ctrl.ClientSize.Height - 13) / 2, 12, 12);
            using (Brush fill = new SolidBrush(fillColor))
            using (Pen frame = new Pen(frameColor))
            {
                if (round)
                {
                    g.FillEllipse(fill, box);
                    g.DrawEllipse(frame, box);
                }
                else
                {
                    g.FillRectangle(fill, box);
                    g.DrawRectangle(frame, box);
                }
            }
            if (isChecked)
            {
                box.Inflate(-2, -2);
                ControlPaint.DrawMenuGlyph(g, box, round ? MenuGlyph.Bullet : MenuGlyph.Checkmark, frameColor, fillColor);
            }
        }
    }
}
