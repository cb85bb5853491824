namespace ChartTamer
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using ColorPickers;

    /// <summary>Represents a Windows combo box with a color picker drop-down.</summary>
    [ToolboxItem(true)]
    [DefaultProperty("Color")]
    [DefaultEvent("SelectedColorChanged")]
    [ToolboxBitmap(typeof(ComboBoxColorPicker), "ComboBoxColorPicker"),]
    public class ComboBoxColorPicker : ComboBox
    {
        //-------------------------------------------------------------------
        #region "Fields"
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Each handler field holds the subscribers directly. It is null while nothing is
        /// subscribed, so the On* methods test it before raising.
        /// </summary>
        private EventHandler SelectedColorChangedHandler = null;      // Event for custom processing
        private EventHandler ColorClickHandler = null;                // Event for custom processing
        private EventHandler ExtensionButtonClickHandler = null;      // Event for custom processing

        //-------------------------------------------------------------------
        /// <summary>Contains the text to display in the box area.</summary>
        private string displayText = string.Empty;
        /// <summary>Control that displays the color picker in the drop-down area.</summary>
        private ColorPickerUICtl colorPickerCtl = null; // "Main" part of the Color Picker control
        #endregion
        //-------------------------------------------------------------------

        /// <summary>Creates an instance of this control.</summary>
        public ComboBoxColorPicker()
        {
            // Required for designer support
            InitializeComponent();

            // The picker must exist before the ColorClick subscription below and before anything
            // reads SelectedColor or the ColorPicker property.
            colorPickerCtl = new ColorPickerUICtl();

            // Add item to instantiate drop-down indicator
            Items.Add(Language.Item(eResourceID.IDS_STANDARD_COLORS));
            // The combo box needs one item at index 0. Without it, OnDrawItem gets e.Index == -1
            // and draws neither swatch nor text.
            SelectedIndex = 0;

            // Set properties required to display the color picker in the drop-down area
            DrawMode = DrawMode.OwnerDrawFixed;
            // With a non-editable list and owner-draw, the box area is painted by OnDrawItem for
            // the selected item. That is how the swatch and name appear in the box.
            DropDownStyle = ComboBoxStyle.DropDownList;
            colorPickerCtl.ColorClick += new EventHandler<ColorPickerEventArgs>(colorPickerCtl_ColorClick);
            colorPickerCtl.ColorClick += colorPickerCtrl_SelectedColorChanged;
            colorPickerCtl.ColorModified += colorPickerCtrl_SelectedColorChanged;
            colorPickerCtl.BorderStyle = BorderStyle.None;

            // Enables smooth repainting operations of the control
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            // Pre-load before used to avoid blink
            ColorPicker.MainUILoad();
        }

        /// <summary>Constructor that supports creating a new drop-down color picker with a specified starting color.</summary>
        public ComboBoxColorPicker(Color startingColor) : this()
        {
        }

        /// <summary>Overridden methodk used to release the instance of this component.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            // The picker and its pop-up belong to this control.
            if (disposing)
            {
                Form popup = colorPickerCtl.FindForm();
                if (popup != null) { popup.Dispose(); }
                colorPickerCtl.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>This method supports the control designer and should not be modified with the code editor.</summary>
        private void InitializeComponent()
        {
            SuspendLayout();

            // ComboBoxColorPicker
            DropDownHeight = 1;
            DropDownWidth = 1;
            IntegralHeight = false;
            ItemHeight = 16;
            Size = new System.Drawing.Size(90, 21);

            ResumeLayout(false);
        }

        /// <summary>Event for custom processing</summary>
        [Category("Behavior"), Description("Occurs when the value of the Color property changes.")]
        public event EventHandler SelectedColorChanged
        {
            // The add and remove accessors here and below lock on this instance, so concurrent
            // subscriptions cannot lose a delegate. The On* methods read the field without that
            // lock.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { SelectedColorChangedHandler += value; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { SelectedColorChangedHandler -= value; }
        }

        /// <summary>Event for custom processing</summary>
        public event EventHandler ColorClick
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { ColorClickHandler += value; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { ColorClickHandler -= value; }
        }

        /// <summary>Event for custom processing</summary>
        public event EventHandler ExtensionButtonClick
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { ExtensionButtonClickHandler += value; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { ExtensionButtonClickHandler -= value; }
        }

        #endregion
        //-------------------------------------------------------------------

        /// <summary>The currently selected color on the drop-down control, or Color.Empty if unset.</summary>
        public Color SelectedColor
        {
            get
            {
                // Returns Color.Empty when no picker is attached; OnDrawItem then fills the swatch
                // with it.
                return (colorPickerCtl != null ? colorPickerCtl.SelectedColor : Color.Empty);
            }
        }
        /// <summary>Sets the control selected color base on the colorIndex parameter</summary>
        public void SetColor(int colorIndex)
        {
            colorPickerCtl.SetSelectedColor(colorIndex);
            // Refresh repaints at once, so the box shows the new swatch and name before SetColor
            // returns.
            Refresh();
        }
        /// <summary>Get or sets the text to display when the control is drawn</summary>
        public string DisplayText
        {
            get
            {
                return displayText;
            }
            set
            {
                // A non-empty value replaces the colour name in the box. Null or empty falls back
                // to the name or to "None" (see OnDrawItem).
                displayText = value;

                // Refresh display
                Invalidate();
            }
        }
        /// <summary>Gets or sets the associated color picker in control</summary>
        public ColorPickerUICtl ColorPicker
        {
            get
            {
                return colorPickerCtl;
            }
            set
            {
                // The value must not be null, because the next line subscribes to it.
                colorPickerCtl = value;
                // Set properties required to display the color picker in the drop-down area
                colorPickerCtl.ColorClick += new EventHandler<ColorPickerEventArgs>(colorPickerCtl_ColorClick);
            }
        }

        /// <summary>
        /// A click in the picker goes through OnColorClick, which also repaints the box and closes
        /// the picker's pop-up.
        /// </summary>
        private void colorPickerCtl_ColorClick(object sender, ColorPickerEventArgs e)
        {
            // Capture click and start custom processing
            OnColorClick(e);
        }

        /// <summary>Programmatically raises the SelectedColorChanged event</summary>
        /// <param name="e">An EventArgs passed to the delegate method</param>
        public void OnSelectedColorChanged(EventArgs e)
        {
            if (SelectedColorChangedHandler != null)
            {
                // Handlers run before the repaint, so they can change the colour or DisplayText
                // and have it shown.
                SelectedColorChangedHandler(this, e);
            }
            Refresh();
        }
        /// <summary>Programmatically raises the ColorClick event</summary>
        /// <param name="e">An EventArgs passed to the delegate method</param>
        public void OnColorClick(EventArgs e)
        {
            if (ColorClickHandler != null)
            {
                ColorClickHandler(this, e);
            }
            // Repaint first so the box reflects the click, then close the pop-up. Handlers above
            // run while it is still open.
            Refresh();
            colorPickerCtl.CloseFrm();
        }
        /// <summary>Programmatically raises the ExtensionButtonClick event</summary>
        /// <param name="e">An EventArgs passed to the delegate method</param>
        public void OnExtensionButtonClick(EventArgs e)
        {
            if (ExtensionButtonClickHandler != null)
            {
                ExtensionButtonClickHandler(this, e);
            }
            Refresh();
        }
        // Convert the implicit raise custom event to an explicit one
        private void colorPickerCtrl_SelectedColorChanged(object sender, EventArgs e)
        {
            OnSelectedColorChanged(EventArgs.Empty);
        }

        // Convert the implicit raise custom event to an explicit one
        private void colorPickerCtrl_ColorClick(object sender, EventArgs e)
        {
            OnColorClick(EventArgs.Empty);
        }

        // Convert the implicit raise custom event to an explicit one
        private void colorPickerCtrl_ExtensionButtonClick(object sender, EventArgs e)
        {
            OnExtensionButtonClick(EventArgs.Empty);
        }

        private void ShowColorPicker()
        {
            // Anchor to the control left edge and bottom
            if (colorPickerCtl != null) colorPickerCtl.Show(this, 0, Height);
        }

        /// <summary>Processes data within the control item containers.</summary>
        /// <param name="e">A DrawItemEventArgs that contains info about how to draw combo box items</param>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Allow drawing for all items
            if (e.Index > -1)
            {
                Rectangle bounds = e.Bounds;
                // Swatch is a square inset 2 px with side Height - 5. With a 16 px item at (0,0)
                // it is 11x11 at (2,2); DrawRectangle adds one pixel, so the border ends at x 13,
                // y 13.
                Rectangle cRect = new Rectangle(bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1);
                Rectangle bRect = e.Bounds;
                Rectangle ccRect = new Rectangle(bRect.X + 2, e.Bounds.Y + 2, e.Bounds.Height - 5, e.Bounds.Height - 5);

                // Fill with background color
                using (SolidBrush brush = new SolidBrush(SelectedColor)) { e.Graphics.FillRectangle(brush, ccRect); }

                // Draw border
                Pen pen = new Pen(Color.LightGray, 1);
                e.Graphics.DrawRectangle(pen, ccRect);
                pen.Dispose();

                // Draw item text
                if (colorPickerCtl != null)
                {
                    string text = string.Empty;
                    // Precedence: DisplayText, then "None" for a fully transparent colour (alpha
                    // 0), otherwise the picker's colour name.
                    if (!string.IsNullOrEmpty(displayText)) { text = displayText; }
                    else { if (colorPickerCtl.SelectedColor.A == 0) { text = Language.Item(eResourceID.IDS_NONE); } else { text = colorPickerCtl.SelectedColorName; } }
                    // Text starts at a fixed x of 20, not relative to bounds.X, which leaves room
                    // for the swatch drawn above.
                    e.Graphics.DrawString(text, Font, Brushes.Black, 20, e.Bounds.Y + 1); // X offset might need tweaked on different components
                }
            }
        }

        /// <summary>Convenience method for getting the high-order word and assigning its value to the result parameter.</summary> 
        /// <param name="n">A value.</param>
        /// <returns>The high-order word of the value.</returns>
        public static int HIWORD(int n)
        {
            // Arithmetic shift then mask keeps the result in 0..65535 even for negative n. For
            // example, 0x00070000 gives 7.
            return (n >> 16) & 0xffff;
        }
        /// <summary>Windows window messages to capture.</summary> 
        /// <param name="m">Windows message.</param>
        protected override void WndProc(ref Message m)
        {
            //Display color picker on drop-down instead of list
            if (m.Msg == 0x2111 && HIWORD((int)m.WParam) == 7)
            {
                ShowColorPicker();
                // Returning without base.WndProc keeps the native list from opening, so only the
                // picker appears. All other messages reach the base at 279.
                return;
            }
            base.WndProc(ref m);
        }
        /// <summary>Under Mono no reflected CBN_DROPDOWN arrives and the list drops down: close it and show the color picker.</summary>
        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            BeginInvoke(new MethodInvoker(delegate { DroppedDown = false; ShowColorPicker(); }));
        }
    }
}
