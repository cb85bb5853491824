/*
 * Holds the picker's columns in list order, plus a dictionary from each non-empty column name to
 * its index so columns can be found by name. The dictionary is updated when a column is inserted,
 * when one is removed (which also renumbers the later columns), and when a column's Name setter
 * reports a rename. AsReadOnly hands out a copy of both.
 */
using System.Collections.Generic;
using System.Collections;

namespace CommonControls
{
    public class GraphicalPickerColumnsCollection : CollectionBase
    {
        /// <summary>
        /// Holds only non-empty names, so unnamed columns can be reached by int index alone.
        /// </summary>
        protected Dictionary<string, int> _colNameDict;

        private GraphicalPickerColumnsCollection()
        {
            // not usable w/out parameter
        }

        public GraphicalPickerColumnsCollection(int capacity)
            : base(capacity)
        {
            // Capacity only presizes the list and the dictionary. It does not limit how many
            // columns can be added.
            CreateDict(capacity);
        }

        protected void CreateDict(int capacity)
        {
            _colNameDict = new Dictionary<string, int>(capacity);
        }

        public GraphicalPickerColumn this[int index]
        {
            get { return (GraphicalPickerColumn)List[index]; }
        }

        public GraphicalPickerColumn this[string colName]
        {
            get 
            {
                // Throws KeyNotFoundException for an unknown or empty name, because empty names
                // are never stored.
                int colIndex = _colNameDict[colName];
                return (GraphicalPickerColumn)List[colIndex]; 
            }
        }

        public GraphicalPickerReadOnlyColumnsCollection AsReadOnly()
        {
            // Returns a snapshot. Later adds, removes and renames here do not show in it, though
            // it shares the same column objects.
            return new GraphicalPickerReadOnlyColumnsCollection(this, _colNameDict);
        }

        public virtual int Add(GraphicalPickerColumn col)
        {
            return List.Add(col);
        }

        public void ColumnNameChanged(string oldName, string newName, int colIndex)
        {
            // Add before Remove, so a name already held by another column throws
            // ArgumentException before the old key is dropped; renaming to the same name changes
            // nothing.
            if (newName != null && newName != string.Empty && newName != oldName)
                _colNameDict.Add(newName, colIndex);

            if (oldName != null && oldName != string.Empty && oldName != newName)
                _colNameDict.Remove(oldName);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            GraphicalPickerColumn col = (GraphicalPickerColumn)value;
            // Maps the name to the column's own ColIndex rather than to index, so a column given
            // to Add must already carry its list position. A duplicate name makes Dictionary.Add
            // throw ArgumentException.
            if (col.Name != null && col.Name != string.Empty)
                _colNameDict.Add(col.Name, col.ColIndex);
            base.OnInsertComplete(index, value);
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            GraphicalPickerColumn col = (GraphicalPickerColumn)value;
            if (col.Name != null && col.Name != string.Empty)
                _colNameDict.Remove(col.Name);
            // The later columns move down one place, and so do their names' indexes.
            for (int i = index; i < List.Count; i++)
            {
                GraphicalPickerColumn later = (GraphicalPickerColumn)List[i];
                // Example: removing the column at 0 from A, B, C leaves B at 0 and C at 1, and
                // their names now map to 0 and 1.
                later.ColIndex = i;
                if (later.Name != null && later.Name != string.Empty)
                    _colNameDict[later.Name] = i;
            }
            base.OnRemoveComplete(index, value);
        }
    }
}
