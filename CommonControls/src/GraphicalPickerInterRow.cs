/*
 * A spacer between two neighbouring rows that has its own height; assigning Height raises
 * GPHeightChanged.
 */
using System;
using System.ComponentModel;

namespace CommonControls
{
    public class GraphicalPickerInterRow : GraphicalPickerInterObject
    {
        protected int _height = 2;
        [Description("Indicates the height for this object.")]
        [DefaultValue(2)]
        [Category("Appearance")]
        public int Height
        {
            get { return _height; }
            set 
            {
                // The designer adds this height between row heights. Rows of 50 and 50 with a
                // 2-high spacer give horizontal lines at 50 and 102. The last row has no spacer
                // after it.
                _height = value;
                OnHeightChanged();
            }
        }

        public GraphicalPickerInterRow(int index) : base(index) { }

        #region Events
        internal event EventHandler GPHeightChanged;
        protected virtual void OnHeightChanged()
        {
            if (GPHeightChanged != null)
                GPHeightChanged(this, EventArgs.Empty);
        }
        internal void IRowHeightChanged(EventHandler handler)
        {
            GPHeightChanged += handler;
        }
        internal void IRowHeightDeChange(EventHandler handler)
        {
            GPHeightChanged -= handler;
        }
        #endregion
    }
}
