/*
 * Abstract base for the spacers between rows or between columns. It holds a fixed index and a back
 * color and raises GPBackColorChanged after every BackColor assignment. The subclasses add a size
 * and a change event for it.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;

namespace CommonControls
{
    public abstract class GraphicalPickerInterObject
    {
        /// <summary>
        /// Set once by the constructor and exposed read-only through Index; nothing in this class
        /// renumbers it.
        /// </summary>
        protected int _index = -1;
        protected System.Drawing.Color _backColor = System.Drawing.Color.Empty;

        [DefaultValue(typeof(System.Drawing.Color), "Empty")]
        [Description("Indicates the Back Color for this object.")]
        [Category("Appearance")]
        public System.Drawing.Color BackColor
        {
            get { return _backColor; }
            set 
            {
                _backColor = value;
                OnBackColorChanged();
            }
        }

        public int Index
        {
            get { return _index; }
        }

        private GraphicalPickerInterObject() { }

        internal GraphicalPickerInterObject(int index)
        {
            _index = index;
        }

        #region Events
        internal event EventHandler GPBackColorChanged;
        /// <summary>
        /// Runs on every assignment, even when the color is unchanged. With no subscribers it does
        /// nothing.
        /// </summary>
        protected virtual void OnBackColorChanged()
        {
            if (GPBackColorChanged != null)
                GPBackColorChanged(this, EventArgs.Empty);
        }
        internal void IBackColorChanged(EventHandler handler)
        {
            GPBackColorChanged += handler;
        }
        internal void IBackColorDeChange(EventHandler handler)
        {
            GPBackColorChanged -= handler;
        }
        #endregion
    }
}
