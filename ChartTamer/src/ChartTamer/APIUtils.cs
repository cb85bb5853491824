using System;
using System.Windows.Forms;

namespace ChartTamer
{
    /// <summary>
    /// Finds the host's main window, to parent the add-in's dialogs to it, and gives it the focus
    /// back. There is no user32 under Mono: the host runs in this process, and its main window is
    /// the first of the open forms.
    /// </summary>
    public static class APIUtils
    {
        public static IntPtr GetDesktopWindow()
        {
            return IntPtr.Zero;
        }

        /// <summary>
        /// IntPtr.Zero when the host has no window open.
        /// </summary>
        public static IntPtr GetXLMainWindowHandle(IntPtr desktopHandle)
        {
            return Application.OpenForms.Count > 0 ? Application.OpenForms[0].Handle : IntPtr.Zero;
        }

        public static void SetFocus(IntPtr hWnd)
        {
            Control.FromHandle(hWnd)?.Focus();
        }

        public class WindowWrapper : IWin32Window
        {
            public WindowWrapper(IntPtr handle)
            {
                Handle = handle;
            }

            public IntPtr Handle { get; }
        }
    }
}
