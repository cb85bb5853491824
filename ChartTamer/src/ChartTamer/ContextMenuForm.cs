namespace ChartTamer
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;

    /// <summary>Represent a form object</summary>
    public class ContextMenuForm : Form
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>Panel that will contain the color picker control</summary>
        private System.Windows.Forms.Panel mainPanel;

        /// <summary>True if locked</summary>
        private bool locked = false;

        /// <summary>The parent control</summary>
        private Control parent = null;
        
        /// <summary>Constructor</summary>
        public ContextMenuForm()
        {
            InitializeComponent();
        }

        /// <summary>Overridden methodk used to release the instance of this component</summary>
        /// <param name="disposing">True if disposing</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>This method supports the control designer and should not be modified with the code editor</summary>
        private void InitializeComponent()
        {
            this.mainPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            
            // Panel
            this.mainPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "panelCtl";
            this.mainPanel.Size = new System.Drawing.Size(292, 266);
            this.mainPanel.TabIndex = 0;
            
            // Form
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.ControlBox = false;
            this.Controls.Add(this.mainPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ColorPickerForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ColorPicker";
            this.Deactivate += new System.EventHandler(this.ColorPickerForm_Deactivate);
            this.Leave += new System.EventHandler(this.ColorPickerForm_Leave);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>Gets or sets whether the form stays visible when it loses focus</summary>
        public bool Locked
        {
            get
            {
                return locked;
            }
            set
            {
                locked = value;
            }
        }

        /// <summary>Shows the current frm containing the color picker in a certain position</summary>
        /// <param name="parent">Control containing this frm</param>
        /// <param name="startLocation">Start position of the frm</param>
        /// <param name="width">Start size of the frm</param>
        public void Show(Control parent, Point startLocation, Int32 width)
        {
            // Kept so Hide can bring the parent's form to the front again.
            this.parent = parent;
            // Let the parent resolve the location of this control
            Point pt = parent.PointToScreen(startLocation);
            // startLocation is in the parent's client coordinates. The form is top-level with
            // manual start position, so it needs screen coordinates: parent at screen (100,200)
            // and start (0,21) give (100,221).
            this.Location = pt;
            // Starting size of the control
            this.Width = width;
            this.Show();
            // Activating makes this form active, so clicking elsewhere raises Deactivate and hides
            // it unless Locked.
            this.Activate();
        }

        /// <summary>Sets the control containing the tool that will display within the frm</summary>
        /// <param name="control">Control containing the tool that will display within the frm</param>
        public void SetContainingControl(Control control)
        {
            // Only one hosted control at a time. Clear detaches the previous one but does not
            // dispose it.
            mainPanel.Controls.Clear();
            mainPanel.Controls.Add(control);
            control.Dock = System.Windows.Forms.DockStyle.Fill;
            ResumeLayout();
        }

        /// <summary>Hides the control when it's no longer focused</summary>
        /// <param name="sender">Caller of this method</param>
        /// <param name="e">An EventArgs object containing the current event details</param>
        private void ColorPickerForm_Deactivate(object sender, EventArgs e)
        {
            // Locked keeps the form visible after it loses activation or focus; Hide must then be
            // called explicitly.
            if (!Locked) Hide();
        }

        private void ColorPickerForm_Leave(object sender, EventArgs e)
        {
            if (!Locked) Hide();
        }

        /// <summary>Hides the color picker control</summary>
        public new void Hide()
        {
            // Hide before raising the owner. When Show(parent, ...) was never called, parent is
            // null and only the hide happens.
            base.Hide();
            if (parent != null)
            {
                // Give focus back to owner form.
                Form FindFrm = parent.FindForm();
                // FindForm returns null when the parent is not on a form; nothing is brought
                // forward then.
                if (FindFrm != null) FindFrm.BringToFront();
            }
        }
    }
}
