/*
 * Shows a grid of chart pictures and narrows it to the charts that suit the relations the user
 * ticks and the feature radio they choose, then returns the picked chart to the caller. Each
 * relation box carries a RelationDefinition in its Tag. anyRelationChecked intersects the ticked
 * boxes' allowed relations and features, disables boxes that cannot join them, and ORs the ticked
 * relations into mintRelation. setChartValidForRelation turns mintRelation, and for some relations
 * mintFeature, into the mask mintPlottingOptions, which populateChartOptions applies cell by cell.
 * mblnInitialising is shared by the handlers to stop re-entrant recomputation. Load must set up
 * the grid and Tags before any selection, and FormClosing validates every result except Cancel.
 */
using System;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using System.Drawing.Imaging;
using CommonControls;

namespace ChartTamer
{
	/// <summary>
	/// Dialog that helps the user pick a chart type.
	/// </summary>
	public class ChartPickerDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Flag values, each a single bit, so a set of allowed charts can be OR'ed into one mask
		/// and tested with AND.
		/// </summary>
		public enum ChartType
		{
			None				= 0,
            ColumnStacked       = 1,
			Column				= 2,
			Bar					= 4,
			BarStacked			= 8,
            /// <summary>
            /// Dot has a grid cell, but DotEmpty is not assigned to any cell in setupChartPicker.
            /// </summary>
            Dot                 = 16,
            DotEmpty            = 32,
			Line				= 64,
			LinePoints			= 128,
			Stock				= 256,			
			Box					= 512,
			Strip				= 1024,
			Scatter				= 2048,
			Bubble				= 4096,
			ColumnPoints		= 8192,
			ColumnLines			= 16384,
			/// <summary>
			/// All is every flag except DotEmpty: 32767 minus 32 gives 32735. A mask of All leaves
			/// the DotEmpty bit off.
			/// </summary>
			All					= 32735
		}

		/// <summary>
		/// Each value is a single bit, so FeaturesAllowed can hold several and be intersected with
		/// AND. Both is its own bit (4), not OverallTrends|IndividualValues (3), so it is enabled
		/// only by definitions that list it. mintFeature holds only one value at a time.
		/// </summary>
		public enum FeatureType
		{
			None				= 0,
			OverallTrends		= 1,
			IndividualValues	= 2,
			Both				= 4
		}
		
		/// <summary>
		/// Single-bit flags. mintRelation ORs together the relations of all ticked boxes, and
		/// setChartValidForRelation compares the result for exact equality.
		/// </summary>
		public enum RelationType
		{
			None				= 0,
            Value               = 1,
			TimeSeries			= 2,
			Correlation			= 4,
			DistributionSingle	= 8,
            DistributionMultiple = 16,
			PartToWhole			= 32
		}
		
		/// <summary>
		/// Wizard shows both Back and Finish. Dialog hides Finish and turns Back into an OK button
		/// (see ChartPickerDialog_Load).
		/// </summary>
		public enum DialogTypeType
		{
			Dialog,
			Wizard
		}
		
		/// <summary>
		/// Stored in each relation check box's Tag. anyRelationChecked casts every
		/// ExtendedCheckBox's Tag to this type, so each such box on the form must carry one.
		/// </summary>
		public class RelationDefinition
		{
			/// <summary>
			/// The single relation bit this box adds to mintRelation while it is ticked.
			/// </summary>
			public RelationType IsRelation;
			/// <summary>
			/// Relations that may be ticked together with this one. They are ANDed across all
			/// ticked boxes, and an unticked box stays enabled only if its IsRelation bit survives.
			/// </summary>
			public RelationType RelationsAllowed;

			/// <summary>
			/// Radio options this relation permits. These are ANDed across ticked boxes into
			/// mintFeaturesAllowed, which applyRadioCheckVisibilityRules uses to enable the radios.
			/// </summary>
			public FeatureType FeaturesAllowed;

			public ChartType ChartsAllowed;

			public RelationDefinition(RelationType isRelation, RelationType relationsAllowed, FeatureType featuresAllowed, ChartType chartsAllowed)
			{
				this.IsRelation = isRelation;
				this.RelationsAllowed = relationsAllowed;
				this.FeaturesAllowed = featuresAllowed;
				this.ChartsAllowed = chartsAllowed;
			}
		}
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel pnlButton;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblPickASummary;
		private System.Windows.Forms.Label lblEmphasise;
		private System.Windows.Forms.Label lblChartCategory;
        private ExtendedCheckBox chkRelationTimeSeries;
		private ExtendedCheckBox chkRelationValue;
		private ExtendedCheckBox chkRelationPartToWhole;
		private ExtendedCheckBox chkRelationDistributionSingle;
		private ExtendedCheckBox chkRelationDistributionMultiple;
		private ExtendedCheckBox chkRelationCorrelation;
		private ExtendedRadioButton radFeatureBoth;
		private ExtendedRadioButton radFeatureIndividualValues;
		private ExtendedRadioButton radFeatureOverallTrends;
		private Button butReset;
		/// <summary>
		/// Each picture cell's Name is its ChartType value as a decimal string, and SelectedChart,
		/// SelectChart and enableOrGrayChart all find cells through that name.
		/// </summary>
		private GraphicalPicker gpkChartType;
		private ErrorProvider errorProvider1;
		private Button btnFinish;
		private ToolTip toolTip1;

		/// <summary>
		/// OR of IsRelation over the ticked boxes. setChartValidForRelation compares it as a whole,
		/// so it must hold exactly the ticked relations.
		/// </summary>
		private RelationType mintRelation;
		/// <summary>
		/// Intersection of FeaturesAllowed over the ticked boxes. It is None when nothing is
		/// ticked, which disables all three radios.
		/// </summary>
		private FeatureType mintFeaturesAllowed;
		/// <summary>
		/// The one feature radio currently checked, or None. The radio handlers set it and
		/// setChartValidForRelation reads it.
		/// </summary>
		private FeatureType mintFeature;
		/// <summary>
		/// Mask of chart cells that are enabled. FormClosing also checks whether it equals All to
		/// decide which validation applies.
		/// </summary>
		private ChartType mintPlottingOptions;
		/// <summary>
		/// Chart to preselect when the dialog loads. It is read only in ChartPickerDialog_Load, so
		/// setting it later has no effect.
		/// </summary>
		private ChartType DefaultChartType;
		/// <summary>
		/// Re-entrancy guard. While it is true, relation and radio events return early or skip
		/// recomputing charts.
		/// </summary>
		private bool mblnInitialising;
		/// <summary>
		/// Cached horizontal DPI. Zero means it has not been read yet.
		/// </summary>
		private int mintDpi;

		public ChartPickerDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
            
