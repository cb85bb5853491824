/*
 * Holds the picker's rows in list order, plus a dictionary from each non-empty row name to its
 * index for lookups by name. The dictionary changes when a row is inserted, when one is removed
 * (which also renumbers the rows after it), and when a row's Name setter reports a rename.
 * AsReadOnly returns a copy of the list and the lookup.
 */
using System.Collections.Generic;
using System.Collections;

namespace CommonControls
{
    public class GraphicalPickerRowsCollection : CollectionBase
    {
        /// <summary>
        /// Holds only non-empty names, so unnamed rows can be reached by int index alone.
        /// </summary>
        protected Dictionary<string, int> _rowNameDict;

        private GraphicalPickerRowsCollection()
        {
            // not usable w/out parameter
        }

        public GraphicalPickerRowsCollection(int capacity)
            : base(capacity)
        {
            // Capacity presizes the list and the dictionary and does not cap the number of rows.
            CreateDict(capacity);
        }

        protected void CreateDict(int capacity)
        {
            _rowNameDict = new Dictionary<string, int>(capacity);
        }

        public GraphicalPickerRow this[int index]
        {
            get { return (GraphicalPickerRow)List[index]; }
        }

        public GraphicalPickerRow this[string rowName]
        {
            get
            {
                // Throws KeyNotFoundException for a name that is not stored, including the empty
                // string.
                int rowIndex = _rowNameDict[rowName];
                return (GraphicalPickerRow)List[rowIndex];
            }
        }

        public GraphicalPickerReadOnlyRowsCollection AsReadOnly()
        {
            // The returned copy shares the row objects but not later changes to this list or its
            // lookup.
            return new GraphicalPickerReadOnlyRowsCollection(this, _rowNameDict);
        }

        public virtual int Add(GraphicalPickerRow row)
        {
            return List.Add(row);
        }

        public void RowNameChanged(string oldName, string newName, int rowIndex)
        {
            // Add before Remove, so a name already held by another row throws ArgumentException
            // before the old key is dropped; renaming to the same name changes nothing.
            if (newName != null && newName != string.Empty && newName != oldName)
                _rowNameDict.Add(newName, rowIndex);

            if (oldName != null && oldName != string.Empty && oldName != newName)
                _rowNameDict.Remove(oldName);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            GraphicalPickerRow row = (GraphicalPickerRow)value;
            // Stores the row's own RowIndex, not index, so a row given to Add must already hold
            // its list position. A duplicate name makes Dictionary.Add throw ArgumentException.
            if (row.Name != null && row.Name != string.Empty)
                _rowNameDict.Add(row.Name, row.RowIndex);
            base.OnInsertComplete(index, value);
            
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            GraphicalPickerRow row = (GraphicalPickerRow)value;
            if (row.Name != null && row.Name != string.Empty)
                _rowNameDict.Remove(row.Name);
            // The later rows move down one place, and so do their names' indexes.
            for (int i = index; i < List.Count; i++)
            {
                GraphicalPickerRow later = (GraphicalPickerRow)List[i];
                // Example: removing the row at 1 from A, B, C leaves C at 1, and C's name now maps
                // to 1.
                later.RowIndex = i;
                if (later.Name != null && later.Name != string.Empty)
                    _rowNameDict[later.Name] = i;
            }
            base.OnRemoveComplete(index, value);
        }
    }
}
