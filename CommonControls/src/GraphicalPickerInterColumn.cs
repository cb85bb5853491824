/*
 * A spacer between two neighbouring columns that has its own width; assigning Width raises
 * GPWidthChanged.
 */
using System;
using System.ComponentModel;

namespace CommonControls
{
    public class GraphicalPickerInterColumn : GraphicalPickerInterObject
    {
        protected int _width = 2;
        [DefaultValue(2)]
        [Description("Indicates the width for this object.")]
        [Category("Appearance")]
        public int Width
        {
            get { return _width; }
            set 
            {
                // The designer adds this width between column widths. Columns of 50 and 50 with a
                // 2-wide spacer put vertical grid lines at 50 and 102.
                _width = value;
                OnWidthChanged();
            }
        }

        public GraphicalPickerInterColumn(int index) : base(index) { }

        #region Events
        internal event EventHandler GPWidthChanged;
        protected void OnWidthChanged()
        {
            if (GPWidthChanged != null)
                GPWidthChanged(this, EventArgs.Empty);
        }
        internal void IColWidthChanged(EventHandler handler)
        {
            GPWidthChanged += handler;
        }
        internal void IColWidthDeChange(EventHandler handler)
        {
            GPWidthChanged -= handler;
        }
        #endregion
    }
}
