// Stand-in for the add-in framework's module: the host sets HostApplication and raises
// AddinInitialize and AddinFinalize; ADXRegister and ADXUnregister write and remove the add-in's
// registration under the host's add-in key.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace AddinExpress.MSO
{
    public delegate void ADXEvents_EventHandler(object sender, EventArgs e);

    /// <summary>
    /// Set by number only.
    /// </summary>
    public enum ADXOfficeHostApp
    {
    }

    public class ADXAddinModule : Component
    {
        private const string AddinsKey = @"Software\Microsoft\Office\Excel\Addins\";

        public event ADXEvents_EventHandler AddinInitialize;

        public event ADXEvents_EventHandler AddinFinalize;

        public object HostApplication { get; set; }

        public string AddinName { get; set; }

        public string Description { get; set; }

        public bool RegisterForAllUsers { get; set; }

        public ADXOfficeHostApp SupportedApps { get; set; }

        public virtual IContainer GetContainer()
        {
            return Container;
        }

        /// <summary>
        /// Nothing to remove: the host's window goes with its controls.
        /// </summary>
        public virtual void UninstallControls()
        {
        }

        public void RaiseAddinInitialize()
        {
            AddinInitialize?.Invoke(this, EventArgs.Empty);
        }

        public void RaiseAddinFinalize()
        {
            AddinFinalize?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Writes the module type's name, description and start-up load behaviour under its ProgId.
        /// </summary>
        public static void ADXRegister(Type t)
        {
            using (ADXAddinModule module = (ADXAddinModule)Activator.CreateInstance(t))
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AddinsKey + Marshal.GenerateProgIdForType(t)))
            {
                key.SetValue("FriendlyName", module.AddinName);
                key.SetValue("Description", module.Description);
                key.SetValue("LoadBehavior", 3, RegistryValueKind.DWord);
            }
        }

        public static void ADXUnregister(Type t)
        {
            Registry.CurrentUser.DeleteSubKeyTree(AddinsKey + Marshal.GenerateProgIdForType(t), false);
        }
    }

    /// <summary>
    /// The host's application events; the stand-in host raises none.
    /// </summary>
    public class ADXExcelAppEvents : Component
    {
        public ADXExcelAppEvents(IContainer container)
        {
            container.Add(this);
        }
    }
}

namespace AddinExpress.ToolbarControls
{
    /// <summary>
    /// Hosts .NET controls on the host's toolbars; the add-in places none.
    /// </summary>
    public class ADXExcelControlAdapter : Component
    {
        public ADXExcelControlAdapter(IContainer container)
        {
            container.Add(this);
        }
    }
}
