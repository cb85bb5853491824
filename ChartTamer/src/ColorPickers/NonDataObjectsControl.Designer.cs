using System.Drawing;

namespace ColorPickers
{
    partial class NonDataObjectsControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        int m_borderTop = 10;
        Color[] m_colors = new Color[10];

        int m_borderLeft = 15;
        int m_borderBottom = 10;
        int m_borderRight = 65;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // NonDataObjectsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "NonDataObjectsControl";
            this.Size = new System.Drawing.Size(205, 106);
            this.Load += new System.EventHandler(this.NonDataObjectsControl_Load);
            this.ResumeLayout(false);

        }
        #endregion
        public int BorderTop
        {
            set { m_borderTop = value; }
            get { return m_borderTop; }

        }

        public int BorderLeft
        {
            set { m_borderLeft = value; }
            get { return m_borderLeft; }

        }
        public int BorderBottom
        {
            set { m_borderBottom = value; }
            get { return m_borderBottom; }

        }
        public int BorderRight
        {
            set { m_borderRight = value; }
            get { return m_borderRight; }

        }
        public Rectangle BorderRect
        {
            get
            {
                return new Rectangle(BorderLeft, BorderTop, Width - BorderLeft - BorderRight, Height - BorderTop - BorderBottom);
            }
        }
    }
}
