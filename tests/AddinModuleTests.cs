/*
 * Tests the add-in module against the add-in framework and spreadsheet stubs. They cover the
 * controls and handlers it builds when constructed, the checks a gated button runs before its
 * licence gate, how finalize saves and initialize restores the colour picker's visibility, and its
 * registration in the current user's registry. Messages catches the message boxes an action shows
 * by polling the open forms and closing each box after reading its text. Handler reads the
 * delegate behind a stub's event, so tests can check which method a button runs. Tests that change
 * saved settings or registry keys restore them in finally.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AddinExpress.MSO;
using ChartTamer;
using Microsoft.Win32;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace Tests
{
    public class AddinModuleTests
    {
        private const string NoLicense = "This action requires a licensed copy of Chart Tamer.";
        private static readonly ChartTamer.Properties.Settings Settings = ChartTamer.Properties.Settings.Default;

        /// <summary>
        /// Runs action and closes each message box it shows; returns their texts in order.
        /// </summary>
        private static List<string> Messages(Action action)
        {
            // Tick runs on the UI thread only while a message loop pumps, which a modal message
            // box provides; without that, no tick fires while the action runs.
            List<string> texts = new List<string>();
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // ToList copies the matches first, because closing a box removes it from
                    // OpenForms during the loop. The form type and the msgbox_text field are
                    // private to the runtime's message box.
                    foreach (Form box in Application.OpenForms.OfType<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        private static IComponent[] Components(AddinModule module)
        {
            return module.GetContainer().Components.Cast<IComponent>().ToArray();
        }

        private static Delegate Handler(object control, string eventName)
        {
            // A field-like event keeps its handler in a private field of the same name; with no
            // handler subscribed, this returns null.
            return (Delegate)control.GetType().GetField(eventName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);
        }

        [Fact]
        public void LoadingBuildsCommandBarAndRibbonWithCaptionsHandlersAndImages()
        {
            IComponent[] components = Components(new AddinModule());
            ADXCommandBar bar = components.OfType<ADXCommandBar>().Single();
            ADXCommandBarButton[] barButtons = bar.Controls.Cast<ADXCommandBarButton>().ToArray();
            // Ribbon buttons come out tab by tab, then group by group, in the order the module
            // added them. The expected list and the indexes 3 and 4 below depend on that order.
            ADXRibbonButton[] ribbonButtons = components.OfType<ADXRibbonTab>().SelectMany(t => t.Controls).SelectMany(g => g.Controls).ToArray();

            Assert.Equal("Chart Tamer", bar.CommandBarName);
            Assert.Equal(new[] { "Chart Selector", "Configuration", "Format Chart Serie Borders", "Color Management", "Toggle Visibility" }, barButtons.Select(b => b.Caption));
            Assert.Equal(new[] { "Color Management", "Toggle Visibility", "Format Chart Serie Borders", "Tamer Configuration", "Tamer Configuration", "Configuration", "Chart Selector", "Color Management", "Format Chart Serie Borders", "Show Selected Serie" }, ribbonButtons.Select(b => b.Caption));
            Assert.All(barButtons, b => Assert.Equal(typeof(AddinModule), Handler(b, "Click").Method.DeclaringType));
            Assert.All(ribbonButtons, b => Assert.Equal(typeof(AddinModule), Handler(b, "OnClick").Method.DeclaringType));
            // Both "Tamer Configuration" buttons run the tamer configuration.
            Assert.Equal("RunTamerConfiguration_RibbonClick", Handler(ribbonButtons[3], "OnClick").Method.Name);
            Assert.Equal("RunTamerConfiguration_RibbonClick", Handler(ribbonButtons[4], "OnClick").Method.Name);
            // The small and large image lists come from the module's resources.
            Assert.Equal(6, barButtons[0].ImageList.Images.Count);
            Assert.Equal(4, ribbonButtons[3].ImageList.Images.Count);
        }

        [Fact]
        public void GatedButtonChecksTheCompanionAddInThenEndsAtTheLicenceGate()
        {
            Excel.Application excel = new Excel.Application();
            int runs = 0;
            // The stub host runs macros from this table by name. Counting calls lets the end of
            // the test show that the toggle macro never ran.
            excel.Macros["ToggleSelectedSerie"] = args => ++runs;
            AddinModule module = new AddinModule { HostApplication = excel };
            ADXCommandBarButton toggle = Components(module).OfType<ADXCommandBarButton>().Single(b => b.Caption == "Toggle Visibility");

            // With no companion add-in installed, one click gives the install prompt and then the
            // licence gate.
            List<string> messages = Messages(toggle.RaiseClick);
            Assert.Equal(2, messages.Count);
            Assert.StartsWith("Please make sure that the Chart Tamer add-in is installed.", messages[0]);
            Assert.StartsWith(NoLicense, messages[1]);

            excel.AddIns.Add("Chart Tamer").Installed = true;
            messages = Messages(toggle.RaiseClick);
            // With the add-in installed but no ChartTamerIsInstalled macro, the first message
            // changes to the one about the included add-in.
            Assert.StartsWith("The Chart Tamer includes an Xla Add-in.", messages[0]);

            // Once that macro answers 1, only the licence gate remains.
            excel.Macros["ChartTamerIsInstalled"] = args => (short)1;
            messages = Messages(toggle.RaiseClick);
            Assert.StartsWith(NoLicense, Assert.Single(messages));
            Assert.NotEqual(Licensing.LicenceType.ChartTamer, module.License);
            Assert.Equal(0, runs);
        }

        [Fact]
        public void FinalizeSavesPickerVisibilityAndInitializeShowsItOnlyWhenSavedVisibleAndEnabled()
        {
            const string enabledKey = @"HKEY_CURRENT_USER\Software\Microsoft\Office\SparkLinerAddinXLL";
            bool savedVisible = Settings.ColorPickerVisible;
            object savedState = Registry.GetValue(enabledKey, "State", null);
            // Version 99.0 puts the Options key under a version path that the finally block
            // removes whole.
            Excel.Application excel = new Excel.Application { Version = "99.0" };
            AddinModule module = new AddinModule { HostApplication = excel };
            try
            {
                Settings.ColorPickerVisible = true;
                // No picker exists yet, so finalize saves the picker as hidden. Reload rereads the
                // saved value instead of the one in memory.
                module.RaiseAddinFinalize();
                Settings.Reload();
                Assert.False(Settings.ColorPickerVisible);

                using (ColorPickerDialog picker = new ColorPickerDialog())
                {
                    // The picker is put into the module's private field so that finalize sees an
                    // open, visible picker.
                    typeof(AddinModule).GetField("colorPickerDialog", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(module, picker);
                    picker.Show();
                    module.RaiseAddinFinalize();
                    Settings.Reload();
                    Assert.True(Settings.ColorPickerVisible);
                }

                // Not enabled: the picker stays hidden and the command bar is disabled.
                Assert.Empty(Messages(module.RaiseAddinInitialize));
                Assert.False(Components(module).OfType<ADXCommandBar>().Single().Enabled);

                // SetEnabledState(false), together with an OPEN entry naming the add-in's .xll
                // under the version's options, is what initialize counts as enabled here.
                new InstallXLA.InstallAddIn().SetEnabledState(false);
                using (RegistryKey options = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Office\99.0\Excel\Options"))
                {
                    options.SetValue("OPEN", "/addins/SparkLinerAddin.xll");
                }
                // Enabled and saved visible: the picker is shown, behind the licence gate.
                Assert.StartsWith(NoLicense, Assert.Single(Messages(module.RaiseAddinInitialize)));
                Settings.ColorPickerVisible = false;
                Assert.Empty(Messages(module.RaiseAddinInitialize));
            }
            finally
            {
                Settings.ColorPickerVisible = savedVisible;
                Settings.Save();
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\Microsoft\Office\99.0", false);
                // State is put back as it was, or the key is removed when it did not exist before.
                if (savedState == null)
                {
                    Registry.CurrentUser.DeleteSubKey(@"Software\Microsoft\Office\SparkLinerAddinXLL", false);
                }
                else
                {
                    Registry.SetValue(enabledKey, "State", savedState);
                }
            }
        }

        [Fact]
        public void RegisterWritesAndUnregisterRemovesTheAddInsRegistration()
        {
            const string key = @"Software\Microsoft\Office\Excel\Addins\ChartTamer.AddinModule";
            AddinModule.AddinRegister(typeof(AddinModule));
            using (RegistryKey registration = Registry.CurrentUser.OpenSubKey(key))
            {
                Assert.Equal("Chart Tamer", registration.GetValue("FriendlyName"));
                Assert.Equal(3, registration.GetValue("LoadBehavior"));
            }

            AddinModule.AddinUnregister(typeof(AddinModule));
            // Unregistering removes the whole key, not just its values.
            Assert.Null(Registry.CurrentUser.OpenSubKey(key));
        }
    }
}
