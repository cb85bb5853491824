/*
 * Connects Excel command bar and ribbon buttons to named routines in a companion Excel macro
 * add-in, and hosts the forms those routines work with. Each click handler forwards to a private
 * action that runs inside a PromotionalCode using-scope, usually warns if the macro add-in is
 * missing, stops when the licence check fails, and then invokes a macro through Application.Run.
 * The format-borders and color-picker forms are held in fields and exposed through public methods
 * that read or change their state, returning fixed defaults when no form exists. At add-in start
 * the color picker is reopened if settings say it was visible, and at shutdown its visibility is
 * written back to settings.
 */
namespace ChartTamer {
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using AddinExpress.MSO;
    using AddinExpress.ToolbarControls;
    using Excel = Microsoft.Office.Interop.Excel;
    
    /// <summary>
    ///   Add-in Express COM Add-in Module
    /// </summary>
    [ProgIdAttribute("ChartTamer.AddinModule"), GuidAttribute("1087984D-6E78-4C85-B474-19F4798172C9")]
    public class AddinModule : AddinExpress.MSO.ADXAddinModule {
        /// <summary>
        /// Classic toolbar holding the five command bar buttons; IsAddInEnabled disables it when
        /// the add-in is not enabled or not open for the running Excel version.
        /// </summary>
        internal AddinExpress.MSO.ADXCommandBar chartTamerCommandBar;
        
        private AddinExpress.MSO.ADXExcelAppEvents excelAppEvents;
        
        private AddinExpress.ToolbarControls.ADXExcelControlAdapter excelControlAdapter;
        
        internal AddinExpress.MSO.ADXCommandBarButton colorManagementButton;
        
        private AddinExpress.MSO.ADXCommandBarButton formatBordersButton;
        
        private AddinExpress.MSO.ADXCommandBarButton chartSelectorButton;
        
        /// <summary>
        /// Custom ribbon tab carrying chartTamerGroup; IsAddInEnabled can hide that group at
        /// startup.
        /// </summary>
        private AddinExpress.MSO.ADXRibbonTab chartTamerTab;
        
        private AddinExpress.MSO.ADXRibbonGroup chartTamerGroup;
        
        private AddinExpress.MSO.ADXRibbonButton colorManagementRibbonButton;
        
        private AddinExpress.MSO.ADXCommandBarButton toggleVisibilityButton;
        
        /// <summary>
        /// Large icons used by the Tamer Configuration and other large ribbon buttons; buttons
        /// choose an image by index, so reordering the list changes every button's icon.
        /// </summary>
        private System.Windows.Forms.ImageList largeImages;
        
        private AddinExpress.MSO.ADXRibbonButton toggleVisibilityRibbonButton;
        
        /// <summary>
        /// Six small icons shared by the command bar buttons and most ribbon buttons, picked by
        /// index 0 to 5.
        /// </summary>
        private System.Windows.Forms.ImageList smallImages;
        
        /// <summary>
        /// Adds a group to the built-in tab whose IdMso is TabFormatting instead of creating a new
        /// tab; the group is inserted before the built-in GroupReferenceShapes group.
        /// </summary>
        private AddinExpress.MSO.ADXRibbonTab formattingTab;
        
        private AddinExpress.MSO.ADXRibbonGroup formattingGroup;
        
        private AddinExpress.MSO.ADXRibbonButton tamerDefaultsRibbonButton;
        
        /// <summary>
        /// Adds chartToolsGroup to the built-in tab whose IdMso is TabChartTools, placed before the
        /// control with Id Chart_Tools_Group_Change.
        /// </summary>
        private AddinExpress.MSO.ADXRibbonTab chartToolsTab;
        
        private AddinExpress.MSO.ADXRibbonGroup chartToolsGroup;

        private AddinExpress.MSO.ADXRibbonButton tamerDefaultsLargeButton;

        private AddinExpress.MSO.ADXRibbonButton chartSelectorLargeButton;

        private AddinExpress.MSO.ADXRibbonButton formatBordersRibbonButton;

        private AddinExpress.MSO.ADXCommandBarButton configurationButton;

        private AddinExpress.MSO.ADXRibbonButton toggleVisibilityLargeButton;

        private AddinExpress.MSO.ADXRibbonButton colorManagementLargeButton;

        private AddinExpress.MSO.ADXRibbonButton formatBordersLargeButton;

        private AddinExpress.MSO.ADXRibbonButton showSelectedSerieLargeButton;

        /// <summary>
        /// Owns every designer component; GetContainer creates it again if it is null, so callers
        /// never get null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        
        /// <summary>
        /// Result of the most recent VerifyLicense call; until the first check it holds the enum's
        /// default value.
        /// </summary>
        private Licensing.LicenceType licenceType;

        /// <summary>
        /// Replaced with a new form on every ShowTamerDefaultsDialog call.
        /// </summary>
        private TamerDefaultsDialog tamerDefaultsDialog;

        /// <summary>
        /// Modeless picker that is reused while visible; once hidden, the next ShowColorPicker call
        /// disposes it and builds a new one.
        /// </summary>
        private ColorPickerDialog colorPickerDialog;

        /// <summary>
        /// Holds the last border form shown; its BorderStyles stay readable through the public
        /// accessors after the form closes.
        /// </summary>
        private FormatBordersDialog formatBordersDialog;

        /// <summary>
        /// All controls, images and event wiring come from InitializeComponent; the constructor
        /// does nothing else.
        /// </summary>
        public AddinModule() {
            InitializeComponent();
        }
        
