/*
 * Exercises the add-in's colour picker through its dialog. It covers the path from the module's
 * picker calls and host macros to the picker control, and list type switches that are silent or
 * raise one event. It also checks the mouse hook's registration, a divider line's painting, and
 * when the context menu form shows and hides. The tests drive the control as Windows would: they
 * hand a left press to the control's private mouse hook filter, invoke protected event methods by
 * reflection and read private fields the same way. The first test changes shared user settings and
 * palette slots, so it restores them in a finally block whatever fails.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChartTamer;
using ColorPickers;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;
using ListType = ChartTamer.ColorPickerUICtl.ColorPickerListItemTypes;

namespace Tests
{
    public class ColorPickerDialogTests
    {
        /// <summary>
        /// Binding flags for the private instance fields and methods that these tests reach by
        /// reflection.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Palette indexes that hold the four custom colours; slot i takes setting CustomColor(i +
        /// 1), so this order must match the settings' order.
        /// </summary>
        private static readonly int[] CustomSlots = { 47, 13, 54, 39 };

        /// <summary>
        /// A left press on the toolbar as the application's message filter sees it, at a point of the toolbar.
        /// </summary>
        private static void Press(ColorPickerUICtl picker, int x, int y)
        {
            // Packs the point into the message's lParam, y in the high word and x in the low one,
            // so (12, 3) becomes 0x3000C; the message goes straight to the control's private hook,
            // as the application's filter would pass it, instead of being posted.
            Message press = Message.Create(picker.toolStrip1.Handle, 0x201, IntPtr.Zero, (IntPtr)((y << 16) | x));
            ((MouseHook)typeof(ColorPickerUICtl).GetField("mouseHook", Private).GetValue(picker)).PreFilterMessage(ref press);
        }

        private static ToolStripItem Button(ColorPickerUICtl picker, ListType type)
        {
            // Toolbar buttons carry their list type in Tag; Single throws unless exactly one
            // button has the type, and a button with a tag of another type fails the cast.
            return picker.toolStrip1.Items.Cast<ToolStripItem>().Single(b => (ListType)b.Tag == type);
        }

        [Fact]
        public void ShowColorPickerOpensThePickerWithTheCustomColoursAndRunsTheMacros()
        {
            ChartTamer.Properties.Settings settings = ChartTamer.Properties.Settings.Default;
            // Boxed snapshot of the shared settings this test overwrites, restored in the finally
            // block; the first four entries line up with CustomSlots.
            object[] saved = { settings.CustomColor1, settings.CustomColor2, settings.CustomColor3, settings.CustomColor4, settings.KnowRegistryUser };
            List<string> calls = new List<string>();
            Excel.Application excel = new Excel.Application();
            // The three macros that the module's picker handlers call on the host application.
            foreach (string macro in new[] { "UserSelectColorIndex", "UserPickColor", "TurnOnUICallbacks" })
            {
                // Each macro records its name and at most its first two arguments, leaving out
                // Missing.Value, so a call with (46, Font) is logged as "UserSelectColorIndex 46
                // Font"; null is the macro's result.
                excel.Macros[macro] = args => { calls.Add(string.Join(" ", new[] { macro }.Concat(args.Take(2).OfType<object>().Where(a => a != Missing.Value)))); return null; };
            }
            // The module sends its macro calls to this application object, so the stubs above are
            // the ones its handlers reach.
            AddinModule module = new AddinModule { HostApplication = excel };
            using (Form host = new Form { Text = "Spreadsheet host" })
            {
                try
                {
                    // The host window is shown first so the dialog can later be shown owned by it.
                    host.Show();
                    for (int i = 0; i < 4; i++)
                    {
                        // Stored as long; slot i gets 0x102030 plus 0x40 per slot, so the third
                        // custom colour (i = 2) is 0x1020B0.
                        settings["CustomColor" + (i + 1)] = 0x102030L + 0x40 * i;
                    }
                    settings.KnowRegistryUser = true;
                    // ShowColorPicker's work behind the licence gate: the dialog over the host window with the module's handlers and custom colours.
                    ColorPickerDialog dialog = new ColorPickerDialog();
                    // The module's picker methods reach the dialog only through this private
                    // field; without it they act as in PickerCallsBeforeThePickerOpensAreIgnored.
                    typeof(AddinModule).GetField("colorPickerDialog", Private).SetValue(module, dialog);
                    // Binds each picker event to the private module handler named beside it: a
                    // click ends in UserSelectColorIndex, an edit in UserPickColor and a list type
                    // change in TurnOnUICallbacks.
                    foreach ((string name, string handler) in new[] { ("ColorClick", "UserSelectColorIndex"), ("ColorModified", "UserPickColor"), ("ColorPickerTypeChanged", "TurnOnUICallbacks") })
                    {
                        EventInfo colorEvent = typeof(ColorPickerUICtl).GetEvent(name);
                        colorEvent.AddEventHandler(dialog.ColorPicker, Delegate.CreateDelegate(colorEvent.EventHandlerType, module, typeof(AddinModule).GetMethod(handler, Private)));
                    }
                    for (int i = 0; i < 4; i++)
                    {
                        // The settings hold OLE colours as boxed long, so the value is unboxed as
                        // long before it is narrowed to int for ColorTranslator.FromOle.
                        dialog.ColorPicker.SetColor(CustomSlots[i], ColorTranslator.FromOle((int)(long)settings["CustomColor" + (i + 1)]));
                    }
                    dialog.Show(host);
                    ColorPickerUICtl picker = module.ColorPickerControl();
                    Assert.True(module.ColorPickerIsEnabled());
                    // KnowRegistryUser was set before the dialog opened and must reach the dialog
                    // that hosts the picker.
                    Assert.True(((ColorPickerDialog)picker.FindForm()).KnowRegistryUser);
                    for (int i = 0; i < 4; i++)
                    {
                        // Selecting each custom slot must report that index back and show the
                        // colour loaded from its setting.
                        module.SetColorPickerIndex(CustomSlots[i]);
                        Assert.Equal(CustomSlots[i], module.GetColorPickerIndex());
                        Assert.Equal(ColorTranslator.FromOle(0x102030 + 0x40 * i).ToArgb(), picker.SelectedColor.ToArgb());
                    }

                    // The companion macros offer a second list type; a press on the toolbar switches to Font.
                    picker.AddAvailableListItem(ListType.Fill);
                    // Setting the selection from code raises no ColorPickerTypeChanged, so the
                    // only TurnOnUICallbacks logged below comes from the press.
                    picker.SetAvailableListItemsSelected(ListType.Fill);
                    Rectangle font = Button(picker, ListType.Font).Bounds;
                    // One pixel inside the right edge and two below the top keeps the press on the
                    // Font button.
                    Press(picker, font.Right - 1, font.Y + 2);
                    Assert.Equal(ListType.Font, picker.ListItemSelected);

                    ColorPickerList list = (ColorPickerList)typeof(ColorPickerUICtl).GetField("colorPickerList", Private).GetValue(picker);
                    // A swatch click in the fourth palette list goes through the ColorClick
                    // handler, which stores the index in the module and passes it, with the
                    // current list type, to UserSelectColorIndex.
                    ColorPickersTests.ClickControl(list.ColorPickers[3].ColorControls[0][0]);
                    Assert.Equal(46, module.GetColorPickerIndex());

                    // A custom colour set back to its standard colour is edited through UserPickColor.
                    module.SetColorPickerColor(13, 0x0000FF);
                    // 0x0000FF is an OLE colour, read as blue-green-red, so the slot shows pure
                    // red once it is selected.
                    module.SetColorPickerIndex(13);
                    Assert.Equal(Color.Red.ToArgb(), picker.SelectedColor.ToArgb());
                    // Standard_Click puts the selected slot back to its standard colour and raises
                    // ColorModified, which reaches UserPickColor as 13 and 9697535.
                    typeof(ColorPickerUICtl).GetMethod("Standard_Click", Private).Invoke(picker, null);
                    Assert.Equal(Color.FromArgb(255, 248, 147), picker.SelectedColor);
                    // 9697535 is 147 * 65536 + 248 * 256 + 255, the OLE form of (255, 248, 147);
                    // the list also proves that each macro ran once and in this order.
                    Assert.Equal(new[] { "TurnOnUICallbacks", "UserSelectColorIndex 46 Font", "UserPickColor 13 9697535" }, calls);

                    // Hiding and unhiding toggle what ColorPickerIsEnabled reports while the
                    // dialog stays alive.
                    module.HideColorPicker();
                    Assert.False(module.ColorPickerIsEnabled());
                    module.UnHideColorPicker();
                    Assert.True(module.ColorPickerIsEnabled());
                    // The using block owns only the host form, so the picker's own form is
                    // disposed here.
                    picker.FindForm().Dispose();
                }
                finally
                {
                    // Restores the settings and the palette slots even when an assertion fails,
                    // because both are shared with the other tests.
                    for (int i = 0; i < 4; i++)
                    {
                        settings["CustomColor" + (i + 1)] = saved[i];
                        ColorPalette.Instance.ResetUserDefaultColor(CustomSlots[i]);
                    }
                    settings.KnowRegistryUser = (bool)saved[4];
                }
            }
        }

        [Fact]
        public void PickerCallsBeforeThePickerOpensAreIgnored()
        {
            // A module with no host application and no dialog: every picker call must do nothing,
            // and the reads return -1, false and null.
            AddinModule module = new AddinModule();
            module.SetColorPickerIndex(13);
            module.SetColorPickerColor(13, 0x0000FF);
            module.HideColorPicker();
            module.UnHideColorPicker();
            Assert.Equal(-1, module.GetColorPickerIndex());
            Assert.False(module.ColorPickerIsEnabled());
            Assert.Null(module.ColorPickerControl());
            // The colour write to slot 13 must not reach the shared palette either.
            Assert.NotEqual(Color.Red.ToArgb(), ColorPalette.Instance.GetColorAtIndex(13).ToArgb());
        }

        [Fact]
        public void ListTypeChangesSilentlyFromCodeAndWithOneEventOnAPressOnAnotherVisibleButton()
        {
            using (ColorPickerDialog dialog = new ColorPickerDialog())
            {
                ColorPickerUICtl picker = dialog.ColorPicker;
                int changes = 0;
                picker.ColorPickerTypeChanged += (sender, e) => changes++;
                dialog.Show();
                // Starting from an empty list of available types makes Fill the first visible
                // type.
                picker.ClearAvailableListItems();
                picker.AddAvailableListItem(ListType.Fill);
                picker.AddAvailableListItem(ListType.Border);
                picker.SetAvailableListItemsSelected(ListType.Border);
                Assert.Equal(ListType.Border, picker.ListItemSelected);
                // Not available: the first visible type is taken.
                picker.SetAvailableListItemsSelected(ListType.Line);
                Assert.Equal(ListType.Fill, picker.ListItemSelected);
                // Setting the property from code is also silent, so after three changes the
                // counter is still zero.
                picker.SelectedListItem = ListType.Border;
                Assert.Equal(0, changes);

                Rectangle fill = Button(picker, ListType.Fill).Bounds;
                // A press just right of Fill and one below its bottom edge change nothing and
                // raise no event.
                Press(picker, fill.Right + 1, fill.Y + 2);
                Press(picker, fill.X + 1, fill.Bottom + 5);
                Assert.Equal((ListType.Border, 0), (picker.ListItemSelected, changes));
                // Only a press inside a visible button other than the selected one switches the
                // type, and it raises exactly one event.
                Press(picker, fill.Right - 1, fill.Y + 2);
                Assert.Equal((ListType.Fill, 1), (picker.ListItemSelected, changes));
                // A hidden picker's toolbar takes no presses.
                dialog.Hide();
                Press(picker, fill.Right + 1, fill.Y + 2);
                Assert.Equal((ListType.Fill, 1), (picker.ListItemSelected, changes));
            }
        }

        [Fact]
        public void SecondDefaultButtonSetBeforeLoadIsShownAndADisposedPickerLeavesNoMouseHook()
        {
            // The second button text is set before MainUILoad builds the lists, so the title
            // picker is built with two columns.
            ColorPickerUICtl picker = new ColorPickerUICtl { DefaultButtonText2 = "Second" };
            picker.MainUILoad();
            // The first picker of the private list is the title row that holds the default
            // buttons.
            ColorPicker title = ((ColorPickerList)typeof(ColorPickerUICtl).GetField("colorPickerList", Private).GetValue(picker)).ColorPickers[0];
            Assert.Equal(2, title.Columns);
            Assert.Equal("Second", title.ButtonText2);

            object hook = typeof(ColorPickerUICtl).GetField("mouseHook", Private).GetValue(picker);
            // The application's private list of message filters, read by reflection to see whether
            // the control's hook is registered.
            System.Collections.ArrayList filters = (System.Collections.ArrayList)typeof(Application).GetField("message_filters", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Assert.True(filters.Contains(hook));
            // Disposing the picker must take its hook out of that list; a hook left there would
            // keep seeing every message the application filters.
            picker.Dispose();
            Assert.False(filters.Contains(hook));
        }

        [Fact]
        public void DividerLineIsDrawnAcrossTheWholeControlWhateverPartIsRepainted()
        {
            // A solid 40 by 10 line, so its diagonal runs from corner to corner of the control.
            Tamer.Controls.Line line = new Tamer.Controls.Line { Size = new Size(40, 10), DashStyle = System.Drawing.Drawing2D.DashStyle.Solid };
            using (Bitmap bmp = new Bitmap(40, 10))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // Paints with a clip that covers only the right half, from x = 20, as a partial
                // repaint would.
                typeof(Control).GetMethod("OnPaint", Private).Invoke(line, new object[] { new PaintEventArgs(g, new Rectangle(20, 0, 20, 10)) });
                // The diagonal from (0, 0) to (39, 9) passes (30, 7); from the clip's corner it would pass (30, 5).
                Assert.Equal(Color.DarkRed.ToArgb(), bmp.GetPixel(30, 7).ToArgb());
                // From (0, 0), y at x = 30 is 30 * 9 / 39 ≈ 6.9, which rounds to 7; measured from
                // the clip's corner it would be (30 - 20) * 9 / 19 ≈ 4.7, which rounds to 5.
                Assert.NotEqual(Color.DarkRed.ToArgb(), bmp.GetPixel(30, 5).ToArgb());
            }
        }

        [Fact]
        public void ContextMenuFormOpensBelowItsParentAndHidesWhenDeactivatedUnlessLocked()
        {
            // The host is placed by hand at (40, 30), so the expected menu position depends only
            // on the host's client origin.
            using (Form host = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(40, 30) })
            {
                host.Show();
                ColorPickerUICtl picker = new ColorPickerUICtl();
                picker.MainUILoad();
                // The offsets are in the host's client coordinates and become the menu form's
                // screen location.
                picker.Show(host, 5, 21);
                ContextMenuForm menu = (ContextMenuForm)picker.FindForm();
                Assert.Equal(host.PointToScreen(new Point(5, 21)), menu.Location);
                Assert.True(menu.Visible);
                MethodInfo deactivate = typeof(Form).GetMethod("OnDeactivate", Private);
                // While the menu is locked, deactivation leaves it open; once unlocked, the same
                // deactivation hides it.
                menu.Locked = true;
                deactivate.Invoke(menu, new object[] { EventArgs.Empty });
                Assert.True(menu.Visible);
                menu.Locked = false;
                deactivate.Invoke(menu, new object[] { EventArgs.Empty });
                Assert.False(menu.Visible);

                picker.Show(host, 5, 21);
                // CloseFrm hides the form that was reopened just above.
                picker.CloseFrm();
                Assert.False(picker.FindForm().Visible);
                picker.FindForm().Dispose();
                menu.Dispose();
            }
        }
    }
}
