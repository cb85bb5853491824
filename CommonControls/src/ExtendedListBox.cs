using System.Windows.Forms;

namespace CommonControls
{
    /// <summary>
    /// List box used by the dialogs; it adds nothing to ListBox that its callers use.
    /// </summary>
    public class ExtendedListBox : ListBox
    {
    }
}
