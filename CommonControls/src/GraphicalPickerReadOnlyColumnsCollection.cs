/*
 * A fixed copy of a columns collection and its name lookup. It can be read by position or by name
 * but has no way to add or remove columns.
 */
using System.Collections.Generic;
using System.Collections;

namespace CommonControls
{
    public class GraphicalPickerReadOnlyColumnsCollection : ReadOnlyCollectionBase
    {
        protected Dictionary<string, int> _colNameDict;

        private GraphicalPickerReadOnlyColumnsCollection()
        {
            // not usable w/out parameter
        }

        public GraphicalPickerReadOnlyColumnsCollection(GraphicalPickerColumnsCollection coll, Dictionary<string, int> nameDict)
        {
            // Copies the column references as they are now. Renaming a column later updates the
            // source lookup but not this copy.
            InnerList.AddRange(coll);
            _colNameDict = new Dictionary<string, int>(nameDict);
        }

        public GraphicalPickerColumn this[int index]
        {
            get { return (GraphicalPickerColumn)InnerList[index]; }
        }

        public GraphicalPickerColumn this[string colName]
        {
            get
            {
                int colIndex = _colNameDict[colName];
                return (GraphicalPickerColumn)InnerList[colIndex];
            }
        }
    }
}
