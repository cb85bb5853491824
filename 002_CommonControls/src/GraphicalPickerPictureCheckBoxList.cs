using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel.Design;

namespace CommonControls
{
    /// <summary>
    /// Signature for handlers of a picker cell's checked-state change.
    /// </summary>
    public delegate void GraphicalPickerCellCheckedChangedEventHandler(object sender, GraphicalPickerCellCheckedChangedEventArgs e);

    /// <summary>
    /// Order of drawing between columns and rows in the picker.
    /// </summary>
    public enum GraphicalPickerInterObjectsDrawMode
    {
        ColumnsOverRows,
        RowsOverColumns
    }
}
