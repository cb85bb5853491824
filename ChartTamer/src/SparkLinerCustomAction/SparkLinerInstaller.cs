using System;
using System.Security.Principal;
using System.ComponentModel;
using Microsoft.Win32;

using System.Reflection;
using System.Security.AccessControl;
using InstallXLA;
using System.Runtime.InteropServices;

namespace SparkLinerCustomAction
{
    /// <summary>
    /// Installer custom action that runs during setup to register the add-in and seed the licence.
    /// </summary>
    [RunInstaller(true)]
    public class SparkLinerInstaller : System.Configuration.Install.Installer
    {
        private bool uninstalling;

        /// <summary>
        /// Mono's installutil announces /u through this call and then calls Install, which hands
        /// over to Uninstall.
        /// </summary>
        protected override void OnBeforeUninstall(System.Collections.IDictionary savedState)
        {
            base.OnBeforeUninstall(savedState);
            uninstalling = true;
        }

        /// <summary>
        /// This method will be called after Installation completes.
        /// Modify this method if you need to perform additional operations 
        /// on Add-In setup.
        /// </summary>
        /// <param name="stateSaver">the saved state.</param>
        public override void Install(System.Collections.IDictionary stateSaver)
        {
            if (uninstalling) { Uninstall(stateSaver); return; }
            base.Install(stateSaver);
            string sExecutingPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // Any failure other than InstallException is swallowed, so setup still completes when
            // Office is not present.
            try
            {
                InstallAddIn ia = new InstallAddIn();
                ia.InstallAddin(false, System.IO.Path.Combine(sExecutingPath, "SparkLinerAddin.xll"), "SparkLinerAddin.xll", false);
            }
            catch (System.Configuration.Install.InstallException exc)
            {
                throw exc;
            }
            catch (System.Exception )
            {

            }

            try
            {
                // Create an instance of License object:
                Licensing.License license = new Licensing.License(Licensing.LicenseProductType.SparkLinerVsto);
                // Check whether license key is valid?
                if (license.checkRegistryKey() == string.Empty)
                {
                    // It is not! Store the demo key and let users change it later.
                    license.storeRegistryKey(Licensing.License.demoLicenseKey);
                    // Access is widened only after the demo key is written, so the key exists and
                    // ordinary users can later replace it.
                    SetSecurityForSLUnits();
                }
            }
            catch { }
        }

        /// <summary>
        /// Gives the built-in users group write access to the license registry key.
        /// </summary>
        private void SetSecurityForSLUnits()
        {
            try
            {
                SecurityIdentifier sid = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
                NTAccount account = sid.Translate(typeof(NTAccount)) as NTAccount;
                string userName = account.ToString();
                // Users get read and write rights but not delete or change-permission rights; the
                // rule is inherited by subkeys and values.
                RegistryRights rights = RegistryRights.QueryValues | RegistryRights.SetValue | RegistryRights.CreateSubKey | RegistryRights.EnumerateSubKeys | RegistryRights.Notify | RegistryRights.ReadPermissions;
                InheritanceFlags inheritance = InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit;
                RegistryAccessRule rule = new RegistryAccessRule(userName, rights, inheritance, PropagationFlags.None, AccessControlType.Allow);
                string keyPath = @"SOFTWARE\Jalrinia\Charttamer\1.0";
                RegistryKey key = Registry.LocalMachine.OpenSubKey(keyPath, true);
                if (key == null)
                    key = Registry.LocalMachine.CreateSubKey(keyPath);
                RegistrySecurity security = key.GetAccessControl();
                security.AddAccessRule(rule);
                key.SetAccessControl(security);
            }
            catch { }
        }

        /// <summary>
        /// This method will be called when the Add-In is uninstalled.
        /// </summary>
        /// <param name="stateSaver">the saved state.</param>
        public override void Uninstall(System.Collections.IDictionary stateSaver)
        {
            base.Uninstall(stateSaver);
            // uninstall AddIn defaults
            string sExecutingPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            try
            {
                InstallAddIn ia = new InstallAddIn();
                ia.InstallAddin(true, System.IO.Path.Combine(sExecutingPath, "SparkLinerAddin.xll"), "SparkLinerAddin.xll", false);
                try
                {
                    // Removes the whole product key, licence included; a missing key is ignored.
                    Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Jalrinia\Charttamer");
                }
                catch { }
            }
            catch (System.Exception )
            {
            }
        }
    }
}