            ColorDefaults.SetControls(this);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					// components owns errorProvider1 and toolTip1, because both were constructed
					// with it in InitializeComponent.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.pnlButton = new System.Windows.Forms.Panel();
            this.btnFinish = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblPickASummary = new System.Windows.Forms.Label();
            this.lblEmphasise = new System.Windows.Forms.Label();
            this.lblChartCategory = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.butReset = new System.Windows.Forms.Button();
            this.radFeatureBoth = new CommonControls.ExtendedRadioButton();
            this.radFeatureIndividualValues = new CommonControls.ExtendedRadioButton();
            this.radFeatureOverallTrends = new CommonControls.ExtendedRadioButton();
            this.chkRelationDistributionMultiple = new CommonControls.ExtendedCheckBox();
            this.chkRelationPartToWhole = new CommonControls.ExtendedCheckBox();
            this.chkRelationDistributionSingle = new CommonControls.ExtendedCheckBox();
            this.chkRelationTimeSeries = new CommonControls.ExtendedCheckBox();
            this.chkRelationCorrelation = new CommonControls.ExtendedCheckBox();
            this.chkRelationValue = new CommonControls.ExtendedCheckBox();
            this.gpkChartType = new CommonControls.GraphicalPicker();
            this.pnlButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlButton
            // 
            this.pnlButton.BackColor = System.Drawing.SystemColors.Control;
            this.pnlButton.Controls.Add(this.btnFinish);
            this.pnlButton.Controls.Add(this.btnOK);
            this.pnlButton.Controls.Add(this.btnCancel);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButton.Location = new System.Drawing.Point(0, 457);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(407, 39);
            this.pnlButton.TabIndex = 13;
            // 
            // btnFinish
            // 
            this.btnFinish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFinish.BackColor = System.Drawing.SystemColors.Control;
            this.btnFinish.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnFinish.Location = new System.Drawing.Point(312, 8);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(80, 23);
            this.btnFinish.TabIndex = 13;
            this.btnFinish.Text = "&Finish";
            this.btnFinish.UseVisualStyleBackColor = false;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.BackColor = System.Drawing.SystemColors.Control;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(226, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 23);
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "< &Back";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(140, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblPickASummary
            // 
            this.lblPickASummary.AutoSize = true;
            this.lblPickASummary.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPickASummary.Location = new System.Drawing.Point(3, 15);
            this.lblPickASummary.Name = "lblPickASummary";
            this.lblPickASummary.Size = new System.Drawing.Size(125, 13);
            this.lblPickASummary.TabIndex = 0;
            this.lblPickASummary.Text = "Which of these is true?";
            // 
            // lblEmphasise
            // 
            this.lblEmphasise.AutoSize = true;
            this.lblEmphasise.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEmphasise.Location = new System.Drawing.Point(3, 77);
            this.lblEmphasise.Name = "lblEmphasise";
            this.lblEmphasise.Size = new System.Drawing.Size(191, 13);
            this.lblEmphasise.TabIndex = 7;
            this.lblEmphasise.Text = "Which of these do you want to show?";
            // 
            // lblChartCategory
            // 
            this.lblChartCategory.AutoSize = true;
            this.lblChartCategory.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChartCategory.Location = new System.Drawing.Point(3, 121);
            this.lblChartCategory.Name = "lblChartCategory";
            this.lblChartCategory.Size = new System.Drawing.Size(88, 13);
            this.lblChartCategory.TabIndex = 11;
            this.lblChartCategory.Text = "Your chart type:";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 750;
            this.toolTip1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolTip1.IsBalloon = true;
            // 
            // butReset
            // 
            this.butReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butReset.BackColor = System.Drawing.Color.White;
            this.butReset.FlatAppearance.BorderColor = System.Drawing.SystemColors.GrayText;
            this.butReset.FlatAppearance.BorderSize = 0;
            this.butReset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butReset.Font = new System.Drawing.Font("Arial", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butReset.Image = global::ChartTamer.AddinRibbon.resetIcon;
            this.butReset.Location = new System.Drawing.Point(379, -1);
            this.butReset.Name = "butReset";
            this.butReset.Size = new System.Drawing.Size(28, 28);
            this.butReset.TabIndex = 1;
            this.toolTip1.SetToolTip(this.butReset, "Clear all the choices");
            this.butReset.UseVisualStyleBackColor = false;
            this.butReset.Click += new System.EventHandler(this.butReset_click);
            // 
            // radFeatureBoth
            // 
            this.radFeatureBoth.AutoSize = true;
            this.radFeatureBoth.DisabledCheckRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            this.radFeatureBoth.DisabledCheckRectangleFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.radFeatureBoth.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radFeatureBoth.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radFeatureBoth.ForeColor = System.Drawing.Color.Black;
            this.radFeatureBoth.Location = new System.Drawing.Point(273, 93);
            this.radFeatureBoth.Name = "radFeatureBoth";
            this.radFeatureBoth.Size = new System.Drawing.Size(46, 17);
            this.radFeatureBoth.TabIndex = 9;
            this.radFeatureBoth.TabStop = true;
            this.radFeatureBoth.Text = "Both";
            this.toolTip1.SetToolTip(this.radFeatureBoth, "Show both an overall trend as well as the individual values");
            this.radFeatureBoth.UseVisualStyleBackColor = true;
            this.radFeatureBoth.CheckedChanged += new System.EventHandler(this.radFeatureBoth_CheckedChanged);
            // 
            // radFeatureIndividualValues
            // 
            this.radFeatureIndividualValues.AutoSize = true;
            this.radFeatureIndividualValues.DisabledCheckRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            this.radFeatureIndividualValues.DisabledCheckRectangleFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.radFeatureIndividualValues.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radFeatureIndividualValues.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radFeatureIndividualValues.ForeColor = System.Drawing.Color.Black;
            this.radFeatureIndividualValues.Location = new System.Drawing.Point(169, 93);
            this.radFeatureIndividualValues.Name = "radFeatureIndividualValues";
            this.radFeatureIndividualValues.Size = new System.Drawing.Size(98, 17);
            this.radFeatureIndividualValues.TabIndex = 8;
            this.radFeatureIndividualValues.TabStop = true;
            this.radFeatureIndividualValues.Text = "Individual values";
            this.toolTip1.SetToolTip(this.radFeatureIndividualValues, "See the individual values, for example by shwoign a line\'s individual points, or " +
        "the individual columns of a column chart");
            this.radFeatureIndividualValues.UseVisualStyleBackColor = true;
            this.radFeatureIndividualValues.CheckedChanged += new System.EventHandler(this.radFeatureIndividualValues_CheckedChanged);
            // 
            // radFeatureOverallTrends
            // 
            this.radFeatureOverallTrends.AutoSize = true;
            this.radFeatureOverallTrends.DisabledCheckRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            this.radFeatureOverallTrends.DisabledCheckRectangleFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.radFeatureOverallTrends.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radFeatureOverallTrends.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radFeatureOverallTrends.ForeColor = System.Drawing.Color.Black;
            this.radFeatureOverallTrends.Location = new System.Drawing.Point(16, 93);
            this.radFeatureOverallTrends.Name = "radFeatureOverallTrends";
            this.radFeatureOverallTrends.Size = new System.Drawing.Size(149, 17);
            this.radFeatureOverallTrends.TabIndex = 7;
            this.radFeatureOverallTrends.TabStop = true;
            this.radFeatureOverallTrends.Text = "Overall trends or proportions";
            this.toolTip1.SetToolTip(this.radFeatureOverallTrends, "See the overall pattern, for example by showing a line instead of lines and point" +
        "s");
            this.radFeatureOverallTrends.UseVisualStyleBackColor = true;
            this.radFeatureOverallTrends.CheckedChanged += new System.EventHandler(this.radFeatureOverallTrends_CheckedChanged);
            // 
            // chkRelationDistributionMultiple
            // 
            this.chkRelationDistributionMultiple.AutoSize = true;
            this.chkRelationDistributionMultiple.DisabledCheckRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            this.chkRelationDistributionMultiple.DisabledCheckRectangleFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.chkRelationDistributionMultiple.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.chkRelationDistributionMultiple.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkRelationDistributionMultiple.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkRelationDistributionMultiple.ForeColor = System.Drawing.Color.Black;
            this.chkRelationDistributionMultiple.Location = new System.Drawing.Point(268, 48);
            this.chkRelationDistributionMultiple.Name = "chkRelationDistributionMultiple";
            this.chkRelationDistributionMultiple.Size = new System.Drawing.Size(124, 17);
            this.chkRelationDistributionMultiple.TabIndex = 6;
            this.chkRelationDistributionMultiple.Text = "Distribution of many";
            this.toolTip1.SetToolTip(this.chkRelationDistributionMultiple, "Do you want to compare several data series and see their different ranges (in a\r\n" +
        "bar chart or box plot)");
            this.chkRelationDistributionMultiple.UseVisualStyleBackColor = true;
            this.chkRelationDistributionMultiple.CheckedChanged += new System.EventHandler(this.anyRelationChecked);
            // 
            // chkRelationDistributionSingle
            // 
            this.chkRelationDistributionSingle.AutoSize = true;
            this.chkRelationDistributionSingle.DisabledCheckRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            this.chkRelationDistributionSingle.DisabledCheckRectangleFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.chkRelationDistributionSingle.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.chkRelationDistributionSingle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkRelationDistributionSingle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkRelationDistributionSingle.ForeColor = System.Drawing.Color.Black;
            this.chkRelationDistributionSingle.Location = new System.Drawing.Point(268, 31);
            this.chkRelationDistributionSingle.Name = "chkRelationDistributionSingle";
            this.chkRelationDistributionSingle.Size = new System.Drawing.Size(115, 17);
            this.chkRelationDistributionSingle.TabIndex = 5;
            this.chkRelationDistributionSingle.Text = "Distribution of one";
            this.toolTip1.SetToolTip(this.chkRelationDistributionSingle, "Do you want to see the range of values (for example in box plots and scatter grap" +
        "hs)");
            this.chkRelationDistributionSingle.UseVisualStyleBackColor = true;
            this.chkRelationDistributionSingle.CheckedChanged += new System.EventHandler(this.anyRelationChecked);
            // 
            // chkRelationPartToWhole
            // 
            this.chkRelationPartToWhole.AutoSize = true;
            this.chkRelationPartToWhole.DisabledCheckRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            this.chkRelationPartToWhole.DisabledCheckRectangleFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.chkRelationPartToWhole.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.chkRelationPartToWhole.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkRelationPartToWhole.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkRelationPartToWhole.ForeColor = System.Drawing.Color.Black;
            this.chkRelationPartToWhole.Location = new System.Drawing.Point(130, 31);
            this.chkRelationPartToWhole.Name = "chkRelationPartToWhole";
            this.chkRelationPartToWhole.Size = new System.Drawing.Size(133, 17);
            this.chkRelationPartToWhole.TabIndex = 3;
            this.chkRelationPartToWhole.Text = "Parts of a whole";
            this.toolTip1.SetToolTip(this.chkRelationPartToWhole, "If you have only one data series (e.g. sales by country), do you want to see the" +
        " part each country has of the total or do you want to rank the countries by sal" +
        "es?");
            this.chkRelationPartToWhole.UseVisualStyleBackColor = true;
            this.chkRelationPartToWhole.CheckedChanged += new System.EventHandler(this.anyRelationChecked);
            // 
            // chkRelationCorrelation
            // 
            this.chkRelationCorrelation.AutoSize = true;
            this.chkRelationCorrelation.DisabledCheckRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            this.chkRelationCorrelation.DisabledCheckRectangleFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.chkRelationCorrelation.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.chkRelationCorrelation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkRelationCorrelation.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkRelationCorrelation.ForeColor = System.Drawing.Color.Black;
            this.chkRelationCorrelation.Location = new System.Drawing.Point(130, 48);
            this.chkRelationCorrelation.Name = "chkRelationCorrelation";
            this.chkRelationCorrelation.Size = new System.Drawing.Size(76, 17);
            this.chkRelationCorrelation.TabIndex = 4;
            this.chkRelationCorrelation.Text = "Correlation";
            this.toolTip1.SetToolTip(this.chkRelationCorrelation, "Do you want to see how two data sets are related (scatter diagram, bubble chart)" +
        "");
            this.chkRelationCorrelation.UseVisualStyleBackColor = true;
            this.chkRelationCorrelation.CheckedChanged += new System.EventHandler(this.anyRelationChecked);
            // 
            // chkRelationValue
            // 
            this.chkRelationValue.AutoSize = true;
            this.chkRelationValue.DisabledCheckRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            this.chkRelationValue.DisabledCheckRectangleFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.chkRelationValue.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.chkRelationValue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkRelationValue.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkRelationValue.ForeColor = System.Drawing.Color.Black;
            this.chkRelationValue.Location = new System.Drawing.Point(16, 31);
            this.chkRelationValue.Name = "chkRelationValue";
            this.chkRelationValue.Size = new System.Drawing.Size(108, 17);
            this.chkRelationValue.TabIndex = 1;
            this.chkRelationValue.Text = "Numeric values";
            this.toolTip1.SetToolTip(this.chkRelationValue, "Show the individual values at the moment.  (No other relation was picked.)  This" +
        " is not a real relation, so it can only be combined with overall trends.");
            this.chkRelationValue.UseVisualStyleBackColor = true;
            this.chkRelationValue.CheckedChanged += new System.EventHandler(this.anyRelationChecked);
            // 
            // chkRelationTimeSeries
            // 
            this.chkRelationTimeSeries.AutoSize = true;
            this.chkRelationTimeSeries.DisabledCheckRectangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            this.chkRelationTimeSeries.DisabledCheckRectangleFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.chkRelationTimeSeries.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.chkRelationTimeSeries.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkRelationTimeSeries.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkRelationTimeSeries.ForeColor = System.Drawing.Color.Black;
            this.chkRelationTimeSeries.Location = new System.Drawing.Point(16, 48);
            this.chkRelationTimeSeries.Name = "chkRelationTimeSeries";
            this.chkRelationTimeSeries.Size = new System.Drawing.Size(77, 17);
            this.chkRelationTimeSeries.TabIndex = 2;
            this.chkRelationTimeSeries.Text = "Over time";
            this.toolTip1.SetToolTip(this.chkRelationTimeSeries, "Do want to see how a data series changes over time?");
            this.chkRelationTimeSeries.UseVisualStyleBackColor = true;
            this.chkRelationTimeSeries.CheckedChanged += new System.EventHandler(this.anyRelationChecked);
            // 
            // gpkChartType
            // 
            this.gpkChartType.CellMouseHoverColor = System.Drawing.Color.Empty;
            this.gpkChartType.CellMouseHoverMap = new System.Drawing.Imaging.ColorMap[0];
            this.gpkChartType.Location = new System.Drawing.Point(10, 137);
            this.gpkChartType.MultiCheck = false;
            this.gpkChartType.Name = "gpkChartType";
            this.gpkChartType.Size = new System.Drawing.Size(105, 105);
            this.gpkChartType.TabIndex = 10;
            // 
            // ChartPickerDialog
            // 
            this.AcceptButton = this.btnFinish;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(407, 496);
            this.Controls.Add(this.butReset);
            this.Controls.Add(this.gpkChartType);
            this.Controls.Add(this.radFeatureBoth);
            this.Controls.Add(this.radFeatureIndividualValues);
            this.Controls.Add(this.radFeatureOverallTrends);
            this.Controls.Add(this.chkRelationDistributionMultiple);
            this.Controls.Add(this.chkRelationPartToWhole);
            this.Controls.Add(this.chkRelationDistributionSingle);
            this.Controls.Add(this.chkRelationTimeSeries);
            this.Controls.Add(this.chkRelationCorrelation);
            this.Controls.Add(this.chkRelationValue);
            this.Controls.Add(this.lblChartCategory);
            this.Controls.Add(this.lblEmphasise);
            this.Controls.Add(this.lblPickASummary);
            this.Controls.Add(this.pnlButton);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChartPickerDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pick your chart";
            this.Load += new System.EventHandler(this.ChartPickerDialog_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.ChartPickerDialog_HelpClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChartPickerDialog_FormClosing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ChartPickerDialog_HelpRequested);
            this.pnlButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
		
		#region Returning results
		
		/// <summary>
		/// Reads the box directly rather than testing mintRelation, so it is true whenever the box
		/// is ticked, whatever else is ticked.
		/// </summary>
		public bool DistributionSingleChecked
		{
			get { return chkRelationDistributionSingle.Checked; }
		}
		
		public ChartType SelectedChartOnInit
  	    {
			get { return DefaultChartType; }
			set { DefaultChartType = value; }
		}
		
		/// <summary>
		/// Defaults to Wizard, so the Back and Finish layout is used unless the caller chooses
		/// Dialog before loading.
		/// </summary>
		private DialogTypeType mintDialogType = DialogTypeType.Wizard;
		
		public DialogTypeType DialogType {
			get { return mintDialogType; }
			set { mintDialogType = value; }
		}

		public ChartType SelectedChart 
		{
			get
			{
				// An empty selection maps to None. FormClosing relies on this to detect that no
				// chart was picked.
				if (gpkChartType.CheckedCells.Count == 0)
				{
					return ChartType.None;
				}
				
				// Cell names hold the ChartType value as a decimal string, set in
				// setupChartPicker, so they parse straight back into the enum. Only the first
				// checked cell is read, because MultiCheck is false.
				return (ChartType)int.Parse(gpkChartType.CheckedCells[0].Name);
			}
		}
		
		/// <summary>
		/// The cell is found by the decimal form of the value. For example, Line (64) looks up
		/// "64", which is cell [3,1]. None and DotEmpty have no cell, so the value must be one of
		/// the charts that setupChartPicker named.
		/// </summary>
		public void SelectChart(ChartType chartType) 
		{
			PictureRadioCheckBox objCheckBox = gpkChartType.Cells[((int)chartType).ToString()];
						
			objCheckBox.Checked = true;
		}
		
		#endregion
		#region Event handlers
		/// <summary>
		/// In Wizard mode this is the Back button and in Dialog mode the OK button. Either way it
		/// returns OK, and FormClosing still checks the selection.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.OK;
			
			Close();
		}

		/// <summary>
		/// FormClosing returns early on Cancel, so cancelling always closes without validation.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
			
			Close();
		}
		
