/*
 * A WinForms user control that shows a chart diagram with eight colour swatches around it, each
 * tied to a caption and a dashed leader line. The swatches go into a list in a fixed order, on
 * Load or on the first SetColor call. A swatch's position in that list is the NonDataObjectColor
 * value used by clicks, SetColor, GetColor and GetColorIndex. Clicking a swatch clears every
 * highlight, records which object is selected, then raises ColorClick; a double click raises
 * ColorDoubleClick. SetColor updates a swatch and passes the colour on to the diagram. When the
 * shared palette singleton changes an entry, every swatch with that palette index is recoloured,
 * and a swatch's own colour changes are re-raised as ColorChanged.
 */
using System;
using System.Drawing;
using ChartTamer;
using System.Collections.Generic;
using System.Drawing.Drawing2D;

namespace ColorPickers
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    // Represents the non data objects in a chart
    [Serializable]
    public class EmbeddedNonDataChartObjects : UserControl
    {
        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private IContainer components;
        private NonDataObjectsControl nonDataObjectsControl;
        private Label axisLabel;
        private Label legendBorderLabel;
        private Label legendFillLabel;
        private Label gridLinesLabel;
        private Label chartFillLabel;
        private Label chartBorderLabel;
        private Label plotAreaLabel;
        private Label plotAreaBorderLabel;
        private Tamer.Controls.Line legendFillLine;
        private Tamer.Controls.Line legendBorderLine;
        private Tamer.Controls.Line chartBorderLine;
        private Tamer.Controls.Line chartFillLine;
        private Tamer.Controls.Line plotAreaFillLine;
        private Tamer.Controls.Line axisLine;
        private Tamer.Controls.Line gridLinesLine;
        private Tamer.Controls.Line plotAreaBorderLine;
        private SelectableColor colorPlotArea;
        private SelectableColor colorPlotAreaFill;
        private SelectableColor colorLegendBorder;
        private SelectableColor colorLegendFill;
        private SelectableColor colorChartFill;
        private SelectableColor colorChartBorder;
        private SelectableColor colorAxesAndTickmarks;
        private SelectableColor colorGridLines;

        // The color palette
        ColorPalette _colorPalette = ColorPalette.Instance;
        // Each of the colors
        List<SelectableColor> _colors = new List<SelectableColor>();
        /// <summary>
        /// Storage for SelectedColor only; clicks update _selectedArea, not this field.
        /// </summary>
        SelectableColor _selectedColor;

        /// <summary>
        /// Written by OnColorClick and SelectObject and read by SelectedObject and
        /// SelectedObjectName; before either writer runs it holds the enum's zero value.
        /// </summary>
        NonDataObjectColor _selectedArea;

        // An event that occurs when a color button is clicked.
        [Category("Behavior"), Description("Occurs when a color button is clicked.")]
        public event EventHandler ColorClick;

        // When a color is clicked, select the matching chart object
        public void OnColorClick(object sender, EventArgs e)
        {

            // The loop index is kept outside the loop so that after a match it holds the position
            // of the clicked swatch, which becomes the selected object.
            int index = 0;
            // Becomes true only when the sender is one of the listed swatches.
            bool wasNonDataObject = false;
            // Every swatch is cleared and repainted first, so no swatch is left marked as selected
            // after a click, whichever swatch was clicked.
            foreach (SelectableColor swatch in _colors)
            {
                swatch.Selected = false;
                swatch.Refresh();
            }
            // Example: clicking colorChartFill stops the loop at position 3, so the selected
            // object becomes (NonDataObjectColor)3.
            for (index = 0; index < _colors.Count; index++)
            {
                // The as cast turns a sender that is not a SelectableColor into null, and no list
                // entry is null, so such senders never match.
                if (_colors[index] == (sender as SelectableColor))
                {
                    wasNonDataObject = true;
                    break;
                }
            }
            if (wasNonDataObject)
            {
                _selectedArea = (NonDataObjectColor)index;
            }
            else
            {
                // A sender that is not in the list, including a null or non-SelectableColor
                // sender, leaves nothing selected.
                _selectedArea = NonDataObjectColor.None;
            }

            if (ColorClick != null)
            {
                // The sender is this control, not the clicked swatch, so handlers read
                // SelectedObject to learn what was clicked.
                ColorClick(this, e);
            }
        }

        // An event that occurs when a color button is double clicked.
        [Category("Behavior"), Description("Occurs when a color button is double clicked.")]
        public event EventHandler ColorDoubleClick;

        // Raises the ColorDoubleClick event.
        public void OnColorDoubleClick(object sender, EventArgs e)
        {

            // A double click raises only this event and leaves the selection as the preceding
            // click set it.
            if (ColorDoubleClick != null)
            {
                ColorDoubleClick(this, e);
            }

        }
        /// <summary>
        /// Plain get and set over _selectedColor with no side effects.
        /// </summary>
        public SelectableColor SelectedColor
        {
            get
            {
                return _selectedColor;
            }
            set
            {
                _selectedColor = value;
            }
        }
        /// <summary>
        /// The colors contained in the palette
        /// </summary>
        public List<SelectableColor> Colors
        {
            get { return _colors; }
        }
        /// <summary>
        /// Reflects the last OnColorClick or SelectObject call and is read-only from outside.
        /// </summary>
        public NonDataObjectColor SelectedObject
        {
            get
            {
                return _selectedArea;
            }
        }
        /// <summary>
        /// Yields the caption of the selected object's label, or an empty string when nothing or an
        /// unlisted object is selected.
        /// </summary>
        public string SelectedObjectName
        {
            get
            {
                switch (_selectedArea)
                {
                    case NonDataObjectColor.Axis:
                        return axisLabel.Text;
                    case NonDataObjectColor.PlotAreaFill:
                        return plotAreaLabel.Text;
                    case NonDataObjectColor.PlotAreaBorder:
                        return plotAreaBorderLabel.Text;
                    case NonDataObjectColor.LegendBorder:
                        return legendBorderLabel.Text;
                    case NonDataObjectColor.LegendFill:
                        return legendFillLabel.Text;
                    case NonDataObjectColor.ChartFill:
                        return chartFillLabel.Text;
                    case NonDataObjectColor.ChartBorder:
                        return chartBorderLabel.Text;
                    case NonDataObjectColor.VerticalGridLines:
                        return gridLinesLabel.Text;
                    default:
                        return string.Empty;
                }
            }
        }
        /// <summary>
        /// Create a new EmbeddedNonDataChartObjects control.
        /// </summary>
        public EmbeddedNonDataChartObjects()
        {
            InitializeComponent();
            // The leader lines are forced to one pixel thick after designer setup: horizontal ones
            // by height, vertical ones by width.
            chartBorderLine.Height = 1;
            legendBorderLine.Height = 1;
            legendFillLine.Height = 1;
            chartFillLine.Height = 1;
            axisLine.Width = 1;
            gridLinesLine.Width = 1;
            plotAreaFillLine.Width = 1;
            plotAreaBorderLine.Width = 1;
            ChartTamer.ColorDefaults.SetControls(this);
            // Subscribes to the shared palette singleton until this control is disposed.
            _colorPalette.ColorChanged += new EventHandler<ColorPickerEventArgs>(_colorPalette_ColorChanged);
        }

        /// <summary>
        /// Removing the palette handler matters because the singleton's event would otherwise keep
        /// a reference to this control and keep calling into it after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing)
            {
                _colorPalette.ColorChanged -= _colorPalette_ColorChanged;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls added earlier sit higher in WinForms z-order, so the leader lines and labels
        /// are drawn above the diagram, which is added after them. Load is wired here so that the
        /// swatch list gets built when the control first loads.
        /// </summary>
        private void InitializeComponent()
        {
            axisLabel = new Label();
            legendBorderLabel = new Label();
            legendFillLabel = new Label();
            gridLinesLabel = new Label();
            chartFillLabel = new Label();
            chartBorderLabel = new Label();
            plotAreaLabel = new Label();
            plotAreaBorderLabel = new Label();
            colorPlotAreaFill = new SelectableColor();
            colorPlotArea = new SelectableColor();
            colorAxesAndTickmarks = new SelectableColor();
            colorGridLines = new SelectableColor();
            colorChartBorder = new SelectableColor();
            colorChartFill = new SelectableColor();
            colorLegendFill = new SelectableColor();
            colorLegendBorder = new SelectableColor();
            plotAreaBorderLine = new Tamer.Controls.Line();
            plotAreaFillLine = new Tamer.Controls.Line();
            axisLine = new Tamer.Controls.Line();
            chartFillLine = new Tamer.Controls.Line();
            chartBorderLine = new Tamer.Controls.Line();
            legendBorderLine = new Tamer.Controls.Line();
            legendFillLine = new Tamer.Controls.Line();
            gridLinesLine = new Tamer.Controls.Line();
            nonDataObjectsControl = new NonDataObjectsControl();
            plotAreaBorderLine = new Tamer.Controls.Line();
            SuspendLayout();
            // 
            // plotAreaBorderLine
            // 
            plotAreaBorderLine.Color = Color.DarkRed;
            plotAreaBorderLine.DashStyle = DashStyle.Dash;
            plotAreaBorderLine.Location = new Point(27, 58);
            plotAreaBorderLine.Margin = new Padding(4);
            plotAreaBorderLine.Name = "";
            plotAreaBorderLine.Size = new Size(1, 25);
            plotAreaBorderLine.TabIndex = 21;
            // 
            // axisLabel
            // 
            axisLabel.AutoSize = true;
            axisLabel.Font = new Font("", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            axisLabel.Location = new Point(152, 209);
            axisLabel.Name = "";
            axisLabel.Size = new Size(88, 11);
            axisLabel.TabIndex = 11;
            axisLabel.Text = "";
            axisLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // legendBorderLabel
            // 
            legendBorderLabel.Font = new Font("", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            legendBorderLabel.Location = new Point(258, 80);
            legendBorderLabel.Name = "";
            legendBorderLabel.Size = new Size(43, 26);
            legendBorderLabel.TabIndex = 13;
            legendBorderLabel.Text = "";
            // 
            // legendFillLabel
            // 
            legendFillLabel.Font = new Font("", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            legendFillLabel.Location = new Point(258, 110);
            legendFillLabel.Name = "";
            legendFillLabel.Size = new Size(36, 26);
            legendFillLabel.TabIndex = 14;
            legendFillLabel.Text = "";
            legendFillLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // gridLinesLabel
            // 
            gridLinesLabel.AutoSize = true;
            gridLinesLabel.Font = new Font("", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            gridLinesLabel.Location = new Point(38, 209);
            gridLinesLabel.Name = "";
            gridLinesLabel.Size = new Size(43, 11);
            gridLinesLabel.TabIndex = 15;
            gridLinesLabel.Text = "";
            gridLinesLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // chartFillLabel
            // 
            chartFillLabel.Font = new Font("", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            chartFillLabel.Location = new Point(258, 140);
            chartFillLabel.Name = "";
            chartFillLabel.Size = new Size(36, 28);
            chartFillLabel.TabIndex = 16;
            chartFillLabel.Text = "";
            // 
            // chartBorderLabel
            // 
            chartBorderLabel.Font = new Font("", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            chartBorderLabel.Location = new Point(258, 170);
            chartBorderLabel.Name = "";
            chartBorderLabel.Size = new Size(39, 28);
            chartBorderLabel.TabIndex = 17;
            chartBorderLabel.Text = "";
            // 
            // plotAreaLabel
            // 
            plotAreaLabel.AutoSize = true;
            plotAreaLabel.Font = new Font("", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            plotAreaLabel.Location = new Point(152, 44);
            plotAreaLabel.Name = "";
            plotAreaLabel.Size = new Size(61, 13);
            plotAreaLabel.TabIndex = 19;
            plotAreaLabel.Text = "";
            // 
            // plotAreaBorderLabel
            // 
            plotAreaBorderLabel.AutoSize = true;
            plotAreaBorderLabel.Font = new Font("", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            plotAreaBorderLabel.Location = new Point(38, 44);
            plotAreaBorderLabel.Name = "";
            plotAreaBorderLabel.Size = new Size(71, 11);
            plotAreaBorderLabel.TabIndex = 20;
            plotAreaBorderLabel.Text = "";
            // 
            // colorPlotAreaFill
            // 
            colorPlotAreaFill.ButtonText = string.Empty;
            colorPlotAreaFill.Color = Color.Aqua;
            colorPlotAreaFill.ColorIndex = 0;
            colorPlotAreaFill.DrawHatchIfColorEmpty = false;
            colorPlotAreaFill.DrawStyle = default(DrawStyle);
            colorPlotAreaFill.HasBorder = true;
            colorPlotAreaFill.Hover = false;
            colorPlotAreaFill.HoverColor = Color.DarkGray;
            colorPlotAreaFill.Image = null;
            colorPlotAreaFill.ImageColorToOverride = Color.Gray;
            colorPlotAreaFill.InnerSelectionColor = Color.White;
            colorPlotAreaFill.Location = new Point(132, 40);
            colorPlotAreaFill.Margin = new Padding(4);
            colorPlotAreaFill.Name = "";
            colorPlotAreaFill.NoFill = false;
            colorPlotAreaFill.Selected = false;
            colorPlotAreaFill.SelectedHoverColor = Color.Black;
            colorPlotAreaFill.SelectionColor = Color.Black;
            colorPlotAreaFill.SelectionRectLineWidth = 1;
            colorPlotAreaFill.Size = new Size(18, 18);
            colorPlotAreaFill.TabIndex = 23;
            colorPlotAreaFill.ToolTipText = string.Empty;
            // 
            // colorPlotArea
            // 
            colorPlotArea.ButtonText = string.Empty;
            colorPlotArea.Color = Color.Aqua;
            colorPlotArea.ColorIndex = 0;
            colorPlotArea.DrawHatchIfColorEmpty = false;
            colorPlotArea.DrawStyle = default(DrawStyle);
            colorPlotArea.HasBorder = true;
            colorPlotArea.Hover = false;
            colorPlotArea.HoverColor = Color.DarkGray;
            colorPlotArea.Image = null;
            colorPlotArea.ImageColorToOverride = Color.Gray;
            colorPlotArea.InnerSelectionColor = Color.White;
            colorPlotArea.Location = new Point(18, 40);
            colorPlotArea.Margin = new Padding(4);
            colorPlotArea.Name = "";
            colorPlotArea.NoFill = false;
            colorPlotArea.Selected = true;
            colorPlotArea.SelectedHoverColor = Color.Black;
            colorPlotArea.SelectionColor = Color.Black;
            colorPlotArea.SelectionRectLineWidth = 1;
            colorPlotArea.Size = new Size(18, 18);
            colorPlotArea.TabIndex = 22;
            colorPlotArea.ToolTipText = string.Empty;
            // 
            // colorAxesAndTickmarks
            // 
            colorAxesAndTickmarks.ButtonText = string.Empty;
            colorAxesAndTickmarks.Color = Color.Aqua;
            colorAxesAndTickmarks.ColorIndex = 0;
            colorAxesAndTickmarks.DrawHatchIfColorEmpty = false;
            colorAxesAndTickmarks.DrawStyle = default(DrawStyle);
            colorAxesAndTickmarks.HasBorder = true;
            colorAxesAndTickmarks.Hover = false;
            colorAxesAndTickmarks.HoverColor = Color.DarkGray;
            colorAxesAndTickmarks.Image = null;
            colorAxesAndTickmarks.ImageColorToOverride = Color.Gray;
            colorAxesAndTickmarks.InnerSelectionColor = Color.White;
            colorAxesAndTickmarks.Location = new Point(132, 206);
            colorAxesAndTickmarks.Margin = new Padding(4);
            colorAxesAndTickmarks.Name = "";
            colorAxesAndTickmarks.NoFill = false;
            colorAxesAndTickmarks.Selected = false;
            colorAxesAndTickmarks.SelectedHoverColor = Color.Black;
            colorAxesAndTickmarks.SelectionColor = Color.Black;
            colorAxesAndTickmarks.SelectionRectLineWidth = 1;
            colorAxesAndTickmarks.Size = new Size(18, 18);
            colorAxesAndTickmarks.TabIndex = 28;
            colorAxesAndTickmarks.ToolTipText = string.Empty;
            colorAxesAndTickmarks.Click += new EventHandler(OnColorClick);
            // 
            // colorGridLines
            // 
            colorGridLines.ButtonText = string.Empty;
            colorGridLines.Color = Color.Aqua;
            colorGridLines.ColorIndex = 0;
            colorGridLines.DrawHatchIfColorEmpty = false;
            colorGridLines.DrawStyle = default(DrawStyle);
            colorGridLines.HasBorder = true;
            colorGridLines.Hover = false;
            colorGridLines.HoverColor = Color.DarkGray;
            colorGridLines.Image = null;
            colorGridLines.ImageColorToOverride = Color.Gray;
            colorGridLines.InnerSelectionColor = Color.White;
            colorGridLines.Location = new Point(18, 206);
            colorGridLines.Margin = new Padding(4);
            colorGridLines.Name = "";
            colorGridLines.NoFill = false;
            colorGridLines.Selected = false;
            colorGridLines.SelectedHoverColor = Color.Black;
            colorGridLines.SelectionColor = Color.Black;
            colorGridLines.SelectionRectLineWidth = 1;
            colorGridLines.Size = new Size(18, 18);
            colorGridLines.TabIndex = 29;
            colorGridLines.ToolTipText = string.Empty;
            // 
            // colorChartBorder
            // 
            colorChartBorder.ButtonText = string.Empty;
            colorChartBorder.Color = Color.Aqua;
            colorChartBorder.ColorIndex = 0;
            colorChartBorder.DrawHatchIfColorEmpty = false;
            colorChartBorder.DrawStyle = default(DrawStyle);
            colorChartBorder.HasBorder = true;
            colorChartBorder.Hover = false;
            colorChartBorder.HoverColor = Color.DarkGray;
            colorChartBorder.Image = null;
            colorChartBorder.ImageColorToOverride = Color.Gray;
            colorChartBorder.InnerSelectionColor = Color.White;
            colorChartBorder.Location = new Point(237, 173);
            colorChartBorder.Margin = new Padding(4);
            colorChartBorder.Name = "";
            colorChartBorder.NoFill = false;
            colorChartBorder.Selected = false;
            colorChartBorder.SelectedHoverColor = Color.Black;
            colorChartBorder.SelectionColor = Color.Black;
            colorChartBorder.SelectionRectLineWidth = 1;
            colorChartBorder.Size = new Size(18, 18);
            colorChartBorder.TabIndex = 27;
            colorChartBorder.ToolTipText = string.Empty;
            // 
            // colorChartFill
            // 
            colorChartFill.ButtonText = string.Empty;
            colorChartFill.Color = Color.PaleTurquoise;
            colorChartFill.ColorIndex = 0;
            colorChartFill.DrawHatchIfColorEmpty = false;
            colorChartFill.DrawStyle = default(DrawStyle);
            colorChartFill.HasBorder = true;
            colorChartFill.Hover = false;
            colorChartFill.HoverColor = Color.DarkGray;
            colorChartFill.Image = null;
            colorChartFill.ImageColorToOverride = Color.Gray;
            colorChartFill.InnerSelectionColor = Color.White;
            colorChartFill.Location = new Point(237, 143);
            colorChartFill.Margin = new Padding(4);
            colorChartFill.Name = "";
            colorChartFill.NoFill = false;
            colorChartFill.Selected = false;
            colorChartFill.SelectedHoverColor = Color.Black;
            colorChartFill.SelectionColor = Color.Black;
            colorChartFill.SelectionRectLineWidth = 1;
            colorChartFill.Size = new Size(18, 18);
            colorChartFill.TabIndex = 26;
            colorChartFill.ToolTipText = string.Empty;
            // 
            // colorLegendFill
            // 
            colorLegendFill.ButtonText = string.Empty;
            colorLegendFill.Color = Color.Aqua;
            colorLegendFill.ColorIndex = 0;
            colorLegendFill.DrawHatchIfColorEmpty = false;
            colorLegendFill.DrawStyle = default(DrawStyle);
            colorLegendFill.HasBorder = true;
            colorLegendFill.Hover = false;
            colorLegendFill.HoverColor = Color.DarkGray;
            colorLegendFill.Image = null;
            colorLegendFill.ImageColorToOverride = Color.Gray;
            colorLegendFill.InnerSelectionColor = Color.White;
            colorLegendFill.Location = new Point(237, 113);
            colorLegendFill.Margin = new Padding(4);
            colorLegendFill.Name = "";
            colorLegendFill.NoFill = false;
            colorLegendFill.Selected = false;
            colorLegendFill.SelectedHoverColor = Color.Black;
            colorLegendFill.SelectionColor = Color.Black;
            colorLegendFill.SelectionRectLineWidth = 1;
            colorLegendFill.Size = new Size(18, 18);
            colorLegendFill.TabIndex = 25;
            colorLegendFill.ToolTipText = string.Empty;
            // 
            // colorLegendBorder
            // 
            colorLegendBorder.ButtonText = string.Empty;
            colorLegendBorder.Color = Color.DarkSlateGray;
            colorLegendBorder.ColorIndex = 0;
            colorLegendBorder.DrawHatchIfColorEmpty = false;
            colorLegendBorder.DrawStyle = default(DrawStyle);
            colorLegendBorder.HasBorder = true;
            colorLegendBorder.Hover = false;
            colorLegendBorder.HoverColor = Color.DarkGray;
            colorLegendBorder.Image = null;
            colorLegendBorder.ImageColorToOverride = Color.Gray;
            colorLegendBorder.InnerSelectionColor = Color.White;
            colorLegendBorder.Location = new Point(237, 83);
            colorLegendBorder.Margin = new Padding(4);
            colorLegendBorder.Name = "";
            colorLegendBorder.NoFill = false;
            colorLegendBorder.Selected = false;
            colorLegendBorder.SelectedHoverColor = Color.Black;
            colorLegendBorder.SelectionColor = Color.Black;
            colorLegendBorder.SelectionRectLineWidth = 1;
            colorLegendBorder.Size = new Size(18, 18);
            colorLegendBorder.TabIndex = 24;
            colorLegendBorder.ToolTipText = string.Empty;
            // 
            // plotAreaFillLine
            // 
            plotAreaFillLine.Color = Color.DarkRed;
            plotAreaFillLine.DashStyle = DashStyle.Dash;
            plotAreaFillLine.Location = new Point(141, 57);
            plotAreaFillLine.Margin = new Padding(4);
            plotAreaFillLine.Name = "";
            plotAreaFillLine.Size = new Size(1, 31);
            plotAreaFillLine.TabIndex = 21;
            // 
            // axisLine
            // 
            axisLine.Color = Color.DarkRed;
            axisLine.DashStyle = DashStyle.Dash;
            axisLine.Location = new Point(141, 183);
            axisLine.Margin = new Padding(4);
            axisLine.Name = "";
            axisLine.Size = new Size(1, 25);
            axisLine.TabIndex = 21;
            // 
            // chartFillLine
            // 
            chartFillLine.Color = Color.DarkRed;
            chartFillLine.DashStyle = DashStyle.Dash;
            chartFillLine.Location = new Point(195, 152);
            chartFillLine.Margin = new Padding(4);
            chartFillLine.Name = "";
            chartFillLine.Size = new Size(44, 1);
            chartFillLine.TabIndex = 21;
            // 
            // chartBorderLine
            // 
            chartBorderLine.Color = Color.DarkRed;
            chartBorderLine.DashStyle = DashStyle.Dash;
            chartBorderLine.Location = new Point(227, 182);
            chartBorderLine.Margin = new Padding(4);
            chartBorderLine.Name = "";
            chartBorderLine.Size = new Size(12, 1);
            chartBorderLine.TabIndex = 21;
            // 
            // legendBorderLine
            // 
            legendBorderLine.Color = Color.DarkRed;
            legendBorderLine.DashStyle = DashStyle.Dash;
            legendBorderLine.Location = new Point(223, 92);
            legendBorderLine.Margin = new Padding(4);
            legendBorderLine.Name = "";
            legendBorderLine.Size = new Size(16, 1);
            legendBorderLine.TabIndex = 21;
            // 
            // legendFillLine
            // 
            legendFillLine.Color = Color.DarkRed;
            legendFillLine.DashStyle = DashStyle.Dash;
            legendFillLine.Location = new Point(213, 122);
            legendFillLine.Margin = new Padding(4);
            legendFillLine.Name = "";
            legendFillLine.Size = new Size(26, 1);
            legendFillLine.TabIndex = 21;
            // 
            // gridLinesLine
            // 
            gridLinesLine.Color = Color.DarkRed;
            gridLinesLine.DashStyle = DashStyle.Dash;
            gridLinesLine.Location = new Point(27, 166);
            gridLinesLine.Margin = new Padding(4);
            gridLinesLine.Name = "";
            gridLinesLine.Size = new Size(1, 42);
            gridLinesLine.TabIndex = 21;
            // 
            // nonDataObjectsControl
            // 
            nonDataObjectsControl.BackgroundImageLayout = ImageLayout.Center;
            nonDataObjectsControl.BorderBottom = 15;
            nonDataObjectsControl.BorderLeft = 15;
            nonDataObjectsControl.BorderRight = 65;
            nonDataObjectsControl.BorderTop = 15;
            nonDataObjectsControl.Location = new Point(4, 66);
            nonDataObjectsControl.Margin = new Padding(4);
            nonDataObjectsControl.Name = "";
            nonDataObjectsControl.Size = new Size(224, 132);
            nonDataObjectsControl.TabIndex = 0;
            // 
            // EmbeddedNonDataChartObjects
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Window;
            Controls.Add(plotAreaFillLine);
            Controls.Add(axisLine);
            Controls.Add(chartFillLine);
            Controls.Add(chartBorderLine);
            Controls.Add(legendBorderLine);
            Controls.Add(legendFillLine);
            Controls.Add(gridLinesLine);
            Controls.Add(plotAreaBorderLine);
            Controls.Add(plotAreaBorderLabel);
            Controls.Add(plotAreaLabel);
            Controls.Add(axisLabel);
            Controls.Add(chartBorderLabel);
            Controls.Add(chartFillLabel);
            Controls.Add(gridLinesLabel);
            Controls.Add(legendFillLabel);
            Controls.Add(legendBorderLabel);
            Controls.Add(nonDataObjectsControl);
            Controls.Add(colorChartBorder);
            Controls.Add(colorChartFill);
            Controls.Add(colorLegendFill);
            Controls.Add(colorLegendBorder);
            Controls.Add(colorAxesAndTickmarks);
            Controls.Add(colorGridLines);
            Controls.Add(colorPlotArea);
            Controls.Add(colorPlotAreaFill);
            Name = "";
            Size = new Size(306, 265);
            Load += new EventHandler(EmbeddedNonDataChartObjects_Load);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Any swatch whose palette index matches the changed entry takes the new colour, so
        /// several objects sharing one index update together.
        /// </summary>
        private void _colorPalette_ColorChanged(object sender, ColorPickerEventArgs e)
        {
            // Colors stays empty until Load or SetColor, so palette changes before then update no
            // swatch.
            foreach (SelectableColor c in Colors)
            {
                // Example: if colorChartFill and colorPlotArea both hold ColorIndex 5, a change to
                // palette entry 5 recolours both swatches.
                if (c.ColorIndex == e.ColorIndex)
                {
                    c.Color = e.Color;
                    // Refresh repaints the swatch at once so that it shows the new colour.
                    c.Refresh();
                }
            }
        }
        /// <summary>
        /// Only records the selection; swatch highlighting is left unchanged.
        /// </summary>
        public void SelectObject(NonDataObjectColor index)
        {
            // The value is not range-checked; a value outside the named cases makes
            // SelectedObjectName return an empty string.
            _selectedArea = index;
        }
        /// <summary>
        /// Fills the list on demand because this can be called before Load has run; with an empty
        /// list the indexing below would throw.
        /// </summary>
        public void SetColor(NonDataObjectColor index, Color color, int colorIndex)
        {
            EnsureColorsExist();
            // The enum value is used directly as the list position, so a value outside 0 to 7
            // throws ArgumentOutOfRangeException before anything is changed.
            _colors[(int)index].Color = color;
            _colors[(int)index].ColorIndex = colorIndex;
            _colors[(int)index].Refresh();
            // For vertical gridlines a colour index of -1 sends Color.Empty to the diagram, while
            // the swatch itself still keeps the passed colour.
            if (index == NonDataObjectColor.VerticalGridLines && colorIndex == -1)
            {
                color = Color.Empty;
            }
            // The diagram is updated after the swatch, so both show the colour once this call
            // returns, apart from the gridline case above.
            nonDataObjectsControl.SetColor(index, color);
        }
        /// <summary>
        /// Unlike SetColor this does not fill the list, so calling it before Load or SetColor
        /// throws for any index.
        /// </summary>
        public Color GetColor(NonDataObjectColor index)
        {
            // Reads the swatch stored at the enum's list position; a value outside 0 to 7 throws.
            return _colors[(int)index].Color;
        }
        /// <summary>
        /// Uses the same position mapping as GetColor and also throws when called before the list
        /// is filled.
        /// </summary>
        public int GetColorIndex(NonDataObjectColor index)
        {
            return _colors[(int)index].ColorIndex;
        }
        /// <summary>
        /// Fills the swatch list when the control first loads, unless SetColor has already filled
        /// it.
        /// </summary>
        private void EmbeddedNonDataChartObjects_Load(object sender, EventArgs e)
        {
            EnsureColorsExist();
        }
        /// <summary>
        /// The list order is the mapping from NonDataObjectColor to swatch: OnColorClick casts the
        /// list position to the enum, and SetColor, GetColor and GetColorIndex index the list by
        /// the enum value, so reordering these adds changes which chart object each swatch stands
        /// for.
        /// </summary>
        private void EnsureColorsExist()
        {
            // Guarded on an empty list so that Load and SetColor can both call this without adding
            // the swatches twice or subscribing their handlers twice.
            if (_colors.Count == 0)
            {
                _colors.Add(colorAxesAndTickmarks);
                _colors.Add(colorGridLines);
                _colors.Add(colorChartBorder);
                _colors.Add(colorChartFill);
                _colors.Add(colorLegendBorder);
                _colors.Add(colorLegendFill);
                _colors.Add(colorPlotAreaFill);
                _colors.Add(colorPlotArea);
                // Because of the empty-list guard, this loop runs only once per control, so each
                // swatch gets these three handlers only once from here.
                foreach (SelectableColor c in _colors)
                {
                    c.Click += new EventHandler(OnColorClick);
                    c.DoubleClick += new EventHandler(OnColorDoubleClick);
                    c.ColorChanged += new EventHandler<ColorPickerEventArgs>(SelectableColor_ColorChanged);
                }
            }
        }
        /// <summary>
        /// Raised when any listed swatch reports a colour change, with this control as the sender
        /// and the swatch's event arguments passed on unchanged.
        /// </summary>
        public event EventHandler<ColorPickerEventArgs> ColorChanged;
        /// <summary>
        /// Forwards a swatch's own colour change with this control as the sender.
        /// </summary>
        private void SelectableColor_ColorChanged(object sender, ColorPickerEventArgs e)
        {
            // With no subscribers the swatch's change is dropped and nothing is raised.
            if (ColorChanged != null)
            {
                ColorChanged(this, e);
            }
        }
    }
}