        /// <summary>
        /// Creates every component with this.components as its container and wires clicks by
        /// handler: the Chart Selector bar button toggles all series, Configuration runs
        /// ShowChartSelector, Format Chart Serie Borders opens TamerDefaultsDialog, Color
        /// Management runs the ShowFormatBordersDialog macro, and Toggle Visibility toggles the
        /// selected series. Ribbon buttons reuse the same actions. The module's AddinInitialize
        /// event restores the color picker and AddinFinalize saves its visibility. Temporary is set
        /// on the bar and its buttons, so Office does not keep them once the host closes.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddinModule));
            this.chartTamerCommandBar = new AddinExpress.MSO.ADXCommandBar(this.components);
            this.chartSelectorButton = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.smallImages = new System.Windows.Forms.ImageList(this.components);
            this.configurationButton = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.formatBordersButton = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.colorManagementButton = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.toggleVisibilityButton = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.largeImages = new System.Windows.Forms.ImageList(this.components);
            this.excelAppEvents = new AddinExpress.MSO.ADXExcelAppEvents(this.components);
            this.excelControlAdapter = new AddinExpress.ToolbarControls.ADXExcelControlAdapter(this.components);
            this.chartTamerTab = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.chartTamerGroup = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.colorManagementRibbonButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.toggleVisibilityRibbonButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.formatBordersRibbonButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.formattingTab = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.formattingGroup = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.tamerDefaultsRibbonButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.chartToolsTab = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.chartToolsGroup = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.tamerDefaultsLargeButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.toggleVisibilityLargeButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.chartSelectorLargeButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.colorManagementLargeButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.formatBordersLargeButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.showSelectedSerieLargeButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            // 
            // chartTamerCommandBar
            // 
            this.chartTamerCommandBar.CommandBarName = "Chart Tamer";
            this.chartTamerCommandBar.CommandBarTag = "Chart_Tamer_Commandbar_Menu_11";
            ((AddinExpress.MSO.ADXBaseControlCollection)(this.chartTamerCommandBar.Controls)).Add(this.chartSelectorButton);
            ((AddinExpress.MSO.ADXBaseControlCollection)(this.chartTamerCommandBar.Controls)).Add(this.configurationButton);
            ((AddinExpress.MSO.ADXBaseControlCollection)(this.chartTamerCommandBar.Controls)).Add(this.formatBordersButton);
            ((AddinExpress.MSO.ADXBaseControlCollection)(this.chartTamerCommandBar.Controls)).Add(this.colorManagementButton);
            ((AddinExpress.MSO.ADXBaseControlCollection)(this.chartTamerCommandBar.Controls)).Add(this.toggleVisibilityButton);
            this.chartTamerCommandBar.SupportedApps = ((AddinExpress.MSO.ADXOfficeHostApp)(1));
            this.chartTamerCommandBar.Temporary = true;
            this.chartTamerCommandBar.UpdateCounter = 18;
            // 
            // chartSelectorButton
            // 
            ((AddinExpress.MSO.ADXCommandBarControl)(this.chartSelectorButton)).Caption = "Chart Selector";
            ((AddinExpress.MSO.ADXCommandBarControl)(this.chartSelectorButton)).ControlTag = "Chart_Selector_17";
            ((AddinExpress.MSO.ADXCommandBarControl)(this.chartSelectorButton)).DescriptionText = "Identifies the next chart, including sheetless charts, and optionally chart sh" +
                    "eets.";
            this.chartSelectorButton.Image = 0;
            this.chartSelectorButton.ImageList = this.smallImages;
            this.chartSelectorButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.chartSelectorButton.Style = ((AddinExpress.MSO.ADXMsoButtonStyle)(3));
            ((AddinExpress.MSO.ADXCommandBarControl)(this.chartSelectorButton)).Temporary = true;
            ((AddinExpress.MSO.ADXCommandBarControl)(this.chartSelectorButton)).TooltipText = "Identifies the next chart, including sheetless charts, and optionally chart sh" +
                    "eets.";
            ((AddinExpress.MSO.ADXCommandBarControl)(this.chartSelectorButton)).UpdateCounter = 20;
            this.chartSelectorButton.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.ToggleAllSeries_Click);
            // 
            // smallImages
            // 
            this.smallImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("dl.ImageStream")));
            this.smallImages.TransparentColor = System.Drawing.Color.Transparent;
            this.smallImages.Images.SetKeyName(0, "");
            this.smallImages.Images.SetKeyName(1, "");
            this.smallImages.Images.SetKeyName(2, "");
            this.smallImages.Images.SetKeyName(3, "");
            this.smallImages.Images.SetKeyName(4, "");
            this.smallImages.Images.SetKeyName(5, "");
            // 
            // configurationButton
            // 
            ((AddinExpress.MSO.ADXCommandBarControl)(this.configurationButton)).Caption = "Configuration";
            ((AddinExpress.MSO.ADXCommandBarControl)(this.configurationButton)).ControlTag = "Chart_Tamer_Configuration_12";
            this.configurationButton.Image = 3;
            this.configurationButton.ImageList = this.smallImages;
            this.configurationButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.configurationButton.Style = ((AddinExpress.MSO.ADXMsoButtonStyle)(1));
            ((AddinExpress.MSO.ADXCommandBarControl)(this.configurationButton)).Temporary = true;
            ((AddinExpress.MSO.ADXCommandBarControl)(this.configurationButton)).UpdateCounter = 7;
            this.configurationButton.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.ShowChartSelector_Click);
            // 
            // formatBordersButton
            // 
            ((AddinExpress.MSO.ADXCommandBarControl)(this.formatBordersButton)).Caption = "Format Chart Serie Borders";
            ((AddinExpress.MSO.ADXCommandBarControl)(this.formatBordersButton)).ControlTag = "Chart_Format_Serie_Borders_13";
            ((AddinExpress.MSO.ADXCommandBarControl)(this.formatBordersButton)).DescriptionText = "Format bars borders of the selected series of a chart.";
            this.formatBordersButton.Image = 4;
            this.formatBordersButton.ImageList = this.smallImages;
            this.formatBordersButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.formatBordersButton.Style = ((AddinExpress.MSO.ADXMsoButtonStyle)(1));
            ((AddinExpress.MSO.ADXCommandBarControl)(this.formatBordersButton)).Temporary = true;
            ((AddinExpress.MSO.ADXCommandBarControl)(this.formatBordersButton)).UpdateCounter = 16;
            this.formatBordersButton.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.ShowTamerDefaultsDialog_Click);
            // 
            // colorManagementButton
            // 
            ((AddinExpress.MSO.ADXCommandBarControl)(this.colorManagementButton)).Caption = "Color Management";
            ((AddinExpress.MSO.ADXCommandBarControl)(this.colorManagementButton)).ControlTag = "Chart_Tamer_Color_Management_11";
            this.colorManagementButton.Image = 1;
            this.colorManagementButton.ImageList = this.smallImages;
            this.colorManagementButton.ImageTransparentColor = System.Drawing.Color.White;
            this.colorManagementButton.Style = ((AddinExpress.MSO.ADXMsoButtonStyle)(1));
            ((AddinExpress.MSO.ADXCommandBarControl)(this.colorManagementButton)).Temporary = true;
            ((AddinExpress.MSO.ADXCommandBarControl)(this.colorManagementButton)).UpdateCounter = 29;
            this.colorManagementButton.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.RunFormatBordersDialog_Click);
            // 
            // toggleVisibilityButton
            // 
            ((AddinExpress.MSO.ADXCommandBarControl)(this.toggleVisibilityButton)).Caption = "Toggle Visibility";
            ((AddinExpress.MSO.ADXCommandBarControl)(this.toggleVisibilityButton)).ControlTag = "Chart_Tamer_Toggle_Visibility_12";
            this.toggleVisibilityButton.Image = 2;
            this.toggleVisibilityButton.ImageList = this.smallImages;
            this.toggleVisibilityButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toggleVisibilityButton.Style = ((AddinExpress.MSO.ADXMsoButtonStyle)(1));
            ((AddinExpress.MSO.ADXCommandBarControl)(this.toggleVisibilityButton)).Temporary = true;
            ((AddinExpress.MSO.ADXCommandBarControl)(this.toggleVisibilityButton)).UpdateCounter = 16;
            this.toggleVisibilityButton.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.ToggleSelectedSerie_Click);
            // 
            // largeImages
            // 
            this.largeImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("dj.ImageStream")));
            this.largeImages.TransparentColor = System.Drawing.Color.Transparent;
            this.largeImages.Images.SetKeyName(0, "");
            this.largeImages.Images.SetKeyName(1, "");
            this.largeImages.Images.SetKeyName(2, "");
            this.largeImages.Images.SetKeyName(3, "");
            // 
            // chartTamerTab
            // 
            this.chartTamerTab.Caption = "Chart Tamer";
            this.chartTamerTab.Controls.Add(this.chartTamerGroup);
            this.chartTamerTab.Id = "Chart_Tamer_Tab_2";
            this.chartTamerTab.IdMso = "Chart_Tamer";
            this.chartTamerTab.Ribbons = ((AddinExpress.MSO.ADXRibbons)(524288L));
            // 
            // chartTamerGroup
            // 
            this.chartTamerGroup.Caption = "Chart Tamer";
            this.chartTamerGroup.Controls.Add(this.colorManagementRibbonButton);
            this.chartTamerGroup.Controls.Add(this.toggleVisibilityRibbonButton);
            this.chartTamerGroup.Controls.Add(this.formatBordersRibbonButton);
            this.chartTamerGroup.Id = "Chart_Tamer_Group_1";
            this.chartTamerGroup.Ribbons = ((AddinExpress.MSO.ADXRibbons)(524288L));
            // 
            // colorManagementRibbonButton
            // 
            this.colorManagementRibbonButton.Caption = "Color Management";
            this.colorManagementRibbonButton.Id = "Chart_Tamer_Color_Management";
            this.colorManagementRibbonButton.Image = 1;
            this.colorManagementRibbonButton.ImageList = this.smallImages;
            this.colorManagementRibbonButton.ImageTransparentColor = System.Drawing.Color.White;
            this.colorManagementRibbonButton.Ribbons = ((AddinExpress.MSO.ADXRibbons)(524288L));
            this.colorManagementRibbonButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.RunFormatBordersDialog_RibbonClick);
            // 
            // toggleVisibilityRibbonButton
            // 
            this.toggleVisibilityRibbonButton.Caption = "Toggle Visibility";
            this.toggleVisibilityRibbonButton.Id = "Chart_Tamer_Toggle_Visibility";
            this.toggleVisibilityRibbonButton.Image = 2;
            this.toggleVisibilityRibbonButton.ImageList = this.smallImages;
            this.toggleVisibilityRibbonButton.ImageTransparentColor = System.Drawing.Color.White;
            this.toggleVisibilityRibbonButton.Ribbons = ((AddinExpress.MSO.ADXRibbons)(524288L));
            this.toggleVisibilityRibbonButton.SuperTip = "Toggle Visibility";
            this.toggleVisibilityRibbonButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ToggleSelectedSerie_RibbonClick);
            // 
            // formatBordersRibbonButton
            // 
            this.formatBordersRibbonButton.Caption = "Format Chart Serie Borders";
            this.formatBordersRibbonButton.Id = "Chart_Format_Serie_Borders";
            this.formatBordersRibbonButton.Image = 4;
            this.formatBordersRibbonButton.ImageList = this.smallImages;
            this.formatBordersRibbonButton.ImageTransparentColor = System.Drawing.Color.White;
            this.formatBordersRibbonButton.Ribbons = ((AddinExpress.MSO.ADXRibbons)(524288L));
            this.formatBordersRibbonButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ShowTamerDefaultsDialog_RibbonClick);
            // 
            // formattingTab
            // 
            this.formattingTab.Controls.Add(this.formattingGroup);
            this.formattingTab.Id = "Chart_Tamer_Tab_7";
            this.formattingTab.IdMso = "TabFormatting";
            this.formattingTab.Ribbons = ((AddinExpress.MSO.ADXRibbons)(524288L));
            // 
            // formattingGroup
            // 
            this.formattingGroup.Caption = "Chart Tamer";
            this.formattingGroup.Controls.Add(this.tamerDefaultsRibbonButton);
            this.formattingGroup.Id = "Chart_Tamer_Group_2";
            this.formattingGroup.InsertBeforeIdMso = "GroupReferenceShapes";
            this.formattingGroup.Ribbons = ((AddinExpress.MSO.ADXRibbons)(524288L));
            // 
            // tamerDefaultsRibbonButton
            // 
            this.tamerDefaultsRibbonButton.Caption = "Tamer Configuration";
            this.tamerDefaultsRibbonButton.Id = "Chart_Tamer_Defaults";
            this.tamerDefaultsRibbonButton.Image = 0;
            this.tamerDefaultsRibbonButton.ImageList = this.largeImages;
            this.tamerDefaultsRibbonButton.ImageTransparentColor = System.Drawing.Color.White;
            this.tamerDefaultsRibbonButton.Ribbons = ((AddinExpress.MSO.ADXRibbons)(524288L));
            this.tamerDefaultsRibbonButton.Size = AddinExpress.MSO.ADXRibbonXControlSize.RibbonXControlLarge;
            this.tamerDefaultsRibbonButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.RunTamerConfiguration_RibbonClick);
            // 
            // chartToolsTab
            // 
            this.chartToolsTab.Caption = "Chart Tamer";
            this.chartToolsTab.Context = "Chart_Tamer";
            this.chartToolsTab.Controls.Add(this.chartToolsGroup);
            this.chartToolsTab.Id = "Chart_Tamer_Chart_Tools_Tab_2";
            this.chartToolsTab.IdMso = "TabChartTools";
            this.chartToolsTab.Ribbons = ((AddinExpress.MSO.ADXRibbons)(524288L));
            // 
            // chartToolsGroup
            // 
            this.chartToolsGroup.Caption = "Chart Tamer";
            this.chartToolsGroup.Controls.Add(this.tamerDefaultsLargeButton);
            this.chartToolsGroup.Controls.Add(this.toggleVisibilityLargeButton);
            this.chartToolsGroup.Controls.Add(this.chartSelectorLargeButton);
            this.chartToolsGroup.Controls.Add(this.colorManagementLargeButton);
            this.chartToolsGroup.Controls.Add(this.formatBordersLargeButton);
            this.chartToolsGroup.Controls.Add(this.showSelectedSerieLargeButton);
            this.chartToolsGroup.Id = "Chart_Tamer_Group";
            this.chartToolsGroup.InsertBeforeId = "Chart_Tools_Group_Change";
            this.chartToolsGroup.Ribbons = ((AddinExpress.MSO.ADXRibbons)(524288L));
            // 
            // tamerDefaultsLargeButton
            // 
            this.tamerDefaultsLargeButton.Caption = "Tamer Configuration";
            this.tamerDefaultsLargeButton.Id = "Chart_Tamer_Defaults_Large";
            this.tamerDefaultsLargeButton.Image = 0;
            this.tamerDefaultsLargeButton.ImageList = this.largeImages;
            this.tamerDefaultsLargeButton.ImageTransparentColor = System.Drawing.Color.White;
            this.tamerDefaultsLargeButton.Ribbons = ((AddinExpress.MSO.ADXRibbons)(524288L));
            this.tamerDefaultsLargeButton.Size = AddinExpress.MSO.ADXRibbonXControlSize.RibbonXControlLarge;
            this.tamerDefaultsLargeButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.RunTamerConfiguration_RibbonClick);
            // 
            // toggleVisibilityLargeButton
            // 
            this.toggleVisibilityLargeButton.Caption = "Configuration";
            this.toggleVisibilityLargeButton.Id = "Chart_Tamer_Toggle_Visibility_Large";
            this.toggleVisibilityLargeButton.Image = 2;
            this.toggleVisibilityLargeButton.ImageList = this.largeImages;
            this.toggleVisibilityLargeButton.ImageTransparentColor = System.Drawing.Color.White;
            this.toggleVisibilityLargeButton.Ribbons = ((AddinExpress.MSO.ADXRibbons)(524288L));
            this.toggleVisibilityLargeButton.Size = AddinExpress.MSO.ADXRibbonXControlSize.RibbonXControlLarge;
            this.toggleVisibilityLargeButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ShowChartSelector_RibbonClick);
            // 
            // chartSelectorLargeButton
            // 
            this.chartSelectorLargeButton.Caption = "Chart Selector";
            this.chartSelectorLargeButton.Id = "Chart_Tamer_Chart_Selector_Large";
            this.chartSelectorLargeButton.Image = 1;
            this.chartSelectorLargeButton.ImageList = this.largeImages;
            this.chartSelectorLargeButton.ImageTransparentColor = System.Drawing.Color.White;
            this.chartSelectorLargeButton.Ribbons = ((AddinExpress.MSO.ADXRibbons)(524288L));
            this.chartSelectorLargeButton.Size = AddinExpress.MSO.ADXRibbonXControlSize.RibbonXControlLarge;
            this.chartSelectorLargeButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ToggleSeriesVisibility_RibbonClick);
            // 
            // colorManagementLargeButton
            // 
            this.colorManagementLargeButton.Caption = "Color Management";
            this.colorManagementLargeButton.Id = "Chart_Tamer_Color_Management_Large";
            this.colorManagementLargeButton.Image = 1;
            this.colorManagementLargeButton.ImageList = this.smallImages;
            this.colorManagementLargeButton.ImageTransparentColor = System.Drawing.Color.White;
            this.colorManagementLargeButton.Ribbons = ((AddinExpress.MSO.ADXRibbons)(524288L));
            this.colorManagementLargeButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.RunFormatBordersDialog_RibbonClick);
            // 
            // formatBordersLargeButton
            // 
            this.formatBordersLargeButton.Caption = "Format Chart Serie Borders";
            this.formatBordersLargeButton.Id = "Chart_Format_Serie_Borders_Large";
            this.formatBordersLargeButton.Image = 4;
            this.formatBordersLargeButton.ImageList = this.smallImages;
            this.formatBordersLargeButton.ImageTransparentColor = System.Drawing.Color.White;
            this.formatBordersLargeButton.Ribbons = ((AddinExpress.MSO.ADXRibbons)(524288L));
            this.formatBordersLargeButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ShowTamerDefaultsDialog_RibbonClick);
            // 
            // showSelectedSerieLargeButton
            // 
            this.showSelectedSerieLargeButton.Caption = "Show Selected Serie";
            this.showSelectedSerieLargeButton.Id = "Chart_Selector_Chart_Tools_Large";
            this.showSelectedSerieLargeButton.Image = 5;
            this.showSelectedSerieLargeButton.ImageList = this.smallImages;
            this.showSelectedSerieLargeButton.ImageTransparentColor = System.Drawing.Color.White;
            this.showSelectedSerieLargeButton.Ribbons = ((AddinExpress.MSO.ADXRibbons)(524288L));
            this.showSelectedSerieLargeButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ShowChartPicker_RibbonClick);
            // 
            // AddinModule
            // 
            this.AddinName = "Chart Tamer";
            this.Description = "Chart Tamer";
            this.RegisterForAllUsers = true;
            this.SupportedApps = ((AddinExpress.MSO.ADXOfficeHostApp)(1));
            this.AddinFinalize += new AddinExpress.MSO.ADXEvents_EventHandler(this.SaveColorPickerVisibility);
            this.AddinInitialize += new AddinExpress.MSO.ADXEvents_EventHandler(this.ShowColorPickerIfVisible);

        }
        
        /// <summary>
        /// Creates the container on demand, so Add-in Express always receives a non-null container
        /// even if InitializeComponent has not run.
        /// </summary>
        public override System.ComponentModel.IContainer GetContainer() {
            if ((this.components == null)) {
                this.components = new System.ComponentModel.Container();
            }
            return this.components;
        }
        
        /// <summary>
        /// Called with the module type when the assembly is registered for COM; Add-in Express
        /// writes the Office add-in registration, for all users because RegisterForAllUsers is set.
        /// </summary>
        [System.Runtime.InteropServices.ComRegisterFunctionAttribute()]
        public static void AddinRegister(System.Type t) {
            AddinExpress.MSO.ADXAddinModule.ADXRegister(t);
        }
        
        /// <summary>
        /// Counterpart of AddinRegister, called when the assembly is unregistered for COM.
        /// </summary>
        [System.Runtime.InteropServices.ComUnregisterFunctionAttribute()]
        public static void AddinUnregister(System.Type t) {
            AddinExpress.MSO.ADXAddinModule.ADXUnregister(t);
        }
        
        /// <summary>
        /// Adds no behaviour beyond the base class removal of the controls.
        /// </summary>
        public override void UninstallControls() {
            base.UninstallControls();
        }

        /// <summary>
        /// Reflects only the last licence check, so it can be stale until an action calls
        /// VerifyLicense again.
        /// </summary>
        public Licensing.LicenceType License => licenceType;

        /// <summary>
        /// The as-cast yields null when the host is not an Excel _Application; every macro call
        /// then throws a NullReferenceException, which the surrounding try blocks catch.
        /// </summary>
        public Excel._Application ExcelApp => HostApplication as Excel._Application;

        /// <summary>
        /// Forces a full collection and then blocks until pending finalizers have run, so objects
        /// waiting for finalization, such as released COM wrappers, are processed before the call
        /// returns.
        /// </summary>
        public void CallGarbageCollector() {
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Template shared by most actions: CheckXlaAddIn only warns and never stops the action,
        /// the licence check is the single early exit, and any exception from the macro is caught
        /// so the click ends with no message.
        /// </summary>
        private void RunTamerConfiguration() {
            using (new PromotionalCode()) {
                CheckXlaAddIn();
                if (!VerifyLicense()) {
                    return;
                }

                try {
                    // Application.Run takes the macro name plus thirty optional arguments;
                    // Missing.Value fills every unused slot.
                    ExcelApp.Run("ShowTamerConfiguration", Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                }
                catch (System.Exception) {
                }
            }
        }
        
        /// <summary>
        /// Runs the ShowChartSelectorLite macro; wired to the Configuration command bar button and
        /// the large ribbon button with Id Chart_Tamer_Toggle_Visibility_Large.
        /// </summary>
        private void ShowChartSelector() {
            using (new PromotionalCode()) {
                CheckXlaAddIn();
                if (!VerifyLicense()) {
                    return;
                }

                try {
                    ExcelApp.Run("ShowChartSelectorLite", Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                }
                catch (System.Exception) {
                }
            }
        }

        /// <summary>
        /// Runs the same ToggleAllSeries macro as ToggleAllSeries; this entry point is wired to the
        /// large Chart Selector ribbon button.
        /// </summary>
        private void ToggleSeriesVisibility() {
            using (new PromotionalCode()) {
                CheckXlaAddIn();
                if (!VerifyLicense()) {
                    return;
                }

                try {
                    ExcelApp.Run("ToggleAllSeries", Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                }
                catch (System.Exception) {
                }
            }
        }

        /// <summary>
        /// Public entry that fills a new FormatBordersDialog from the current cell selection and,
        /// on OK, runs the FormatBorders macro. When the dialog already exists and is visible,
        /// nothing happens after the checks. The order is fixed: the dialog must exist before the
        /// Init calls write into it, inner parts are set up before the four outer edges, and the
        /// form is shown only after all six parts hold a state.
        /// </summary>
        public void ShowFormatBodersDialog() {
            using (new PromotionalCode()) {
                CheckXlaAddIn();
                if (!VerifyLicense()) {
                    return;
                }

                if (formatBordersDialog == null || !formatBordersDialog.Visible) {
                    // Wraps Excel's main window handle so the modal dialog is owned by Excel and
                    // stays in front of it.
                    IntPtr xlHandle = APIUtils.GetXLMainWindowHandle(APIUtils.GetDesktopWindow());
                    APIUtils.WindowWrapper parent = new APIUtils.WindowWrapper(xlHandle);
                    formatBordersDialog = new FormatBordersDialog();

                    Excel.Range activeRange = null;
                    try {
                        // When the selection is not a Range, for example a chart element, the cast
                        // throws, activeRange stays null and the method returns without showing
                        // the form.
                        activeRange = (Excel.Range)ExcelApp.Selection;
                    }
                    catch {
                    }

                    if (activeRange == null) {
                        return;
                    }

                    // One cell has no inside lines, so both inner options are switched off and
                    // only the outer edges are read.
                    if (activeRange.Cells.Count == 1) {
                        formatBordersDialog.ShowInnerBordersHorizontal = false;
                        formatBordersDialog.ShowInnerBordersVertical = false;
                    }
                    else {
                        // With a single row there is no inside horizontal line; a single column
                        // likewise has no inside vertical line.
                        if (activeRange.Rows.Count == 1) {
                            formatBordersDialog.ShowInnerBordersHorizontal = false;
                        }

                        if (activeRange.Columns.Count == 1) {
                            formatBordersDialog.ShowInnerBordersVertical = false;
                        }

                        // Each flag is true only when every interior line in that direction
                        // matches the top-left cell's border; a single row or column also gives
                        // false.
                        bool isHorizontal = InitBorderStyles(activeRange, true);
                        bool isVertical = InitBorderStyles(activeRange, false);
                        // A mixed interior passes hideOptions true, so the part shows as Undefined
                        // with placeholder values instead of one cell's style.
                        InitBorderStyle(FormatBordersDialog.BorderPart.Horizontal, activeRange, !isHorizontal);
                        InitBorderStyle(FormatBordersDialog.BorderPart.Vertical, activeRange, !isVertical);
                    }

                    // The outer edges are always read from the whole range, so Excel's Borders
                    // object supplies their current style.
                    InitBorderStyle(FormatBordersDialog.BorderPart.Top, activeRange, false);
                    InitBorderStyle(FormatBordersDialog.BorderPart.Bottom, activeRange, false);
                    InitBorderStyle(FormatBordersDialog.BorderPart.Left, activeRange, false);
                    InitBorderStyle(FormatBordersDialog.BorderPart.Right, activeRange, false);
                    
                    // Shown modally; only OK runs FormatBorders. The macro receives no arguments,
                    // and the chosen styles remain in formatBordersDialog, where the public
                    // accessors below return them.
                    System.Windows.Forms.DialogResult dResult = formatBordersDialog.ShowDialog(parent);
                    if (dResult == System.Windows.Forms.DialogResult.OK) {
                        ExcelApp.Run("FormatBorders", Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Tests whether all interior lines in one direction share the style of the first cell's
        /// reference edge: its bottom edge for horizontal, its right edge for vertical. last and
        /// right are exclusive bounds. For B2:D4, first = 2, rows = 3, last = 5 and left = 2, right
        /// = 5. In the horizontal pass, each cell not in row 2 must match on its top edge and each
        /// cell not in row 4 on its bottom edge, so the outer edges are never compared. The first
        /// mismatch returns false.
        /// </summary>
        private bool InitBorderStyles(Excel.Range selectionRange, bool isHorizontal) {
            using (new PromotionalCode()) {
                int first = selectionRange.Row;
                int left = selectionRange.Column;
                int rows = selectionRange.Rows.Count;
                int cols = selectionRange.Columns.Count;
                int last = first + rows;
                int right = left + cols;

                // Cells[1, 1] is the range's top-left cell; its edge is the reference for the
                // comparison.
                Excel.Range cell = (Excel.Range)selectionRange.Cells[1, 1];

                // A single row has no inside horizontal lines and a single column no inside
                // vertical ones, so there is nothing uniform to report.
                if (isHorizontal && rows == 1 || !isHorizontal && cols == 1) {
                    return false;
                }

                Excel.XlBordersIndex referenceEdge = Excel.XlBordersIndex.xlEdgeBottom;
                if (!isHorizontal) {
                    referenceEdge = Excel.XlBordersIndex.xlEdgeRight;
                }

                // The three properties come back as objects and are cast; CheckBorder compares
                // every other edge against exactly these three values.
                Excel.XlLineStyle lineStyle = (Excel.XlLineStyle)cell.Borders[referenceEdge].LineStyle;
                Excel.XlBorderWeight weight = (Excel.XlBorderWeight)cell.Borders[referenceEdge].Weight;
                int colorIndex = (int)cell.Borders[referenceEdge].ColorIndex;

                if (isHorizontal) {
                    // Enumerating a multi-cell Range yields each of its cells, so r.Row and
                    // r.Column are positions on the sheet, not offsets within the selection.
                    foreach (Excel.Range r in selectionRange) {
                        if (r.Row != first && !CheckBorder(Excel.XlBordersIndex.xlEdgeTop, r, lineStyle, weight, colorIndex)) {
                            return false;
                        }

                        if (r.Row != last - 1 && !CheckBorder(Excel.XlBordersIndex.xlEdgeBottom, r, lineStyle, weight, colorIndex)) {
                            return false;
                        }
                    }
                }
                else {
                    foreach (Excel.Range r in selectionRange) {
                        if (r.Column != left && !CheckBorder(Excel.XlBordersIndex.xlEdgeLeft, r, lineStyle, weight, colorIndex)) {
                            return false;
                        }

                        if (r.Column != right - 1 && !CheckBorder(Excel.XlBordersIndex.xlEdgeRight, r, lineStyle, weight, colorIndex)) {
                            return false;
                        }
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// An edge matches only when line style, weight and color index are all equal; the checks
        /// stop at the first property that differs.
        /// </summary>
        private bool CheckBorder(Excel.XlBordersIndex type, Excel.Range cell, Excel.XlLineStyle lineStyle, Excel.XlBorderWeight weight, int colorIndex) {
            using (new PromotionalCode()) {
                if ((Excel.XlLineStyle)cell.Borders[type].LineStyle != lineStyle) {
                    return false;
                }

                if ((Excel.XlBorderWeight)cell.Borders[type].Weight != weight) {
                    return false;
                }

                if ((int)cell.Borders[type].ColorIndex != colorIndex) {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Copies one border part of the selection into the dialog as Undefined, NotSet or Set.
        /// Undefined is used when hideOptions is true, NotSet when Excel reports no line, and Set
        /// otherwise.
        /// </summary>
        private void InitBorderStyle(FormatBordersDialog.BorderPart bType, Excel.Range selectionRange, bool hideOptions) {
            using (new PromotionalCode()) {
                Excel.XlBordersIndex xlBorderType = Excel.XlBordersIndex.xlEdgeTop;
                // Maps the dialog's part to Excel's border index; any part not listed keeps the
                // initial xlEdgeTop.
                switch (bType)
                {
                    case FormatBordersDialog.BorderPart.Top:
                        xlBorderType = Excel.XlBordersIndex.xlEdgeTop;
                        break;
                    case FormatBordersDialog.BorderPart.Bottom:
                        xlBorderType = Excel.XlBordersIndex.xlEdgeBottom;
                        break;
                    case FormatBordersDialog.BorderPart.Left:
                        xlBorderType = Excel.XlBordersIndex.xlEdgeLeft;
                        break;
                    case FormatBordersDialog.BorderPart.Right:
                        xlBorderType = Excel.XlBordersIndex.xlEdgeRight;
                        break;
                    case FormatBordersDialog.BorderPart.Horizontal:
                        xlBorderType = Excel.XlBordersIndex.xlInsideHorizontal;
                        break;
                    case FormatBordersDialog.BorderPart.Vertical:
                        xlBorderType = Excel.XlBordersIndex.xlInsideVertical;
                        break;
                }

                int colorIndex = (int)selectionRange.Borders[xlBorderType].ColorIndex;
                // Excel's automatic color becomes -1, the same value the Undefined path and
                // GetBorderStyleColorIndex use for "no color".
                colorIndex = colorIndex == (int)Excel.XlColorIndex.xlColorIndexAutomatic ? -1 : colorIndex;
                if (hideOptions) {
                    // Undefined carries placeholder values of continuous, thin and -1 because a
                    // mixed interior has no single style to show.
                    formatBordersDialog.SetBorderStyle(bType, FormatBordersDialog.SetType.Undefined, FormatBordersDialog.XlLineStyle.xlContinuous, FormatBordersDialog.XlBorderWeight.xlThin, -1);
                }
                else {
                    // With no line present the part is NotSet, but the reported line style and
                    // weight are still passed through, so the dialog receives Excel's own values.
                    if ((int)selectionRange.Borders[xlBorderType].LineStyle == (int)Excel.XlLineStyle.xlLineStyleNone) {
                        formatBordersDialog.SetBorderStyle(bType, FormatBordersDialog.SetType.NotSet, (FormatBordersDialog.XlLineStyle)selectionRange.Borders[xlBorderType].LineStyle, (FormatBordersDialog.XlBorderWeight)selectionRange.Borders[xlBorderType].Weight, colorIndex);
                    }
                    else {
                        formatBordersDialog.SetBorderStyle(bType, FormatBordersDialog.SetType.Set, (FormatBordersDialog.XlLineStyle)selectionRange.Borders[xlBorderType].LineStyle, (FormatBordersDialog.XlBorderWeight)selectionRange.Borders[xlBorderType].Weight, colorIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Only hides the form; because it is then not visible, the next ShowFormatBodersDialog
        /// call replaces it.
        /// </summary>
        private void HideFormatBordersDialog() {
            if (formatBordersDialog != null) {
                formatBordersDialog.Visible = false;
            }
        }

        /// <summary>
        /// Unlike the other actions, this one has no CheckXlaAddIn step. The picker is modeless, so
        /// Excel stays usable while it is open, and its events forward color choices to macros.
        /// When the picker is already visible, only the TurnOnUICallbacks macro runs.
        /// </summary>
        public void ShowColorPicker() {
            using (new PromotionalCode()) {
                if (!VerifyLicense()) {
                    return;
                }

                if (colorPickerDialog == null || !colorPickerDialog.Visible) {
                    IntPtr xlHandle = APIUtils.GetXLMainWindowHandle(APIUtils.GetDesktopWindow());
                    APIUtils.WindowWrapper parent = new APIUtils.WindowWrapper(xlHandle);
                    // The hidden picker is replaced, so it is released first.
                    if (colorPickerDialog != null) {
                        colorPickerDialog.Dispose();
                    }
                    colorPickerDialog = new ColorPickerDialog();
                    // Clicking a color, editing a color and changing the picker type are each
                    // routed to a matching macro through the handlers below.
                    colorPickerDialog.ColorPicker.ColorClick += UserSelectColorIndex;
                    colorPickerDialog.ColorPicker.ColorModified += UserPickColor;
                    colorPickerDialog.ColorPicker.ColorPickerTypeChanged += TurnOnUICallbacks;
                    // Four palette slots are seeded from the saved CustomColor1 to CustomColor4
                    // settings, which hold OLE color values converted with FromOle.
                    colorPickerDialog.ColorPicker.SetColor(47, System.Drawing.ColorTranslator.FromOle((int)ChartTamer.Properties.Settings.Default.CustomColor1));
                    colorPickerDialog.ColorPicker.SetColor(13, System.Drawing.ColorTranslator.FromOle((int)ChartTamer.Properties.Settings.Default.CustomColor2));
                    colorPickerDialog.ColorPicker.SetColor(54, System.Drawing.ColorTranslator.FromOle((int)ChartTamer.Properties.Settings.Default.CustomColor3));
                    colorPickerDialog.ColorPicker.SetColor(39, System.Drawing.ColorTranslator.FromOle((int)ChartTamer.Properties.Settings.Default.CustomColor4));
                    // Show rather than ShowDialog, so this call returns at once and the picker
                    // stays open beside Excel.
                    colorPickerDialog.Show(parent);
                }

                // Runs on every call, including when the picker was already visible.
                try {
                    ExcelApp.Run("TurnOnUICallbacks", Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                }
                catch (System.Exception) {
                    // Excel seems to have thrown the exception
                }
            }
        }

        /// <summary>
        /// Handles ColorModified by passing the palette index and the new color, converted to an
        /// OLE value and widened to long, to the UserPickColor macro; failures are caught.
        /// </summary>
        private void UserPickColor(object sender, ColorPickers.ColorPickerEventArgs args) {
            using (new PromotionalCode()) {
                try {
                    ExcelApp.Run("UserPickColor", args.ColorIndex, (long)System.Drawing.ColorTranslator.ToOle(args.Color), Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                }
                catch (System.Exception) {
                }
            }
        }
        
        /// <summary>
        /// Returns null until ShowColorPicker has created the picker.
        /// </summary>
        public ColorPickerUICtl ColorPickerControl() {
            if (colorPickerDialog != null) {
                return colorPickerDialog.ColorPicker;
            }

            return null;
        }

        /// <summary>
        /// Makes an existing picker visible again; any exception from setting Visible is caught,
        /// and nothing happens when no picker exists.
        /// </summary>
        public void UnHideColorPicker() {
            try {
                if (colorPickerDialog != null) {
                    colorPickerDialog.Visible = true;
                }
            }
            catch {
            }
        }

        public void HideColorPicker() {
            if (colorPickerDialog != null) {
                colorPickerDialog.Visible = false;
            }
        }

        /// <summary>
        /// Returns a new TamerConfig on every call, typed as object.
        /// </summary>
        public object TamerConfig() {
            return new ChartTamer.Utils.TamerConfig();
        }

        /// <summary>
        /// A new form on every call; it is not stored, so the caller owns and must show or dispose
        /// it.
        /// </summary>
        public ChartPickerDialog ChartSelectorUI() {
            return new ChartPickerDialog();
        }

        /// <summary>
        /// rgbColor is an OLE color in BGR order, so 255 (0x0000FF) becomes red. Ignored while no
        /// picker exists.
        /// </summary>
        public void SetColorPickerColor(int colorIndex, int rgbColor) {
            if (colorPickerDialog != null) {
                System.Drawing.Color color = System.Drawing.ColorTranslator.FromOle(rgbColor);
                colorPickerDialog.ColorPicker.SetColor(colorIndex, color);
            }
        }

        /// <summary>
        /// -1 means no picker has been created yet.
        /// </summary>
        public int GetColorPickerIndex() {
            if (colorPickerDialog == null) {
                return -1;
            }
            return colorPickerDialog.ColorPicker.SelectedColorIndex;
        }

        public void SetColorPickerIndex(int colorIndex) {
            if (colorPickerDialog != null) {
                colorPickerDialog.ColorPicker.SetSelectedColor(colorIndex);
            }
        }

        /// <summary>
        /// Counts as enabled only while the picker exists and is visible.
        /// </summary>
        public bool ColorPickerIsEnabled() {
            if (colorPickerDialog != null && colorPickerDialog.Visible) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True only when a border dialog exists, its inside horizontal option is shown, and that
        /// part is not Undefined. A mixed or single-row interior therefore returns false.
        /// </summary>
        public bool FormatInnerBordersHorizontal() {
            return formatBordersDialog != null && formatBordersDialog.ShowInnerBordersHorizontal && !(formatBordersDialog.BorderStyles[(int)FormatBordersDialog.BorderPart.Horizontal].IsSet == FormatBordersDialog.SetType.Undefined);
        }

        public bool FormatInnerBordersVertical() {
            return formatBordersDialog != null && formatBordersDialog.ShowInnerBordersVertical && !(formatBordersDialog.BorderStyles[(int)FormatBordersDialog.BorderPart.Vertical].IsSet == FormatBordersDialog.SetType.Undefined);
        }

        /// <summary>
        /// The border getters return the part's stored value, or a fixed default when no dialog
        /// exists: -1 here, matching the "automatic color" value from InitBorderStyle.
        /// </summary>
        public int GetBorderStyleColorIndex(FormatBordersDialog.BorderPart boderPart) {
            if (formatBordersDialog != null) {
                return formatBordersDialog.BorderStyles[(int)boderPart].ColorIndex;
            }
            return -1;
        }

        /// <summary>
        /// NotSet is the default, so with no dialog a part reads as having no line.
        /// </summary>
        public FormatBordersDialog.SetType GetBorderStyleSetType(FormatBordersDialog.BorderPart boderPart) {
            if (formatBordersDialog != null) {
                return formatBordersDialog.BorderStyles[(int)boderPart].IsSet;
            }
            return FormatBordersDialog.SetType.NotSet;
        }

        /// <summary>
        /// Continuous is the default, matching the placeholder used for Undefined parts.
        /// </summary>
        public FormatBordersDialog.XlLineStyle GetBorderStyleLineStyle(FormatBordersDialog.BorderPart boderPart) {
            if (formatBordersDialog != null) {
                return formatBordersDialog.BorderStyles[(int)boderPart].LineStyle;
            }
            return FormatBordersDialog.XlLineStyle.xlContinuous;
        }

        /// <summary>
        /// Thin is the default, matching the placeholder used for Undefined parts.
        /// </summary>
        public FormatBordersDialog.XlBorderWeight GetBorderStyleBorderWeight(FormatBordersDialog.BorderPart boderPart) {
            if (formatBordersDialog != null) {
                return formatBordersDialog.BorderStyles[(int)boderPart].Weight;
            }
            return FormatBordersDialog.XlBorderWeight.xlThin;
        }

        /// <summary>
        /// Writes into the existing dialog's BorderStyles and does nothing when none has been shown
        /// yet.
        /// </summary>
        public void SetBorderStyles(FormatBordersDialog.BorderPart boderPart, FormatBordersDialog.SetType isSet, FormatBordersDialog.XlLineStyle lineStyle, FormatBordersDialog.XlBorderWeight weight, int colorIndex) {
            if (formatBordersDialog != null) {
                formatBordersDialog.SetBorderStyle(boderPart, isSet, lineStyle, weight, colorIndex);
            }
        }

        /// <summary>
        /// AddinInitialize handler. IsAddInEnabled runs first because of the &amp;&amp; order, so
        /// its hiding of the UI happens even when the saved setting is false, and the picker
        /// reopens only if the add-in is enabled.
        /// </summary>
        private void ShowColorPickerIfVisible(object sender, EventArgs e) {
            using (new PromotionalCode()) {
                if (IsAddInEnabled() && ChartTamer.Properties.Settings.Default.ColorPickerVisible) {
                    ShowColorPicker();
                }
            }
        }

        /// <summary>
        /// AddinFinalize handler. The value saved here is read back by ShowColorPickerIfVisible on
        /// the next start; with no picker it is saved as false.
        /// </summary>
        private void SaveColorPickerVisibility(object sender, EventArgs e) {
            using (new PromotionalCode()) {
                if (colorPickerDialog == null) {
                    ChartTamer.Properties.Settings.Default.ColorPickerVisible = false;
                }
                else {
                    ChartTamer.Properties.Settings.Default.ColorPickerVisible = colorPickerDialog.Visible;
                }
                ChartTamer.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Re-reads the licence on each call and caches the result in licenceType, which the
        /// License property exposes. Only ChartTamer passes. Every other type shows a
        /// message and returns false.
        /// </summary>
        private bool VerifyLicense() {
            Licensing.License xl = new Licensing.License(Licensing.LicenseProductType.ChartTamer);
            licenceType = xl.verifyLicense3();
            if (License != Licensing.LicenceType.ChartTamer) {
                UnhandledExceptionManager.HandledExceptionManager.MessageBox("This action requires a licensed copy of Chart Tamer.\n\nPlease make sure that:\n- The application is properly activated.\n- The license is available.", "Chart Tamer - No license", "Chart Tamer", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, UnhandledExceptionManager.HandledExceptionManager.UserErrorDefaultButton.Button1);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Two checks that only show messages and return nothing, so callers carry on regardless.
        /// First, Excel's add-ins list must contain an installed entry named Chart Tamer; a missing
        /// entry makes the indexer throw, which leaves isEnabled false. Second, the
        /// ChartTamerIsInstalled macro must return a non-zero short.
        /// </summary>
        private void CheckXlaAddIn() {
            bool isEnabled = false;
            try {
                isEnabled = ExcelApp.AddIns["Chart Tamer"].Installed;
            }
            catch {
            }
            if (!isEnabled) {
                UnhandledExceptionManager.HandledExceptionManager.MessageBox("Please make sure that the Chart Tamer add-in is installed.\n\nGo to the Excel's add-ins list and browse for ChartTamer.xla.", "Chart Tamer - Xla Add-in", "Chart Tamer", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, UnhandledExceptionManager.HandledExceptionManager.UserErrorDefaultButton.Button1);
                return;
            }
            // 0 covers a macro returning 0, a failed Run, and a return value that cannot be cast
            // to short, since each of these leaves result unchanged.
            short result = 0;
            try {
                result = (short)ExcelApp.Run("ChartTamerIsInstalled", Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
            }
            catch {
            }

            if (result == 0) {
                UnhandledExceptionManager.HandledExceptionManager.MessageBox("The Chart Tamer includes an Xla Add-in.\nIt seems that this file could not be found.\nPlease add it as an Excel add-in:\n- Excel Add-ins\n- Go to Browse... and select ChartTamer.xla", "Chart Tamer - XLA Add-In not found", "Chart Tamer", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, UnhandledExceptionManager.HandledExceptionManager.UserErrorDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Ribbon handlers receive the clicked control and a pressed flag; both are ignored, and
        /// each handler just forwards to its action.
        /// </summary>
        private void ShowChartPicker_RibbonClick(object sender, AddinExpress.MSO.IRibbonControl c, bool p) {
            ShowChartPicker();
        }
        
        private void RunTamerConfiguration_RibbonClick(object sender, AddinExpress.MSO.IRibbonControl c, bool p) {
            RunTamerConfiguration();
        }
        
        private void ToggleSeriesVisibility_RibbonClick(object sender, AddinExpress.MSO.IRibbonControl c, bool p) {
            ToggleSeriesVisibility();
        }
        
        /// <summary>
        /// Command bar handlers take only the sender and, like the ribbon handlers, just forward to
        /// an action.
        /// </summary>
        private void ShowChartSelector_Click(object sender) {
            ShowChartSelector();
        }
        
        private void ShowChartSelector_RibbonClick(object sender, AddinExpress.MSO.IRibbonControl c, bool p) {
            ShowChartSelector();
        }
        
        private void ShowTamerDefaultsDialog_RibbonClick(object sender, AddinExpress.MSO.IRibbonControl c, bool p) {
            ShowTamerDefaultsDialog();
        }
        
        private void ShowTamerDefaultsDialog_Click(object sender) {
            ShowTamerDefaultsDialog();
        }
        
        private void ToggleSelectedSerie_Click(object sender) {
            ToggleSelectedSerie();
        }
        
        private void ToggleAllSeries_Click(object sender) {
            ToggleAllSeries();
        }
        
        private void EditTamerDefaults_RibbonClick(object sender, AddinExpress.MSO.IRibbonControl c, bool p) {
            ShowTamerDefaultsDialog();
        }
        
        private void RunFormatBordersDialog_RibbonClick(object sender, AddinExpress.MSO.IRibbonControl c, bool p) {
            RunFormatBordersDialog();
        }
        
        private void ToggleSelectedSerie_RibbonClick(object sender, AddinExpress.MSO.IRibbonControl c, bool p) {
            ToggleSelectedSerie();
        }
        
        private void ToggleAllSeries_RibbonClick(object sender, AddinExpress.MSO.IRibbonControl c, bool p) {
            ToggleAllSeries();
        }
        
        private void RunFormatBordersDialog_Click(object sender) {
            RunFormatBordersDialog();
        }
        
        /// <summary>
        /// Runs the ShowFormatBordersDialog macro with no licence or add-in check; wired to every
        /// Color Management button.
        /// </summary>
        private void RunFormatBordersDialog() {
            using (new PromotionalCode()) {
                try {
                    ExcelApp.Run("ShowFormatBordersDialog", Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                }
                catch (System.Exception) {
                }
            }
        }
        
        /// <summary>
        /// ColorPickerTypeChanged handler. It re-runs the macro and then returns focus to Excel;
        /// when Run throws, the focus change is skipped.
        /// </summary>
        private void TurnOnUICallbacks(object sender, EventArgs e) {
            using (new PromotionalCode()) {
                try {
                    ExcelApp.Run("TurnOnUICallbacks", Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                    FocusExcelWindow();
                }
                catch (System.Exception) {
                }
            }
        }

        /// <summary>
        /// ColorClick handler. It passes the clicked index and the picker's ListItemSelected value
        /// to the macro, then returns focus to Excel so the user can keep working in the sheet.
        /// </summary>
        private void UserSelectColorIndex(object sender, ColorPickers.ColorPickerEventArgs e) {
            using (new PromotionalCode()) {
                try {
                    ExcelApp.Run("UserSelectColorIndex", e.ColorIndex, colorPickerDialog.ColorPicker.ListItemSelected, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                    FocusExcelWindow();
                }
                catch (System.Exception) {
                }
            }
        }
        
        /// <summary>
        /// Runs the ToggleSelectedSerie macro behind the Toggle Visibility buttons, following the
        /// same check, licence and Run template.
        /// </summary>
        private void ToggleSelectedSerie() {
            using (new PromotionalCode()) {
                CheckXlaAddIn();
                if (!VerifyLicense()) {
                    return;
                }

                try {
                    ExcelApp.Run("ToggleSelectedSerie", Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                }
                catch (System.Exception) {
                }
            }
        }
        
        /// <summary>
        /// Opens a new TamerDefaultsDialog modally over Excel with no add-in check; its result is
        /// ignored and any exception is caught.
        /// </summary>
        private void ShowTamerDefaultsDialog() {
            using (new PromotionalCode()) {
                if (!VerifyLicense()) {
                    return;
                }

                try {
                    IntPtr xlHandle = APIUtils.GetXLMainWindowHandle(APIUtils.GetDesktopWindow());
                    APIUtils.WindowWrapper parent = new APIUtils.WindowWrapper(xlHandle);
                    tamerDefaultsDialog = new TamerDefaultsDialog();
                    tamerDefaultsDialog.ShowDialog(parent);
                }
                catch (System.Exception) {
                }
            }
        }

        /// <summary>
        /// Runs the ToggleAllSeries macro; wired to the Chart Selector command bar button.
        /// </summary>
        private void ToggleAllSeries() {
            using (new PromotionalCode()) {
                CheckXlaAddIn();
                if (!VerifyLicense()) {
                    return;
                }

                try {
                    ExcelApp.Run("ToggleAllSeries", Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                }
                catch (System.Exception) {
                }
            }
        }

        /// <summary>
        /// Asks InstallAddIn whether the add-in is enabled and whether its open key exists for
        /// Excel's version string. If either check fails, the command bar is disabled, all three
        /// ribbon groups are hidden and false is returned; errors while hiding are caught so the
        /// false result is still returned.
        /// </summary>
        private bool IsAddInEnabled() {
            InstallXLA.InstallAddIn installAddIn = new InstallXLA.InstallAddIn();
            bool isCTOpen = installAddIn.CheckOpenAddInKey(ExcelApp.Version.ToString());
            if (!installAddIn.GetEnabledState() || !isCTOpen) {
                try {
                    chartTamerCommandBar.Enabled = false;
                    chartTamerGroup.Visible = false;
                    formattingGroup.Visible = false;
                    chartToolsGroup.Visible = false;
                }
                catch {
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Looks up Excel's main window from the desktop window and gives it keyboard focus, taking
        /// focus away from the modeless picker.
        /// </summary>
        private void FocusExcelWindow() {
            IntPtr xlHandle = APIUtils.GetXLMainWindowHandle(APIUtils.GetDesktopWindow());
            APIUtils.SetFocus(xlHandle);
        }

        /// <summary>
        /// Runs the ShowChartPicker macro; wired to the Show Selected Serie ribbon button.
        /// </summary>
        private void ShowChartPicker() {
            using (new PromotionalCode()) {
                CheckXlaAddIn();
                if (!VerifyLicense()) {
                    return;
                }

                try {
                    ExcelApp.Run("ShowChartPicker", Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                }
                catch (System.Exception) {
                }
            }
        }
    }
}
