using System;
using System.ComponentModel;

namespace CommonControls
{
    /// <summary>
    /// A row of the picker grid; it mirrors the column type with a height in place of width and no
    /// enabled or grayed state.
    /// </summary>
    public class GraphicalPickerRow
    {
        // index of this row in the collection
        protected int _rowIndex = -1;
        // reference to the collection this row belongs to
        protected GraphicalPickerRowsCollection _coll = null;

        protected int _height = 50;
        [Category("Appearance")]
        [Description("The height of cells in this row.")]
        [DefaultValue(50)]
        public int Height
        {
            get { return _height; }
            set
            {
                _height = value;
                OnHeightChanged(EventArgs.Empty);
            }
        }

        protected string _name = string.Empty;
        [DefaultValue("")]
        [Category("Design")]
        [Description("Indicates the name used in code to identify the object.")]
        public string Name
        {
            get { return _name; }
            set 
            {
                // The old name must be captured before assignment so the collection can drop its
                // old lookup key.
                string oldName = _name;
                // Requires a collection; a duplicate name throws before _name or the lookup has
                // changed.
                _coll.RowNameChanged(oldName, value, _rowIndex);
                _name = value;
            }
        }

        /// <summary>
        /// Position in the collection; removing an earlier row moves it down by one.
        /// </summary>
        public int RowIndex
        {
            get { return _rowIndex; }
            internal set { _rowIndex = value; }
        }

        private GraphicalPickerRow()
        {   // not usable w/out parameters
        }

        internal GraphicalPickerRow(int rowIndex, GraphicalPickerRowsCollection coll)
        {
            _rowIndex = rowIndex;
            _coll = coll;
        }

        #region Events
        protected virtual void OnHeightChanged(EventArgs e)
        {
            if (GPRowHeightChanged != null)
                GPRowHeightChanged(this, e);
        }
        internal event EventHandler GPRowHeightChanged;
        internal void RowHeightChanged(EventHandler handler)
        {
            GPRowHeightChanged += handler;
        }
        internal void RowHeightDeChange(EventHandler handler)
        {
            GPRowHeightChanged -= handler;
        }
        #endregion
    }
}
