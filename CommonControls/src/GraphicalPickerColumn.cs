/*
 * Describes one column of the picker grid: whether its cells are enabled or grayed out, what they
 * show, its width and an optional name. Each property setter stores the value and then raises a
 * matching internal event, even when the value did not change. Listeners attach and detach through
 * the paired Col...Changed and Col...DeChange methods. Only its collection creates a column,
 * passing in the column's position and itself. The Name setter goes through that collection so the
 * name lookup stays in step, and the collection rewrites ColIndex when an earlier column is
 * removed.
 */
using System;
using System.ComponentModel;

namespace CommonControls
{
    public class GraphicalPickerColumn
    {
        // indicates index of this column in it's collection
        protected int _colIndex = -1;
        // refrence to the collection of columns this column belongs to
        protected GraphicalPickerColumnsCollection _coll = null;

        protected bool _enabled = true;
        [Category("Behavior")]
        [Description("Allows enabling or disabling all cells in this column.")]
        [DefaultValue(true)]
        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                // The event is raised after the field is stored, so handlers that read Enabled see
                // the new value. There is no equality check, so assigning the same value still
                // notifies.
                OnEnabledChanged(EventArgs.Empty);
            }
        }

        protected bool _grayedOut = false;
        [Description("Indicates whether cells in this column should be grayed out if they are disabled.")]
        [DefaultValue(false)]
        [Category("Behavior")]
        public bool GrayedOut
        {
            get { return _grayedOut; }
            set
            {
                _grayedOut = value;
                OnGrayedOutChanged(EventArgs.Empty);
            }
        }

        protected PictureCheckBoxContentsType _contentsType = PictureCheckBoxContentsType.Image;
        [Category("Appearance")]
        [DefaultValue(typeof(PictureCheckBoxContentsType), "Image")]
        [Description("Gets or Sets what should be displayed in cells in this column.")]
        public PictureCheckBoxContentsType ContentsType
        {
            get { return _contentsType; }
            set
            {
                _contentsType = value;
                OnContentsTypeChanged(EventArgs.Empty);
            }
        }

        protected int _width = 50;
        [DefaultValue(50)]
        [Category("Appearance")]
        [Description("Gets or Sets the width of this column.")]
        public int Width
        {
            get { return _width; }
            set
            {
                _width = value;
                // Any int is stored, including zero and negatives. The designer adds this width
                // into a running total to place the vertical grid lines.
                OnWidthChanged(EventArgs.Empty);
            }
        }

        protected string _name = string.Empty;
        [Description("Indicates the name used in code to identify the object.")]
        [DefaultValue("")]
        [Category("Design")]
        public string Name
        {
            get { return _name; }
            set 
            {
                string oldName = _name;
                // Requires a collection; a column built without one throws here. A new name
                // already used by another column makes the collection throw before _name or the
                // lookup has changed.
                _coll.ColumnNameChanged(oldName, value, _colIndex);
                _name = value;
            }
        }

        /// <summary>
        /// Position in the collection; removing an earlier column moves it down by one.
        /// </summary>
        public int ColIndex
        {
            get { return _colIndex; }
            internal set { _colIndex = value; }
        }

        /// <summary>
        /// Private, so every column must be made with an index and a collection. Without a
        /// collection, setting Name would fail.
        /// </summary>
        private GraphicalPickerColumn()
        {   // not usable w/out parameter
        }

        /// <summary>
        /// Internal, so columns are created only inside this assembly, which picks the index and
        /// the owning collection.
        /// </summary>
        internal GraphicalPickerColumn(int index, GraphicalPickerColumnsCollection coll)
        {
            _colIndex = index;
            _coll = coll;
        }

        #region Events

        /// <summary>
        /// Protected virtual so a subclass can change how the change is reported. The null check
        /// skips raising the event when no handler is attached.
        /// </summary>
        protected virtual void OnEnabledChanged(EventArgs e)
        {
            if (GCEnabledChanged != null)
                GCEnabledChanged(this, e);
        }
        /// <summary>
        /// ColEnabledChanged and ColEnabledDeChange add and remove handlers for this event. The
        /// grayed-out, contents-type and width events below follow the same pattern.
        /// </summary>
        internal event EventHandler GCEnabledChanged;
        internal void ColEnabledChanged(EventHandler handler)
        {
            GCEnabledChanged += handler;
        }
        internal void ColEnabledDeChange(EventHandler handler)
        {
            // As with any C# event, removing a handler that was never added leaves the event
            // unchanged.
            GCEnabledChanged -= handler;
        }

        protected virtual void OnGrayedOutChanged(EventArgs e)
        {
            if (GCGrayedOutChanged != null)
                GCGrayedOutChanged(this, e);
        }
        internal event EventHandler GCGrayedOutChanged;
        internal void ColGrayedOutChanged(EventHandler handler)
        {
            GCGrayedOutChanged += handler;
        }
        internal void ColGrayedOutDeChange(EventHandler handler)
        {
            GCGrayedOutChanged -= handler;
        }

        protected virtual void OnContentsTypeChanged(EventArgs e)
        {
            if (GCContentsTypeChanged != null)
                GCContentsTypeChanged(this, e);
        }
        internal event EventHandler GCContentsTypeChanged;
        internal void ColContentsTypeChanged(EventHandler handler)
        {
            GCContentsTypeChanged += handler;
        }
        internal void ColContentsTypeDeChange(EventHandler handler)
        {
            GCContentsTypeChanged -= handler;
        }

        protected virtual void OnWidthChanged(EventArgs e)
        {
            if (GCWidthChanged != null)
                GCWidthChanged(this, e);
        }
        internal event EventHandler GCWidthChanged;
        internal void ColWidthChanged(EventHandler handler)
        {
            GCWidthChanged += handler;
        }
        internal void ColWidthDeChange(EventHandler handler)
        {
            GCWidthChanged -= handler;
        }

        #endregion
    }
}
