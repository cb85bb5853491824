/*
 * A radio button that, while disabled, paints its check circle again over the standard drawing
 * using two colours of its own. These default to ControlDark for the frame and mark and Control
 * for the fill. Setting either colour invalidates the control so the change shows at once.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CommonControls
{
    /// <summary>
    /// RadioButton that draws its check circle in its own colours while it is disabled.
    /// </summary>
    public class ExtendedRadioButton : RadioButton
    {
        protected Color _disabledCheckRectangleColor = SystemColors.ControlDark;
        [Category("Appearance")]
        [Description("The colour of the check circle's frame and mark while the control is disabled.")]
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
        [Description("The colour inside the check circle while the control is disabled.")]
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
            // The base paints first so that the disabled overlay from
            // ExtendedCheckBox.DrawDisabledCheck lands on top. While the control is enabled, the
            // standard look is left alone.
            base.OnPaint(pe);
            if (!Enabled)
                ExtendedCheckBox.DrawDisabledCheck(pe.Graphics, this, Checked, true, _disabledCheckRectangleColor, _disabledCheckRectangleFillColor);
        }
    }
}
