/*
 * Paints a small sample chart whose axis, gridlines, chart, plot-area and legend parts take their
 * colors from m_colors, indexed by NonDataObjectColor. The constructor sets a default color for
 * each entry. SetColor replaces one entry and repaints, and GetColor reads one back by its integer
 * index. OnPaint places the plot area at BorderRect, which comes from the border margins, and puts
 * the legend in the right margin.
 */
using System.Windows.Forms;
using System.Drawing;
using System;

namespace ColorPickers
{
    public partial class NonDataObjectsControl : UserControl
    {        
        public NonDataObjectsControl()
        {
            InitializeComponent();
            // Each enum value is cast to its array slot. All eight entries, Axis (0) through
            // PlotAreaBorder (7), get a default here, so every drawn part starts with a set color.
            m_colors[(int)NonDataObjectColor.Axis] = Color.Black; //AXIS
            m_colors[(int)NonDataObjectColor.ChartBorder] = Color.Brown; //CHART_BORDER
            m_colors[(int)NonDataObjectColor.ChartFill] = Color.White; //CHART_FILL

            m_colors[(int)NonDataObjectColor.VerticalGridLines] = Color.Fuchsia; //MAJOR_GRIDLINES

            m_colors[(int)NonDataObjectColor.LegendBorder] = Color.Blue; //LEGEND_BORDER
            m_colors[(int)NonDataObjectColor.LegendFill] = Color.DarkGray; //LEGEND_FILL

            m_colors[(int)NonDataObjectColor.PlotAreaBorder] = Color.Green; //PLOT_AREA_BORDER
            m_colors[(int)NonDataObjectColor.PlotAreaFill] = Color.LightPink; //PLOT_AREA_FILL
        }    
        

