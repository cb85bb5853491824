/*
 * Shows a chart color chooser: a toolbar of toggle buttons picks which chart part is being
 * colored, and a ColorPickerList below it holds several swatch grids filled from the shared
 * ColorPalette singleton. The constructor tags the buttons and wires events, but the grids are
 * built only in MainUILoad, which should run after the available part types and title button texts
 * are set. Show then hosts the control in a new ContextMenuForm sized from CalculateSelfHeight.
 * Left swatch clicks are forwarded as ColorClick, the right-click menu edits the palette and
 * raises ColorModified, and palette changes come back in through SetColor. The shared
 * raiseTypeChanged flag decides which Checked changes raise ColorPickerTypeChanged, so unchecks
 * made while switching parts stay silent.
 */
using ColorPickers;
using Microsoft.Win32;
using Tamer.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ChartTamer
{
    /// <summary>
    /// Holds the part toolbar, the picker list and the separator lines as fields. Most sizes are
    /// 96-DPI design values scaled through GetPPI.
    /// </summary>
    public class ColorPickerUICtl : UserControl
    {
        /// <summary>
        /// Backing stores for the custom event accessors below. The add and remove accessors
        /// combine handlers into them, and the On methods invoke them only when at least one
        /// handler is attached.
        /// </summary>
        EventHandler<ColorPickerEventArgs>? ColorClickDelegate;
        EventHandler<EventArgs>? ColorPickerTypeChangedDelegate;
        EventHandler<ColorPickerEventArgs>? ColorModifiedDelegate;
        /// <summary>
        /// Set by the first SetupCategoryTitle pass that finds a picker. After that, the title
        /// picker is rebuilt only when a button text differs from what the picker holds.
        /// </summary>
        bool initialized = false;
        /// <summary>
        /// Gate read by PickerTypeButton_CheckedChanged. Code that changes several Checked values
        /// turns it off first and sets it back to true afterwards, so only the intended change
        /// reaches ColorPickerTypeChanged.
        /// </summary>
        bool raiseTypeChanged = false;
        EventHandler<EventArgs>? HelpButtonClickedDelegate;
        /// <summary>
        /// Popup host that Show creates anew on each call, replacing the previous instance held
        /// here.
        /// </summary>
        ContextMenuForm? menuForm;
        /// <summary>
        /// Stored only by the Show overload that takes a parent control.
        /// </summary>
        Control parentControl;
        ColorPickerUICtl.ColorPickerListItemTypes initialItem = ColorPickerUICtl.ColorPickerListItemTypes.None;
        string origTitle;
        Boolean isTitle = false;
        /// <summary>
        /// Set by InitColorPickerUICtl; the location is applied only when both values are
        /// non-negative.
        /// </summary>
        int origPosX;
        int origPosY;
        /// <summary>
        /// Horizontal DPI cached by GetResolution; zero means it has not been measured yet.
        /// </summary>
        int curResolution;
        /// <summary>
        /// The separator lines and captions are created on first use by the Set*Line methods, and
        /// later calls only move and resize them, so a repeated call does not add another control.
        /// </summary>
        private Line? distinctLine = null;
        private Label distinctText;
        private Line? orderedLine = null;
        private VerticalLabel orderedText;
        private Line? textBackgroundLine = null;
        private Line? backgroundLine = null;
        private Line? middleBackgroundLine = null;
        /// <summary>
        /// Designer component container, disposed in Dispose when it is non-null.
        /// </summary>
        private IContainer? components;
        private ColorPickerList colorPickerList;
        private ColorPicker colorPickerFills;
        /// <summary>
        /// Shared palette singleton. Every swatch color is read from it by index, and its
        /// ColorChanged event is subscribed in the constructor and detached in Dispose.
        /// </summary>
        ColorPalette colorPalette = ColorPalette.Instance;
        /// <summary>
        /// Text of the first button in the title picker, applied by SetupCategoryTitle.
        /// </summary>
        string defaultButtonText = "Default";
        /// <summary>
        /// Small font shared by the picker labels, the title buttons and the separator captions.
        /// </summary>
        Font titleFont = new Font("Microsoft Sans Serif", 7.25f);

        /// <summary>
        /// Public so a host can reach the toolbar. Its part buttons are rebuilt from
        /// availableListItems by SetAvailableListItems.
        /// </summary>
        public ToolStrip toolStrip1;
        /// <summary>
        /// One toggle per part type, tagged in SetColorPickersAsMenu. closeButton gets no tag; some
        /// toolbar loops stop at an untagged item and others skip it.
        /// </summary>
        ToolStripButton fontButton;
        ToolStripButton fillButton;
        ToolStripButton lineButton;
        ToolStripButton borderButton;
        ToolStripButton centerButton;
        ToolStripButton lineAndTickmarksButton;
        ToolStripButton pointFillButton;
        ToolStripButton pointBorderButton;
        ToolStripButton bubbleFillButton;
        ToolStripButton bubbleBorderButton;
        ToolStripButton closeButton;
        /// <summary>
        /// Design-unit spacings that are passed through GetPPI where used. topMenusPadding becomes
        /// the list's top offset and grows by the toolbar height when the toolbar is shown.
        /// </summary>
        int uiPadding = 2;
        int uiPaddingLeft = 2;
        int uiPaddingLeftMinimum = 2;
        int topMenusPadding = 2;
        /// <summary>
        /// Layout switches, all true after construction. showLine widens the control and draws the
        /// vertical ordered line, showBorder draws the captioned line above the more-colors picker,
        /// and showText adds the label height and the fill separator lines.
        /// </summary>
        bool showLine = true;
        /// <summary>
        /// Extra list height for the label row; the constructor replaces it with the DPI-scaled
        /// value.
        /// </summary>
        int labelYAdjust = 19;
        bool showText = true;
        bool showBorder = true;
        /// <summary>
        /// Holds only nulls until SetColorPickersAsMenu replaces it with the ten tagged buttons, so
        /// any loop over it must run after that call.
        /// </summary>
        private ToolStripButton[] menuSettingButtons = new ToolStripButton[10];
        /// <summary>
        /// Text of the optional second title button. While it is empty, the title picker keeps a
        /// single column.
        /// </summary>
        string buttonText2 = string.Empty;

        /// <summary>
        /// Part types the caller allows, in the order they were added; duplicates are kept. The
        /// rebuild methods turn it into toolbar buttons in this order, and ListItemsAvailable ORs
        /// it into one flag value.
        /// </summary>
        List<ColorPickerListItemTypes> availableListItems = new List<ColorPickerListItemTypes>();

        /// <summary>
        /// Each part type is a single bit, so a set of parts can be ORed into one value. All is the
        /// OR of the ten bits: 0x1 through 0x200 add up to 0x3FF.
        /// </summary>
        [Flags]
        public enum ColorPickerListItemTypes
        {
            None = 0x0,
            Fill = 0x1,
            Border = 0x2,
            Font = 0x4,
            PointFill = 0x8,
            PointBorder = 0x10,
            Line = 0x20,
            Center = 0x40,
            BubbleFill = 0x80,
            BubbleBorder = 0x100,
            LineAndTickmarks = 0x200,
            All = 0x3FF
        }

        /// <summary>
        /// Value holder for three integers. The constructor takes its parameters in x, z, y order,
        /// and each one is assigned to the field of the same name.
        /// </summary>
        private struct IntTriple
        {
            public int X;
            public int Y;
            public int Z;

            public IntTriple(int x, int z, int y)
            {
                X = x;
                Y = y;
                Z = z;
            }
        }

        /// <summary>
        /// Win32 import that maps a point in a window's client area to screen coordinates, updating
        /// the point in place.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ClientToScreen")]
        private static extern bool ClientToScreen(IntPtr hWnd, ref Point lpPoint);
        /// <summary>
        /// Global hook object, installed through SetUpMouseHook in the constructor and uninstalled
        /// in Dispose.
        /// </summary>
        private MouseHook mouseHook = new MouseHook();

        /// <summary>
        /// The order matters here. SetColorPickersAsMenu must tag the buttons and fill
        /// menuSettingButtons before SetAvailableListItems and SetMouseDownEvents loop over them.
        /// Because availableListItems is still empty at this point, the toolbar ends up with no
        /// items, and CheckFirstVisibleItem's UncheckAll clears the buttons the designer left
        /// checked.
        /// </summary>
        public ColorPickerUICtl()
        {
            InitializeComponent();
            initialItem = ColorPickerUICtl.ColorPickerListItemTypes.None;
            // Scaled once here. CalculateSelfHeight adds it to the scaled list height.
            labelYAdjust = (this.GetPPI(7));
            showBorder = showLine = showText = true;
            // Palette changes from any source reach the swatches through
            // CurrentColorPalette_ColorChanged and SetColor.
            colorPalette.ColorChanged += new EventHandler<ColorPickerEventArgs>(CurrentColorPalette_ColorChanged);
            SetColorPickersAsMenu();
            SetAvailableListItems();
            SetMouseDownEvents();
            SetUpMouseHook();
        }

        /// <summary>
        /// Read from the picker list, so it reflects whatever swatch the list currently has
        /// selected; SelectedColorIndex and SelectedColorName below work the same way.
        /// </summary>
        public Color SelectedColor
        {
            get
            {
                return colorPickerList.SelectedColor;
            }
        }

        public int SelectedColorIndex
        {
            get
            {
                return colorPickerList.SelectedColorIndex;
            }
        }

        public string SelectedColorName
        {
            get
            {
                return colorPickerList.SelectedColorName;
            }
        }

        /// <summary>
        /// Selects the swatch by palette index and repaints the list.
        /// </summary>
        public void SetSelectedColor(int colorIndex)
        {
            colorPickerList.SetSelectedColor(colorIndex);
            colorPickerList.Refresh();
        }

        /// <summary>
        /// Writes to the palette only when the color differs, then pushes the color to the list's
        /// swatches for that index and repaints. The comparison matters because
        /// CurrentColorPalette_ColorChanged routes palette events back into this method. A call
        /// carrying an unchanged color therefore skips the palette write.
        /// </summary>
        public void SetColor(int colorIndex, Color color)
        {
            if (colorPalette.GetColorAtIndex(colorIndex) != color)
            {
                colorPalette.SetColorAtIndex(colorIndex, color);
            }

            colorPickerList.SetColorForColorIndex(colorIndex, color);
            colorPickerList.Refresh();
        }

        public void DeselectAllColors()
        {
            colorPickerList.DeselectAllColors();
        }

        /// <summary>
        /// Handlers are stored in ColorClickDelegate. It is raised through IconPicker_ColorClick
        /// for left-button swatch clicks.
        /// </summary>
        public event EventHandler<ColorPickerEventArgs> ColorClick
        {
            add
            {
                ColorClickDelegate += value;
            }
            remove
            {
                ColorClickDelegate -= value;
            }
        }

        /// <summary>
        /// The sender argument is ignored; handlers always receive this control as the sender.
        /// </summary>
        [Category("Behavior")]
        [Description("Occurs when a color button is clicked.")]
        public void OnColorClick(object? sender, ColorPickerEventArgs e)
        {
            if (ColorClickDelegate != null)
            {
                ColorClickDelegate(this, e);
            }
        }

        /// <summary>
        /// Raised from PickerTypeButton_CheckedChanged whenever raiseTypeChanged lets a part
        /// button's check change through.
        /// </summary>
        public event EventHandler<EventArgs> ColorPickerTypeChanged
        {
            add
            {
                ColorPickerTypeChangedDelegate += value;
            }
            remove
            {
                ColorPickerTypeChangedDelegate -= value;
            }
        }

        [Category("Behavior")]
        [Description("Occurs when a Color Picker Type has changed.")]
        public void OnColorPickerTypeChanged(object? sender, EventArgs e)
        {
            if (ColorPickerTypeChangedDelegate != null)
            {
                ColorPickerTypeChangedDelegate(this, e);
            }
        }

        /// <summary>
        /// Raised after the right-click menu resets or replaces the selected palette entry.
        /// </summary>
        public event EventHandler<ColorPickerEventArgs> ColorModified
        {
            add
            {
                ColorModifiedDelegate += value;
            }
            remove
            {
                ColorModifiedDelegate -= value;
            }
        }

        /// <summary>
        /// As with OnColorClick, the sender argument is replaced by this control.
        /// </summary>
        public void OnColorModified(object? sender, ColorPickerEventArgs e)
        {
            if (ColorModifiedDelegate != null)
            {
                ColorModifiedDelegate(this, e);
            }
        }

        /// <summary>
        /// Setting the text reapplies the title picker at once when the list already holds a
        /// picker. SetupCategoryTitle does nothing while the list is empty, so a value set earlier
        /// takes effect when MainUILoad calls it.
        /// </summary>
        public string DefaultButtonText
        {
            get
            {
                return defaultButtonText;
            }
            set
            {
                defaultButtonText = value;
                SetupCategoryTitle();
            }
        }

        /// <summary>
        /// A non-empty value splits the title row into two columns, and an empty value returns it
        /// to one (see SetupCategoryTitle).
        /// </summary>
        public string DefaultButtonText2
        {
            get
            {
                return buttonText2;
            }
            set
            {
                buttonText2 = value;
                SetupCategoryTitle();
            }
        }

        /// <summary>
        /// Installs a global mouse hook, removed when the control is disposed. The hook exists so
        /// that a press on a toolbar button switches the checked part on mouse down, without
        /// waiting for the ToolStrip click.
        /// </summary>
        private void SetUpMouseHook()
        {
            mouseHook.Install();
            this.mouseHook.MouseDown += new MouseHookEventHandler(mouseHook_MouseDown);
        }

        /// <summary>
        /// The hook reports screen coordinates, which PointToClient maps into the toolbar. Stops
        /// at the first toolbar item without a list-type tag. It skips hidden buttons, does nothing
        /// when the hit button is already checked, and otherwise checks only the hit button with
        /// events enabled, so ColorPickerTypeChanged is raised.
        /// </summary>
        private void mouseHook_MouseDown(Object sender, MouseHookEventArgs e)
        {
            // The point is in screen coordinates and is converted into toolbar coordinates for
            // each button below.
            Point pt = new Point(e.X, e.Y);
            foreach (ToolStripButton but in this.toolStrip1.Items)
            {
                if (!(but.Tag is ColorPickerUICtl.ColorPickerListItemTypes))
                {
                    return;
                }
                if (!but.Visible)
                {
                    continue;
                }

                if (but.Bounds.Contains(this.toolStrip1.PointToClient(pt)))
                {
                    if (!but.Visible)
                    {
                        return;
                    }
                    if (but.Checked)
                    {
                        return;
                    }
                    // UncheckAll suppresses events for the unchecks it makes and ends with
                    // raiseTypeChanged true, so the only event raised comes from checking the hit
                    // button.
                    UncheckAll();
                    this.raiseTypeChanged = true;
                    but.Checked = true;
                    raiseTypeChanged = true;
                    return;
                }
            }
        }

        /// <summary>
        /// ORs every allowed part into one flag value. Example: after adding Fill and Line, the
        /// result is 0x1 | 0x20 = 0x21; an empty list gives None.
        /// </summary>
        public ColorPickerUICtl.ColorPickerListItemTypes ListItemsAvailable
        {
            get
            {
                ColorPickerUICtl.ColorPickerListItemTypes returnVal = ColorPickerUICtl.ColorPickerListItemTypes.None;
                foreach (ColorPickerUICtl.ColorPickerListItemTypes item in this.availableListItems)
                {
                    returnVal |= item;
                }
                return returnVal;
            }
        }

        /// <summary>
        /// Clears only the list. The toolbar keeps its buttons until SetAvailableListItems rebuilds
        /// it.
        /// </summary>
        public void ClearAvailableListItems()
        {
            availableListItems.Clear();
        }

        /// <summary>
        /// Does not touch the toolbar; call SetAvailableListItems afterwards to show the new set.
        /// </summary>
        public void AddAvailableListItem(ColorPickerUICtl.ColorPickerListItemTypes item)
        {
            availableListItems.Add(item);
        }

        /// <summary>
        /// Rebuilds the toolbar in availableListItems order rather than enum order, so the first
        /// item added is the one CheckFirstVisibleItem checks. Items.Clear also drops the untagged
        /// close button, which is not added back. The final check is made with events suppressed.
        /// </summary>
        public void SetAvailableListItems()
        {
            this.toolStrip1.Items.Clear();
            foreach (ColorPickerUICtl.ColorPickerListItemTypes item in this.availableListItems)
            {
                foreach (ToolStripButton but in this.menuSettingButtons)
                {
                    if (but.Tag is ColorPickerUICtl.ColorPickerListItemTypes)
                    {
                        if ((ColorPickerUICtl.ColorPickerListItemTypes)but.Tag == item)
                        {
                            // Events are off for this uncheck, so rebuilding the toolbar raises no
                            // ColorPickerTypeChanged.
                            this.raiseTypeChanged = false;
                            but.Checked = false;
                            this.raiseTypeChanged = true;
                            this.toolStrip1.Items.Add(but);
                            but.Visible = true;
                        }
                    }
                }
            }
            this.raiseTypeChanged = true;
            CheckFirstVisibleItem();
        }

        /// <summary>
        /// Performs the same rebuild as SetAvailableListItems, then tries to check selectedItem
        /// with events suppressed. If no visible part button ends up checked, because the item is
        /// absent or hidden, it falls back to the first visible button.
        /// </summary>
        public void SetAvailableListItemsSelected(ColorPickerUICtl.ColorPickerListItemTypes selectedItem)
        {
            this.toolStrip1.Items.Clear();
            foreach (ColorPickerUICtl.ColorPickerListItemTypes item in this.availableListItems)
            {
                foreach (ToolStripButton but in this.menuSettingButtons)
                {
                    if (but.Tag is ColorPickerUICtl.ColorPickerListItemTypes)
                    {
                        if ((ColorPickerUICtl.ColorPickerListItemTypes)but.Tag == item)
                        {
                            this.raiseTypeChanged = false;
                            but.Checked = false;
                            this.raiseTypeChanged = true;
                            this.toolStrip1.Items.Add(but);
                            but.Visible = true;
                        }
                    }
                }
            }
            this.SelectedListItem = selectedItem;

            bool isChecked = false;
            foreach (ToolStripButton but in this.toolStrip1.Items)
            {
                if (but.Tag is ColorPickerUICtl.ColorPickerListItemTypes)
                {
                    if (but.Checked)
                    {
                        if (but.Visible)
                        {
                            isChecked = true;
                        }
                    }
                }
            }
            if (!isChecked)
            {
                CheckFirstVisibleItem();
            }
        }

        /// <summary>
        /// Returns the first tagged toolbar button in toolbar order, whether or not it is visible.
        /// It returns None when the toolbar holds no tagged button.
        /// </summary>
        public ColorPickerUICtl.ColorPickerListItemTypes FirstAvailableListItem
        {
            get
            {
                foreach (ToolStripButton but in this.toolStrip1.Items)
                {
                    if (but.Tag is ColorPickerUICtl.ColorPickerListItemTypes)
                    {
                        return (ColorPickerUICtl.ColorPickerListItemTypes)but.Tag;
                    }
                }
                return ColorPickerUICtl.ColorPickerListItemTypes.None;
            }
        }
        /// <summary>
        /// Returns the first checked tagged button in toolbar order, without testing visibility, or
        /// None when nothing is checked.
        /// </summary>
        public ColorPickerUICtl.ColorPickerListItemTypes ListItemSelected
        {
            get
            {
                foreach (ToolStripButton but in this.toolStrip1.Items)
                {
                    if (but.Tag is ColorPickerUICtl.ColorPickerListItemTypes)
                    {
                        if (but.Checked)
                        {
                            return (ColorPickerUICtl.ColorPickerListItemTypes)but.Tag;
                        }
                    }
                }
                return ColorPickerUICtl.ColorPickerListItemTypes.None;
            }
        }

        /// <summary>
        /// The setter scans in toolbar order and stops silently at the first untagged button, or at
        /// a matching button that is hidden. Otherwise it checks the match with events suppressed.
        /// A value that matches no button leaves the current check as it was.
        /// </summary>
        public ColorPickerUICtl.ColorPickerListItemTypes SelectedListItem
        {
            get
            {
                return ListItemSelected;
            }
            set
            {
                foreach (ToolStripButton but in this.toolStrip1.Items)
                {
                    if (but.Tag == null)
                    {
                        return;
                    }
                    if (!(but.Tag is ColorPickerUICtl.ColorPickerListItemTypes))
                    {
                        return;
                    }
                    if ((ColorPickerUICtl.ColorPickerListItemTypes)but.Tag == value)
                    {
                        if (!but.Visible)
                        {
                            return;
                        }
                        CheckItem(but, false);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The getter returns the toolbar index of the first checked item, or -1 when none is
        /// checked. Each toolbar item must be a ToolStripButton for the cast to succeed.
        /// </summary>
        public int ListItemsSelectedIndex
        {
            get
            {
                int retInt = -1;
                for (int i = 0; i < this.toolStrip1.Items.Count; i++)
                {
                    if (((ToolStripButton)this.toolStrip1.Items[i]).Checked)
                    {
                        retInt = i;
                        break;
                    }
                }
                return retInt;
            }
            // -1 unchecks everything and an index past the end is ignored. Any change made here
            // raises no ColorPickerTypeChanged.
            set
            {
                CheckItem(value, false);
            }
        }

        /// <summary>
        /// Acts only when the listType bit is in ListItemsAvailable. It then makes the first
        /// toolbar button with that tag visible and unchecked; a type that is allowed but not in
        /// the toolbar changes nothing.
        /// </summary>
        private void ShowItem(ColorPickerUICtl.ColorPickerListItemTypes listType, string buttonText2)
        {
            if ((ListItemsAvailable & listType) > ColorPickerUICtl.ColorPickerListItemTypes.None)
            {
                foreach (ToolStripButton but in this.toolStrip1.Items)
                {
                    if (but.Tag is ColorPickerUICtl.ColorPickerListItemTypes)
                    {
                        if ((ColorPickerUICtl.ColorPickerListItemTypes)but.Tag == listType)
                        {
                            but.Visible = true;
                            but.Checked = false;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hides every toolbar item, including an untagged one if the toolbar still holds it.
        /// </summary>
        private void HideAllMenus()
        {
            foreach (ToolStripButton but in this.toolStrip1.Items)
            {
                but.Visible = false;
            }
        }

        /// <summary>
        /// Clears the ten tagged buttons and every item in the toolbar with events off. It always
        /// ends with raiseTypeChanged true, even if the flag was false on entry.
        /// </summary>
        private void UncheckAll()
        {
            this.raiseTypeChanged = false;
            foreach (ToolStripButton but in this.menuSettingButtons)
            {
                but.Checked = false;
            }
            foreach (ToolStripButton but in this.toolStrip1.Items)
            {
                but.Checked = false;
            }
            this.raiseTypeChanged = true;
        }

        /// <summary>
        /// Unchecks everything first, so when no button is visible the result is that nothing is
        /// checked. The check itself raises no event.
        /// </summary>
        public void CheckFirstVisibleItem()
        {
            UncheckAll();
            foreach (ToolStripButton but in this.toolStrip1.Items)
            {
                if (but.Visible)
                {
                    CheckItem(but, false);
                    this.toolStrip1.Refresh();
                    return;
                }
            }
        }

        /// <summary>
        /// Example with three toolbar items: index 1 checks the second item, index 3 is ignored,
        /// and index -1 unchecks all of them.
        /// </summary>
        public void CheckItem(int index, bool eventsEnabled)
        {
            if (index == -1)
            {
                UncheckAll();
                return;
            }
            else if (index > (this.toolStrip1.Items.Count - 1))
            {
                return;
            }
            else
            {
                CheckItem((ToolStripButton)this.toolStrip1.Items[index], eventsEnabled);
            }
        }

        /// <summary>
        /// Returns early when the button is already checked, so selecting the current part again
        /// raises nothing. Otherwise UncheckAll runs before the gate is set to eventsEnabled, so
        /// only this button's change can raise the event.
        /// </summary>
        private void CheckItem(ToolStripButton but, bool eventsEnabled)
        {
            if (but.Checked)
            {
                return;
            }
            UncheckAll();
            this.raiseTypeChanged = eventsEnabled;
            but.Checked = true;
            raiseTypeChanged = true;
        }

        /// <summary>
        /// Attaches PickerTypeButton_CheckedChanged to the CheckedChanged event of each tagged
        /// button. The tags are set in SetColorPickersAsMenu, which must run first or no button
        /// matches.
        /// </summary>
        private void SetMouseDownEvents()
        {
            foreach (ToolStripButton but in this.menuSettingButtons)
            {
                if (but.Tag is ColorPickerUICtl.ColorPickerListItemTypes)
                {
                    but.CheckedChanged += PickerTypeButton_CheckedChanged;
                }
            }
        }

        /// <summary>
        /// Handlers are stored in HelpButtonClickedDelegate and invoked by OnHelpButtonClicked.
        /// </summary>
        public event EventHandler<EventArgs> HelpButtonClicked
        {
            add

            {
                HelpButtonClickedDelegate += value;
            }     
            remove
            {
                HelpButtonClickedDelegate -= value;
            }
        }      

        /// <summary>
        /// Unlike the other On methods, this one passes the caller's sender through unchanged.
        /// </summary>
        void OnHelpButtonClicked(object? sender, EventArgs e)
        {
            if (HelpButtonClickedDelegate != null)
            {
                HelpButtonClickedDelegate(sender, e);
            }
        }

        /// <summary>
        /// Runs for every CheckedChanged, including unchecks. That is why check-clearing code turns
        /// raiseTypeChanged off first, so one selection change raises a single event.
        /// </summary>
        void PickerTypeButton_CheckedChanged(object? sender, EventArgs e)
        {
            if (!raiseTypeChanged)
            {
                return;
            }

            OnColorPickerTypeChanged(this, e);
        }

        /// <summary>
        /// Hides every button, then shows only the available ones, and then checks the first
        /// visible. The order of the ShowItem calls does not decide which button is checked,
        /// because only toolbar order does.
        /// </summary>
        public void SetUpPickerTypeCombo()
        {
            HideAllMenus();
            UncheckAll();
            ShowItem(ColorPickerUICtl.ColorPickerListItemTypes.BubbleBorder, "Point Border");
            ShowItem(ColorPickerUICtl.ColorPickerListItemTypes.BubbleFill, "Point Fill");
            ShowItem(ColorPickerUICtl.ColorPickerListItemTypes.PointBorder, "Point Border");
            ShowItem(ColorPickerUICtl.ColorPickerListItemTypes.PointFill, "Point Fill");
            ShowItem(ColorPickerUICtl.ColorPickerListItemTypes.LineAndTickmarks, "Line & Tickmarks");
            ShowItem(ColorPickerUICtl.ColorPickerListItemTypes.Center, "Center");
            ShowItem(ColorPickerUICtl.ColorPickerListItemTypes.Line, "Line");
            ShowItem(ColorPickerUICtl.ColorPickerListItemTypes.Fill, "Fill");
            ShowItem(ColorPickerUICtl.ColorPickerListItemTypes.Border, "Border");
            ShowItem(ColorPickerUICtl.ColorPickerListItemTypes.Font, "Font");
            // The check is made with events suppressed, so setting up the toolbar raises no type
            // change.
            CheckFirstVisibleItem();
        }
        /// <summary>
        /// The tags give each button its part type, and the toolbar loops test the tag to tell part
        /// buttons from the untagged close button. The array order here is the order
        /// SetAvailableListItems scans for matches.
        /// </summary>
        void SetColorPickersAsMenu()
        {
            this.fontButton.Tag = ColorPickerUICtl.ColorPickerListItemTypes.Font;
            this.fillButton.Tag = ColorPickerUICtl.ColorPickerListItemTypes.Fill;
            this.lineButton.Tag = ColorPickerUICtl.ColorPickerListItemTypes.Line;
            this.borderButton.Tag = ColorPickerUICtl.ColorPickerListItemTypes.Border;
            this.centerButton.Tag = ColorPickerUICtl.ColorPickerListItemTypes.Center;
            this.lineAndTickmarksButton.Tag = ColorPickerUICtl.ColorPickerListItemTypes.LineAndTickmarks;
            this.pointFillButton.Tag = ColorPickerUICtl.ColorPickerListItemTypes.PointFill;
            this.pointBorderButton.Tag = ColorPickerUICtl.ColorPickerListItemTypes.PointBorder;
            this.bubbleFillButton.Tag = ColorPickerUICtl.ColorPickerListItemTypes.BubbleFill;
            this.bubbleBorderButton.Tag = ColorPickerUICtl.ColorPickerListItemTypes.BubbleBorder;
            this.menuSettingButtons = new[] { fontButton, fillButton, lineButton, borderButton, centerButton, lineAndTickmarksButton, pointFillButton, pointBorderButton, bubbleFillButton, bubbleBorderButton };
        }

        /// <summary>
        /// Forwards each palette change to SetColor, which skips the palette write because the
        /// palette already holds the color.
        /// </summary>
        void CurrentColorPalette_ColorChanged(Object? sender, ColorPickerEventArgs e)
        {
            SetColor(e.ColorIndex, e.Color);
        }

        /// <summary>
        /// Convenience overloads that build a Point from the two coordinates.
        /// </summary>
        public void Show(Control parent, int left, int top)
        {
            Show(parent, new Point(left, top));
        }

        public void Show(int left, int top)
        {
            Show(new Point(left, top));
        }
        /// <summary>
        /// Creates a new ContextMenuForm on each call. Its height is CalculateSelfHeight plus 5
        /// pixels, and the toolbar width plus GetPPI(3) is passed to ContextMenuForm.Show. Unlike
        /// the overload that takes a parent, this one does not reposition or repaint the picker
        /// list.
        /// </summary>
        public void Show(Point startLocation)
        {
            menuForm = new ContextMenuForm();
            menuForm.SetContainingControl(this);
            menuForm.Height = (this.CalculateSelfHeight()) + 5;
            menuForm.Show(this, startLocation, toolStrip1.Width + this.GetPPI(3));
        }

        /// <summary>
        /// Records the parent and uses a 1-pixel height margin instead of 5. It also reruns the
        /// list's positioning and repaint after CalculateSelfHeight has just reset the list height.
        /// </summary>
        public void Show(Control parent, Point startLocation)
        {
            parentControl = parent;
            menuForm = new ContextMenuForm();
            menuForm.SetContainingControl(this);
            menuForm.Height = (this.CalculateSelfHeight()) + 1;
            colorPickerList.AdjustColorPickerPositions();
            colorPickerList.Refresh();
            menuForm.Show(parent, startLocation, toolStrip1.Width + this.GetPPI(3));
        }

        /// <summary>
        /// Hides, rather than closes, the form that hosts this control. Nothing happens when the
        /// control is on no form.
        /// </summary>
        public void CloseFrm()
        {
            Form? frm = this.FindForm();
            if (frm != null)
            {
                    frm.Hide();
            }
        }

        /// <summary>
        /// Configures ColorPickers[0] as the title row with one row. The row has one column
        /// GetPPI(195) wide, or, when buttonText2 is set, two columns of GetPPI(190)/2 each, all
        /// GetPPI(22) high. Example: at 96 DPI the two columns are 95 pixels each; at 144 DPI
        /// GetPPI(190) is 285, giving 142 each. The swatches get a transparent color with indices
        /// -1 and -2 and the button texts as names.
        /// </summary>
        void SetupCategoryTitle()
        {
            if(this.colorPickerList.ColorPickers.Count > 0)
            {
                // The first call always runs. Later calls skip the rebuild when both texts already
                // match the texts the picker holds.
                if (!this.initialized || this.defaultButtonText != this.colorPickerList.ColorPickers[0].ButtonText || this.buttonText2 != this.colorPickerList.ColorPickers[0].ButtonText2)
                {
                    ColorPicker cp = colorPickerList.ColorPickers[0];
                    cp.AutoHeight = true;
                    cp.AutoWidth = true;
                    cp.Label.Font = titleFont;
                    cp.Label2.Font = titleFont;
                    cp.Label.ForeColor = Color.DimGray;
                    cp.Label2.ForeColor = Color.DimGray;
                    cp.ColorControlSpaceBetweenColumns = 4;
                    cp.ColorControlSpaceBetweenRows = 4;
                    cp.Rows = 1;
                    if(this.buttonText2 != "")
                    {
                        cp.Columns = 2;
                        cp.ColorControlSize = new System.Drawing.Size(GetPPI(190) / 2, GetPPI(22));
                    } 
                    else
                    {
                        cp.Columns = 1;
                        cp.ColorControlSize = new System.Drawing.Size(GetPPI(195), GetPPI(22));
                    }
                    cp.ColorControlsPadding = new Padding(GetPPI(5), GetPPI(6), GetPPI(0), GetPPI(0));
                    // Alpha 0 makes the swatch color itself fully transparent.
                    Color transparent = Color.FromArgb(0, 255, 255, 255);
                    this.colorPickerList.ColorPickers[0].SetColor(0, 0, transparent, -1, this.defaultButtonText);
                    this.colorPickerList.ColorPickers[0].ButtonText = this.defaultButtonText;
                    this.colorPickerList.ColorPickers[0].ButtonTextFont = this.titleFont;
                    if (this.buttonText2 != "")
                    {
                         this.colorPickerList.ColorPickers[0].SetColor(0, 1, transparent, -2, this.buttonText2);
                         this.colorPickerList.ColorPickers[0].ButtonText2 = this.buttonText2;
                         this.colorPickerList.ColorPickers[0].ButtonTextFont = this.titleFont;
                         this.colorPickerList.ColorPickers[0].ButtonText2Color = Color.DimGray;
                    }
                    colorPickerList.ColorPickers[0].Refresh();
                    colorPickerList.ColorPickers[0].Refresh();
                    this.colorPickerList.ColorPickers[0].AdjustSize();
                    this.initialized = true;
                }
            }
        }
        
        /// <summary>
        /// Shared setup for the title picker's one-by-one layout, matching the one-column branch of
        /// SetupCategoryTitle.
        /// </summary>
        void SetupDefaultColorPicker(ref ColorPicker cp)
        {
            cp.AutoHeight = true;
            cp.AutoWidth = true;
            cp.Label.Font = titleFont;
            cp.Label2.Font = titleFont;
            cp.Label.ForeColor = Color.DimGray;
            cp.Label2.ForeColor = Color.DimGray;
            cp.ColorControlSpaceBetweenColumns = 4;
            cp.ColorControlSpaceBetweenRows = 4;
            cp.Columns = 1;
            cp.Rows = 1;
            cp.ColorControlSize = new System.Drawing.Size(GetPPI(195), GetPPI(22));
            cp.ColorControlsPadding = new Padding(GetPPI(5), GetPPI(6), GetPPI(0), GetPPI(0));
        }

        /// <summary>
        /// Measures DpiX once through a temporary Graphics and caches the value. The first value
        /// measured is reused for the rest of the control's lifetime.
        /// </summary>
        int GetResolution()
        {
            if (this.curResolution == 0)
            {
                using (Graphics graphics = this.CreateGraphics())
                {
                    this.curResolution = (int)graphics.DpiX;
                }
            }
            return this.curResolution;
        }

        /// <summary>
        /// Scales a 96-DPI design value to the current DPI, rounding to the nearest whole pixel.
        /// Example: at 120 DPI, GetPPI(7) = round(8.75) = 9. At 144 DPI, GetPPI(195) = 292.5, which
        /// Math.Round's default round-half-to-even turns into 292. Negative values such as -82
        /// scale the same way.
        /// </summary>
        int GetPPI(int num)
        {
            return (int)Math.Round(((double)num) * GetResolution() / 96.0);
        }

        /// <summary>
        /// Sets Text only when showText is true. The control moves only when both coordinates are
        /// non-negative, so passing -1 for either keeps the current location.
        /// </summary>
        void InitColorPickerUICtl(bool showText, string origText, int startX, int startY)
        {
            origPosX = -1;
            origPosY = -1;
            origPosX = startX;
            origPosY = startY;
            isTitle = showText;
            origTitle = origText;
            if (isTitle)
            {
                this.Text = origTitle;
            }
            if (origPosX >= 0 && origPosY >= 0)
            {
                this.Location = new Point(origPosX, origPosY);
            }
        }

        /// <summary>
        /// Also sets the picker list's height as a side effect. Example at 96 DPI with showText:
        /// the list is 212 + labelYAdjust 7 = 219 pixels. The result is 219 + 45 + topMenusPadding,
        /// which gives 291 when topMenusPadding is 27 (2 plus a 25-pixel toolbar).
        /// </summary>
        int CalculateSelfHeight()
        {
            if(showText)
            {
                this.colorPickerList.Height = (GetPPI(214 - 2) + labelYAdjust);
            }
            else
            {
                this.colorPickerList.Height = (GetPPI(214)); 
            }
            return this.colorPickerList.Height + (GetPPI(45)) + this.topMenusPadding;
        }

        /// <summary>
        /// Common setup for the swatch grids: GetPPI(18) square swatches and eight columns unless
        /// the caller changes them. The right padding is the measured width of the text "More
        /// Colors (custom)" in the control font, taken directly from the measurement rather than
        /// from GetPPI.
        /// </summary>
        void SetupBaseIconPicker(ref ColorPicker cp)
        {
            int width;
            using (Graphics graphics = this.CreateGraphics())
            {
                width = (int)(graphics.MeasureString("More Colors (custom)", this.Font).Width);
            }
            cp.AutoHeight = true;
            cp.AutoWidth = true;
            cp.Label.Font = titleFont;
            cp.Label2.Font = titleFont;
            cp.Label.ForeColor = Color.DimGray;
            cp.Label2.ForeColor = Color.DimGray;
            cp.ColorControlSize = new System.Drawing.Size(GetPPI(18), GetPPI(18));
            cp.ColorControlSpaceBetweenColumns = GetPPI(3);
            cp.ColorControlSpaceBetweenRows = GetPPI(2);
            cp.ColorControlsPadding = new Padding(GetPPI(5), GetPPI(2), width, GetPPI(3));
            cp.Columns = 8;
        }

        /// <summary>
        /// Sets columns columnIndex through 7 of every row to Color.Empty. Example: columnIndex 6
        /// clears columns 6 and 7; a columnIndex of 8 or more leaves the picker unchanged.
        /// </summary>
        void HideExtraSelectionBorders(ref ColorPicker colorPicker, int columnIndex)
        {
            if (columnIndex > 8)
            {
                return;
            }
            for (int j = columnIndex; j < 8; j++)
            {
                int numRows = colorPicker.Rows;
                Color emptyColor = System.Drawing.Color.Empty;
                for (int i = 0; i < numRows; i++)
                {
                    colorPicker.SetColor(i, j, emptyColor);
                }
            }
        }

        /// <summary>
        /// Handles right clicks only, and the sender must be a SelectableColor. The menu appears
        /// only for the first four swatches in row 0 of ColorPickers[1], the picker MainUILoad adds
        /// second, whose columns hold the entries named Accent1 to Accent4. Both menu actions act
        /// on SelectedColorIndex.
        /// </summary>
        void IconPicker_ColorMouseClick(object? sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right) // Set custom color
            {
                SelectableColor selectableColor = (ColorPickers.SelectableColor)sender;
                ColorPicker colorPicker = colorPickerList.ColorPickers[1];
                for (int i = 0; i < 4; i++)
                {
                    if (sender.Equals(colorPicker.ColorControls[0][i]))
                    {
                        // A new ContextMenu is built on each qualifying right click.
                        ContextMenu menu = new ContextMenu();
                        MenuItem mnuItemSetCustomColor = new MenuItem("Custom Color...");
                        mnuItemSetCustomColor.Click += SetCustomColor;
                        MenuItem mnuSetToStandard = new MenuItem("Use \"Standard Color\"");
                        mnuSetToStandard.Click += SetToStandardColor;
                        menu.MenuItems.Add(mnuItemSetCustomColor);
                        menu.MenuItems.Add(mnuSetToStandard);
                        menu.Show(selectableColor, e.Location);
                    }
                }
            }
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {

            }
            base.WndProc(ref m);
        }


        /// <summary>
        /// Click handler for the menu item that restores the standard color.
        /// </summary>
        void SetToStandardColor(Object? sender, EventArgs e)
        {
            Standard_Click();
        }

        /// <summary>
        /// Resets the palette entry at the selected index to its default, then reports the
        /// resulting color in a ColorModified event marked as selected. An exception thrown
        /// anywhere in the block, including from ColorModified handlers, is caught and dropped.
        /// </summary>
        void Standard_Click()
        {
            try
            {
                this.colorPalette.ResetUserDefaultColor(SelectedColorIndex);
                ColorPickerEventArgs e = new ColorPickerEventArgs();
                e.Color = SelectedColor;
                e.Selected = true;
                e.ColorIndex = SelectedColorIndex;
                this.OnColorModified(this, e);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Click handler for the "Custom Color..." menu item.
        /// </summary>
        void SetCustomColor(Object? sender, EventArgs e)
        {
            Custom_Click();
        }

        /// <summary>
        /// Opens the standard color dialog, owned by this control; only OK applies the chosen
        /// color. SetColor updates the palette and the swatches first, so the event arguments read
        /// the new color back through SelectedColor.
        /// </summary>
        void Custom_Click()
        {
            // The using statement covers the whole if statement, so the dialog is disposed after
            // the event is raised.
            using (ColorDialog colorDialog = new ColorDialog())
            if (colorDialog.ShowDialog(this) == DialogResult.OK)
            {
                SetColor(SelectedColorIndex, colorDialog.Color);
                ColorPickerEventArgs e = new ColorPickerEventArgs();
                e.Color = SelectedColor;
                e.Selected = true;
                e.ColorIndex = SelectedColorIndex;
                this.OnColorModified(this, e);
            }
        }

        /// <summary>
        /// Only left clicks become ColorClick; right clicks go to IconPicker_ColorMouseClick.
        /// </summary>
        void IconPicker_ColorClick(object? sender, ColorPickerEventArgs e)
        {
            if (e.Button == MouseButtons.Left) // Selection.
            {
                OnColorClick(this, e);
            }
        }

        /// <summary>
        /// Builds a placeholder title picker with one transparent, unnamed swatch.
        /// SetupCategoryTitle later fills it from the current button texts.
        /// </summary>
        ColorPicker CreateCategoryColorPicker()
        {
            ColorPicker cp = new ColorPicker();
            SetupDefaultColorPicker(ref cp);
            cp.Label.Text = "";
            cp.ButtonText = this.defaultButtonText;
            Color transparent = Color.FromArgb(0, 255, 255, 255);
            cp.SetColor(0, 0, transparent, -1, "");
            cp.AdjustSize();
            return cp;
        }

        /// <summary>
        /// Builds one row of eight columns: four palette accents, two empty slots at columns 4 and
        /// 5, then background and foreground. Each swatch records its palette index together with
        /// its current color and name.
        /// </summary>
        ColorPicker CreateColorChooserColorPicker()
        {
            Color c;
            ColorPicker cp = new ColorPicker();
            SetupBaseIconPicker(ref cp);
            int paddingTopExtraRaw = 0;
            int paddingTopExtra = 0;
            // At 120 DPI or more, the top and bottom padding each get 6 extra pixels, unscaled,
            // but only when showText is set.
            if (this.GetResolution() >= 120)
            {
                paddingTopExtraRaw = 6;
                paddingTopExtra = 6;
            }
            if (showText)
            {
                // Example at 96 DPI: the base top padding GetPPI(2) = 2 becomes 0, and the bottom
                // padding GetPPI(3) = 3 becomes 3 + labelYAdjust 7 = 10.
                cp.ColorControlsPadding = new Padding(cp.ColorControlsPadding.Left, cp.ColorControlsPadding.Top - 2 + paddingTopExtra, cp.ColorControlsPadding.Right, cp.ColorControlsPadding.Bottom + labelYAdjust + paddingTopExtraRaw);
            }
            cp.Rows = 1;
            cp.Label2.Text = "Bubble Series";
            cp.LabelPaddingLeft2 = GetPPI(uiPadding);
            cp.Label2Row = 0;
            cp.Label.Text = "Standard";
            cp.LabelPaddingLeft = GetPPI(-82);
            c = colorPalette.GetColorAtIndex(47);
            cp.SetColor(0, 0, c, 47, "Accent1");

            c = colorPalette.GetColorAtIndex(13);
            cp.SetColor(0, 1, c, 13, "Accent2");

            c = colorPalette.GetColorAtIndex(54);
            cp.SetColor(0, 2, c, 54, "Accent3");

            c = colorPalette.GetColorAtIndex(39);
            cp.SetColor(0, 3, c, 39, "Accent4");

            // These two slots get Color.Empty and no palette index.
            cp.SetColor(0, 4, System.Drawing.Color.Empty, "");
            cp.SetColor(0, 5, System.Drawing.Color.Empty, "");

            c = colorPalette.GetColorAtIndex(56);
            cp.SetColor(0, 6, c, 56, "Background");

            c = colorPalette.GetColorAtIndex(55);
            cp.SetColor(0, 7, c, 55, "Foreground");

            cp.AdjustSize(); return cp;
        }

        /// <summary>
        /// Builds six palette colors in one row. Columns drops from the base setup's 8 to 6, so the
        /// grid has no trailing empty slots.
        /// </summary>
        ColorPicker CreateStandardColorPicker()
        {
            Color c;
            ColorPicker cp = new ColorPicker();
            SetupBaseIconPicker(ref cp);
            cp.Rows = 1;
            cp.Columns = 6;
            cp.Label.Text = "Standard";
            cp.LabelPaddingLeft = GetPPI(uiPadding);

            c = colorPalette.GetColorAtIndex(16);
            cp.SetColor(0, 0, c, 16, "Dark Red");

            c = colorPalette.GetColorAtIndex(48);
            cp.SetColor(0, 1, c, 48, "Red");

            c = colorPalette.GetColorAtIndex(15);
            cp.SetColor(0, 2, c, 15, "Orange");

            c = colorPalette.GetColorAtIndex(2);
            cp.SetColor(0, 3, c, 2, "Yellow");

            c = colorPalette.GetColorAtIndex(49);
            cp.SetColor(0, 4, c, 49, "Light Green");

            c = colorPalette.GetColorAtIndex(11);
            cp.SetColor(0, 5, c, 11, "Green");
            cp.AdjustSize(); return cp;
        }

        /// <summary>
        /// Builds five colors in one row. With showText its top padding is zeroed, and its label's
        /// left padding is GetPPI(2 + 2 + 2), which is 6 at 96 DPI.
        /// </summary>
        ColorPicker CreateMoreColorPicker()
        {
            Color c;
            ColorPicker cp = new ColorPicker();
            SetupBaseIconPicker(ref cp);
            if (showText)
            {
                cp.ColorControlsPadding = new Padding(cp.ColorControlsPadding.Left, 0, cp.ColorControlsPadding.Right, cp.ColorControlsPadding.Bottom);
            }
            cp.Rows = 1;
            cp.Columns = 5;
            cp.Label.Text = "More Colors (custom)";
            cp.Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            cp.LabelPaddingLeft = GetPPI(uiPadding + uiPaddingLeft + 2);

            c = colorPalette.GetColorAtIndex(9);
            cp.SetColor(0, 0, c, 9, "Light Blue");

            c = colorPalette.GetColorAtIndex(3);
            cp.SetColor(0, 1, c, 3, "Light Orange");

            c = colorPalette.GetColorAtIndex(38);
            cp.SetColor(0, 2, c, 38, "Lavender");

            c = colorPalette.GetColorAtIndex(7);
            cp.SetColor(0, 3, c, 7, "Pink");

            c = colorPalette.GetColorAtIndex(1);
            cp.SetColor(0, 4, c, 1, "Gray");

            cp.AdjustSize(); return cp;
        }

        /// <summary>
        /// Builds a five-by-five grid filled row by row from the palette, with the second label
        /// starting at row 3. The first label's top padding is half the swatch height: 18 / 2 = 9
        /// at 96 DPI. Indices 49 and 11 also appear in the standard picker, so one palette entry
        /// can be shown by more than one swatch.
        /// </summary>
        ColorPicker CreateTrendDefaultColorPicker()
        {
            Color c;
            ColorPicker cp = new ColorPicker();
            SetupBaseIconPicker(ref cp);
            cp.Rows = 5;
            cp.Columns = 5;
            cp.Label.Text = "Accents/FG/BG";
            cp.LabelPaddingTop = cp.ColorControlSize.Height / 2;
            cp.LabelPaddingLeft = GetPPI(uiPadding + uiPaddingLeft) + 2;
            cp.Label2Row = 3;
            cp.Label2.Text = "Lightness Variations";
            cp.LabelPaddingLeft2 = GetPPI(uiPadding + uiPaddingLeft) + 2;

            c = colorPalette.GetColorAtIndex(46);
            cp.SetColor(0, 0, c, 46, "Accent1 + 40% White");

            c = colorPalette.GetColorAtIndex(45);
            cp.SetColor(0, 1, c, 45, "Accent2 + 60% White");

            c = colorPalette.GetColorAtIndex(40);
            cp.SetColor(0, 2, c, 40, "Accent3 + 80% White");

            c = colorPalette.GetColorAtIndex(44);
            cp.SetColor(0, 3, c, 44, "Accent4 + 40% White");

            c = colorPalette.GetColorAtIndex(53);
            cp.SetColor(0, 4, c, 53, "25% Lighter");

            c = colorPalette.GetColorAtIndex(12);
            cp.SetColor(1, 0, c, 12, "Blue");

            c = colorPalette.GetColorAtIndex(43);
            cp.SetColor(1, 1, c, 43, "Accent1 + 60% White");

            c = colorPalette.GetColorAtIndex(36);
            cp.SetColor(1, 2, c, 36, "Accent1 + 80% White");

            c = colorPalette.GetColorAtIndex(6);
            cp.SetColor(1, 3, c, 6, "Accent5");

            c = colorPalette.GetColorAtIndex(52);
            cp.SetColor(1, 4, c, 52, "80% Lighter");

            c = colorPalette.GetColorAtIndex(10);
            cp.SetColor(2, 0, c, 10, "Purple");

            c = colorPalette.GetColorAtIndex(50);
            cp.SetColor(2, 1, c, 50, "BG1 + 50% Darkness");

            c = colorPalette.GetColorAtIndex(35);
            cp.SetColor(2, 2, c, 35, "Accent2 + 80% White");

            c = colorPalette.GetColorAtIndex(4);
            cp.SetColor(2, 3, c, 4, "BG2");

            c = colorPalette.GetColorAtIndex(51);
            cp.SetColor(2, 4, c, 51, "BG2 + 60% Darkness");

            c = colorPalette.GetColorAtIndex(14);
            cp.SetColor(3, 0, c, 14, "Dark Blue");

            c = colorPalette.GetColorAtIndex(42);
            cp.SetColor(3, 1, c, 42, "Accent2 + 40% Darkness");

            c = colorPalette.GetColorAtIndex(34);
            cp.SetColor(3, 2, c, 34, "Accent3 + 80% White");

            c = colorPalette.GetColorAtIndex(8);
            cp.SetColor(3, 3, c, 8, "FG");

            c = colorPalette.GetColorAtIndex(49);
            cp.SetColor(3, 4, c, 49, "Light Green");

            c = colorPalette.GetColorAtIndex(5);
            cp.SetColor(4, 0, c, 5, "Accent6");

            c = colorPalette.GetColorAtIndex(41);
            cp.SetColor(4, 1, c, 41, "Accent1 + 40% Darkness");

    c = colorPalette.GetColorAtIndex(37);
            cp.SetColor(4, 2, c, 37, "Accent1 + 60% Darkness");

            c = colorPalette.GetColorAtIndex(33);
            cp.SetColor(4, 3, c, 33, "Accent5 + 40% Darkness");

            c = colorPalette.GetColorAtIndex(11);
            cp.SetColor(4, 4, c, 11, "Green");

            cp.AdjustSize(); return cp;
        }

        /// <summary>
        /// Builds two rows of eight: palette indices 17 to 24 fill row 0 and 25 to 32 fill row 1,
        /// in index order. Several swatches share a display name, so a name alone does not identify
        /// a swatch.
        /// </summary>
        ColorPicker CreateTwoRowDefaultColorPicker()
        {
            Color c;
            ColorPicker cp = new ColorPicker();
            SetupBaseIconPicker(ref cp);
            cp.Rows = 2;
            cp.Label.Text = "FG/BG";
            cp.LabelPaddingLeft = GetPPI(uiPadding);

            int i = 17;
            c = colorPalette.GetColorAtIndex(i);
            cp.SetColor(0, 0, c, i, "BG1");

            i = 18;
            c = colorPalette.GetColorAtIndex(i);
            cp.SetColor(0, 1, c, i, "Dark Gray");

            i = 19;
            c = colorPalette.GetColorAtIndex(i);
            cp.SetColor(0, 2, c, i, "Black");

            i = 20;
            c = colorPalette.GetColorAtIndex(i);
            cp.SetColor(0, 3, c, i, "Review Reviseddark");

            i = 21;
            c = colorPalette.GetColorAtIndex(i);
            cp.SetColor(0, 4, c, i, "Review Revisedlight");

            i = 22;
            c = colorPalette.GetColorAtIndex(i);
            cp.SetColor(0, 5, c, i, "Review Revisedlight");

            i = 23;
            c = colorPalette.GetColorAtIndex(i);
            cp.SetColor(0, 6, c, i, "Review Revisedlight");
            i = 24;
            c = colorPalette.GetColorAtIndex(i);
            cp.SetColor(0, 7, c, i, "Review Revisedlight");

            i = 25;
            c = colorPalette.GetColorAtIndex(i);
            cp.SetColor(1, 0, c, i, "BG2");

            i = 26;
            c = colorPalette.GetColorAtIndex(i);
            cp.SetColor(1, 1, c, i, "Light Gray");

            i = 27;
            c = colorPalette.GetColorAtIndex(i);
            cp.SetColor(1, 2, c, i, "White");

            i = 28;
            c = colorPalette.GetColorAtIndex(i);
            cp.SetColor(1, 3, c, i, "Review Deletelight");

            i = 29;
            c = colorPalette.GetColorAtIndex(i);
            cp.SetColor(1, 4, c, i, "Review Conflict1dark");

            i = 30;
            c = colorPalette.GetColorAtIndex(i);
            cp.SetColor(1, 5, c, i, "Review Conflict1dark");

            i = 31;
            c = colorPalette.GetColorAtIndex(i);
            cp.SetColor(1, 6, c, i, "Review Conflict1dark");
            i = 32;
            c = colorPalette.GetColorAtIndex(i);
            cp.SetColor(1, 7, c, i, "Review Conflict1dark");
            cp.Label2Row = 1;
            cp.Label2.Text = "More UI Colors";
            cp.LabelPaddingLeft2 = GetPPI(uiPadding);
            cp.AdjustSize(); return cp;
        }

        /// <summary>
        /// Creates the line and its caption inside colorPickerList once. Each call then resizes the
        /// caption to its measured text, plus 5 pixels of width, and places the 1-pixel line
        /// textGap + 1 pixels above the picker. The line runs from the swatches' left edge to
        /// LastColorControlX, and the caption is centred on it with its bottom at the picker's top.
        /// </summary>
        public void SetDistinctLine(ColorPicker picker)
        {
            int textGap = 4;
            if (distinctLine == null)
            {
                distinctLine = new Line();
                distinctLine.Color = System.Drawing.Color.LightGray;
                distinctLine.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                colorPickerList.Controls.Add(distinctLine);
                this.distinctText = new Label();
                this.distinctText.Text = "Remove Shape Fill, Outline & Text Background";
                this.distinctText.AutoSize = true;
                this.distinctText.Refresh();
                this.distinctText.ForeColor = System.Drawing.Color.DimGray;
                this.distinctText.Font = this.titleFont;
                colorPickerList.Controls.Add(this.distinctText);
            }
            // AutoSize is turned off so that the measured size set below is kept.
            this.distinctText.AutoSize = false;
            using (Graphics graphics = this.distinctText.CreateGraphics())
            {
                this.distinctText.Height = ((int)graphics.MeasureString(this.distinctText.Text, this.distinctText.Font).Height);
                this.distinctText.Width = ((int)graphics.MeasureString(this.distinctText.Text, this.distinctText.Font).Width) + 5;
            }
            int left = picker.Left + picker.Padding.Left + picker.ColorControlsPadding.Left + 1;
            distinctLine.Location = new System.Drawing.Point(left, picker.Top - textGap - 1);
            distinctLine.Size = new System.Drawing.Size((picker.LastColorControlX - distinctLine.Left), 1);
            distinctLine.Visible = true;
            distinctLine.BringToFront();
            this.distinctText.Location = new System.Drawing.Point(left + ((picker.LastColorControlX - distinctLine.Left) / 2) - this.distinctText.Width / 2, picker.Top - this.distinctText.Height);
            this.distinctText.BringToFront();
        }

        /// <summary>
        /// Unlike the other lines, this vertical line and its VerticalLabel caption are added to
        /// this control rather than to the list, so their coordinates add colorPickerList's Top and
        /// Left. The caption is centred vertically on the line and sits to its left.
        /// </summary>
        public void SetOrderedLine(ColorPicker picker)
        {
            if (orderedLine == null)
            {
                orderedLine = new Line();
                orderedLine.Color = System.Drawing.Color.LightGray;
                orderedLine.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                this.Controls.Add(orderedLine);
                this.orderedText = new VerticalLabel();
                this.orderedText.Text = "Lightness Order";
                this.orderedText.AutoSize = true;
                this.orderedText.ForeColor = System.Drawing.Color.DimGray;
                this.orderedText.Font = this.titleFont;
                this.Controls.Add(this.orderedText);
            }
            int top = this.colorPickerList.Top + picker.Top + picker.FirstColorControlY + 1;
            int left = this.colorPickerList.Left + GetPPI(uiPadding);
            int height = picker.LastColorControlY - 3;
            // At 120 DPI or more, the line moves down 1 pixel and grows 14 pixels taller, both
            // unscaled.
            if (this.GetResolution() >= 120)
            {
                top++;
                height += 14;
            }
            orderedLine.Location = new System.Drawing.Point(left - 1, top);
            orderedLine.Size = new System.Drawing.Size(1, height);
            orderedLine.Visible = true;
            orderedLine.BringToFront();
            this.orderedText.Location = new System.Drawing.Point(left - this.orderedText.Width + GetPPI(uiPadding), top + (height / 2) - this.orderedText.Height / 2);
            this.orderedText.Visible = true;
            this.orderedText.BringToFront();
        }

        /// <summary>
        /// Places a vertical line GetPPI(4) to the right of the last swatch column, starting below
        /// the second swatch row and ending at picker.Top + LastColorControlY. Example at 96 DPI
        /// with picker.Top 0, top padding 2, 18-pixel swatches and a 2-pixel row gap: top = 0 + 2 +
        /// 36 + 4 + 1 = 43.
        /// </summary>
        public void SetTextBackgroundLine(ColorPicker picker)
        {
            int picWidthGap = GetPPI(4);
            if (textBackgroundLine == null)
            {
                textBackgroundLine = new Line();
                textBackgroundLine.Color = System.Drawing.Color.LightGray;
                textBackgroundLine.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                this.colorPickerList.Controls.Add(textBackgroundLine);
            }
            int top = (picker.Top + picker.ColorControlsPadding.Top + (2 * picker.ColorControlSize.Height) + (2 * picker.ColorControlSpaceBetweenRows)) + GetPPI(1);
            int height = picker.Top + picker.LastColorControlY;
            if (this.GetResolution() >= 120)
            {
                top += 6;
                height += 14;
            }
            textBackgroundLine.Location = new System.Drawing.Point((picker.LastColorControlX + picWidthGap), top);
            textBackgroundLine.Size = new System.Drawing.Size(1, height - top);
            textBackgroundLine.Visible = true;
            textBackgroundLine.BringToFront();
        }

        /// <summary>
        /// Uses the same x position as the text-background line, starts at the first row, and spans
        /// two swatch heights plus 1. With 18-pixel swatches that is 37 pixels, plus 6 more at 120
        /// DPI or above.
        /// </summary>
        public void SetMediumFillsLine(ColorPicker picker)
        {
            int picWidthGap = GetPPI(4);
            if (middleBackgroundLine == null)
            {
                middleBackgroundLine = new Line();
                middleBackgroundLine.Color = System.Drawing.Color.LightGray;
                middleBackgroundLine.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                colorPickerList.Controls.Add(middleBackgroundLine);
            }
            int top = (picker.Top + picker.ColorControlSpaceBetweenRows + picker.ColorControlsPadding.Top) - 1;
            int extraHeight = 0;
            if (this.GetResolution() >= 120)
            {
                extraHeight += 6;
            }
            middleBackgroundLine.Location = new System.Drawing.Point((picker.LastColorControlX + picWidthGap), top);
            middleBackgroundLine.Size = new System.Drawing.Size(1, (picker.ColorControlSize.Height * 2) + 1 + extraHeight);
            middleBackgroundLine.Visible = true;
            middleBackgroundLine.BringToFront();
        }

        /// <summary>
        /// Spans one swatch height minus 1, which is 17 pixels at 96 DPI, plus 2 more at 120 DPI or
        /// above. MainUILoad calls it with the more-colors picker.
        /// </summary>
        public void SetDarkFillsLine(ColorPicker picker)
        {
            int picWidthGap = GetPPI(4);
            if (backgroundLine == null)
            {
                backgroundLine = new Line();
                backgroundLine.Color = System.Drawing.Color.LightGray;
                backgroundLine.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                colorPickerList.Controls.Add(backgroundLine);
            }
            int top = (picker.Top + picker.ColorControlSpaceBetweenRows + picker.ColorControlsPadding.Top) - 1;
            int extraHeight = 0;
            if (this.GetResolution() >= 120)
            {
                extraHeight += 2;
            }
            backgroundLine.Location = new System.Drawing.Point((picker.LastColorControlX + picWidthGap), top);
            backgroundLine.Size = new System.Drawing.Size(1, picker.ColorControlSize.Height - 1 + extraHeight);
            backgroundLine.Visible = true;
            backgroundLine.BringToFront();
        }

        /// <summary>
        /// Builds the whole picker UI and should run after the available part types and button
        /// texts are set. Width at 96 DPI is 200 + 10 + 3 + 8 = 221 with showLine, or 213 without.
        /// The list stays hidden while the six pickers are added, in a fixed order that
        /// IconPicker_ColorMouseClick relies on for index 1. It is shown only after the lines and
        /// final positioning are done.
        /// </summary>
        public void MainUILoad()
        {

            this.toolStrip1.AutoSize = false;
            if (showLine)
            {
                this.Width = GetPPI(200) + GetPPI(5) * 2 + GetPPI(3) + GetPPI(8);
            }
            else
            {
                this.Width = GetPPI(200) + GetPPI(5) * 2 + GetPPI(3);
            }
            // The toolbar is pinned 2 pixels in from the left and given the full control width.
            this.toolStrip1.Left = 2;
            this.toolStrip1.Width = this.Width;
            this.SuspendLayout();
            this.topMenusPadding = 2;
            // Default for people that use this as DLL's is none.
            this.toolStrip1.Visible = false;
            if (ListItemsAvailable != ColorPickerListItemTypes.None)
            {
                this.toolStrip1.Visible = true;
                SetUpPickerTypeCombo();
                // Need to calculate the heigt of the dropdown since it changes based on DPI
                this.topMenusPadding += this.toolStrip1.Height;
            }
            
            int nextLeft = uiPaddingLeftMinimum;
            int nextTop = this.topMenusPadding;
            if (this.colorPickerList == null)
            {
                this.colorPickerList = new ColorPickerList();
            }
            this.colorPickerList.Location = new System.Drawing.Point(nextLeft, nextTop);
            // The designer-made colorPickerFills stays in Controls but is collapsed to zero
            // height.
            this.colorPickerFills.Height = 0;
            this.colorPickerFills.Refresh();
            this.colorPickerList.Visible = false;
            ColorPicker categoryTitleColorPicker = CreateCategoryColorPicker();
            colorPickerList.AddColorPicker(categoryTitleColorPicker);
            // Applies the default button texts set before this load.
            SetupCategoryTitle();
            ColorPicker colorChooserColorPicker = CreateColorChooserColorPicker();
            colorPickerList.AddColorPicker(colorChooserColorPicker);
            ColorPicker moreColorPicker = CreateMoreColorPicker();
            colorPickerList.AddColorPicker(moreColorPicker);
            ColorPicker trendDefaultColorPicker = CreateTrendDefaultColorPicker();
            colorPickerList.AddColorPicker(trendDefaultColorPicker);
            ColorPicker standardColorPicker = CreateStandardColorPicker();
            colorPickerList.AddColorPicker(standardColorPicker);
            ColorPicker twoRowDefaultColorPicker = CreateTwoRowDefaultColorPicker();
            colorPickerList.AddColorPicker(twoRowDefaultColorPicker);
            colorPickerList.BackColor = System.Drawing.Color.FloralWhite;
            colorPickerList.BackColor = System.Drawing.Color.White;
            colorPickerList.HorizontalSeparatorColor = Color.Empty;
            // At 120 DPI or more the control gets GetPPI(18) extra height, for example
            // round-half-to-even of 22.5, which is 22, at 120 DPI.
            if (this.GetResolution() >= 120)
            {
                this.Height = this.CalculateSelfHeight() + this.GetPPI(18);
            }
            else
            {
                this.Height = this.CalculateSelfHeight();
            }
            this.BackColor = colorPickerList.BackColor;

           // SetOrderedLine reads colorPickerList.Left, so the list must move to GetPPI(10) before
           // that call.
           if (showLine)
            {
                this.colorPickerList.Left = GetPPI(10);
                SetOrderedLine(trendDefaultColorPicker);
            }
            this.ResumeLayout();

            if (showBorder)
            {
                SetDistinctLine(moreColorPicker);
            }
            // The three fill separator lines appear only when showText is set.
            if (showText)
            {
                SetTextBackgroundLine(trendDefaultColorPicker);
                SetMediumFillsLine(trendDefaultColorPicker);
                SetDarkFillsLine(moreColorPicker);
            }
            else
            {
                this.uiPaddingLeft = 0;
            }
            // Repositions the pickers once all of them and the lines are in place, just before the
            // list becomes visible.
            colorPickerList.AdjustColorPickerPositions();
            this.colorPickerList.Visible = true;
        }
 
        /// <summary>
        /// Besides the designer components, this removes the global mouse hook and detaches from
        /// the palette singleton. Without that, the singleton's event would keep a reference to
        /// this control through the handler.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                mouseHook.Uninstall();
                colorPalette.ColorChanged -= CurrentColorPalette_ColorChanged;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates the picker list, a fills picker, and a toolbar holding the ten
        /// part buttons plus the untagged close button. It also wires the list's click events to
        /// the two swatch handlers. Some part buttons start checked here, but the constructor's
        /// CheckFirstVisibleItem call runs UncheckAll, which clears all ten.
        /// </summary>
        void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorPickerUICtl));
            this.colorPickerList = new ColorPickers.ColorPickerList();
            this.colorPickerFills = new ColorPickers.ColorPicker();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.fontButton = new System.Windows.Forms.ToolStripButton();
            this.fillButton = new System.Windows.Forms.ToolStripButton();
            this.lineButton = new System.Windows.Forms.ToolStripButton();
            this.borderButton = new System.Windows.Forms.ToolStripButton();
            this.centerButton = new System.Windows.Forms.ToolStripButton();
            this.lineAndTickmarksButton = new System.Windows.Forms.ToolStripButton();
            this.pointFillButton = new System.Windows.Forms.ToolStripButton();
            this.pointBorderButton = new System.Windows.Forms.ToolStripButton();
            this.bubbleFillButton = new System.Windows.Forms.ToolStripButton();
            this.bubbleBorderButton = new System.Windows.Forms.ToolStripButton();
            this.closeButton = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // setPickers
            // 
            this.colorPickerList.HorizontalSeparatorColor = System.Drawing.Color.DarkGray;
            this.colorPickerList.Location = new System.Drawing.Point(22, 82);
            this.colorPickerList.Margin = new System.Windows.Forms.Padding(0);
            this.colorPickerList.Name = "setPickers";
            this.colorPickerList.Size = new System.Drawing.Size(120, 0);
            this.colorPickerList.SpaceBetweenPickers = 0;
            this.colorPickerList.TabIndex = 1;
            this.colorPickerList.ColorMouseClick += IconPicker_ColorMouseClick;
            this.colorPickerList.ColorClick += IconPicker_ColorClick;
            // 
            // colorPickerFills
            // 
            this.colorPickerFills.AutoHeight = false;
            this.colorPickerFills.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.colorPickerFills.AutoWidth = false;
            this.colorPickerFills.ButtonText = "";
            this.colorPickerFills.ButtonTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colorPickerFills.ColorControlSize = new System.Drawing.Size(15, 15);
            this.colorPickerFills.ColorControlSpaceBetweenColumns = 2;
            this.colorPickerFills.ColorControlSpaceBetweenRows = 2;
            this.colorPickerFills.ColorControlsPadding = new System.Windows.Forms.Padding(5, 5, 50, 5);
            this.colorPickerFills.Columns = 8;
            this.colorPickerFills.DrawStyle = default(ColorPickers.DrawStyle);
            this.colorPickerFills.InnerSelectionColor = System.Drawing.Color.White;
            this.colorPickerFills.Label2Row = 1;
            this.colorPickerFills.LabelPaddingLeft = 0;
            this.colorPickerFills.LabelPaddingLeft2 = 0;
            this.colorPickerFills.LabelPaddingTop = 0;
            this.colorPickerFills.LabelPaddingTop2 = 0;
            this.colorPickerFills.Location = new System.Drawing.Point(175, 71);
            this.colorPickerFills.Margin = new System.Windows.Forms.Padding(4);
            this.colorPickerFills.Name = "setPickerFills";
            this.colorPickerFills.Rows = 2;
            this.colorPickerFills.Size = new System.Drawing.Size(149, 43);
            this.colorPickerFills.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fontButton,
            this.fillButton,
            this.lineButton,
            this.borderButton,
            this.centerButton,
            this.lineAndTickmarksButton,
            this.pointFillButton,
            this.pointBorderButton,
            this.bubbleFillButton,
            this.bubbleBorderButton,
            this.closeButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(731, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // fontButton
            // 
            this.fontButton.ForeColor = System.Drawing.Color.DimGray;
            this.fontButton.Image = ((System.Drawing.Image)(resources.GetObject("fontButton.Image")));
            this.fontButton.ImageTransparentColor = System.Drawing.Color.White;
            this.fontButton.Name = "fontButton";
            this.fontButton.Size = new System.Drawing.Size(49, 22);
            this.fontButton.Text = "Font";
            // 
            // fillButton
            // 
            this.fillButton.ForeColor = System.Drawing.Color.DimGray;
            this.fillButton.Image = ((System.Drawing.Image)(resources.GetObject("fillButton.Image")));
            this.fillButton.ImageTransparentColor = System.Drawing.Color.White;
            this.fillButton.Name = "fillButton";
            this.fillButton.Size = new System.Drawing.Size(39, 22);
            this.fillButton.Text = "Fill";
            this.fillButton.Visible = false;
            // 
            // lineButton
            // 
            this.lineButton.ForeColor = System.Drawing.Color.DimGray;
            this.lineButton.Image = ((System.Drawing.Image)(resources.GetObject("lineButton.Image")));
            this.lineButton.ImageTransparentColor = System.Drawing.Color.White;
            this.lineButton.Name = "lineButton";
            this.lineButton.Size = new System.Drawing.Size(46, 22);
            this.lineButton.Text = "Line";
            this.lineButton.Visible = false;
            // 
            // borderButton
            // 
            this.borderButton.ForeColor = System.Drawing.Color.DimGray;
            this.borderButton.Image = ((System.Drawing.Image)(resources.GetObject("borderButton.Image")));
            this.borderButton.ImageTransparentColor = System.Drawing.Color.White;
            this.borderButton.Name = "borderButton";
            this.borderButton.Size = new System.Drawing.Size(59, 22);
            this.borderButton.Text = "Border";
            this.borderButton.Visible = false;
            // 
            // centerButton
            // 
            this.centerButton.ForeColor = System.Drawing.Color.DimGray;
            this.centerButton.Image = global::ChartTamer.Properties.Resources.help16;
            this.centerButton.ImageTransparentColor = System.Drawing.Color.White;
            this.centerButton.Name = "centerButton";
            this.centerButton.Size = new System.Drawing.Size(60, 22);
            this.centerButton.Text = "Center";
            this.centerButton.Visible = false;
            // 
            // lineAndTickmarksButton
            // 
            this.lineAndTickmarksButton.Checked = true;
            this.lineAndTickmarksButton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.lineAndTickmarksButton.ForeColor = System.Drawing.Color.DimGray;
            this.lineAndTickmarksButton.Image = ((System.Drawing.Image)(resources.GetObject("lineAndTickmarksButton.Image")));
            this.lineAndTickmarksButton.ImageTransparentColor = System.Drawing.Color.White;
            this.lineAndTickmarksButton.Name = "lineAndTickmarksButton";
            this.lineAndTickmarksButton.Size = new System.Drawing.Size(117, 22);
            this.lineAndTickmarksButton.Text = "Line && Tickmarks";
            this.lineAndTickmarksButton.Visible = false;
            // 
            // pointFillButton
            // 
            this.pointFillButton.ForeColor = System.Drawing.Color.DimGray;
            this.pointFillButton.Image = ((System.Drawing.Image)(resources.GetObject("pointFillButton.Image")));
            this.pointFillButton.ImageTransparentColor = System.Drawing.Color.White;
            this.pointFillButton.Name = "pointFillButton";
            this.pointFillButton.Size = new System.Drawing.Size(66, 22);
            this.pointFillButton.Text = "Point Fill";
            this.pointFillButton.Visible = false;
            // 
            // pointBorderButton
            // 
            this.pointBorderButton.Checked = true;
            this.pointBorderButton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.pointBorderButton.ForeColor = System.Drawing.Color.DimGray;
            this.pointBorderButton.Image = ((System.Drawing.Image)(resources.GetObject("pointBorderButton.Image")));
            this.pointBorderButton.ImageTransparentColor = System.Drawing.Color.White;
            this.pointBorderButton.Name = "pointBorderButton";
            this.pointBorderButton.Size = new System.Drawing.Size(86, 22);
            this.pointBorderButton.Text = "Point Border";
            this.pointBorderButton.Visible = false;
            // 
            // bubbleFillButton
            // 
            this.bubbleFillButton.ForeColor = System.Drawing.Color.DimGray;
            this.bubbleFillButton.Image = ((System.Drawing.Image)(resources.GetObject("bubbleFillButton.Image")));
            this.bubbleFillButton.ImageTransparentColor = System.Drawing.Color.White;
            this.bubbleFillButton.Name = "bubbleFillButton";
            this.bubbleFillButton.Size = new System.Drawing.Size(66, 22);
            this.bubbleFillButton.Text = "Point Fill";
            this.bubbleFillButton.Visible = false;
            // 
            // bubbleBorderButton
            // 
            this.bubbleBorderButton.Checked = true;
            this.bubbleBorderButton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.bubbleBorderButton.ForeColor = System.Drawing.Color.DimGray;
            this.bubbleBorderButton.Image = ((System.Drawing.Image)(resources.GetObject("bubbleBorderButton.Image")));
            this.bubbleBorderButton.ImageTransparentColor = System.Drawing.Color.White;
            this.bubbleBorderButton.Name = "bubbleBorderButton";
            this.bubbleBorderButton.Size = new System.Drawing.Size(86, 22);
            this.bubbleBorderButton.Text = "Point Border";
            this.bubbleBorderButton.Visible = false;
            // 
            // closeButton
            // 
            this.closeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.closeButton.Image = ((System.Drawing.Image)(resources.GetObject("closeButton.Image")));
            this.closeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(23, 22);
            this.closeButton.Text = "closeButton";
            // 
            // ColorPickerUICtl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.colorPickerList);
            this.Controls.Add(this.colorPickerFills);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.Name = "ColorPickerUICtl";
            this.Size = new System.Drawing.Size(880, 287);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