		private void btnFinish_Click(object sender, System.EventArgs e)
		{
			// Finish and a double-click on a chart return Ignore, while Back returns OK. Callers
			// can tell the two apart this way. Closing still passes through the FormClosing
			// checks.
			DialogResult = System.Windows.Forms.DialogResult.Ignore;
			
			Close();
		}

		private void butReset_click(object sender, System.EventArgs e)
		{
			// The guard stops each box that the loop unticks from recomputing the masks against a
			// half-cleared form.
			mblnInitialising = true;
			foreach (Control pCtl in this.Controls)
			{
				if (pCtl is CheckBox)
				{
					((CheckBox)pCtl).Checked = false;
				}
			}
			
			// With the guard on, the loop above raises no relation events. Ticking Correlation
			// here and unticking it after the guard is lifted makes one CheckedChanged run with
			// every box clear, which re-enables all boxes and resets the masks.
			chkRelationCorrelation.Checked = true;
			mblnInitialising = false;
			chkRelationCorrelation.Checked = false;
			setAllChartsValid();
		}
		
		private void applyRadioCheckVisibilityRules()
		{
			// The worked default is as follows. With mintFeaturesAllowed = 7 (Over time), Both is
			// enabled and checked and the other two are enabled but unchecked. With 1
			// (Correlation), only Overall trends is enabled and checked. With None, all three are
			// disabled and unchecked, which leaves mintFeature at None.
			bool defaultSet = false;
			
			// The order of these blocks sets the default radio: Both first, then Overall trends,
			// then Individual values. The first enabled one is checked.
			if ((mintFeaturesAllowed & ChartPickerDialog.FeatureType.Both) == 0)
			{
				radFeatureBoth.Enabled = false;
				// Unchecking a disabled radio also runs its CheckedChanged handler, which resets
				// mintFeature to None, so a feature that is no longer allowed cannot stay in
				// effect.
				radFeatureBoth.Checked = false;
			}
			else
			{
				radFeatureBoth.Enabled = true;
				if (!defaultSet)
				{
					radFeatureBoth.Checked = true;
				    defaultSet = true;
				}
			}

			if ((mintFeaturesAllowed & ChartPickerDialog.FeatureType.OverallTrends) == 0)
			{
				radFeatureOverallTrends.Enabled = false;
				radFeatureOverallTrends.Checked = false;
			}
			else
			{
				radFeatureOverallTrends.Enabled = true;
				if (!defaultSet)
				{
					radFeatureOverallTrends.Checked = true;
				}
				defaultSet = true;
			}

			if ((mintFeaturesAllowed & ChartPickerDialog.FeatureType.IndividualValues) == 0)
			{
				radFeatureIndividualValues.Enabled = false;
				radFeatureIndividualValues.Checked = false;
			}
			else
			{
				radFeatureIndividualValues.Enabled = true;
				if (!defaultSet)
				{
					radFeatureIndividualValues.Checked = true;
					defaultSet = true;
				}
			}
			
			// Correlation overrides that default with Overall trends, whenever that option is
			// enabled.
			if (chkRelationCorrelation.Checked && 
				(radFeatureOverallTrends.Enabled))
			{
				radFeatureOverallTrends.Checked = true;
			}
		}
		
