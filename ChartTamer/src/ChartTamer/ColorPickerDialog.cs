/*
 * Hosts a ColorPickerUICtl in a fixed-size form with no taskbar entry and sends every help request
 * to one compiled help topic. The constructor builds the controls and sets up the picker's list
 * items. On Load the form is hidden while the picker initializes and its controls are recolored;
 * it is then sized to the picker and shown. The title-bar help button, F1 and the picker's own
 * help button all end in LoadHelp.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.IO;

namespace ChartTamer
{
    public class ColorPickerDialog : System.Windows.Forms.Form
    {
        private ColorPickerUICtl colorPicker;
        private IContainer components;

        /// <summary>
        /// InitializeComponent must run first because it creates colorPicker, which the next lines
        /// use.
        /// </summary>
        public ColorPickerDialog()
        {
            this.InitializeComponent();
            colorPicker.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ColorPickerMouseClick);
            colorPicker.AddAvailableListItem(ColorPickerUICtl.ColorPickerListItemTypes.Font);
            colorPicker.SetAvailableListItems();
        }

        /// <summary>
        /// Bound to the setting of the same name.
        /// </summary>
        public bool KnowRegistryUser { get; set; }

        public ColorPickerUICtl ColorPicker
        {
            get { return this.colorPicker; }
            set { this.colorPicker = value; }
        }

        private void ColorPickerMouseClick(object sender, MouseEventArgs e)
        {
        }

        private void ColorPickerDialogLoad(object sender, EventArgs e)
        {
            // The form stays hidden while the picker loads and is recolored, and is resized from
            // its initial 210x264 to the picker's 436x287 before it is shown again.
            this.Visible = false;                                   
            this.colorPicker.MainUILoad();
            ColorDefaults.SetControls(this);                        
            this.ClientSize = this.colorPicker.Size;
            this.Visible = true;
            this.ColorPicker.HelpButtonClicked += new EventHandler<EventArgs>(this.ColorPickerHelpButtonClicked);
        }

        private void ColorPickerHelpButtonClicked(object sender, EventArgs e)
        {
            LoadHelp();
        }

        private void ColorPickerDialogHelpRequested(object sender, HelpEventArgs e)
        {
            LoadHelp();
        }

        private void LoadHelp()
        {
            string assemblyPath = Assembly.GetExecutingAssembly().CodeBase;
            FileInfo assemblyFile = new FileInfo(assemblyPath.Replace(@"file:///", String.Empty));
            string assemblyDirectory = assemblyFile.Directory.FullName;
            Help.ShowHelp(this, assemblyDirectory + @"\ChartTamerHelp.chm", @"ColorPatternsDialog.htm");
        }

        private void ColorPickerDialogHelpButtonClicked(object sender, CancelEventArgs e)
        {
            LoadHelp();
            // Cancelling stops the form from entering its default context-help mode after the help
            // file opens.
            e.Cancel = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.colorPicker = new ColorPickerUICtl();
            this.SuspendLayout();

            this.colorPicker.BackColor = Color.White;
            this.colorPicker.DefaultButtonText = "Reset to Default";
            this.colorPicker.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.colorPicker.ListItemsSelectedIndex = -1;
            this.colorPicker.Location = new Point(-1, -1);
            this.colorPicker.Margin = new Padding(2, 3, 2, 3);
            this.colorPicker.Name = "colorPicker";
            this.colorPicker.SelectedListItem = ColorPickerUICtl.ColorPickerListItemTypes.None;
            this.colorPicker.Size = new Size(436, 287);
            this.colorPicker.TabIndex = 0;

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(210, 264);
            this.Controls.Add(this.colorPicker);
            this.DataBindings.Add(new Binding("KnowRegistryUser", Properties.Settings.Default, "KnowRegistryUser", true, DataSourceUpdateMode.OnPropertyChanged));
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Location = Properties.Settings.Default.ColorPickerPosition;
            this.Margin = new Padding(2, 3, 2, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColorPickerDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Colors";
            this.Load += new System.EventHandler(this.ColorPickerDialogLoad);
            this.HelpButtonClicked += new CancelEventHandler(this.ColorPickerDialogHelpButtonClicked);
            this.HelpRequested += new HelpEventHandler(this.ColorPickerDialogHelpRequested);
            this.ResumeLayout(false);
        }
    }
}
