// Stand-in for the exception-dialog library the add-in and the licensing dialogs call: only the
// members they use. It shows a plain message box built from the texts it is given.
using System.Windows.Forms;

namespace UnhandledExceptionManager
{
    public static class HandledExceptionManager
    {
        public enum UserErrorDefaultButton
        {
            Button1 = MessageBoxDefaultButton.Button1
        }

        /// <summary>
        /// Shows message and details, one paragraph each, under caption; returns the button pressed.
        /// </summary>
        public static DialogResult MessageBox(string message, string details, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, UserErrorDefaultButton defaultButton)
        {
            return System.Windows.Forms.MessageBox.Show(message + "\n\n" + details, caption, buttons, icon, (MessageBoxDefaultButton)defaultButton);
        }
    }
}