		// On any user-chosen action, populate the dialog box of chart options with the available options	
		private void populateChartOptions()
		{
			// The single picked chart is cleared before enabling is reapplied, so a chart that has
			// just become disabled does not stay selected.
			uncheckCurrent();
			
			// Each call also runs setGreytone over every column, so the column labels end up
			// matching the state after the last chart has been enabled or greyed.
			enableOrGrayChart(ChartType.Bar);
			enableOrGrayChart(ChartType.BarStacked);
			enableOrGrayChart(ChartType.Box);
			enableOrGrayChart(ChartType.Bubble);
			enableOrGrayChart(ChartType.Column);
			enableOrGrayChart(ChartType.ColumnLines);
			enableOrGrayChart(ChartType.ColumnPoints);
			enableOrGrayChart(ChartType.ColumnStacked);
			enableOrGrayChart(ChartType.Dot);
			enableOrGrayChart(ChartType.Strip);
			enableOrGrayChart(ChartType.Scatter);
			enableOrGrayChart(ChartType.Stock);
			enableOrGrayChart(ChartType.Line);
			// DotEmpty is not listed, so its cell, if any, is never enabled or disabled here.
			enableOrGrayChart(ChartType.LinePoints);
		}
		
		/// <summary>
		/// Worked example: with mintPlottingOptions = Line|LinePoints (192), Bar gives 4 &amp; 192
		/// = 0 and is disabled and greyed, while Line gives 64 &amp; 192 = 64 and is enabled.
		/// </summary>
		private void enableOrGrayChart(ChartType chartType) 
		{
			PictureRadioCheckBox chkRadChartOption = gpkChartType.Cells[((int)chartType).ToString()];
			
			// A chart cell is enabled only when its bit is in mintPlottingOptions. Disabled cells
			// are also painted in grey scale.
			if ((chartType & mintPlottingOptions) == 0)
			{
				chkRadChartOption.Enabled = false;
                chkRadChartOption.PaintGrayScale = true;
			} 
			else 
			{
				chkRadChartOption.Enabled = true;
                chkRadChartOption.PaintGrayScale = false;
			}
			setGreytone();
		}
		
