using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace CommonControls
{
    /// <summary>
    /// Design-time designer that draws dashed guides for the border and the cell grid.
    /// </summary>
    public class GraphicalPickerDesigner : ScrollableControlDesigner
    {
        public GraphicalPickerDesigner() : base()
        {
        }

        public override void InitializeNewComponent(System.Collections.IDictionary defaultValues)
        {
            base.InitializeNewComponent(defaultValues);

            // Blank out the name property (remove the automatic generated name)
            PropertyDescriptor nameProp = TypeDescriptor.GetProperties(this.Component)["Name"];
            // Make sure it is a string type
            if ((nameProp != null) && (nameProp.PropertyType == typeof(string)))
            {
                // Clears the generated name so new components start with an empty Name.
                nameProp.SetValue(this.Component, string.Empty);
            }
        }

        protected virtual void DrawBorder(Graphics graphics)
        {
            if (Control == null || !Control.Visible)
                return;

            using (Pen pen = BorderPen)
            {
                Rectangle clientRect = Control.ClientRectangle;
                // Shrinks by one pixel because DrawRectangle draws the right and bottom edges one
                // pixel outside the given size.
                clientRect.Width -= 1;
                clientRect.Height -= 1;
                graphics.DrawRectangle(pen, clientRect);
            }
        }

        protected Pen BorderPen
        {
            get
            {
                // Dark backgrounds (brightness below 0.5) get a lighter line and light ones a
                // darker line, so the guide stays visible. For example a white background gives a
                // darkened grey line.
                Color color = Control.BackColor.GetBrightness() < .5 ? ControlPaint.Light(Control.BackColor) : ControlPaint.Dark(Control.BackColor);
                // control's background color by default is white, causing the border color to be light gray
                //   we except it to be dark instead (similar to the design time view in other controls)
                // Control.BackColor.GetBrightness() returns a value from 0.0-1.0 with 0.0 being complete black
                // and 1.0 being complete white
                // we check if it's less than 0.5 for a better chance of light being in fact "lighter" than the backcolor
                Pen retVal = new Pen(color);
                retVal.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                // Callers own the returned Pen and must dispose it; each get creates a new one.
                return retVal;
            }
        }

        protected virtual void DrawCells(Graphics graphics)
        {
            using (Pen pen = BorderPen)
            {
                // Assumes the designed control is a GraphicalPicker; any other type throws
                // InvalidCastException.
                GraphicalPicker owner = (GraphicalPicker)Control;
                // draw vertical lines
                int totalWidth = 0;
                // Lines go at each column's right edge. With widths 50 and 50 and a spacer of 2,
                // lines fall at x 50 and 102.
                for (int index = 0; index < owner.Columns.Count; index++)
                {
                    totalWidth += owner.Columns[index].Width;
                    graphics.DrawLine(pen, totalWidth, 0,
                                      totalWidth, owner.Height);
                    // Needs Count minus 1 spacer entries; fewer throws when indexing InterColumns.
                    if (index < owner.Columns.Count - 1) // no width for last inter column
                        totalWidth += owner.InterColumns[index].Width;
                }

                // now draw horizontal lines
                int totalHeight = 0;
                for (int index = 0; index < owner.Rows.Count; index++)
                {
                    totalHeight += owner.Rows[index].Height;
                    graphics.DrawLine(pen, 0, totalHeight,
                                      owner.Width, totalHeight);
                    if (index < owner.Rows.Count - 1) // no height for last inter row
                        totalHeight += owner.InterRows[index].Height;
                }
            }
        }

        protected override void OnPaintAdornments(PaintEventArgs pe)
        {
            GraphicalPicker owner = (GraphicalPicker)(Control);
            // The guide border is drawn only when the control shows no border of its own.
            if (owner.BorderStyle == System.Windows.Forms.BorderStyle.None)
            {   // if border is not enabled, we draw it
                DrawBorder(pe.Graphics);
            }
            DrawCells(pe.Graphics);
            base.OnPaintAdornments(pe);
        }
    }
}
