/*
 * A fixed copy of a rows collection and its name lookup, readable by position or by name only.
 */
using System.Collections.Generic;
using System.Collections;

namespace CommonControls
{
    public class GraphicalPickerReadOnlyRowsCollection : ReadOnlyCollectionBase
    {
        protected Dictionary<string, int> _rowNameDict;

        private GraphicalPickerReadOnlyRowsCollection()
        {
            // not usable w/out parameter
        }

        public GraphicalPickerReadOnlyRowsCollection(GraphicalPickerRowsCollection coll, Dictionary<string, int> nameDict)
        {
            InnerList.AddRange(coll);
            // Copying the dictionary keeps later adds, removes and renames in the source from
            // changing lookups here.
            _rowNameDict = new Dictionary<string, int>(nameDict);
        }

        public GraphicalPickerRow this[int index]
        {
            get { return (GraphicalPickerRow)InnerList[index]; }
        }

        public GraphicalPickerRow this[string rowName]
        {
            get
            {
                int rowIndex = _rowNameDict[rowName];
                return (GraphicalPickerRow)InnerList[rowIndex];
            }
        }
    }
}