		/// <summary>
		/// Row 0 holds the labels and rows 1 and 2 the two charts of each column, so the indexes
		/// are [column, row]. For example, with only Line and LinePoints enabled, column 3 keeps
		/// its normal label colour and every other column's label is greyed.
		/// </summary>
		private void setGreytone()
		{
			for (int i= 0; i < gpkChartType.Columns.Count; i++)
			{
				// Each column's label cell is greyed only when both picture cells below it are disabled.
				if (!gpkChartType.Cells[i,1].Enabled && !gpkChartType.Cells[i,2].Enabled)
				{
					gpkChartType.Cells[i,0].ForeColor = ColorDefaults.DisabledColor;
				} 
				else 
				{
					gpkChartType.Cells[i,0].ForeColor = ColorDefaults.Control;
				}
			}
		}
		
		/// <summary>
		/// All leaves the DotEmpty bit off, so this enables all fourteen named chart cells. It is
		/// used on load and after Reset.
		/// </summary>
		private void setAllChartsValid()
		{
			mintPlottingOptions = ChartType.All;
			populateChartOptions();
		}
		
		private void setChartValidForRelation()
		{
			// Clears any picked chart first, because the chart may no longer be allowed under the
			// new mask.
			gpkChartType.UncheckAll();
			
			mintPlottingOptions = ChartType.None;
			
			// Tests are exact matches on the whole relation mask, and later matches overwrite
			// earlier ones. A combination not listed here leaves None, so every chart is greyed.
			if (mintRelation == RelationType.None)
			{
			    mintPlottingOptions = ChartType.All;
			}
			
			// With the Tags set in setRelationDefinitions, ticking can produce only the six single
			// relations and the three pairs tested below, because each pair's allowed relations
			// intersect to None and disable every further box.
			if (mintRelation == RelationType.Value)
			{
			    mintPlottingOptions = (ChartType.ColumnStacked | ChartType.Column | ChartType.Bar | ChartType.BarStacked | ChartType.Dot);
			}
			
			if (mintRelation == RelationType.TimeSeries)
			{
				// For time series and single distributions the list also depends on the chosen
				// radio. With no radio chosen, mintFeature is None and the mask stays None.
				if (mintFeature == ChartPickerDialog.FeatureType.Both)
				{
					mintPlottingOptions = (ChartType.Column | ChartType.ColumnLines | ChartType.ColumnPoints | ChartType.ColumnStacked | ChartType.Line | ChartType.LinePoints);
				} 
				else if (mintFeature == ChartPickerDialog.FeatureType.OverallTrends)
				{
					mintPlottingOptions = (ChartType.Line | ChartType.LinePoints);
				} 
				else if (mintFeature == ChartPickerDialog.FeatureType.IndividualValues) 
				{
					mintPlottingOptions = (ChartType.Column | ChartType.ColumnPoints | ChartType.ColumnStacked);
				}
				
			}
			
			if (mintRelation == RelationType.PartToWhole)
			{
			    mintPlottingOptions = (ChartType.ColumnStacked | ChartType.Column | ChartType.Bar | ChartType.BarStacked | ChartType.Dot);
			}

			if (mintRelation == RelationType.DistributionSingle)
			{
				if (mintFeature == ChartPickerDialog.FeatureType.Both)
				{
					mintPlottingOptions = (ChartType.ColumnStacked | ChartType.Column | ChartType.Bar | ChartType.BarStacked | ChartType.Line | ChartType.LinePoints);
				} 
				else if (mintFeature == ChartPickerDialog.FeatureType.OverallTrends)
				{
					mintPlottingOptions = (ChartType.Line | ChartType.LinePoints);
				} 
				else if (mintFeature == ChartPickerDialog.FeatureType.IndividualValues) 
				{
					mintPlottingOptions = (ChartType.ColumnStacked | ChartType.Column | ChartType.Bar | ChartType.BarStacked);
				}
			}
			
			if (mintRelation == RelationType.DistributionMultiple)
			{
			    mintPlottingOptions = (ChartType.Stock | ChartType.Box | ChartType.Strip);
			}

			if (mintRelation == RelationType.Correlation)
			{
			    mintPlottingOptions = (ChartType.Scatter | ChartType.Bubble);
			}
			
			// Numeric values plus Parts of a whole gives 1 | 32 = 33, which leaves only the
			// stacked column and stacked bar charts.
			if (mintRelation == (RelationType.Value | RelationType.PartToWhole))
			{
			    mintPlottingOptions = (ChartType.ColumnStacked | ChartType.BarStacked);
			}
			
			// Over time plus Parts of a whole gives 2 | 32 = 34, which leaves only the stacked
			// column chart.
			if (mintRelation == (RelationType.TimeSeries | RelationType.PartToWhole))
			{
			    mintPlottingOptions = ChartType.ColumnStacked;
			}
			
			// Over time plus Distribution of many gives 2 | 16 = 18, which allows the same three
			// charts as Distribution of many alone.
			if (mintRelation == (RelationType.TimeSeries | RelationType.DistributionMultiple))
			{
			    mintPlottingOptions = (ChartType.Stock | ChartType.Box | ChartType.Strip);
			}
			populateChartOptions();
		}
		
		private void setRelationDefinitions()
		{
			ChartType gintDefaultCharts = (ChartType.Column | ChartType.Bar | ChartType.Dot);
			
			// Numeric values may pair only with Parts of a whole and permits only the Individual
			// values radio.
			chkRelationValue.Tag = new ChartPickerDialog.RelationDefinition(ChartPickerDialog.RelationType.Value, ChartPickerDialog.RelationType.PartToWhole, ChartPickerDialog.FeatureType.IndividualValues, gintDefaultCharts);
			// Over time may pair with Distribution of many or Parts of a whole, and permits all
			// three radios.
			chkRelationTimeSeries.Tag = new ChartPickerDialog.RelationDefinition(ChartPickerDialog.RelationType.TimeSeries, (ChartPickerDialog.RelationType.DistributionMultiple | ChartPickerDialog.RelationType.PartToWhole), (ChartPickerDialog.FeatureType.OverallTrends | ChartPickerDialog.FeatureType.IndividualValues | ChartPickerDialog.FeatureType.Both), gintDefaultCharts);
			chkRelationPartToWhole.Tag = new ChartPickerDialog.RelationDefinition(ChartPickerDialog.RelationType.PartToWhole, (ChartPickerDialog.RelationType.Value | ChartPickerDialog.RelationType.TimeSeries), ChartPickerDialog.FeatureType.IndividualValues, gintDefaultCharts);
			// RelationsAllowed is None, so once Distribution of one is ticked every other relation
			// box is disabled.
			chkRelationDistributionSingle.Tag = new ChartPickerDialog.RelationDefinition(ChartPickerDialog.RelationType.DistributionSingle, ChartPickerDialog.RelationType.None, (ChartPickerDialog.FeatureType.OverallTrends | ChartPickerDialog.FeatureType.IndividualValues | ChartPickerDialog.FeatureType.Both), gintDefaultCharts);
			chkRelationDistributionMultiple.Tag = new ChartPickerDialog.RelationDefinition(ChartPickerDialog.RelationType.DistributionMultiple, ChartPickerDialog.RelationType.TimeSeries, ChartPickerDialog.FeatureType.IndividualValues, gintDefaultCharts);
			// Correlation also allows no partner relation, and its only feature is Overall trends,
			// so ticking it forces that radio.
			chkRelationCorrelation.Tag = new ChartPickerDialog.RelationDefinition(ChartPickerDialog.RelationType.Correlation, ChartPickerDialog.RelationType.None, ChartPickerDialog.FeatureType.OverallTrends, (ChartPickerDialog.ChartType.Bubble | ChartPickerDialog.ChartType.Scatter));
		}
	
