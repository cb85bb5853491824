using System;
using System.IO;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Diagnostics;

namespace InstallXLA
{
    /// <summary>
    /// Registers or removes the add-in for each supported Excel version under the current user's
    /// Office keys, and places templates and the configuration file.
    /// </summary>
    public class InstallAddIn
    {
        string[] officeVersions = null;         // supported Excel versions by which we will loop.
        string[] officeVersionsAll = { "12.0", "14.0", "15.0", "16.0" }; // default version set used at the time of installation.
        string[] officeVersions12 = { "12.0"};  // used when only Office 12 is targeted


        /// <summary>
        /// Constructor
        /// </summary>
        public InstallAddIn()
        {
        }

        /// <summary>
        /// Records or removes our XLA addin info in the system registy
        /// </summary>
        /// <param name="uninstall">if set to <c>true</c> revokes our add-in</param>
        /// <param name="addInFileNameFull">xla addin name</param>
        /// <param name="mask">identification string</param>
        /// <param name="onlyOffice12">only office 12 is targeted to the user for installation setup</param>
        /// <returns>true if at least one supported Excel version was found</returns>
        public bool InstallAddin(bool uninstall, string addInFileNameFull, string mask, bool onlyOffice12)
        {
            // The version list is set here and then reused by InstallConfigFile and
            // InstallTemplate, so InstallAddin must run first; otherwise those methods loop over
            // null.
            if (onlyOffice12) // only office 12 is targeted to the user for installation setup
                officeVersions = officeVersions12;
            else
                officeVersions = officeVersionsAll;
             
            List<string> foundVersions = new List<string>();  // Excel versions found in the registry.
            List<string> slEntries = new List<string>(); // OPEN entries written back to the registry.
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office", RegistryKeyPermissionCheck.ReadWriteSubTree, System.Security.AccessControl.RegistryRights.FullControl);
            
            // These two run before the Office check, so the add-in's own key is written or removed
            // even when Office is absent and the method then throws.
            this.SetLoadBehaviour(uninstall);       // Set the LoadBehaviour so addin is loaded by Excel.
            this.SetEnabledState(uninstall);        // Set the Enabled state so addin is enabled.

            try
            {
                if (rk == null)   // if [HKEY_CURRENT_USER\Software\Microsoft\Office] does not exist then Office is not installed on this system
                    throw new Exception("Office is not installed on this computer");

                try { rk.Close(); }
                catch { }

                foreach (string s in officeVersions)     
                {
                    // An error on one version is swallowed so the remaining versions are still
                    // processed.
                    try
                    {
                        //check installed Office versions.
                        //keys like [HKEY_CURRENT_USER\Software\Microsoft\Office\12.0\Excel] exist only if that Excel version is installed.
                        rk = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office\" + s + @"\Excel", RegistryKeyPermissionCheck.ReadWriteSubTree, System.Security.AccessControl.RegistryRights.FullControl);
                        
                        if (rk != null)  // exists - valid
                        {
                            foundVersions.Add(s);
                            try { rk.Close(); }
                            catch { }

                            //now open valid versions only and search for spark liner entries by mask and file name
                            rk = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office\" + s + @"\Excel\Addins", RegistryKeyPermissionCheck.ReadWriteSubTree, System.Security.AccessControl.RegistryRights.FullControl);

                            if (rk != null)
                            {
                                foreach (string valueName in rk.GetValueNames())
                                {
                                    if (string.Empty != valueName)
                                    {
                                        // Only a value whose name contains the mask and equals the
                                        // full path is deleted; other entries under the mask are
                                        // left alone.
                                        if (-1 != valueName.IndexOf(mask))
                                        {
                                            if (valueName == addInFileNameFull && uninstall)
                                                rk.DeleteValue(valueName);
                                        }
                                    }
                                }
                            }
                            //close once you are done
                            try
                            {
                                rk.Close();
                            }
                            catch { }

                            //open again looking for [OPEN] entries
                            rk = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office\" + s + @"\Excel\Options", RegistryKeyPermissionCheck.ReadWriteSubTree);
                            
                            if (rk != null)  // exists - valid
                            {
                                // Excel loads add-ins from consecutive values named OPEN, OPEN1,
                                // OPEN2 and so on, so every OPEN value is removed and the list is
                                // written back renumbered without gaps.
                                slEntries.Clear();
                                foreach (string valueName in rk.GetValueNames())
                                {
                                    if (string.Empty != valueName)
                                    {
                                        if (valueName.StartsWith("OPEN", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            object o = rk.GetValue(valueName);
                                            if (o != null)
                                            {
                                                string entryValue = (string)o;
                                                rk.DeleteValue(valueName);
                                                // Entries that contain the mask are dropped, so
                                                // reinstalling never adds a duplicate; the new entry
                                                // is added once below.
                                                if (-1 == entryValue.IndexOf(mask)) // old one not ours
                                                    slEntries.Add(entryValue);      // collect values into the string list
                                            }
                                        }
                                    }
                                }

                                if (!uninstall)
                                    slEntries.Add("\"" + addInFileNameFull + "\"");  // Add the addin to the list

                                int nIndex = 0;
                                foreach (string keyValue in slEntries)
                                {
                                    // The first entry has no suffix: with three entries the names
                                    // are OPEN, OPEN1 and OPEN2.
                                    string valueName = "OPEN" + (0 == nIndex ? string.Empty : nIndex.ToString());
                                    rk.SetValue(valueName, keyValue);
                                    nIndex++;
                                }
                            }
                            try { rk.Close(); }       // close it when you are done            
                            catch { }

                        }   // end if valid key
                    }
                    catch { }
                }       // end for each supported office versions.

                // An Excel key found under any version counts, even if writing to its Options key
                // failed.
                return (foundVersions.Count > 0);    // true if at least one supported version of Excel was found.
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (rk != null)
                    rk.Close();
            }
        }

        /// <summary>
        /// Reads the load behaviour of the addin from the registry; -1 if it is not set.
        /// </summary>
        public int CheckLoadBehaviour()
        {
            object loadBehaviour = null;
            // Returns -1 when the key or the value is missing; the default argument covers a
            // missing value and the null check covers a missing key.
            loadBehaviour = Registry.GetValue(@"HKEY_CURRENT_USER\Software\Microsoft\Office\" + "SparkLinerAddinXLL", "LoadBehavior", -1);
            int result;
            if (loadBehaviour == null)
                result = -1;
            else
                result = Convert.ToInt32(loadBehaviour);
            return result;
        }

        /// <summary>
        /// Sets the load behaviour setting for addin in our registry entry 
        /// </summary>
        /// <param name="uninstall">if set to <c>true</c> uninstall</param>
        private void SetLoadBehaviour(bool uninstall)
        {
            if (!uninstall)
            {
                try
                {
                    Registry.SetValue(@"HKEY_CURRENT_USER\Software\Microsoft\Office\" + "SparkLinerAddinXLL", "Description", "Sparkliner addin");
                    Registry.SetValue(@"HKEY_CURRENT_USER\Software\Microsoft\Office\" + "SparkLinerAddinXLL", "CommandLineSafe", 0);
                    Registry.SetValue(@"HKEY_CURRENT_USER\Software\Microsoft\Office\" + "SparkLinerAddinXLL", "FriendlyName", "Sparkliner addin");
                    Registry.SetValue(@"HKEY_CURRENT_USER\Software\Microsoft\Office\" + "SparkLinerAddinXLL", "Manifest", "");
                    // A LoadBehavior of 3 tells Office to load the add-in at startup.
                    Registry.SetValue(@"HKEY_CURRENT_USER\Software\Microsoft\Office\" + "SparkLinerAddinXLL", "LoadBehavior", 3);
                }
                catch { }
            }
            else
            {
                try
                {
                    // DeleteSubKey throws when the key has subkeys or does not exist; either case
                    // is swallowed.
                    Registry.CurrentUser.DeleteSubKey(@"Software\Microsoft\Office\SparkLinerAddinXLL");
                }
                catch { }
            }
        }       

        /// <summary>
        /// Reports whether any OPEN value for the given version points to SparkLinerAddin.xll.
        /// </summary>
        public bool CheckOpenAddInKey(string excelVersion)
        {
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office\" + excelVersion + @"\Excel\Options");

            if (rk == null)
                return false;
            
            foreach (string valueName in rk.GetValueNames())
            {
                if (!string.IsNullOrEmpty(valueName))
                {
                    if (valueName.StartsWith("OPEN", StringComparison.InvariantCultureIgnoreCase))
                    {
                        object o = rk.GetValue(valueName);
                        if (o != null)
                        {
                            string entryValue = (string)o;
                            if (!string.IsNullOrEmpty(entryValue))
                            {
                                if (entryValue.Contains("SparkLinerAddin.xll"))
                                {
                                    rk.Close();
                                    return true;
                                }
                            }                            
                        }
                    }
                }
            }
            rk.Close();
           
            return false;
        }

        /// <summary>
        /// Get the state of the addin from the registry entry.
        /// </summary>
        /// <returns>true if the addin is enabled</returns>
        public bool GetEnabledState()
        {
            object enabled = Registry.GetValue(@"HKEY_CURRENT_USER\Software\Microsoft\Office\SparkLinerAddinXLL", "State", 0);
            if (enabled == null)
                return false;

            // A State value that is not a DWORD makes this cast throw.
            if((int)enabled != 1)
                return false;

            return true;           
        }

        /// <summary>
        /// Enables or disables the addin in our registry setting.
        /// </summary>
        /// <param name="uninstall"></param>
        public void SetEnabledState(bool uninstall)
        {
            int state = 1;
            if (uninstall)
                state = 0;
            try
            {
                Microsoft.Win32.Registry.SetValue(@"HKEY_CURRENT_USER\Software\Microsoft\Office\" + "SparkLinerAddinXLL", "State", state, RegistryValueKind.DWord);
            }
            catch { }
        }

        /// <summary>
        /// Installs the Excel config file in the Office folder.
        /// </summary>
        /// <param name="uninstall">if set to <c>true</c> uninstall</param>
        public bool InstallConfigFile(bool uninstall)
        {
            string sExecutingPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office", RegistryKeyPermissionCheck.ReadWriteSubTree, System.Security.AccessControl.RegistryRights.FullControl);
            
            try
            {
                if (rk == null)   // if Office is not installed on this system
                        throw new Exception("Office is not installed on this computer");

                rk.Close();

                // The install folder comes from HKLM Common\Product\Path, and the file always goes
                // into the Office16 subfolder, whatever version key was read.
                foreach (string s in officeVersions)     // check installed Office versions
                {
                    rk = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Office\" + s + @"\Common\Product", RegistryKeyPermissionCheck.ReadSubTree, System.Security.AccessControl.RegistryRights.QueryValues);
                    if (rk != null)
                    {
                        object oProductPath = rk.GetValue("Path"); // Gets the found value.
                        if (oProductPath != null)
                        {
                            string sProductPath = (string)oProductPath;

                            try
                            {
                                if (uninstall)
                                    File.Delete(Path.Combine(sProductPath, "Office16", "Excel.exe.config"));
                                else
                                   File.Copy(Path.Combine(sExecutingPath, "Office16", "Excel.exe.config"), Path.Combine(sProductPath, "Office16", "Excel.exe.config"), true);
                            }
                            catch (IOException) { }
                            
                        }

                        rk.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (rk != null)
                    rk.Close();
            }

            return true;

        }

        /// <summary>
        /// Installs the chart templates available from our addin on the system.
        /// </summary>
        /// <param name="uninstall">if set to <c>true</c> uninstall</param>
        public bool InstallTemplate(bool uninstall)
        {
            string sExecutingPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office", RegistryKeyPermissionCheck.ReadWriteSubTree, System.Security.AccessControl.RegistryRights.FullControl);
           
            try
            {
                if (rk == null)   // if Office is not installed on this system
                    throw new Exception("Office is not installed on this computer");

                rk.Close();

                foreach (string s in officeVersions)     // check installed Office versions
                {
                    rk = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Office\" + s + @"\Common\Product", RegistryKeyPermissionCheck.ReadSubTree, System.Security.AccessControl.RegistryRights.QueryValues);
                    if (rk != null)
                    {
                        object oProductPath = rk.GetValue("Path"); // Gets the found value.
                        if (oProductPath != null)
                        {
                            string sProductPath = (string)oProductPath;
                            string scPath = Path.Combine(sProductPath, "Office16", "Templates", "Charts");
                            try
                            {
                                if (uninstall)
                                {
                                    // Files are removed only when all four templates are present;
                                    // if even one is missing, none are deleted.
                                    if (File.Exists(Path.Combine(scPath, @"SparkLiner - NBA Chart.ctf")) &&
                                        File.Exists(Path.Combine(scPath, @"SparkLiner - Linear Chart.ctf")) &&
                                        File.Exists(Path.Combine(scPath, @"SparkLiner - Gender Chart.ctf")) &&
                                        File.Exists(Path.Combine(scPath, @"SparkLiner - Radial Chart.ctf")))
                                    {
                                        File.Delete(Path.Combine(scPath, @"SparkLiner - NBA Chart.ctf"));
                                        File.Delete(Path.Combine(scPath, @"SparkLiner - Linear Chart.ctf"));
                                        File.Delete(Path.Combine(scPath, @"SparkLiner - Gender Chart.ctf"));                                        
                                        File.Delete(Path.Combine(scPath, @"SparkLiner - Radial Chart.ctf"));
                                    }                                   
                                }
                                else
                                {
                                    // Copies run when any template is missing; each template
                                    // comes from its own file and overwrites one already there.
                                    if (!File.Exists(Path.Combine(scPath, @"SparkLiner - NBA Chart.ctf")) ||
                                        !File.Exists(Path.Combine(scPath, @"SparkLiner - Linear Chart.ctf")) ||
                                        !File.Exists(Path.Combine(scPath, @"SparkLiner - Gender Chart.ctf")) ||
                                        !File.Exists(Path.Combine(scPath, @"SparkLiner - Radial Chart.ctf")))
                                    {
                                        File.Copy(Path.Combine(sExecutingPath, @"SparkLiner - NBA Chart.ctf"), Path.Combine(scPath, @"SparkLiner - NBA Chart.ctf"), true);
                                        File.Copy(Path.Combine(sExecutingPath, @"SparkLiner - Linear Chart.ctf"), Path.Combine(scPath, @"SparkLiner - Linear Chart.ctf"), true);
                                        File.Copy(Path.Combine(sExecutingPath, @"SparkLiner - Gender Chart.ctf"), Path.Combine(scPath, @"SparkLiner - Gender Chart.ctf"), true);                                        
                                        File.Copy(Path.Combine(sExecutingPath, @"SparkLiner - Radial Chart.ctf"), Path.Combine(scPath, @"SparkLiner - Radial Chart.ctf"), true);
                                    }
                                }
                            }
                            catch (IOException)
                            {
                            }
                        }

                        rk.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (rk != null)
                    rk.Close();
            }

            return true;

        }

        public bool IsExcelOpen()
        {
            Process curProcess;
            long sessionID;
            bool foundOpenProcess = false;

            // Get the session ID for this sessionID
            curProcess = Process.GetCurrentProcess();
            // Only Excel processes in this logon session count, so another user's Excel does not
            // block setup.
            sessionID = curProcess.SessionId;


            foreach (Process p in Process.GetProcessesByName("excel"))
            {
                if (p.SessionId == sessionID)
                {
                    foundOpenProcess = true;
                    break;
                }
            }

            if (foundOpenProcess)
            {
                return true;
            }
            return false;
        }

        // Method to see if Excel is registered to open xlsx files.
        public bool IsOfficeConfigured()
        {

            // Only a missing key counts as not configured (Mono's Registry.GetValue returns the
            // default even then); a missing default value still counts as configured.
            if (Registry.ClassesRoot.OpenSubKey(@"Excel.Sheet.12\shell\Open\command") == null)
            {
                return false;

            }
            return true;
        }
    }
}
