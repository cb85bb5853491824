/*
 * Tests run the SparkLiner installer custom action and InstallAddIn against the real registry and
 * file system. The constructor first records, through Keep, each key the tests touch, then removes
 * the licence key and makes sure Excel's Options key exists. Dispose replays the recorded restore
 * actions in reverse. The tests check the OPEN value numbering in Options, the trial licence value
 * written on install, enabled state and load behaviour, copying the config file and chart
 * templates, and detection of Excel's open command.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using InstallXLA;
using Licensing;
using Microsoft.Win32;
using SparkLinerCustomAction;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The installer custom action and InstallAddIn on the registry, with a host version key made here;
    /// each test puts back the keys and values it touched, the licence values included.
    /// </summary>
    public class InstallerTests : IDisposable
    {
        const string Options = @"Software\Microsoft\Office\16.0\Excel\Options";
        const string AddinKey = @"Software\Microsoft\Office\SparkLinerAddinXLL";
        const string ProductKey = @"Software\Microsoft\Office\16.0\Common\Product";
        const string OpenCommand = @"Excel.Sheet.12\shell\Open\command";
        const string LicenceKey = @"SOFTWARE\Jalrinia\Charttamer\1.0";
        const string PreviousTrialKey = @"SOFTWARE\0x891041.0";
        /// <summary>
        /// The add-in file name the installer registers.
        /// </summary>
        const string Mask = "SparkLinerAddin.xll";
        /// <summary>
        /// One action per Keep call, run in reverse order by Dispose.
        /// </summary>
        readonly List<Action> restore = new List<Action>();

        public InstallerTests()
        {
            Keep(Registry.CurrentUser, Options);
            Keep(Registry.CurrentUser, AddinKey);
            Keep(Registry.LocalMachine, ProductKey);
            Keep(Registry.ClassesRoot, OpenCommand);
            Keep(Registry.LocalMachine, LicenceKey);
            Keep(Registry.LocalMachine, PreviousTrialKey);
            // Each test starts with no stored licence; Keep has already recorded the old values so
            // Dispose puts them back.
            Registry.LocalMachine.DeleteSubKeyTree(LicenceKey, false);
            // OpenValues opens this key without a null check, so it must exist; Keep has noted
            // whether it did before.
            Registry.CurrentUser.CreateSubKey(Options).Close();
        }

        public void Dispose()
        {
            // Reverses in place, so later keys are restored before earlier ones.
            restore.Reverse();
            restore.ForEach(a => a());
        }

        // On Dispose, puts back the values of the key at path, or removes the first of its keys missing now.
        void Keep(RegistryKey root, string path)
        {
            string[] parts = path.Split('\\');
            // Walks the path one level at a time, e.g. Software, then Software\Microsoft, and so
            // on down to the full path.
            for (int i = 1; i <= parts.Length; i++)
            {
                string part = string.Join(@"\", parts, 0, i);
                using (RegistryKey key = root.OpenSubKey(part))
                {
                    // The first missing level and everything under it can only come from the
                    // tests, so its whole tree is deleted on restore and the walk stops.
                    if (key == null) { restore.Add(() => root.DeleteSubKeyTree(part, false)); return; }
                    // Levels above the last that already exist need no restore.
                    if (i < parts.Length) continue;
                    // Snapshots every value of the final key by name.
                    Dictionary<string, object> values = key.GetValueNames().ToDictionary(n => n, n => key.GetValue(n));
                    restore.Add(() =>
                    {
                        // CreateSubKey also recreates the key if a test deleted it; values a test
                        // added are removed before the snapshot is written back.
                        using (RegistryKey k = root.CreateSubKey(path))
                        {
                            foreach (string n in k.GetValueNames()) k.DeleteValue(n);
                            foreach (var v in values) k.SetValue(v.Key, v.Value);
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Only OPEN* values, ordinally sorted so OPEN comes before OPEN1, each as "name=value".
        /// </summary>
        static string[] OpenValues()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Options))
                return key.GetValueNames().Where(n => n.StartsWith("OPEN")).OrderBy(n => n, StringComparer.Ordinal).Select(n => n + "=" + key.GetValue(n)).ToArray();
        }

        [Fact]
        public void InstallRegistersOnceWithTrialMarkerAndUninstallUnderInstallUtilRemovesThem()
        {
            // OPEN is taken by another add-in, so the installer must use the next name, OPEN1.
            Registry.SetValue(@"HKEY_CURRENT_USER\" + Options, "OPEN", "other.xla");
            new SparkLinerInstaller().Install(new Hashtable());
            // A second Install must not add OPEN2.
            new SparkLinerInstaller().Install(new Hashtable());
            // The expected value is the quoted full path of the add-in beside the installer
            // assembly.
            string addin = "\"" + Path.Combine(Path.GetDirectoryName(typeof(SparkLinerInstaller).Assembly.Location), Mask) + "\"";
            Assert.Equal(new[] { "OPEN=other.xla", "OPEN1=" + addin }, OpenValues());
            // With no stored key, Install writes the demo licence key.
            Assert.Equal(License.demoLicenseKey, new License(LicenseProductType.SparkLinerVsto).checkRegistryKey());

            // Mono's installutil /u calls OnBeforeUninstall, then Install.
            SparkLinerInstaller installer = new SparkLinerInstaller();
            // OnBeforeUninstall is protected, so it is reached by reflection, then Install is
            // called as under installutil /u.
            typeof(SparkLinerInstaller).GetMethod("OnBeforeUninstall", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(installer, new object[] { new Hashtable() });
            installer.Install(new Hashtable());
            // Only the installer's own entry goes; the other add-in's OPEN stays.
            Assert.Equal(new[] { "OPEN=other.xla" }, OpenValues());
            Assert.Equal(string.Empty, new License(LicenseProductType.SparkLinerVsto).checkRegistryKey());
        }

        [Fact]
        public void InstallKeepsAStoredKey()
        {
            // Install keeps any stored key, even an invalid one, rather than writing the demo key.
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\" + LicenceKey, "KEY1", "not a valid key");
            new SparkLinerInstaller().Install(new Hashtable());
            Assert.Equal("not a valid key", new License(LicenseProductType.SparkLinerVsto).checkRegistryKey());
        }

        [Fact]
        public void OpenKeyAndEnabledStateFollowInstallAddin()
        {
            InstallAddIn ia = new InstallAddIn();
            // false installs; the same call with true later removes.
            Assert.True(ia.InstallAddin(false, "/opt/" + Mask, Mask, false));
            // The OPEN entry is found only under version 16.0.
            Assert.True(ia.CheckOpenAddInKey("16.0"));
            Assert.False(ia.CheckOpenAddInKey("15.0"));
            Assert.True(ia.GetEnabledState());
            // Load behaviour reads 3 while installed and -1 once removed.
            Assert.Equal(3, ia.CheckLoadBehaviour());
            // Passing true leaves GetEnabledState false, and passing false makes it true again.
            ia.SetEnabledState(true);
            Assert.False(ia.GetEnabledState());
            ia.SetEnabledState(false);
            Assert.True(ia.GetEnabledState());

            Assert.True(ia.InstallAddin(true, "/opt/" + Mask, Mask, false));
            Assert.False(ia.CheckOpenAddInKey("16.0"));
            Assert.False(ia.GetEnabledState());
            Assert.Equal(-1, ia.CheckLoadBehaviour());
        }

        [Fact]
        public void ConfigFileAndTemplatesGoToTheProductPathAndBack()
        {
            string bin = Path.GetDirectoryName(typeof(InstallAddIn).Assembly.Location);
            string office = Path.Combine(Path.GetTempPath(), "InstallerTests");
            string charts = Path.Combine(office, "Office16", "Templates", "Charts");
            string[] templates = new[] { "NBA", "Linear", "Gender", "Radial" }.Select(t => "SparkLiner - " + t + " Chart.ctf").ToArray();
            // Sources sit in the bin folder, with the config under bin\Office16 and the templates
            // at its top; targets sit under the temporary Office path.
            string[] sources = new[] { Path.Combine(bin, "Office16", "Excel.exe.config") }.Concat(templates.Select(t => Path.Combine(bin, t))).ToArray();
            string[] targets = new[] { Path.Combine(office, "Office16", "Excel.exe.config") }.Concat(templates.Select(t => Path.Combine(charts, t))).ToArray();
            Directory.CreateDirectory(charts);
            Directory.CreateDirectory(Path.GetDirectoryName(sources[0]));
            try
            {
                // Each source holds its own file name, so the later comparison shows every target
                // came from the right source.
                foreach (string source in sources) File.WriteAllText(source, Path.GetFileName(source));
                // One template is there already: the missing ones still come, each with its own content.
                File.WriteAllText(targets[1], "old");
                // The product Path value points the installer at the temporary Office folder.
                Registry.SetValue(@"HKEY_LOCAL_MACHINE\" + ProductKey, "Path", office);
                InstallAddIn ia = new InstallAddIn();
                ia.InstallAddin(true, "/opt/" + Mask, Mask, false);
                // false installs both; true, two lines below, removes them.
                Assert.True(ia.InstallConfigFile(false) && ia.InstallTemplate(false));
                // Every target, including the one written as "old", must hold its source's name.
                Assert.Equal(sources.Select(Path.GetFileName), targets.Select(File.ReadAllText));
                Assert.True(ia.InstallConfigFile(true) && ia.InstallTemplate(true));
                Assert.All(targets, t => Assert.False(File.Exists(t)));
            }
            finally
            {
                // Runs even on failure: the temporary tree, the bin\Office16 folder and the loose
                // template sources are all removed.
                Directory.Delete(office, true);
                Directory.Delete(Path.GetDirectoryName(sources[0]), true);
                foreach (string source in sources.Skip(1)) File.Delete(source);
            }
        }

        [Fact]
        public void IsOfficeConfiguredFollowsTheOpenCommandKey()
        {
            // Without the open command key, Office does not count as configured; an empty key
            // created below is enough to make it configured.
            Registry.ClassesRoot.DeleteSubKeyTree(OpenCommand, false);
            Assert.False(new InstallAddIn().IsOfficeConfigured());
            Registry.ClassesRoot.CreateSubKey(OpenCommand).Close();
            Assert.True(new InstallAddIn().IsOfficeConfigured());
        }
    }
}
