/*
 * Holds a fixed set of colors and applies them to WinForms controls by type. SetControls walks a
 * parent's direct children and the children of any Panel or GroupBox among them, and passes each
 * one to SetControl, which sets either a line color or a fore color depending on the control's
 * type.
 */
using System.Windows.Forms;
using System.Drawing;
using CommonControls;
using Tamer.Controls;

namespace ChartTamer
{
    public static class ColorDefaults
    {
        public static Color Control = Color.FromArgb(64, 64, 64);   
        public static Color Label = Color.FromArgb(64, 64, 64);
        public static Color Line = Color.FromArgb(211, 211, 211);  
        public static Color DisabledColor = Color.FromArgb(211, 211, 211); 

        public static void SetControls(Control parent)
        {
            // Only two levels are visited, so a control inside a panel that is itself inside a
            // panel is not recolored.
            foreach (Control cntrl in parent.Controls)
            {
                if (cntrl is Panel || cntrl is GroupBox)
                {
                    foreach (Control c in cntrl.Controls)
                    {
                        SetControl(c);
                    }
                }
                SetControl(cntrl);
            }
        }

        private static void SetControl(Control c)
        {
            if (c is Line)
                ((Line)c).Color = ColorDefaults.Line;
            if (c is Label || c is GroupLabel || c is VerticalLabel)
                c.ForeColor = ColorDefaults.Label;
            if (c is CheckBox || c is RadioButton || c is GraphicalPicker)
                c.ForeColor = ColorDefaults.Control;
            if (c is ExtendedRadioButton)
                c.ForeColor = ColorDefaults.Control;
            if (c is ExtendedCheckBox)
                c.ForeColor = ColorDefaults.Control;
        }
    }
}
