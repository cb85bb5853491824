using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ChartTamer
{
    public partial class DataObjects : UserControl
    {

        #region "Private Variables"

        private IContainer components;
        private Tamer.Controls.Line Line11;
        public ColorPickers.ColorPicker colorPickerPoints;
        private Label Label2;
        private Label Label3;
        private Label Label1;
        public ColorPickers.ColorPicker colorPickerBars;
        public ColorPickers.ColorPicker colorPickerLines;
        private Label Label7;
        public ColorPickers.ColorPicker colorPickerBoxPlotFill;
        public ColorPickers.ColorPicker colorPickerBoxPlotCenterMark;
        public ColorPickers.ColorPicker colorPickerBoxPlotBorder;
        public ColorPickers.ColorPicker colorPickerStockPlotLine;
        public ColorPickers.ColorPicker colorPickerStockPlotCloseMark;
        private Label Label10;
        private Tamer.Controls.Line Line10;
        private Label Label11;
        private Label Label13;
        private Tamer.Controls.Line Line5;
        private Label Label29;
        private Tamer.Controls.Line Line3;
        private Label Label22;
        private Tamer.Controls.Line Line4;
        private Panel Panel1;
        public ColorPickers.ColorPicker colorPickerBordersColor;
        public CommonControls.ExtendedRadioButton radioBordersColor;
        public CommonControls.ExtendedRadioButton radioBordersNone;
        private Panel Panel2;
        public ColorPickers.ColorPicker colorPickerPointsColor;
        public CommonControls.ExtendedRadioButton radioPointsColor;
        public CommonControls.ExtendedRadioButton radioPointsSameAsLine;
        private Label Label12;
        private Panel Panel3;
        public CommonControls.ExtendedRadioButton radioPointFillNotVisible;
        public CommonControls.ExtendedRadioButton radioPointFillVisible;
        private Label Label20;
        private Label Label23;
        public ColorPickers.ColorPicker colorPickerBoxPlotLine;
        private Label Label30;
        private Label Label31;
        private ChartTamer.Controls.DataObjectsBoxPlot DataObjectsBoxPlot;
        private Label Label32;
        private Label Label33;
        private Label Label34;
        private Label Label35;
        private Tamer.Controls.Line Line1;
        private Tamer.Controls.Line Line2;
        private Tamer.Controls.Line Line12;
        private ChartTamer.Controls.DataObjectsStockPlot DataObjectsStockPlot;
        private Tamer.Controls.Line Line7;
        private Tamer.Controls.Line Line6;
        private Tamer.Controls.Line Line13;
        public ColorPickerUICtl DataObjectsPicker;

        #endregion


        #region "Winform Designer code"


        //UserControl overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        // Required by the Winform Designer
        // NOTE: The following procedure is required by the Winform Designer
        // It can be modified using the Winform Designer.
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.Label2 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.Label7 = new System.Windows.Forms.Label();
            this.Label10 = new System.Windows.Forms.Label();
            this.Label11 = new System.Windows.Forms.Label();
            this.Label13 = new System.Windows.Forms.Label();
            this.Label29 = new System.Windows.Forms.Label();
            this.Label22 = new System.Windows.Forms.Label();
            this.Panel1 = new System.Windows.Forms.Panel();
            this.radioBordersColor = new CommonControls.ExtendedRadioButton();
            this.radioBordersNone = new CommonControls.ExtendedRadioButton();
            this.colorPickerBordersColor = new ColorPickers.ColorPicker();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.radioPointsSameAsLine = new CommonControls.ExtendedRadioButton();
            this.radioPointsColor = new CommonControls.ExtendedRadioButton();
            this.colorPickerPointsColor = new ColorPickers.ColorPicker();
            this.Label12 = new System.Windows.Forms.Label();
            this.Panel3 = new System.Windows.Forms.Panel();
            this.radioPointFillNotVisible = new CommonControls.ExtendedRadioButton();
            this.radioPointFillVisible = new CommonControls.ExtendedRadioButton();
            this.Label20 = new System.Windows.Forms.Label();
            this.Label23 = new System.Windows.Forms.Label();
            this.Label30 = new System.Windows.Forms.Label();
            this.Label31 = new System.Windows.Forms.Label();
            this.Label32 = new System.Windows.Forms.Label();
            this.Label33 = new System.Windows.Forms.Label();
            this.Label34 = new System.Windows.Forms.Label();
            this.Label35 = new System.Windows.Forms.Label();
            this.colorPickerBoxPlotLine = new ColorPickers.ColorPicker();
            this.colorPickerStockPlotCloseMark = new ColorPickers.ColorPicker();
            this.colorPickerStockPlotLine = new ColorPickers.ColorPicker();
            this.colorPickerBoxPlotBorder = new ColorPickers.ColorPicker();
            this.colorPickerBoxPlotCenterMark = new ColorPickers.ColorPicker();
            this.colorPickerBoxPlotFill = new ColorPickers.ColorPicker();
            this.colorPickerBars = new ColorPickers.ColorPicker();
            this.colorPickerLines = new ColorPickers.ColorPicker();
            this.colorPickerPoints = new ColorPickers.ColorPicker();
            this.Line13 = new Tamer.Controls.Line();
            this.Line7 = new Tamer.Controls.Line();
            this.Line6 = new Tamer.Controls.Line();
            this.Line2 = new Tamer.Controls.Line();
            this.Line1 = new Tamer.Controls.Line();
            this.DataObjectsStockPlot = new ChartTamer.Controls.DataObjectsStockPlot();
            this.Line12 = new Tamer.Controls.Line();
            this.DataObjectsBoxPlot = new ChartTamer.Controls.DataObjectsBoxPlot();
            this.Line4 = new Tamer.Controls.Line();
            this.Line3 = new Tamer.Controls.Line();
            this.Line5 = new Tamer.Controls.Line();
            this.Line10 = new Tamer.Controls.Line();
            this.Line11 = new Tamer.Controls.Line();
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.Panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label2.Location = new System.Drawing.Point(8, 151);
            this.Label2.Margin = new System.Windows.Forms.Padding(0);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(30, 11);
            this.Label2.TabIndex = 12;
            this.Label2.Text = "Lines";
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label3.Location = new System.Drawing.Point(8, 97);
            this.Label3.Margin = new System.Windows.Forms.Padding(0);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(25, 11);
            this.Label3.TabIndex = 13;
            this.Label3.Text = "Points";
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label1.Location = new System.Drawing.Point(8, 44);
            this.Label1.Margin = new System.Windows.Forms.Padding(0);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(23, 11);
            this.Label1.TabIndex = 14;
            this.Label1.Text = "Bars";
            // 
            // Label7
            // 
            this.Label7.AutoSize = true;
            this.Label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label7.Location = new System.Drawing.Point(4, 129);
            this.Label7.Margin = new System.Windows.Forms.Padding(0);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(159, 11);
            this.Label7.TabIndex = 18;
            this.Label7.Text = "Chart Background/Borders";
            // 
            // Label10
            // 
            this.Label10.AutoSize = true;
            this.Label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label10.Location = new System.Drawing.Point(193, 44);
            this.Label10.Margin = new System.Windows.Forms.Padding(0);
            this.Label10.Name = "Label10";
            this.Label10.Size = new System.Drawing.Size(36, 11);
            this.Label10.TabIndex = 32;
            this.Label10.Text = "Series";
            this.Label10.Click += new System.EventHandler(this.Label10_Click);
            // 
            // Label11
            // 
            this.Label11.AutoSize = true;
            this.Label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label11.Location = new System.Drawing.Point(4, 23);
            this.Label11.Margin = new System.Windows.Forms.Padding(0);
            this.Label11.Name = "Label11";
            this.Label11.Size = new System.Drawing.Size(102, 11);
            this.Label11.TabIndex = 36;
            this.Label11.Text = "(0)Default Colors";
            // 
            // Label13
            // 
            this.Label13.AutoSize = true;
            this.Label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label13.Location = new System.Drawing.Point(4, 76);
            this.Label13.Margin = new System.Windows.Forms.Padding(0);
            this.Label13.Name = "Label13";
            this.Label13.Size = new System.Drawing.Size(51, 11);
            this.Label13.TabIndex = 37;
            this.Label13.Text = "(1-6)Pie";
            // 
            // Label29
            // 
            this.Label29.AutoSize = true;
            this.Label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label29.Location = new System.Drawing.Point(4, 182);
            this.Label29.Margin = new System.Windows.Forms.Padding(0);
            this.Label29.Name = "Label29";
            this.Label29.Size = new System.Drawing.Size(43, 11);
            this.Label29.TabIndex = 39;
            this.Label29.Text = "Box Plot";
            // 
            // Label22
            // 
            this.Label22.AutoSize = true;
            this.Label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label22.Location = new System.Drawing.Point(187, 182);
            this.Label22.Margin = new System.Windows.Forms.Padding(0);
            this.Label22.Name = "Label22";
            this.Label22.Size = new System.Drawing.Size(58, 11);
            this.Label22.TabIndex = 41;
            this.Label22.Text = "Stock Plot";
            // 
            // Panel1
            // 
            this.Panel1.Controls.Add(this.radioBordersColor);
            this.Panel1.Controls.Add(this.radioBordersNone);
            this.Panel1.Controls.Add(this.colorPickerBordersColor);
            this.Panel1.Location = new System.Drawing.Point(230, 39);
            this.Panel1.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(75, 40);
            this.Panel1.TabIndex = 43;
            this.Panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.Panel1_Paint);
            // 
            // radioBordersColor
            // 
            this.radioBordersColor.AutoSize = true;
            this.radioBordersColor.DisabledCheckRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(190)))));
            this.radioBordersColor.DisabledCheckRectangleFillColor = System.Drawing.Color.White;
            this.radioBordersColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioBordersColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioBordersColor.ForeColor = System.Drawing.Color.Black;
            this.radioBordersColor.Location = new System.Drawing.Point(3, 19);
            this.radioBordersColor.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.radioBordersColor.Name = "radioBordersColor";
            this.radioBordersColor.Size = new System.Drawing.Size(47, 15);
            this.radioBordersColor.TabIndex = 1;
            this.radioBordersColor.Text = "Color";
            this.radioBordersColor.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.radioBordersColor.UseVisualStyleBackColor = true;
            this.radioBordersColor.CheckedChanged += new System.EventHandler(this.radioBordersOption_CheckedChanged);
            // 
            // radioBordersNone
            // 
            this.radioBordersNone.AutoSize = true;
            this.radioBordersNone.Checked = true;
            this.radioBordersNone.DisabledCheckRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(190)))));
            this.radioBordersNone.DisabledCheckRectangleFillColor = System.Drawing.Color.White;
            this.radioBordersNone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioBordersNone.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioBordersNone.ForeColor = System.Drawing.Color.Black;
            this.radioBordersNone.Location = new System.Drawing.Point(3, 3);
            this.radioBordersNone.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.radioBordersNone.Name = "radioBordersNone";
            this.radioBordersNone.Size = new System.Drawing.Size(44, 15);
            this.radioBordersNone.TabIndex = 0;
            this.radioBordersNone.TabStop = true;
            this.radioBordersNone.Text = "None";
            this.radioBordersNone.UseVisualStyleBackColor = true;
            this.radioBordersNone.CheckedChanged += new System.EventHandler(this.radioBordersOption_CheckedChanged);
            // 
            // colorPickerBordersColor
            // 
            this.colorPickerBordersColor.AutoHeight = false;
            this.colorPickerBordersColor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.colorPickerBordersColor.AutoWidth = true;
            this.colorPickerBordersColor.ButtonText = "";
            this.colorPickerBordersColor.ButtonTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colorPickerBordersColor.ColorControlSize = new System.Drawing.Size(15, 20);
            this.colorPickerBordersColor.ColorControlSpaceBetweenColumns = 4;
            this.colorPickerBordersColor.ColorControlSpaceBetweenRows = 3;
            this.colorPickerBordersColor.ColorControlsPadding = new System.Windows.Forms.Padding(0);
            this.colorPickerBordersColor.Columns = 1;
            this.colorPickerBordersColor.DrawStyle = ColorPickers.DrawStyle.sdRoundRect;
            this.colorPickerBordersColor.InnerSelectionColor = System.Drawing.Color.White;
            this.colorPickerBordersColor.Label2Row = 1;
            this.colorPickerBordersColor.LabelPaddingLeft = 0;
            this.colorPickerBordersColor.LabelPaddingLeft2 = 0;
            this.colorPickerBordersColor.LabelPaddingTop = 0;
            this.colorPickerBordersColor.LabelPaddingTop2 = 0;
            this.colorPickerBordersColor.Location = new System.Drawing.Point(50, 17);
            this.colorPickerBordersColor.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.colorPickerBordersColor.Name = "colorPickerBordersColor";
            this.colorPickerBordersColor.Rows = 1;
            this.colorPickerBordersColor.Size = new System.Drawing.Size(15, 22);
            this.colorPickerBordersColor.TabIndex = 32;
            // 
            // Panel2
            // 
            this.Panel2.Controls.Add(this.radioPointsSameAsLine);
            this.Panel2.Controls.Add(this.radioPointsColor);
            this.Panel2.Controls.Add(this.colorPickerPointsColor);
            this.Panel2.Location = new System.Drawing.Point(228, 92);
            this.Panel2.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.Panel2.Name = "Panel2";
            this.Panel2.Size = new System.Drawing.Size(75, 41);
            this.Panel2.TabIndex = 44;
            this.Panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.Panel2_Paint);
            // 
            // radioPointsSameAsLine
            // 
            this.radioPointsSameAsLine.AutoSize = true;
            this.radioPointsSameAsLine.Checked = true;
            this.radioPointsSameAsLine.DisabledCheckRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(190)))));
            this.radioPointsSameAsLine.DisabledCheckRectangleFillColor = System.Drawing.Color.White;
            this.radioPointsSameAsLine.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioPointsSameAsLine.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioPointsSameAsLine.ForeColor = System.Drawing.Color.Black;
            this.radioPointsSameAsLine.Location = new System.Drawing.Point(3, 3);
            this.radioPointsSameAsLine.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.radioPointsSameAsLine.Name = "radioPointsSameAsLine";
            this.radioPointsSameAsLine.Size = new System.Drawing.Size(77, 15);
            this.radioPointsSameAsLine.TabIndex = 0;
            this.radioPointsSameAsLine.TabStop = true;
            this.radioPointsSameAsLine.Text = "Same As Line";
            this.radioPointsSameAsLine.UseVisualStyleBackColor = true;
            this.radioPointsSameAsLine.CheckedChanged += new System.EventHandler(this.radioPointsOption_CheckedChanged);
            // 
            // radioPointsColor
            // 
            this.radioPointsColor.AutoSize = true;
            this.radioPointsColor.DisabledCheckRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(190)))));
            this.radioPointsColor.DisabledCheckRectangleFillColor = System.Drawing.Color.White;
            this.radioPointsColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioPointsColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioPointsColor.ForeColor = System.Drawing.Color.Black;
            this.radioPointsColor.Location = new System.Drawing.Point(3, 19);
            this.radioPointsColor.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.radioPointsColor.Name = "radioPointsColor";
            this.radioPointsColor.Size = new System.Drawing.Size(47, 15);
            this.radioPointsColor.TabIndex = 1;
            this.radioPointsColor.Text = "Color";
            this.radioPointsColor.UseVisualStyleBackColor = true;
            this.radioPointsColor.CheckedChanged += new System.EventHandler(this.radioPointsOption_CheckedChanged);
            // 
            // colorPickerPointsColor
            // 
            this.colorPickerPointsColor.AutoHeight = false;
            this.colorPickerPointsColor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.colorPickerPointsColor.AutoWidth = true;
            this.colorPickerPointsColor.ButtonText = "";
            this.colorPickerPointsColor.ButtonTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colorPickerPointsColor.ColorControlSize = new System.Drawing.Size(17, 17);
            this.colorPickerPointsColor.ColorControlSpaceBetweenColumns = 4;
            this.colorPickerPointsColor.ColorControlSpaceBetweenRows = 3;
            this.colorPickerPointsColor.ColorControlsPadding = new System.Windows.Forms.Padding(0);
            this.colorPickerPointsColor.Columns = 1;
            this.colorPickerPointsColor.DrawStyle = ColorPickers.DrawStyle.sdCircle;
            this.colorPickerPointsColor.InnerSelectionColor = System.Drawing.Color.White;
            this.colorPickerPointsColor.Label2Row = 1;
            this.colorPickerPointsColor.LabelPaddingLeft = 0;
            this.colorPickerPointsColor.LabelPaddingLeft2 = 0;
            this.colorPickerPointsColor.LabelPaddingTop = 0;
            this.colorPickerPointsColor.LabelPaddingTop2 = 0;
            this.colorPickerPointsColor.Location = new System.Drawing.Point(51, 19);
            this.colorPickerPointsColor.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.colorPickerPointsColor.Name = "colorPickerPointsColor";
            this.colorPickerPointsColor.Rows = 1;
            this.colorPickerPointsColor.Size = new System.Drawing.Size(20, 20);
            this.colorPickerPointsColor.TabIndex = 32;
            this.colorPickerPointsColor.Load += new System.EventHandler(this.colorPickerPointsColor_Load);
            // 
            // Label12
            // 
            this.Label12.AutoSize = true;
            this.Label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label12.Location = new System.Drawing.Point(199, 97);
            this.Label12.Margin = new System.Windows.Forms.Padding(0);
            this.Label12.Name = "Label12";
            this.Label12.Size = new System.Drawing.Size(30, 11);
            this.Label12.TabIndex = 45;
            this.Label12.Text = "Lines";
            this.Label12.Click += new System.EventHandler(this.Label12_Click);
            // 
            // Panel3
            // 
            this.Panel3.Controls.Add(this.radioPointFillNotVisible);
            this.Panel3.Controls.Add(this.radioPointFillVisible);
            this.Panel3.Location = new System.Drawing.Point(228, 145);
            this.Panel3.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.Panel3.Name = "Panel3";
            this.Panel3.Size = new System.Drawing.Size(75, 37);
            this.Panel3.TabIndex = 46;
            this.Panel3.Paint += new System.Windows.Forms.PaintEventHandler(this.Panel3_Paint);
            // 
            // radioPointFillNotVisible
            // 
            this.radioPointFillNotVisible.AutoSize = true;
            this.radioPointFillNotVisible.DisabledCheckRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(190)))));
            this.radioPointFillNotVisible.DisabledCheckRectangleFillColor = System.Drawing.Color.White;
            this.radioPointFillNotVisible.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioPointFillNotVisible.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioPointFillNotVisible.ForeColor = System.Drawing.Color.Black;
            this.radioPointFillNotVisible.Location = new System.Drawing.Point(3, 19);
            this.radioPointFillNotVisible.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.radioPointFillNotVisible.Name = "radioPointFillNotVisible";
            this.radioPointFillNotVisible.Size = new System.Drawing.Size(74, 15);
            this.radioPointFillNotVisible.TabIndex = 1;
            this.radioPointFillNotVisible.Text = "Not Visible";
            this.radioPointFillNotVisible.UseVisualStyleBackColor = true;
            this.radioPointFillNotVisible.CheckedChanged += new System.EventHandler(this.radioPointFillOptions_CheckedChanged);
            // 
            // radioPointFillVisible
            // 
            this.radioPointFillVisible.AutoSize = true;
            this.radioPointFillVisible.Checked = true;
            this.radioPointFillVisible.DisabledCheckRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(190)))));
            this.radioPointFillVisible.DisabledCheckRectangleFillColor = System.Drawing.Color.White;
            this.radioPointFillVisible.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioPointFillVisible.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioPointFillVisible.ForeColor = System.Drawing.Color.Black;
            this.radioPointFillVisible.Location = new System.Drawing.Point(3, 3);
            this.radioPointFillVisible.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.radioPointFillVisible.Name = "radioPointFillVisible";
            this.radioPointFillVisible.Size = new System.Drawing.Size(59, 15);
            this.radioPointFillVisible.TabIndex = 0;
            this.radioPointFillVisible.TabStop = true;
            this.radioPointFillVisible.Text = "Visible";
            this.radioPointFillVisible.UseVisualStyleBackColor = true;
            this.radioPointFillVisible.CheckedChanged += new System.EventHandler(this.radioPointFillOptions_CheckedChanged);
            // 
            // Label20
            // 
            this.Label20.AutoSize = true;
            this.Label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label20.Location = new System.Drawing.Point(187, 150);
            this.Label20.Margin = new System.Windows.Forms.Padding(0);
            this.Label20.Name = "Label20";
            this.Label20.Size = new System.Drawing.Size(42, 11);
            this.Label20.TabIndex = 47;
            this.Label20.Text = "(7-9)Stock";
            this.Label20.Click += new System.EventHandler(this.Label20_Click);
            // 
            // Label23
            // 
            this.Label23.AutoSize = true;
            this.Label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label23.Location = new System.Drawing.Point(133, 173);
            this.Label23.Margin = new System.Windows.Forms.Padding(0);
            this.Label23.Name = "Label23";
            this.Label23.Size = new System.Drawing.Size(44, 13);
            this.Label23.TabIndex = 48;
            this.Label23.Text = "Series";
            this.Label23.Visible = false;
            // 
            // Label30
            // 
            this.Label30.AutoSize = true;
            this.Label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label30.Location = new System.Drawing.Point(22, 210);
            this.Label30.Margin = new System.Windows.Forms.Padding(0);
            this.Label30.Name = "Label30";
            this.Label30.Size = new System.Drawing.Size(32, 11);
            this.Label30.TabIndex = 50;
            this.Label30.Text = "Fill";
            // 
            // Label31
            // 
            this.Label31.AutoSize = true;
            this.Label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label31.Location = new System.Drawing.Point(35, 234);
            this.Label31.Margin = new System.Windows.Forms.Padding(0);
            this.Label31.Name = "Label31";
            this.Label31.Size = new System.Drawing.Size(17, 11);
            this.Label31.TabIndex = 51;
            this.Label31.Text = "Line";
            // 
            // Label32
            // 
            this.Label32.AutoSize = true;
            this.Label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label32.Location = new System.Drawing.Point(144, 227);
            this.Label32.Margin = new System.Windows.Forms.Padding(0);
            this.Label32.Name = "Label32";
            this.Label32.Size = new System.Drawing.Size(33, 11);
            this.Label32.TabIndex = 54;
            this.Label32.Text = "Center";
            // 
            // Label33
            // 
            this.Label33.AutoSize = true;
            this.Label33.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label33.Location = new System.Drawing.Point(144, 203);
            this.Label33.Margin = new System.Windows.Forms.Padding(0);
            this.Label33.Name = "Label33";
            this.Label33.Size = new System.Drawing.Size(21, 11);
            this.Label33.TabIndex = 53;
            this.Label33.Text = "Fill";
            // 
            // Label34
            // 
            this.Label34.AutoSize = true;
            this.Label34.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label34.Location = new System.Drawing.Point(262, 225);
            this.Label34.Margin = new System.Windows.Forms.Padding(0);
            this.Label34.Name = "Label34";
            this.Label34.Size = new System.Drawing.Size(33, 11);
            this.Label34.TabIndex = 56;
            this.Label34.Text = "Center";
            // 
            // Label35
            // 
            this.Label35.AutoSize = true;
            this.Label35.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label35.Location = new System.Drawing.Point(262, 204);
            this.Label35.Margin = new System.Windows.Forms.Padding(0);
            this.Label35.Name = "Label35";
            this.Label35.Size = new System.Drawing.Size(21, 11);
            this.Label35.TabIndex = 55;
            this.Label35.Text = "Fill";
            // 
            // colorPickerBoxPlotLine
            // 
            this.colorPickerBoxPlotLine.AutoHeight = false;
            this.colorPickerBoxPlotLine.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.colorPickerBoxPlotLine.AutoWidth = true;
            this.colorPickerBoxPlotLine.ButtonText = "";
            this.colorPickerBoxPlotLine.ButtonTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colorPickerBoxPlotLine.ColorControlSize = new System.Drawing.Size(19, 19);
            this.colorPickerBoxPlotLine.ColorControlSpaceBetweenColumns = 4;
            this.colorPickerBoxPlotLine.ColorControlSpaceBetweenRows = 3;
            this.colorPickerBoxPlotLine.ColorControlsPadding = new System.Windows.Forms.Padding(0);
            this.colorPickerBoxPlotLine.Columns = 1;
            this.colorPickerBoxPlotLine.DrawStyle = ColorPickers.DrawStyle.sdRoundRect;
            this.colorPickerBoxPlotLine.InnerSelectionColor = System.Drawing.Color.White;
            this.colorPickerBoxPlotLine.Label2Row = 1;
            this.colorPickerBoxPlotLine.LabelPaddingLeft = 0;
            this.colorPickerBoxPlotLine.LabelPaddingLeft2 = 0;
            this.colorPickerBoxPlotLine.LabelPaddingTop = 0;
            this.colorPickerBoxPlotLine.LabelPaddingTop2 = 0;
            this.colorPickerBoxPlotLine.Location = new System.Drawing.Point(121, 198);
            this.colorPickerBoxPlotLine.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.colorPickerBoxPlotLine.Name = "colorPickerBoxPlotLine";
            this.colorPickerBoxPlotLine.Rows = 1;
            this.colorPickerBoxPlotLine.Size = new System.Drawing.Size(19, 20);
            this.colorPickerBoxPlotLine.TabIndex = 49;
            // 
            // colorPickerStockPlotCloseMark
            // 
            this.colorPickerStockPlotCloseMark.AutoHeight = false;
            this.colorPickerStockPlotCloseMark.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.colorPickerStockPlotCloseMark.AutoWidth = true;
            this.colorPickerStockPlotCloseMark.ButtonText = "";
            this.colorPickerStockPlotCloseMark.ButtonTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colorPickerStockPlotCloseMark.ColorControlSize = new System.Drawing.Size(19, 19);
            this.colorPickerStockPlotCloseMark.ColorControlSpaceBetweenColumns = 4;
            this.colorPickerStockPlotCloseMark.ColorControlSpaceBetweenRows = 3;
            this.colorPickerStockPlotCloseMark.ColorControlsPadding = new System.Windows.Forms.Padding(0);
            this.colorPickerStockPlotCloseMark.Columns = 1;
            this.colorPickerStockPlotCloseMark.DrawStyle = ColorPickers.DrawStyle.sdRoundRect;
            this.colorPickerStockPlotCloseMark.InnerSelectionColor = System.Drawing.Color.White;
            this.colorPickerStockPlotCloseMark.Label2Row = 1;
            this.colorPickerStockPlotCloseMark.LabelPaddingLeft = 0;
            this.colorPickerStockPlotCloseMark.LabelPaddingLeft2 = 0;
            this.colorPickerStockPlotCloseMark.LabelPaddingTop = 0;
            this.colorPickerStockPlotCloseMark.LabelPaddingTop2 = 0;
            this.colorPickerStockPlotCloseMark.Location = new System.Drawing.Point(238, 222);
            this.colorPickerStockPlotCloseMark.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.colorPickerStockPlotCloseMark.Name = "colorPickerStockPlotCloseMark";
            this.colorPickerStockPlotCloseMark.Rows = 1;
            this.colorPickerStockPlotCloseMark.Size = new System.Drawing.Size(19, 21);
            this.colorPickerStockPlotCloseMark.TabIndex = 31;
            // 
            // colorPickerStockPlotLine
            // 
            this.colorPickerStockPlotLine.AutoHeight = false;
            this.colorPickerStockPlotLine.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.colorPickerStockPlotLine.AutoWidth = true;
            this.colorPickerStockPlotLine.ButtonText = "";
            this.colorPickerStockPlotLine.ButtonTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colorPickerStockPlotLine.ColorControlSize = new System.Drawing.Size(19, 19);
            this.colorPickerStockPlotLine.ColorControlSpaceBetweenColumns = 4;
            this.colorPickerStockPlotLine.ColorControlSpaceBetweenRows = 3;
            this.colorPickerStockPlotLine.ColorControlsPadding = new System.Windows.Forms.Padding(0);
            this.colorPickerStockPlotLine.Columns = 1;
            this.colorPickerStockPlotLine.DrawStyle = ColorPickers.DrawStyle.sdRoundRect;
            this.colorPickerStockPlotLine.InnerSelectionColor = System.Drawing.Color.White;
            this.colorPickerStockPlotLine.Label2Row = 1;
            this.colorPickerStockPlotLine.LabelPaddingLeft = 0;
            this.colorPickerStockPlotLine.LabelPaddingLeft2 = 0;
            this.colorPickerStockPlotLine.LabelPaddingTop = 0;
            this.colorPickerStockPlotLine.LabelPaddingTop2 = 0;
            this.colorPickerStockPlotLine.Location = new System.Drawing.Point(238, 198);
            this.colorPickerStockPlotLine.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.colorPickerStockPlotLine.Name = "colorPickerStockPlotLine";
            this.colorPickerStockPlotLine.Rows = 1;
            this.colorPickerStockPlotLine.Size = new System.Drawing.Size(19, 21);
            this.colorPickerStockPlotLine.TabIndex = 30;
            // 
            // colorPickerBoxPlotBorder
            // 
            this.colorPickerBoxPlotBorder.AutoHeight = false;
            this.colorPickerBoxPlotBorder.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.colorPickerBoxPlotBorder.AutoWidth = true;
            this.colorPickerBoxPlotBorder.ButtonText = "";
            this.colorPickerBoxPlotBorder.ButtonTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colorPickerBoxPlotBorder.ColorControlSize = new System.Drawing.Size(19, 19);
            this.colorPickerBoxPlotBorder.ColorControlSpaceBetweenColumns = 4;
            this.colorPickerBoxPlotBorder.ColorControlSpaceBetweenRows = 3;
            this.colorPickerBoxPlotBorder.ColorControlsPadding = new System.Windows.Forms.Padding(0);
            this.colorPickerBoxPlotBorder.Columns = 1;
            this.colorPickerBoxPlotBorder.DrawStyle = ColorPickers.DrawStyle.sdRoundRect;
            this.colorPickerBoxPlotBorder.InnerSelectionColor = System.Drawing.Color.White;
            this.colorPickerBoxPlotBorder.Label2Row = 1;
            this.colorPickerBoxPlotBorder.LabelPaddingLeft = 0;
            this.colorPickerBoxPlotBorder.LabelPaddingLeft2 = 0;
            this.colorPickerBoxPlotBorder.LabelPaddingTop = 0;
            this.colorPickerBoxPlotBorder.LabelPaddingTop2 = 0;
            this.colorPickerBoxPlotBorder.Location = new System.Drawing.Point(56, 205);
            this.colorPickerBoxPlotBorder.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.colorPickerBoxPlotBorder.Name = "colorPickerBoxPlotBorder";
            this.colorPickerBoxPlotBorder.Rows = 1;
            this.colorPickerBoxPlotBorder.Size = new System.Drawing.Size(19, 21);
            this.colorPickerBoxPlotBorder.TabIndex = 29;
            this.colorPickerBoxPlotBorder.Load += new System.EventHandler(this.colorPickerBoxPlotBorder_Load);
            // 
            // colorPickerBoxPlotCenterMark
            // 
            this.colorPickerBoxPlotCenterMark.AutoHeight = false;
            this.colorPickerBoxPlotCenterMark.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.colorPickerBoxPlotCenterMark.AutoWidth = true;
            this.colorPickerBoxPlotCenterMark.ButtonText = "";
            this.colorPickerBoxPlotCenterMark.ButtonTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colorPickerBoxPlotCenterMark.ColorControlSize = new System.Drawing.Size(19, 19);
            this.colorPickerBoxPlotCenterMark.ColorControlSpaceBetweenColumns = 4;
            this.colorPickerBoxPlotCenterMark.ColorControlSpaceBetweenRows = 3;
            this.colorPickerBoxPlotCenterMark.ColorControlsPadding = new System.Windows.Forms.Padding(0);
            this.colorPickerBoxPlotCenterMark.Columns = 1;
            this.colorPickerBoxPlotCenterMark.DrawStyle = ColorPickers.DrawStyle.sdRoundRect;
            this.colorPickerBoxPlotCenterMark.InnerSelectionColor = System.Drawing.Color.White;
            this.colorPickerBoxPlotCenterMark.Label2Row = 1;
            this.colorPickerBoxPlotCenterMark.LabelPaddingLeft = 0;
            this.colorPickerBoxPlotCenterMark.LabelPaddingLeft2 = 0;
            this.colorPickerBoxPlotCenterMark.LabelPaddingTop = 0;
            this.colorPickerBoxPlotCenterMark.LabelPaddingTop2 = 0;
            this.colorPickerBoxPlotCenterMark.Location = new System.Drawing.Point(121, 222);
            this.colorPickerBoxPlotCenterMark.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.colorPickerBoxPlotCenterMark.Name = "colorPickerBoxPlotCenterMark";
            this.colorPickerBoxPlotCenterMark.Rows = 1;
            this.colorPickerBoxPlotCenterMark.Size = new System.Drawing.Size(19, 25);
            this.colorPickerBoxPlotCenterMark.TabIndex = 28;
            // 
            // colorPickerBoxPlotFill
            // 
            this.colorPickerBoxPlotFill.AutoHeight = false;
            this.colorPickerBoxPlotFill.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.colorPickerBoxPlotFill.AutoWidth = true;
            this.colorPickerBoxPlotFill.ButtonText = "";
            this.colorPickerBoxPlotFill.ButtonTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colorPickerBoxPlotFill.ColorControlSize = new System.Drawing.Size(19, 19);
            this.colorPickerBoxPlotFill.ColorControlSpaceBetweenColumns = 4;
            this.colorPickerBoxPlotFill.ColorControlSpaceBetweenRows = 3;
            this.colorPickerBoxPlotFill.ColorControlsPadding = new System.Windows.Forms.Padding(0);
            this.colorPickerBoxPlotFill.Columns = 1;
            this.colorPickerBoxPlotFill.DrawStyle = ColorPickers.DrawStyle.sdRoundRect;
            this.colorPickerBoxPlotFill.InnerSelectionColor = System.Drawing.Color.White;
            this.colorPickerBoxPlotFill.Label2Row = 1;
            this.colorPickerBoxPlotFill.LabelPaddingLeft = 0;
            this.colorPickerBoxPlotFill.LabelPaddingLeft2 = 0;
            this.colorPickerBoxPlotFill.LabelPaddingTop = 0;
            this.colorPickerBoxPlotFill.LabelPaddingTop2 = 0;
            this.colorPickerBoxPlotFill.Location = new System.Drawing.Point(56, 230);
            this.colorPickerBoxPlotFill.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.colorPickerBoxPlotFill.Name = "colorPickerBoxPlotFill";
            this.colorPickerBoxPlotFill.Rows = 1;
            this.colorPickerBoxPlotFill.Size = new System.Drawing.Size(19, 20);
            this.colorPickerBoxPlotFill.TabIndex = 27;
            // 
            // colorPickerBars
            // 
            this.colorPickerBars.AutoHeight = false;
            this.colorPickerBars.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.colorPickerBars.AutoWidth = true;
            this.colorPickerBars.ButtonText = "";
            this.colorPickerBars.ButtonTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colorPickerBars.ColorControlSize = new System.Drawing.Size(13, 20);
            this.colorPickerBars.ColorControlSpaceBetweenColumns = 12;
            this.colorPickerBars.ColorControlSpaceBetweenRows = 3;
            this.colorPickerBars.ColorControlsPadding = new System.Windows.Forms.Padding(0);
            this.colorPickerBars.Columns = 6;
            this.colorPickerBars.DrawStyle = ColorPickers.DrawStyle.sdRoundRect;
            this.colorPickerBars.InnerSelectionColor = System.Drawing.Color.White;
            this.colorPickerBars.Label2Row = 1;
            this.colorPickerBars.LabelPaddingLeft = 0;
            this.colorPickerBars.LabelPaddingLeft2 = 0;
            this.colorPickerBars.LabelPaddingTop = 0;
            this.colorPickerBars.LabelPaddingTop2 = 0;
            this.colorPickerBars.Location = new System.Drawing.Point(43, 38);
            this.colorPickerBars.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.colorPickerBars.Name = "colorPickerBars";
            this.colorPickerBars.Rows = 1;
            this.colorPickerBars.Size = new System.Drawing.Size(138, 22);
            this.colorPickerBars.TabIndex = 16;
            this.colorPickerBars.Load += new System.EventHandler(this.colorPickerBars_Load);
            // 
            // colorPickerLines
            // 
            this.colorPickerLines.AutoHeight = false;
            this.colorPickerLines.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.colorPickerLines.AutoWidth = true;
            this.colorPickerLines.ButtonText = "";
            this.colorPickerLines.ButtonTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colorPickerLines.ColorControlSize = new System.Drawing.Size(22, 9);
            this.colorPickerLines.ColorControlSpaceBetweenColumns = 3;
            this.colorPickerLines.ColorControlSpaceBetweenRows = 3;
            this.colorPickerLines.ColorControlsPadding = new System.Windows.Forms.Padding(0);
            this.colorPickerLines.Columns = 6;
            this.colorPickerLines.DrawStyle = ColorPickers.DrawStyle.sdRoundRect;
            this.colorPickerLines.InnerSelectionColor = System.Drawing.Color.White;
            this.colorPickerLines.Label2Row = 1;
            this.colorPickerLines.LabelPaddingLeft = 0;
            this.colorPickerLines.LabelPaddingLeft2 = 0;
            this.colorPickerLines.LabelPaddingTop = 0;
            this.colorPickerLines.LabelPaddingTop2 = 0;
            this.colorPickerLines.Location = new System.Drawing.Point(38, 98);
            this.colorPickerLines.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.colorPickerLines.Name = "colorPickerLines";
            this.colorPickerLines.Rows = 1;
            this.colorPickerLines.Size = new System.Drawing.Size(147, 14);
            this.colorPickerLines.TabIndex = 15;
            this.colorPickerLines.Load += new System.EventHandler(this.colorPickerLines_Load);
            // 
            // colorPickerPoints
            // 
            this.colorPickerPoints.AutoHeight = false;
            this.colorPickerPoints.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.colorPickerPoints.AutoWidth = true;
            this.colorPickerPoints.ButtonText = "";
            this.colorPickerPoints.ButtonTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colorPickerPoints.ColorControlSize = new System.Drawing.Size(18, 18);
            this.colorPickerPoints.ColorControlSpaceBetweenColumns = 7;
            this.colorPickerPoints.ColorControlSpaceBetweenRows = 3;
            this.colorPickerPoints.ColorControlsPadding = new System.Windows.Forms.Padding(0);
            this.colorPickerPoints.Columns = 6;
            this.colorPickerPoints.DrawStyle = ColorPickers.DrawStyle.sdCircle;
            this.colorPickerPoints.InnerSelectionColor = System.Drawing.Color.White;
            this.colorPickerPoints.Label2Row = 1;
            this.colorPickerPoints.LabelPaddingLeft = 0;
            this.colorPickerPoints.LabelPaddingLeft2 = 0;
            this.colorPickerPoints.LabelPaddingTop = 0;
            this.colorPickerPoints.LabelPaddingTop2 = 0;
            this.colorPickerPoints.Location = new System.Drawing.Point(41, 147);
            this.colorPickerPoints.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.colorPickerPoints.Name = "colorPickerPoints";
            this.colorPickerPoints.Rows = 1;
            this.colorPickerPoints.Size = new System.Drawing.Size(143, 22);
            this.colorPickerPoints.TabIndex = 7;
            this.colorPickerPoints.Load += new System.EventHandler(this.colorPickerPoints_Load);
            // 
            // Line13
            // 
            this.Line13.Color = System.Drawing.Color.DarkRed;
            this.Line13.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.Line13.Location = new System.Drawing.Point(99, 207);
            this.Line13.Name = "Line13";
            this.Line13.Size = new System.Drawing.Size(22, 1);
            this.Line13.TabIndex = 64;
            // 
            // Line7
            // 
            this.Line7.Color = System.Drawing.Color.DarkRed;
            this.Line7.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.Line7.ImeMode = System.Windows.Forms.ImeMode.On;
            this.Line7.Location = new System.Drawing.Point(226, 232);
            this.Line7.Name = "Line7";
            this.Line7.Size = new System.Drawing.Size(12, 1);
            this.Line7.TabIndex = 63;
            // 
            // Line6
            // 
            this.Line6.Color = System.Drawing.Color.DarkRed;
            this.Line6.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.Line6.Location = new System.Drawing.Point(218, 208);
            this.Line6.Name = "Line6";
            this.Line6.Size = new System.Drawing.Size(21, 1);
            this.Line6.TabIndex = 62;
            // 
            // Line2
            // 
            this.Line2.Color = System.Drawing.Color.DarkRed;
            this.Line2.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.Line2.ImeMode = System.Windows.Forms.ImeMode.On;
            this.Line2.Location = new System.Drawing.Point(76, 239);
            this.Line2.Name = "Line2";
            this.Line2.Size = new System.Drawing.Size(18, 1);
            this.Line2.TabIndex = 58;
            // 
            // Line1
            // 
            this.Line1.Color = System.Drawing.Color.DarkRed;
            this.Line1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.Line1.Location = new System.Drawing.Point(76, 215);
            this.Line1.Name = "Line1";
            this.Line1.Size = new System.Drawing.Size(15, 1);
            this.Line1.TabIndex = 57;
            // 
            // DataObjectsStockPlot
            // 
            this.DataObjectsStockPlot.Center = System.Drawing.Color.Black;
            this.DataObjectsStockPlot.Line = System.Drawing.Color.Black;
            this.DataObjectsStockPlot.Location = new System.Drawing.Point(217, 205);
            this.DataObjectsStockPlot.Name = "DataObjectsStockPlot";
            this.DataObjectsStockPlot.Size = new System.Drawing.Size(10, 56);
            this.DataObjectsStockPlot.TabIndex = 61;
            // 
            // Line12
            // 
            this.Line12.Color = System.Drawing.Color.DarkRed;
            this.Line12.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.Line12.ImeMode = System.Windows.Forms.ImeMode.On;
            this.Line12.Location = new System.Drawing.Point(105, 231);
            this.Line12.Name = "Line12";
            this.Line12.Size = new System.Drawing.Size(17, 1);
            this.Line12.TabIndex = 60;
            // 
            // DataObjectsBoxPlot
            // 
            this.DataObjectsBoxPlot.BackColor = System.Drawing.Color.Transparent;
            this.DataObjectsBoxPlot.Border = System.Drawing.Color.Black;
            this.DataObjectsBoxPlot.Center = System.Drawing.Color.Black;
            this.DataObjectsBoxPlot.Fill = System.Drawing.Color.Transparent;
            this.DataObjectsBoxPlot.Line = System.Drawing.Color.Black;
            this.DataObjectsBoxPlot.Location = new System.Drawing.Point(91, 203);
            this.DataObjectsBoxPlot.Name = "DataObjectsBoxPlot";
            this.DataObjectsBoxPlot.Size = new System.Drawing.Size(16, 59);
            this.DataObjectsBoxPlot.TabIndex = 52;
            // 
            // Line4
            // 
            this.Line4.Color = System.Drawing.Color.Gray;
            this.Line4.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.Line4.Location = new System.Drawing.Point(190, 188);
            this.Line4.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.Line4.Name = "Line4";
            this.Line4.Size = new System.Drawing.Size(114, 1);
            this.Line4.TabIndex = 42;
            // 
            // Line3
            // 
            this.Line3.Color = System.Drawing.Color.Gray;
            this.Line3.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.Line3.Location = new System.Drawing.Point(9, 188);
            this.Line3.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.Line3.Name = "Line3";
            this.Line3.Size = new System.Drawing.Size(165, 1);
            this.Line3.TabIndex = 40;
            // 
            // Line5
            // 
            this.Line5.Color = System.Drawing.Color.Gray;
            this.Line5.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.Line5.Location = new System.Drawing.Point(9, 82);
            this.Line5.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.Line5.Name = "Line5";
            this.Line5.Size = new System.Drawing.Size(295, 1);
            this.Line5.TabIndex = 38;
            // 
            // Line10
            // 
            this.Line10.Color = System.Drawing.Color.Gray;
            this.Line10.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.Line10.Location = new System.Drawing.Point(9, 135);
            this.Line10.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.Line10.Name = "Line10";
            this.Line10.Size = new System.Drawing.Size(295, 1);
            this.Line10.TabIndex = 35;
            // 
            // Line11
            // 
            this.Line11.Color = System.Drawing.Color.Gray;
            this.Line11.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.Line11.Location = new System.Drawing.Point(9, 29);
            this.Line11.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.Line11.Name = "Line11";
            this.Line11.Size = new System.Drawing.Size(295, 1);
            this.Line11.TabIndex = 0;
            // 
            // DataObjects
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.Line13);
            this.Controls.Add(this.Label20);
            this.Controls.Add(this.Label10);
            this.Controls.Add(this.Label12);
            this.Controls.Add(this.Line7);
            this.Controls.Add(this.Line6);
            this.Controls.Add(this.Line2);
            this.Controls.Add(this.Line1);
            this.Controls.Add(this.DataObjectsStockPlot);
            this.Controls.Add(this.Line12);
            this.Controls.Add(this.Label34);
            this.Controls.Add(this.Label35);
            this.Controls.Add(this.Label32);
            this.Controls.Add(this.Label33);
            this.Controls.Add(this.DataObjectsBoxPlot);
            this.Controls.Add(this.Label31);
            this.Controls.Add(this.Label30);
            this.Controls.Add(this.colorPickerBoxPlotLine);
            this.Controls.Add(this.Label23);
            this.Controls.Add(this.Panel3);
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Controls.Add(this.Label22);
            this.Controls.Add(this.Line4);
            this.Controls.Add(this.Label29);
            this.Controls.Add(this.Line3);
            this.Controls.Add(this.Label13);
            this.Controls.Add(this.Line5);
            this.Controls.Add(this.Label11);
            this.Controls.Add(this.Label7);
            this.Controls.Add(this.Line10);
            this.Controls.Add(this.colorPickerStockPlotCloseMark);
            this.Controls.Add(this.colorPickerStockPlotLine);
            this.Controls.Add(this.colorPickerBoxPlotBorder);
            this.Controls.Add(this.colorPickerBoxPlotCenterMark);
            this.Controls.Add(this.colorPickerBoxPlotFill);
            this.Controls.Add(this.colorPickerBars);
            this.Controls.Add(this.colorPickerLines);
            this.Controls.Add(this.colorPickerPoints);
            this.Controls.Add(this.Line11);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.Label2);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.Name = "DataObjects";
            this.Size = new System.Drawing.Size(307, 265);
            this.Load += new System.EventHandler(this.DataObjects_Load);
            this.Panel1.ResumeLayout(false);
            this.Panel1.PerformLayout();
            this.Panel2.ResumeLayout(false);
            this.Panel2.PerformLayout();
            this.Panel3.ResumeLayout(false);
            this.Panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
