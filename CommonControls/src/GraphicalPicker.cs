/*
 * Lays out a grid of PictureRadioCheckBox cells inside a panel, with a spacer column after every
 * column but the last and a spacer row after every row but the last. Setting Dimensions rebuilds
 * the columns, rows, spacers and cells, and hooks each one's change notifications to handlers
 * here. Size changes rerun LayoutCells; enabled, greyed-out and contents changes are pushed to
 * that column's cells; spacer colour changes repaint the panel. LayoutCells keeps two arrays of
 * running edges that both cell placement and OnPaint's spacer fill read. Each cell's
 * CheckedChanged is raised again as CellCheckedChanged, naming the cell.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace CommonControls
{
    /// <summary>
    /// Grid of PictureRadioCheckBox cells in columns and rows, with spacer columns and rows between
    /// them. It sizes itself to the grid; when MultiCheck is false one cell is checked at a time.
    /// </summary>
    [Designer(typeof(GraphicalPickerDesigner))]
    public class GraphicalPicker : Panel
    {
        /// <summary>
        /// Dimensions replaces these objects rather than clearing them. A reference taken from
        /// Columns, Rows or Cells before a resize still points at the old, detached collection.
        /// </summary>
        protected GraphicalPickerColumnsCollection _columns = new GraphicalPickerColumnsCollection(0);
        protected GraphicalPickerRowsCollection _rows = new GraphicalPickerRowsCollection(0);
        /// <summary>
        /// The spacer lists are cleared and refilled in place, so the read-only wrappers from
        /// InterColumns and InterRows follow a resize.
        /// </summary>
        protected List<GraphicalPickerInterColumn> _interColumns = new List<GraphicalPickerInterColumn>();
        protected List<GraphicalPickerInterRow> _interRows = new List<GraphicalPickerInterRow>();
        protected GraphicalPickerPictureCheckBoxList _cells = new GraphicalPickerPictureCheckBoxList(0, 0);

        // left edge of each column and top edge of each row, plus the grid's width and height at the end
        protected int[] _columnLefts = new int[] { 0 };
        /// <summary>
        /// Both edge arrays start as { 0 }, so OnPaint before the first layout sees a zero-size
        /// grid instead of indexing an empty array.
        /// </summary>
        protected int[] _rowTops = new int[] { 0 };

        public event GraphicalPickerCellCheckedChangedEventHandler CellCheckedChanged;

        [Browsable(false)]
        public GraphicalPickerColumnsCollection Columns
        {
            get { return _columns; }
        }

        [Browsable(false)]
        public GraphicalPickerRowsCollection Rows
        {
            get { return _rows; }
        }

        /// <summary>
        /// One spacer after each column but the last.
        /// </summary>
        [Browsable(false)]
        public ReadOnlyCollection<GraphicalPickerInterColumn> InterColumns
        {
            get { return _interColumns.AsReadOnly(); }
        }

        [Browsable(false)]
        public ReadOnlyCollection<GraphicalPickerInterRow> InterRows
        {
            get { return _interRows.AsReadOnly(); }
        }

        [Browsable(false)]
        public GraphicalPickerPictureCheckBoxList Cells
        {
            get { return _cells; }
        }

        /// <summary>
        /// The checked cells, column by column.
        /// </summary>
        [Browsable(false)]
        public List<PictureRadioCheckBox> CheckedCells
        {
            // A new list is built on each read. Changing it does not touch the cells, and it goes
            // stale as soon as any cell is checked or unchecked.
            get
            {
                List<PictureRadioCheckBox> checkedCells = new List<PictureRadioCheckBox>();
                foreach (PictureRadioCheckBox cell in _cells)
                {
                    if (cell.Checked)
                        checkedCells.Add(cell);
                }
                return checkedCells;
            }
        }

        protected bool _multiCheck = true;
        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("Indicates whether more than one cell may be checked at a time.")]
        public bool MultiCheck
        {
            get { return _multiCheck; }
            // This setter only switches each cell between radio and check mode; it unchecks
            // nothing itself.
            set
            {
                _multiCheck = value;
                foreach (PictureRadioCheckBox cell in _cells)
                    cell.IsRadioButton = !_multiCheck;
            }
        }

        protected Color _cellMouseHoverColor = SystemColors.ButtonShadow;
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "ButtonShadow")]
        [Description("The mouse hover colour of every cell; Color.Empty makes CellMouseHoverMap apply.")]
        public Color CellMouseHoverColor
        {
            get { return _cellMouseHoverColor; }
            set
            {
                // New cells built by Dimensions also take this value, so it survives a resize.
                _cellMouseHoverColor = value;
                foreach (PictureRadioCheckBox cell in _cells)
                    cell.MouseHoverColor = value;
            }
        }

        protected ColorMap[] _cellMouseHoverMap = new ColorMap[] { };
        [Category("Appearance")]
        [Description("The colour map every cell uses on mouse hover when CellMouseHoverColor is Color.Empty.")]
        public ColorMap[] CellMouseHoverMap
        {
            get { return _cellMouseHoverMap; }
            set
            {
                // Cells built later by Dimensions receive the current array as well.
                _cellMouseHoverMap = value;
                foreach (PictureRadioCheckBox cell in _cells)
                    cell.MouseHoverMap = value;
            }
        }

        /// <summary>
        /// X is the number of columns and Y the number of rows. Setting it builds new columns, rows,
        /// spacers and cells.
        /// </summary>
        [Category("Layout")]
        [Description("The number of columns (X) and rows (Y) of cells.")]
        public Point Dimensions
        {
            get { return new Point(_columns.Count, _rows.Count); }
            set
            {
                // Layout is suspended while the old cells are removed and the new ones added;
                // LayoutCells then places the new cells before ResumeLayout.
                SuspendLayout();
                // Old cells are removed from Controls and disposed. The old column, row and spacer
                // objects are simply dropped, so widths, heights and spacer colours set on them
                // are not carried over to the new ones.
                foreach (PictureRadioCheckBox cell in _cells)
                {
                    Controls.Remove(cell);
                    cell.Dispose();
                }
                _columns = new GraphicalPickerColumnsCollection(value.X);
                _rows = new GraphicalPickerRowsCollection(value.Y);
                _interColumns.Clear();
                _interRows.Clear();
                _cells = new GraphicalPickerPictureCheckBoxList(value.X, value.Y);
                for (int col = 0; col < value.X; col++)
                {
                    GraphicalPickerColumn column = new GraphicalPickerColumn(col, _columns);
                    column.ColEnabledChanged(Column_EnabledChanged);
                    column.ColGrayedOutChanged(Column_GrayedOutChanged);
                    column.ColContentsTypeChanged(Column_ContentsTypeChanged);
                    column.ColWidthChanged(Grid_SizeChanged);
                    _columns.Add(column);
                    // Spacer col sits after column col, so X columns get X - 1 spacers and a
                    // single column gets none.
                    if (col < value.X - 1)
                    {
                        GraphicalPickerInterColumn interColumn = new GraphicalPickerInterColumn(col);
                        interColumn.IColWidthChanged(Grid_SizeChanged);
                        interColumn.IBackColorChanged(Inter_BackColorChanged);
                        _interColumns.Add(interColumn);
                    }
                }
                for (int row = 0; row < value.Y; row++)
                {
                    GraphicalPickerRow gridRow = new GraphicalPickerRow(row, _rows);
                    gridRow.RowHeightChanged(Grid_SizeChanged);
                    _rows.Add(gridRow);
                    if (row < value.Y - 1)
                    {
                        GraphicalPickerInterRow interRow = new GraphicalPickerInterRow(row);
                        interRow.IRowHeightChanged(Grid_SizeChanged);
                        interRow.IBackColorChanged(Inter_BackColorChanged);
                        _interRows.Add(interRow);
                    }
                }
                // Each cell records its column and row, and takes its column's contents type plus
                // the picker's current check mode and hover settings, so a fresh cell matches the
                // picker's state.
                for (int col = 0; col < value.X; col++)
                {
                    for (int row = 0; row < value.Y; row++)
                    {
                        PictureRadioCheckBox cell = new PictureRadioCheckBox();
                        cell.setPosX(col);
                        cell.setPosY(row);
                        cell.ContentsType = _columns[col].ContentsType;
                        cell.IsRadioButton = !_multiCheck;
                        cell.MouseHoverColor = _cellMouseHoverColor;
                        cell.MouseHoverMap = _cellMouseHoverMap;
                        cell.CheckedChanged += new EventHandler(Cell_CheckedChanged);
                        _cells[col, row] = cell;
                        Controls.Add(cell);
                    }
                }
                // Sizes the panel to the new grid. When X is 0 there are no cells or spacer
                // columns and the client width is 0, whatever Y is.
                LayoutCells();
                ResumeLayout();
            }
        }

        /// <summary>
        /// Sets what every column's cells display.
        /// </summary>
        public void SetContentType(PictureCheckBoxContentsType contentsType)
        {
            foreach (GraphicalPickerColumn column in _columns)
                column.ContentsType = contentsType;
        }

        /// <summary>
        /// Gives every row the height, every column the width, and every spacer column and row
        /// the two spacer sizes.
        /// </summary>
        public void SetDefaultHeightAndWidth(ushort height, ushort width, int interColumnWidth, int interRowHeight)
        {
            // The new sizes reach the layout through the change handlers hooked up in Dimensions;
            // this method does not call LayoutCells itself.
            foreach (GraphicalPickerRow row in _rows)
                row.Height = height;
            foreach (GraphicalPickerColumn column in _columns)
                column.Width = width;
            foreach (GraphicalPickerInterColumn interColumn in _interColumns)
                interColumn.Width = interColumnWidth;
            foreach (GraphicalPickerInterRow interRow in _interRows)
                interRow.Height = interRowHeight;
        }

        /// <summary>
        /// Sets the back colour of every spacer column and row.
        /// </summary>
        public void SetInterColour(Color colour)
        {
            foreach (GraphicalPickerInterColumn interColumn in _interColumns)
                interColumn.BackColor = colour;
            foreach (GraphicalPickerInterRow interRow in _interRows)
                interRow.BackColor = colour;
        }

        /// <summary>
        /// Sets the width of the spacer after column index; the last column has none, so its index
        /// changes nothing.
        /// </summary>
        public void SetInterColWidth(ushort index, ushort width)
        {
            // The index is unsigned, so only the upper bound needs checking.
            if (index < _interColumns.Count)
                _interColumns[index].Width = width;
        }

        public void UncheckAll()
        {
            foreach (PictureRadioCheckBox cell in _cells)
                cell.Checked = false;
        }

        /// <summary>
        /// Places every cell after the widths and heights of the columns, rows and spacers before
        /// it, and sizes the client area to the whole grid.
        /// </summary>
        protected void LayoutCells()
        {
            // Each entry adds the column's width and its spacer's width to the previous edge. For
            // example, three columns 20 wide with 4-pixel spacers give 0, 24, 48, 68. The last
            // entry, 68, is the grid width, since the last column has no spacer.
            _columnLefts = new int[_columns.Count + 1];
            for (int col = 0; col < _columns.Count; col++)
                _columnLefts[col + 1] = _columnLefts[col] + _columns[col].Width + (col < _interColumns.Count ? _interColumns[col].Width : 0);
            // Rows work the same way, so the final _rowTops entry is the grid height.
            _rowTops = new int[_rows.Count + 1];
            for (int row = 0; row < _rows.Count; row++)
                _rowTops[row + 1] = _rowTops[row] + _rows[row].Height + (row < _interRows.Count ? _interRows[row].Height : 0);

            for (int col = 0; col < _columns.Count; col++)
            {
                for (int row = 0; row < _rows.Count; row++)
                    _cells[col, row].Bounds = new Rectangle(_columnLefts[col], _rowTops[row], _columns[col].Width, _rows[row].Height);
            }
            // Setting ClientSize fits the panel to the grid exactly, and Invalidate repaints the
            // spacers at their new positions.
            ClientSize = new Size(_columnLefts[_columns.Count], _rowTops[_rows.Count]);
            Invalidate();
        }

        /// <summary>
        /// Fills the spacers that have a back colour; the others show the picker's own.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int gridWidth = _columnLefts[_columnLefts.Length - 1];
            int gridHeight = _rowTops[_rowTops.Length - 1];
            foreach (GraphicalPickerInterColumn interColumn in _interColumns)
            {
                if (interColumn.BackColor == Color.Empty)
                    continue;
                // A spacer ends where the next column starts, so its left edge is that column's
                // left minus its width. With the numbers above, spacer 0 spans x 20 to 24, over
                // the full grid height including the spacer rows.
                using (SolidBrush brush = new SolidBrush(interColumn.BackColor))
                    e.Graphics.FillRectangle(brush, _columnLefts[interColumn.Index + 1] - interColumn.Width, 0, interColumn.Width, gridHeight);
            }
            foreach (GraphicalPickerInterRow interRow in _interRows)
            {
                if (interRow.BackColor == Color.Empty)
                    continue;
                // Spacer rows are drawn after spacer columns, so where the two cross, the row
                // colour covers the column colour.
                using (SolidBrush brush = new SolidBrush(interRow.BackColor))
                    e.Graphics.FillRectangle(brush, 0, _rowTops[interRow.Index + 1] - interRow.Height, gridWidth, interRow.Height);
            }
        }

        #region Events
        private void Column_EnabledChanged(object sender, EventArgs e)
        {
            GraphicalPickerColumn column = (GraphicalPickerColumn)sender;
            // ColIndex selects the column of cells to update. These handlers cast sender, so they
            // only work with GraphicalPickerColumn senders, as wired in Dimensions.
            for (int row = 0; row < _rows.Count; row++)
                _cells[column.ColIndex, row].Enabled = column.Enabled;
        }

        private void Column_GrayedOutChanged(object sender, EventArgs e)
        {
            GraphicalPickerColumn column = (GraphicalPickerColumn)sender;
            for (int row = 0; row < _rows.Count; row++)
                _cells[column.ColIndex, row].PaintGrayScale = column.GrayedOut;
        }

        private void Column_ContentsTypeChanged(object sender, EventArgs e)
        {
            GraphicalPickerColumn column = (GraphicalPickerColumn)sender;
            for (int row = 0; row < _rows.Count; row++)
            {
                _cells[column.ColIndex, row].ContentsType = column.ContentsType;
                // Each cell is invalidated so it repaints with the new contents type.
                _cells[column.ColIndex, row].Invalidate();
            }
        }

        private void Grid_SizeChanged(object sender, EventArgs e)
        {
            LayoutCells();
        }

        private void Inter_BackColorChanged(object sender, EventArgs e)
        {
            // Spacers are painted by the picker, not by any child control, so the whole panel
            // repaints.
            Invalidate();
        }

        protected virtual void OnCellCheckedChanged(GraphicalPickerCellCheckedChangedEventArgs e)
        {
            // With no subscribers the event field is null, and the check avoids a
            // NullReferenceException. Subclasses can override this method to react before raising
            // the event, or instead of raising it.
            if (CellCheckedChanged != null)
                CellCheckedChanged(this, e);
        }

        private void Cell_CheckedChanged(object sender, EventArgs e)
        {
            // Raised for every CheckedChanged of a cell, unchecking as well as checking, with the
            // cell as the argument.
            OnCellCheckedChanged(new GraphicalPickerCellCheckedChangedEventArgs((PictureRadioCheckBox)sender));
        }
        #endregion
    }
}
