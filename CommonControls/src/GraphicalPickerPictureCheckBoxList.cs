/*
 * Stores picker cells in a column-by-row grid and also finds them by their Name through a
 * dictionary. Assigning a cell through the column-and-row indexer subscribes to its NameChanged
 * event and registers its current name. Each later rename passes through CellNameChanged, which
 * keeps the dictionary in step with the names on the cells.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel.Design;

namespace CommonControls
{
    public delegate void GraphicalPickerCellCheckedChangedEventHandler(object sender, GraphicalPickerCellCheckedChangedEventArgs e);

    /// <summary>
    /// The picker's cells, by column and row or by the Name set on them.
    /// </summary>
    public class GraphicalPickerPictureCheckBoxList : IEnumerable
    {
        protected PictureRadioCheckBox[,] _cells;
        protected Dictionary<string, PictureRadioCheckBox> _cellNameDict = new Dictionary<string, PictureRadioCheckBox>();

        internal GraphicalPickerPictureCheckBoxList(int columns, int rows)
        {
            _cells = new PictureRadioCheckBox[columns, rows];
        }

        public PictureRadioCheckBox this[int col, int row]
        {
            get { return _cells[col, row]; }
            internal set
            {
                _cells[col, row] = value;
                value.NameChanged += new NameChangedEventHandler(Cell_NameChanged);
                // An empty old name means only the cell's current name is added, and only if it
                // has one.
                CellNameChanged(value, string.Empty);
            }
        }

        /// <summary>
        /// An unknown name throws KeyNotFoundException, as the column and row collections do.
        /// </summary>
        public PictureRadioCheckBox this[string cellName]
        {
            get { return _cellNameDict[cellName]; }
        }

        /// <summary>
        /// This counts slots, not assigned cells: 3 columns by 4 rows gives 12.
        /// </summary>
        public int Count
        {
            get { return _cells.Length; }
        }

        public IEnumerator GetEnumerator()
        {
            // A two-dimensional array enumerates with the row index varying fastest, so all of
            // column 0 comes before column 1, and unassigned slots yield null.
            return _cells.GetEnumerator();
        }

        private void Cell_NameChanged(object sender, NameChangedEventArgs e)
        {
            CellNameChanged((PictureRadioCheckBox)sender, e.OldName);
        }

        protected void CellNameChanged(PictureRadioCheckBox cell, string oldName)
        {
            PictureRadioCheckBox named;
            // The old name is removed only while it still maps to this cell: if a later cell took
            // that name, renaming the earlier one leaves the entry alone.
            if (!string.IsNullOrEmpty(oldName) && _cellNameDict.TryGetValue(oldName, out named) && named == cell)
                _cellNameDict.Remove(oldName);
            if (!string.IsNullOrEmpty(cell.Name))
                _cellNameDict[cell.Name] = cell;
        }
    }

    public enum GraphicalPickerInterObjectsDrawMode
    {
        ColumnsOverRows,
        RowsOverColumns
    }
}