        private void NonDataObjectsControl_Load(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Scales a size given at 96 DPI to the control's horizontal DPI and rounds the result. For
        /// example, 8 stays 8 at 96 DPI and becomes 12 at 144 DPI. A Graphics object is created and
        /// disposed on every call.
        /// </summary>
        int PointsToPixels(int points)
        {
            using (Graphics graphics = CreateGraphics())
            {
                return (int)Math.Round((points * graphics.DpiX) / 96);
            }
        }

        /// <summary>
        /// Each step paints over the one before: the chart fill and border, then the plot area,
        /// gridlines, ticks and axes, and the legend last.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Pen penBlack = new Pen(Color.Black);
            Pen penGray = Pens.DarkGray;
            
            e.Graphics.FillRectangle(new SolidBrush(m_colors[(int)NonDataObjectColor.ChartFill]), new Rectangle(0, 0, Width, Height));
            float borderSize = 1;
            if (e.Graphics.DpiX > 96)
                borderSize = 2;
            e.Graphics.DrawRectangle(new Pen(m_colors[(int)NonDataObjectColor.ChartBorder], borderSize), new Rectangle(1, 1 , Width - 2 , Height - 2));
            e.Graphics.FillRectangle(new SolidBrush(m_colors[(int)NonDataObjectColor.PlotAreaFill]), BorderRect);

            // Seven lines split the plot width into eight columns, using integer division. At the
            // default 205 by 106 size, BorderRect is (15, 10, 125, 86), so the first line falls at
            // x = 15 + 125/8 = 30.
            int gridDivX = 8;
            for (int i = 1; i < gridDivX; i++)
            {
                e.Graphics.DrawLine(new Pen(m_colors[(int)NonDataObjectColor.VerticalGridLines]), BorderRect.Left + i * BorderRect.Width / gridDivX, BorderRect.Top, BorderRect.Left + i * BorderRect.Width / gridDivX, BorderRect.Height + BorderRect.Top);
            }

            // Five lines split the height into six rows; they use the same VerticalGridLines color
            // entry as the vertical lines.
            int gridDivY = 6;
            for (int i = 1; i < gridDivY; i++)
            {
                e.Graphics.DrawLine(new Pen(m_colors[(int)NonDataObjectColor.VerticalGridLines]), BorderRect.Left, BorderRect.Top + i * BorderRect.Height / gridDivY, BorderRect.Left + BorderRect.Width, BorderRect.Top + i * BorderRect.Height / gridDivY);
            }

            // Draws seven 6-pixel ticks left of the plot, one at each row boundary; the top tick
            // is drawn one pixel below the top edge.
            for (int i = 0; i <= gridDivY; i++)
            {
                if (i == 0) 
                {
                    e.Graphics.DrawLine(new Pen(m_colors[(int)NonDataObjectColor.Axis], 2), BorderRect.Left - 6, BorderRect.Top + i * BorderRect.Height/ gridDivY + 1, BorderRect.Left , BorderRect.Top + i * BorderRect.Height/ gridDivY + 1);
                } 
                else
                {
                    e.Graphics.DrawLine(new Pen(m_colors[(int)NonDataObjectColor.Axis], 2), BorderRect.Left - 6, BorderRect.Top + i * BorderRect.Height / gridDivY, BorderRect.Left, BorderRect.Top + i * BorderRect.Height / gridDivY);
                }
            }

            e.Graphics.DrawRectangle(new Pen(m_colors[(int)NonDataObjectColor.PlotAreaBorder]), BorderRect);

            e.Graphics.DrawLine(new Pen(m_colors[(int)NonDataObjectColor.Axis], 2), BorderRect.Left, BorderRect.Top, BorderRect.Left, BorderRect.Top + BorderRect.Height);
            // The horizontal axis starts one pixel left of the plot, so it meets the 2-pixel
            // vertical axis at the corner.
            e.Graphics.DrawLine(new Pen(m_colors[(int)NonDataObjectColor.Axis], 2), BorderRect.Left-1, BorderRect.Top + BorderRect.Height, BorderRect.Left + BorderRect.Width, BorderRect.Top + BorderRect.Height);
            

            // The legend begins 5 pixels right of the plot and takes the remaining width less 10.
            // At the default size it spans x 145 to 200, and its top offset and height scale with
            // DPI through PointsToPixels.
            Rectangle legendRect = new Rectangle(BorderRect.Left + BorderRect.Width + 5, BorderRect.Top + PointsToPixels(8), Width - BorderRect.Width -10 - BorderRect.Left, PointsToPixels(41));

            e.Graphics.FillRectangle(new SolidBrush(m_colors[(int)NonDataObjectColor.LegendFill]), legendRect);
            e.Graphics.DrawRectangle(new Pen(m_colors[(int)NonDataObjectColor.LegendBorder]), legendRect);

            e.Graphics.FillRectangle(Brushes.Gray, legendRect.Left + 5, legendRect.Top + PointsToPixels(8), 8, PointsToPixels(10));
            e.Graphics.FillRectangle(Brushes.Gray, legendRect.Left + 5, legendRect.Top + PointsToPixels(23), 8, PointsToPixels(10));

            using (Font font = new Font("Calibri", 7))
            {
                e.Graphics.DrawString("Legend", font, Brushes.Gray, legendRect.Left + 15, legendRect.Top + PointsToPixels(8));
                e.Graphics.DrawString("Entry", font, Brushes.Gray, legendRect.Left + 15, legendRect.Top + PointsToPixels(23));
            }
        }

        /// <summary>
        /// Stores the color under the enum's integer value and repaints at once; None (-1) falls
        /// outside the array and throws.
        /// </summary>
        public void SetColor(NonDataObjectColor index, Color color)
        {
            this.m_colors[(int)index] = color;
            Refresh();
        }

        public Color GetColor(int index)
        {
            return m_colors[index];
        }
    }

    /// <summary>
    /// None is -1, so the real entries number from 0 and serve directly as m_colors indexes.
    /// </summary>
    public enum NonDataObjectColor
    {
        None = -1,
        Axis,
        VerticalGridLines,
        ChartBorder,
        ChartFill,
        LegendBorder,
        LegendFill,
        PlotAreaFill,
        PlotAreaBorder
    };  
}