		private void anyRelationChecked(object sender, System.EventArgs e)
		{
			// Changing Enabled, Checked or the radios below raises more CheckedChanged events.
			// This flag stops those nested calls from recomputing part-way through.
			if (mblnInitialising) 
			{
				return;
			}

			bool mblnFirst = true;
			bool mblnAnyChecked = false;
			// Only the six relation boxes are wired to this handler, so sender is always one of
			// them and carries a RelationDefinition Tag.
			CommonControls.ExtendedCheckBox objCheckBox = (CommonControls.ExtendedCheckBox) sender;
            ChartPickerDialog.RelationDefinition gobjRelation = (ChartPickerDialog.RelationDefinition)objCheckBox.Tag;
			ChartPickerDialog.RelationType gintAllowed = RelationType.None;
			
			// The guard is set before any control changes below and stays on until the charts have
			// been recomputed at the end.
			mblnInitialising = true;
			
			bool allUnchecked = true;
			
			// Any CheckBox counts here, not only the relation boxes.
			foreach (Control ctl in this.Controls)
			{
				if ((ctl is CheckBox) && ((CheckBox)ctl).Checked) 
				{
					allUnchecked = false;
					break;
				}
			}
			
			// Clearing the last ticked box restores the starting state: every box is enabled,
			// there is no relation, and there are no features, so all radios become disabled.
			if (allUnchecked)
			{
				// if no options are selected then show everything
				foreach (Control ctl in this.Controls)
				{
					if ((ctl is CommonControls.ExtendedCheckBox) && !((CommonControls.ExtendedCheckBox)ctl).Enabled) 
					{
						((CommonControls.ExtendedCheckBox)ctl).Enabled = true;
					}
				}
				mintRelation = RelationType.None;
				mintFeaturesAllowed = ChartPickerDialog.FeatureType.None;
				mintPlottingOptions = ChartType.All;
				applyRadioCheckVisibilityRules();
				errorProvider1.Clear();
			} 
			else if (gobjRelation != null)
			{
				// Both masks are rebuilt from scratch from the ticked boxes, so unticking a box
				// correctly widens the allowed set again.
				mintRelation = RelationType.None;
			    mintFeaturesAllowed = ChartPickerDialog.FeatureType.None;
				if (objCheckBox.Checked)
				{
					// This value is overwritten by the first ticked box in the loop below. It only
					// stands if nothing is ticked.
					gintAllowed = gobjRelation.IsRelation;
				}
				
				// go through all checkboxes and group together the options available
				foreach (Control objControl in this.Controls)
				{
					if (objControl is CommonControls.ExtendedCheckBox)
					{
						ChartPickerDialog.RelationDefinition clsRelation = (ChartPickerDialog.RelationDefinition) objControl.Tag;
						if (((CommonControls.ExtendedCheckBox)objControl).Checked)
						{
							// Allowed relations and features are intersected across all ticked
							// boxes. For example, Over time allows
							// DistributionMultiple|PartToWhole and Parts of a whole allows
							// Value|TimeSeries, so together they allow None, and every other
							// unticked box becomes disabled.
							if (mblnFirst)
							{
								gintAllowed = clsRelation.RelationsAllowed;
								mintFeaturesAllowed = clsRelation.FeaturesAllowed;
								mblnFirst = false;
							}
							else
							{
								gintAllowed &= clsRelation.RelationsAllowed;
							    mintFeaturesAllowed &= clsRelation.FeaturesAllowed;
							}
							mblnAnyChecked = true;
						} 
					}
				}
				
				// now switch on the relevant boxes
				foreach (Control objControl in this.Controls)
				{
					if (objControl is CommonControls.ExtendedCheckBox) 
					{
						ChartPickerDialog.RelationDefinition clsRelation = (ChartPickerDialog.RelationDefinition) objControl.Tag;
						((CommonControls.ExtendedCheckBox)objControl).Enabled = true;
						// An unticked box stays enabled only if its own relation lies in the
						// intersection. Ticked boxes always stay enabled and add their relation to
						// mintRelation.
						if (!((CommonControls.ExtendedCheckBox)objControl).Checked && mblnAnyChecked != false)
						{
							if ((clsRelation.IsRelation & gintAllowed) == 0) 
							{
							    ((CommonControls.ExtendedCheckBox)objControl).Enabled = false;
							}
						} 
						else
						{
						    // Worked example: with Over time and Parts of a whole ticked,
						    // mintRelation becomes 2 | 32 = 34, which setChartValidForRelation
						    // maps to ColumnStacked.
						    mintRelation |= clsRelation.IsRelation;
						}
					} 
				}
				
				
				// The radios follow the new intersection. For Over time plus Parts of a whole, 7 &
				// 2 = 2, so only Individual values is enabled, and it is checked.
				applyRadioCheckVisibilityRules();
				// Removes any error icons left by a refused close, since the user is now changing
				// the choice.
				errorProvider1.Clear();
			}
			
			// Runs in both branches so the chart grid always follows the new mintRelation. It runs
			// before the guard is cleared, so the radio changes it causes do not recurse.
			setChartValidForRelation();
			mblnInitialising = false;
		}

		private void radFeatureOverallTrends_CheckedChanged(object sender, System.EventArgs e)
		{
			// The handler also runs when the radio is unchecked, and then it clears mintFeature.
			// Only the newly checked radio sets a value and refreshes the charts.
			mintFeature = FeatureType.None;
			if (radFeatureOverallTrends.Checked)
			{
				mintFeature = FeatureType.OverallTrends;
			    if (!mblnInitialising)
				{
					setChartValidForRelation();
				}
			}
		}

		/// <summary>
		/// Works like the Overall trends handler. For example, with Over time ticked, choosing
		/// Individual values leaves Column, ColumnPoints and ColumnStacked enabled.
		/// </summary>
		private void radFeatureIndividualValues_CheckedChanged(object sender, System.EventArgs e)
		{
			mintFeature = FeatureType.None;

			if (radFeatureIndividualValues.Checked)
			{
				mintFeature = FeatureType.IndividualValues;
			    if (!mblnInitialising)			    
				{
					setChartValidForRelation();
				}
			}
		}

		/// <summary>
		/// Works like the Overall trends handler. With Distribution of one ticked, choosing Both
		/// enables the columns, bars, line and line-with-points charts.
		/// </summary>
		private void radFeatureBoth_CheckedChanged(object sender, System.EventArgs e)
		{
			mintFeature = FeatureType.None;

			if (radFeatureBoth.Checked)
			{
				mintFeature = FeatureType.Both;
			    if (!mblnInitialising)			    
				{
					setChartValidForRelation();
				}
			}
		}
		
		// uncheks the current setting
		private void uncheckCurrent() 
		{
			// MultiCheck is false, so at most one cell is checked, and clearing the first one
			// clears the selection.
			if (gpkChartType.CheckedCells.Count > 0) 
			{
				gpkChartType.CheckedCells[0].Checked = false;
			}
		}

