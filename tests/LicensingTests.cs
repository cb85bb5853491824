/*
 * Exercises the licensing library against the real HKEY_LOCAL_MACHINE hive. A shared base class
 * wipes the product's registry branches before and after every test. The tests then store keys,
 * trial starts and activation records and check what License, the dialogs and the activation
 * manager report. Dialog tests queue timer-driven steps with Steps before the call that shows a
 * modal dialog, so the steps run inside that dialog's message loop and find it through Top. The
 * collection attribute makes these registry-sharing tests run one at a time.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ActivationClient;
using Dialog;
using Licensing;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Removes the Chart Tamer licence keys before and after each test.
    /// </summary>
    public abstract class LicensingRegistry : IDisposable
    {
        protected const string ProductKey = @"SOFTWARE\Jalrinia\Charttamer\1.0";
        protected const string PreviousTrialKey = @"SOFTWARE\0x891041.0";
        protected const string InvalidKey = "ABCDEFGHIJKLMNOPQRSTUVWXY";

        /// <summary>
        /// Calling Dispose here clears anything left by an earlier run, so every test starts from
        /// an empty registry; xUnit calls Dispose again after the test.
        /// </summary>
        protected LicensingRegistry() { Dispose(); }

        public void Dispose()
        {
            // The false argument makes a missing branch a no-op rather than an error, and deleting
            // this parent also removes ProductKey.
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Jalrinia", false);
            Registry.LocalMachine.DeleteSubKeyTree(PreviousTrialKey, false);
        }

        /// <summary>
        /// Yields null when either the product key or the named value is absent, which the tests
        /// use to assert that nothing was stored.
        /// </summary>
        protected static object StoredValue(string name) => Registry.LocalMachine.OpenSubKey(ProductKey)?.GetValue(name);
    }

    [Collection("Licensing registry")]
    public class LicensingTests : LicensingRegistry
    {
        /// <summary>
        /// Runs the steps one by one from the message loop of the modal dialog that is shown next;
        /// each step has its own timer, so the next one also runs while a step waits in a message box.
        /// </summary>
        static void Steps(params Action[] steps)
        {
            if (steps.Length == 0)
                return;
            Timer timer = new Timer { Interval = 300 };
            // Stopping first keeps a step from running twice. The remaining steps are scheduled
            // before this step runs, so if it blocks in a nested message box loop the next timer
            // still fires there. With three steps, each one starts about 300 ms after the previous
            // one starts.
            timer.Tick += (s, e) => { timer.Stop(); Steps(steps.Skip(1).ToArray()); steps[0](); };
            timer.Start();
        }

        /// <summary>
        /// The most recently opened form, which is the dialog or message box on top while a step
        /// runs.
        /// </summary>
        static Form Top => Application.OpenForms[Application.OpenForms.Count - 1];

        /// <summary>
        /// Reads designer controls by field name through reflection, private ones included; a
        /// misspelt name makes GetField return null and the test fail with a null reference.
        /// </summary>
        static T Field<T>(Form form, string name) => (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(form);

        /// <summary>
        /// Builds a trial start in its stored form: the local time daysAgo days back, as
        /// DateTime.ToBinary text, encrypted with Crypto.
        /// </summary>
        static string TrialStart(int daysAgo) => new Crypto().EncryptString(DateTime.Now.AddDays(-daysAgo).ToBinary().ToString());

        [Fact]
        public void VerifyLicense3WithoutKeyIsNoLicense()
        {
            Assert.Equal(LicenceType.NoLicense, new License(LicenseProductType.ChartTamer).verifyLicense3());
        }

        [Fact]
        public void DialogTrialStoresTheTrial()
        {
            License license = new License(LicenseProductType.ChartTamer);
            // Queued before verifyLicense(true) shows the dialog, so the click happens inside it.
            Steps(() => Field<Button>(Top, "cmdCancelLicense").PerformClick());
            Assert.Equal(LicenceType.TrialLicenseValid, license.verifyLicense(true));
            Assert.Equal(License.demoLicenseKey, StoredValue("KEY1"));
            Assert.NotNull(StoredValue("TRP"));
        }

        [Theory]
        [InlineData(0, LicenceType.TrialLicenseValid, 30)]
        [InlineData(40, LicenceType.TrialLicenseExceeded, -10)]
        public void TrialCountsFromTheEarliestStart(int previousTrialDaysAgo, LicenceType expected, int daysLeft)
        {
            // An older start under the other key should win: starting today leaves 30 days,
            // starting 40 days ago gives 30 - 40 = -10 and an exceeded trial.
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\" + PreviousTrialKey, "TRP", TrialStart(previousTrialDaysAgo));
            License license = new License(LicenseProductType.ChartTamer);
            license.storeRegistryKey(License.demoLicenseKey);
            Assert.Equal(expected, license.verifyLicense3());
            Assert.Equal(daysLeft, license.TrialDaysRemaining);
        }

        [Fact]
        public void StoredInvalidKeyIsNoLicense()
        {
            License license = new License(LicenseProductType.ChartTamer);
            license.storeRegistryKey(InvalidKey);
            Assert.Equal(LicenceType.NoLicense, license.verifyLicense3());
        }

        [Fact]
        public void EnteredKeysAreRefused()
        {
            License license = new License(LicenseProductType.ChartTamer);
            Form dialog = null;
            string boxCaption = null;
            // Step one chooses the trial option, enters the invalid key and clicks; step two
            // records and closes the message box; step three closes the licence dialog.
            Steps(() => {
                dialog = Top;
                Field<RadioButton>(dialog, "rbnTryMicroCharts").Checked = true;
                Field<MaskedTextBox>(dialog, "txtLicenseKey").Text = InvalidKey;
                Field<Button>(dialog, "cmdCancelLicense").PerformClick();
            }, () => { boxCaption = Top.Text; Top.Close(); }, () => dialog.Close());
            Assert.Equal(LicenceType.NoLicense, license.verifyLicense(true));
            Assert.Equal("ChartTamer Licensing", boxCaption);
            Assert.Null(StoredValue("KEY1"));

            using (LicenseKeyDialog keyDialog = new LicenseKeyDialog { licenseTypeToUpgrade = LicenceType.UpgradeBasicToPremium }) {
                Form box = null;
                // NotSame below confirms that the form closed in step two was a separate message
                // box, not the key dialog itself.
                Steps(() => { keyDialog.keyInputText.Text = InvalidKey; Field<Button>(keyDialog, "okButton").PerformClick(); },
                    () => { box = Top; box.Close(); }, () => keyDialog.Close());
                Assert.Equal(DialogResult.Cancel, keyDialog.ShowDialog());
                Assert.NotSame(keyDialog, box);
                Assert.Equal(LicenceType.NoLicense, keyDialog.licenseTypeToUpgradeFrom);
            }
        }

        [Fact]
        public void CryptoRoundTrip()
        {
            Crypto crypto = new Crypto();
            string encrypted = crypto.EncryptString("some text");
            Assert.NotEqual("some text", encrypted);
            Assert.Equal("some text", crypto.DecryptString(encrypted));
        }

        [Fact]
        public void ActivationHoldsOnlyForTheRecordWrittenHere()
        {
            // An encrypted text that is no licence: verifyKey refuses it but reads its business flag.
            License license = new License(LicenseProductType.ChartTamer);
            license.storeRegistryKey(new Crypto().EncryptString("NO-LICENSE-0000000000000"));
            Assert.Equal(LicenceType.NoLicense, license.verifyLicense3());
            MicrochartsV3PM manager = new MicrochartsV3PM(license, ProductKey);

            manager.Activate(HardwareDetectionType.Simple_Detection);
            Assert.True(manager.IsActivationComplete());
            // Overwriting the activation record with other bytes must fail the check, so it
            // depends on the record Activate wrote.
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\" + ProductKey, "ActivationValue", new byte[32]);
            Assert.False(manager.IsActivationComplete());

            manager.Activate(HardwareDetectionType.No_Detection);
            Assert.True(manager.IsActivationComplete());
            // Deleting the licence must remove both the stored key and the activation.
            manager.DeleteLicense();
            Assert.Null(StoredValue("KEY1"));
            Assert.False(manager.IsActivationComplete());
        }
    }
}