		private void ChartPickerDialog_Load(object sender, System.EventArgs e)
		{
			// Order matters. Cell names must exist before SelectChart looks them up, and Tags must
			// be set before any relation event casts them.
			setupChartPicker();
			setRelationDefinitions();
			// mintFeaturesAllowed is still None at this point, so all three radios start disabled
			// and unchecked until a relation is ticked.
			applyRadioCheckVisibilityRules();
			
			// Nothing is ticked yet, so every named chart starts enabled. This also gives
			// FormClosing its "All" state, where only a picked chart is required.
			setAllChartsValid();		
			if (DefaultChartType != ChartType.None) 
			{
				// SelectChart looks the cell up by name, so the value must be one of the charts
				// that setupChartPicker assigned to a cell.
				SelectChart(DefaultChartType);
			}
			
			if (mintDialogType == DialogTypeType.Wizard)
			{
                // This is the same text that the designer sets, so the Wizard layout is left as
                // designed.
                btnOK.Text = "< &Back";
			} 
			else if (mintDialogType == DialogTypeType.Dialog)
			{
				btnFinish.Visible = false;
				// This moves Cancel into the slot freed by the hidden Finish button, keeping the
				// same gap. With the designer values, gap = 226 - (140 + 80) = 6, so Left = 226 +
				// 80 + 6 = 312, which is where Finish sits.
				btnCancel.Left = btnOK.Left + btnOK.Width + (btnOK.Left - (btnCancel.Left+btnCancel.Width));
				btnOK.Text = "OK";
				// Enter now triggers OK, because the designer's accept button, Finish, has been
				// hidden.
				AcceptButton = btnOK;
			}

			// Shrinks the form so it ends 20 pixels below the grid plus the 39-pixel button panel.
			// This uses the grid size after setupChartPicker has resized it.
			this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, gpkChartType.Top + gpkChartType.Height + pnlButton.Height + 20); 
		}
		
		private void ChartPickerDialog_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Records whether any relation box is ticked. The check is only needed when the chart
			// mask has been narrowed.
			bool blnAnythingSelected = false;
			// Cancel skips validation. Any other result must pass the checks below, or the close
			// is cancelled.
			if (DialogResult == System.Windows.Forms.DialogResult.Cancel)
			{
				return;
			}
			
			foreach (Control pCtl in this.Controls) 
			{
				if ((pCtl is CheckBox) && ((CheckBox)pCtl).Checked) 
				{
					blnAnythingSelected = true;
					break;
				}
			}
            // check they have not set no options up but have chosen 'all' chart types
			if (mintPlottingOptions == ChartType.All)
			{
				// With nothing narrowed, the only requirement is a picked chart. For example,
				// pressing Finish on a fresh dialog with no cell checked is refused with "Please
				// pick a chart".
				if (this.SelectedChart == ChartType.None)
				{
					errorProvider1.SetError(lblChartCategory, "Please pick a chart");
					e.Cancel = true;
					return;
				}
			}
			else
			{
				// When the mask has been narrowed, at least one relation box must still be ticked
				// before the picked chart is checked.
				if (!blnAnythingSelected)
				{
					errorProvider1.SetError(lblPickASummary, "You need to select an option");
					e.Cancel = true;
					return;
				}
				
				// check a chart is selected
				if (this.SelectedChart == ChartType.None) {
					errorProvider1.SetError(lblChartCategory, "Please pick a chart");
					e.Cancel = true;
				}
			}
		}
		
		private void OpenHelp()
		{
			string filePath = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
			// CodeBase is a file URI. Removing its prefix leaves a local path, so the help file is
			// looked for beside the assembly.
			filePath = filePath.Replace("file:///","");
			// FileInfo is used only to get the containing folder of the assembly path.
			FileInfo f = new FileInfo(filePath);
			string directoryPath = f.Directory.FullName;
			// Opens the ChartPickerDialog.htm topic inside Charttamer.chm from that folder.
			Help.ShowHelp(this,directoryPath + @"\Charttamer.chm","ChartPickerDialog.htm");
		}

		/// <summary>
		/// F1 and the title-bar help button both lead to OpenHelp, so they open the same topic.
		/// </summary>
		private void ChartPickerDialog_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			OpenHelp();
		}

		private void ChartPickerDialog_HelpClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			OpenHelp();
			// Cancelling stops the form from entering its question-mark cursor mode after help has
			// opened.
			e.Cancel = true;
		}
		
		private int getDpi()
		{
			// DpiX is read once and cached. Zero means it has not been read yet.
			if (mintDpi == 0)
			{
				using (Graphics graphics = this.CreateGraphics())
				{
					// Only the horizontal DPI is read, and scaleToDpi applies it to heights as
					// well as widths. CreateGraphics needs the form's handle, which exists by the
					// time Load calls setupChartPicker.
					mintDpi = (int)graphics.DpiX;
				}
			}
			return mintDpi;
		}
		
		private int scaleToDpi(int value)
		{
			// Scales from the 96-dpi baseline. At 120 dpi, 50 becomes 62.5 and Math.Round gives 62
			// (ties go to even), 53 becomes 66, and 30 becomes 37.5, which rounds to 38.
			return (int)Math.Round((double)value * getDpi() / 96d);
		}
		
		private void setupChartPicker()
		{
			// Seven columns and three rows: row 0 holds the text labels and rows 1 and 2 hold the
			// two chart pictures.
			gpkChartType.Dimensions = new System.Drawing.Point(7, 3);
			// Every cell gets the picture-and-text layout first, and the loop below then switches
			// row 0 to text only.
			gpkChartType.SetContentType(PictureCheckBoxContentsType.PictureText);
			for (int a = 0; a < gpkChartType.Columns.Count; a++)
			{
				gpkChartType.Cells[a, 0].ContentsType = PictureCheckBoxContentsType.TextOnly;
				gpkChartType.Cells[a, 0].TextAlign = System.Drawing.ContentAlignment.TopCenter;
			    // Label cells are disabled so they cannot be checked as charts.
			    gpkChartType.Cells[a, 0].Enabled = false;

			}
			
			// Sizes are given at 96 dpi and scaled, so at 120 dpi the 50 and 53 become 62 and 66.
			gpkChartType.SetDefaultHeightAndWidth((ushort)scaleToDpi(50), (ushort)scaleToDpi(53), 0, 0);
			
			// Only the label row is made shorter. At 120 dpi its 30 becomes 38.
			gpkChartType.Rows[0].Height = scaleToDpi(30);
			
			gpkChartType.CellMouseHoverColor = Color.Empty;
			gpkChartType.SetInterColour(Color.White);

			gpkChartType.CellMouseHoverColor = Color.Empty;
            // On hover, white becomes WhiteSmoke and black is mapped to itself.
            ColorMap recolourWhiteToGrayColormap = new ColorMap();
            recolourWhiteToGrayColormap.OldColor = Color.White;
            recolourWhiteToGrayColormap.NewColor = Color.WhiteSmoke;

            ColorMap recolourBlackToBlackColormap = new ColorMap();
            recolourBlackToBlackColormap.OldColor = Color.Black;
            recolourBlackToBlackColormap.NewColor = Color.Black;

            // This map is used for hover in place of a single hover colour, which is why
            // CellMouseHoverColor is cleared above.
            gpkChartType.CellMouseHoverMap = new ColorMap[] {
           recolourWhiteToGrayColormap, recolourBlackToBlackColormap };
			
			gpkChartType.Cells[0, 0].Text = "Categories";
			
			gpkChartType.Cells[0, 1].Image = ChartTamer.AddinRibbon.categoriesColumnEnabled;
			gpkChartType.Cells[0, 1].DisabledImage = ChartTamer.AddinRibbon.categoriesColumnDisabled;
			gpkChartType.Cells[0, 1].SizeMode = PictureBoxSizeMode.CenterImage;
			// The name must be the integer form of the ChartType. For example, this cell is named
			// "2", which SelectedChart parses back to Column.
			gpkChartType.Cells[0,1].Name = ((int) ChartPickerDialog.ChartType.Column).ToString();
			
			gpkChartType.Cells[0, 2].Image = ChartTamer.AddinRibbon.categoriesBarEnabled;
			gpkChartType.Cells[0, 2].DisabledImage = ChartTamer.AddinRibbon.categoriesBarDisabled;
			gpkChartType.Cells[0, 2].SizeMode = PictureBoxSizeMode.CenterImage;
			gpkChartType.Cells[0,2].Name = ((int) ChartPickerDialog.ChartType.ColumnStacked).ToString();
			
			gpkChartType.Cells[1, 0].Text = "Seasons";
			
			gpkChartType.Cells[1, 1].Image = ChartTamer.AddinRibbon.seasonsColumnEnabled;
			gpkChartType.Cells[1, 1].DisabledImage = ChartTamer.AddinRibbon.seasonsColumnDisabled;
			gpkChartType.Cells[1, 1].SizeMode = PictureBoxSizeMode.CenterImage;
			gpkChartType.Cells[1,1].Name = ((int) ChartPickerDialog.ChartType.Bar).ToString();
			
			gpkChartType.Cells[1, 2].Image = ChartTamer.AddinRibbon.seasonsBarEnabled;
			gpkChartType.Cells[1, 2].DisabledImage = ChartTamer.AddinRibbon.seasonsBarDisabled;
			gpkChartType.Cells[1, 2].SizeMode = PictureBoxSizeMode.CenterImage;
			gpkChartType.Cells[1,2].Name = ((int) ChartPickerDialog.ChartType.BarStacked).ToString();
			
			gpkChartType.Cells[2, 0].Text = "Series";
			
			gpkChartType.Cells[2, 1].Image = ChartTamer.AddinRibbon.seriesColumnEnabled;
			gpkChartType.Cells[2, 1].DisabledImage = ChartTamer.AddinRibbon.seriesColumnDisabled;
			gpkChartType.Cells[2, 1].SizeMode = PictureBoxSizeMode.CenterImage;
			gpkChartType.Cells[2,1].Name = ((int) ChartPickerDialog.ChartType.Dot).ToString();
			
			gpkChartType.Cells[2, 2].Image = ChartTamer.AddinRibbon.seriesBarEnabled;
			gpkChartType.Cells[2, 2].DisabledImage = ChartTamer.AddinRibbon.seriesBarDisabled;
			gpkChartType.Cells[2, 2].SizeMode = PictureBoxSizeMode.CenterImage;
			gpkChartType.Cells[2,2].Name = ((int) ChartPickerDialog.ChartType.Strip).ToString();
						
			gpkChartType.Cells[3, 0].Text = "Values";
			
			gpkChartType.Cells[3, 1].Image = ChartTamer.AddinRibbon.valuesColumnEnabled;
			gpkChartType.Cells[3, 1].DisabledImage = ChartTamer.AddinRibbon.valuesColumnDisabled;
			gpkChartType.Cells[3, 1].SizeMode = PictureBoxSizeMode.CenterImage;
			gpkChartType.Cells[3,1].Name = ((int) ChartPickerDialog.ChartType.Line).ToString();
			
			gpkChartType.Cells[3, 2].Image = ChartTamer.AddinRibbon.valuesBarEnabled;
			gpkChartType.Cells[3, 2].DisabledImage = ChartTamer.AddinRibbon.valuesBarDisabled;
			gpkChartType.Cells[3, 2].SizeMode = PictureBoxSizeMode.CenterImage;
			gpkChartType.Cells[3,2].Name = ((int) ChartPickerDialog.ChartType.LinePoints).ToString();
			
			gpkChartType.Cells[4, 0].Text = "Individual points";
			
			gpkChartType.Cells[4, 1].Image = ChartTamer.AddinRibbon.indivColumnEnabled;
			gpkChartType.Cells[4, 1].DisabledImage = ChartTamer.AddinRibbon.indivColumnDisabled;
			gpkChartType.Cells[4, 1].SizeMode = PictureBoxSizeMode.CenterImage;
			gpkChartType.Cells[4,1].Name = ((int) ChartPickerDialog.ChartType.Box).ToString();
			
			gpkChartType.Cells[4, 2].Image = ChartTamer.AddinRibbon.indivBarEnabled;
			gpkChartType.Cells[4, 2].DisabledImage = ChartTamer.AddinRibbon.indivBarDisabled;
			gpkChartType.Cells[4, 2].SizeMode = PictureBoxSizeMode.CenterImage;
			gpkChartType.Cells[4,2].Name = ((int) ChartPickerDialog.ChartType.Stock).ToString();
			
			gpkChartType.Cells[5, 0].Text = "Value buckets";
			
			gpkChartType.Cells[5, 1].Image = ChartTamer.AddinRibbon.bucketColumnEnabled;
			gpkChartType.Cells[5, 1].DisabledImage = ChartTamer.AddinRibbon.bucketColumnDisabled;
			gpkChartType.Cells[5, 1].SizeMode = PictureBoxSizeMode.CenterImage;
			gpkChartType.Cells[5,1].Name = ((int) ChartPickerDialog.ChartType.Scatter).ToString();
			
			gpkChartType.Cells[5, 2].Image = ChartTamer.AddinRibbon.bucketBarEnabled;
			gpkChartType.Cells[5, 2].DisabledImage = ChartTamer.AddinRibbon.bucketBarDisabled;
			gpkChartType.Cells[5, 2].SizeMode = PictureBoxSizeMode.CenterImage;
			gpkChartType.Cells[5,2].Name = ((int) ChartPickerDialog.ChartType.Bubble).ToString();
			
			gpkChartType.Cells[6, 0].Text = "Profile of series";
			
			gpkChartType.Cells[6, 1].Image = ChartTamer.AddinRibbon.profileColumnEnabled;
			gpkChartType.Cells[6, 1].DisabledImage = ChartTamer.AddinRibbon.profileColumnDisabled;
			gpkChartType.Cells[6, 1].SizeMode = PictureBoxSizeMode.CenterImage;
			gpkChartType.Cells[6,1].Name = ((int) ChartPickerDialog.ChartType.ColumnPoints).ToString();
			
			gpkChartType.Cells[6, 2].Image = ChartTamer.AddinRibbon.profileBarEnabled;
			gpkChartType.Cells[6, 2].DisabledImage = ChartTamer.AddinRibbon.profileBarDisabled;
			gpkChartType.Cells[6, 2].SizeMode = PictureBoxSizeMode.CenterImage;
			gpkChartType.Cells[6,2].Name = ((int) ChartPickerDialog.ChartType.ColumnLines).ToString();
		
			for (int a = 0; a < gpkChartType.Columns.Count; a++)
			{
		        gpkChartType.Cells[a, 0].Font = new System.Drawing.Font("Arial", 8.25f);
				// This sets the starting label colour. setGreytone later switches it between
				// DisabledColor and Control as charts are enabled or disabled.
				gpkChartType.Cells[a, 0].ForeColor = ColorDefaults.Label;
				gpkChartType.SetInterColWidth((ushort) a, (ushort) 3);
				
			}
			for (int columnIndex = 0; columnIndex < gpkChartType.Columns.Count; columnIndex++) 
			{
				// Rows start at 1 so that only chart cells, not labels, confirm the dialog on
				// double-click.
				for (int rowIndex = 1; rowIndex < gpkChartType.Rows.Count; rowIndex++) 
				{
					// Each picture cell gets its own handler, since the double-click is wired per
					// cell rather than on the grid.
					gpkChartType.Cells[columnIndex, rowIndex].DoubleClick += new EventHandler<EventArgs>(gpkChartType_DoubleClick);
				}
			} 
		}
		#endregion
		
		/// <summary>
		/// Returns Ignore, as Finish does, so the caller treats a double-click as finishing.
		/// FormClosing still applies its checks, so the close is refused when no chart is checked.
		/// </summary>
		private void gpkChartType_DoubleClick(object sender, System.EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.Ignore;
			
			Close();
		}

	} // End Class
} // End Namespace
