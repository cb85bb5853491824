// Stand-in for the spreadsheet host's cell range and its borders, read from and written to the
// application's in-memory sheet.
using System;
using System.Collections;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public class Range : IEnumerable
    {
        private readonly Application application;
        private readonly int rows;
        private readonly int columns;
        // What Count counts: cells, or rows or columns as in Rows.Count and Columns.Count.
        private readonly int count;

        /// <summary>
        /// The block of rows x columns cells whose top-left cell is (row, column), counted from 1.
        /// </summary>
        public Range(Application application, int row, int column, int rows, int columns) : this(application, row, column, rows, columns, rows * columns)
        {
        }

        private Range(Application application, int row, int column, int rows, int columns, int count)
        {
            this.application = application;
            Row = row;
            Column = column;
            this.rows = rows;
            this.columns = columns;
            this.count = count;
        }

        public int Row { get; }

        public int Column { get; }

        public int Count => count;

        public Range Cells => this;

        public Range Rows => new Range(application, Row, Column, rows, columns, rows);

        public Range Columns => new Range(application, Row, Column, rows, columns, columns);

        /// <summary>
        /// The cell at (row, column) counted from this range's top-left cell, which is (1, 1).
        /// </summary>
        public Range this[int row, int column] => new Range(application, Row + row - 1, Column + column - 1, 1, 1);

        /// <summary>
        /// Outer edges are read from the first edge cell and set on every edge cell, inside edges are
        /// read from and set on the first inner edge.
        /// </summary>
        public Borders Borders => new Borders(index =>
        {
            switch (index)
            {
                case XlBordersIndex.xlEdgeTop: return Along(columns, i => application.Edge(true, Row, Column + i));
                case XlBordersIndex.xlEdgeBottom: return Along(columns, i => application.Edge(true, Row + rows, Column + i));
                case XlBordersIndex.xlEdgeLeft: return Along(rows, i => application.Edge(false, Row + i, Column));
                case XlBordersIndex.xlEdgeRight: return Along(rows, i => application.Edge(false, Row + i, Column + columns));
                case XlBordersIndex.xlInsideHorizontal: return application.Edge(true, Row + 1, Column);
                case XlBordersIndex.xlInsideVertical: return application.Edge(false, Row, Column + 1);
                default: throw new ArgumentOutOfRangeException(nameof(index));
            }
        });

        private static Border Along(int length, Func<int, Border> edge) => new Border(Enumerable.Range(0, length).Select(edge).ToArray());

        /// <summary>
        /// The cells row by row.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            for (int r = Row; r < Row + rows; r++)
            {
                for (int c = Column; c < Column + columns; c++)
                {
                    yield return new Range(application, r, c, 1, 1);
                }
            }
        }
    }

    public class Borders
    {
        private readonly Func<XlBordersIndex, Border> find;

        internal Borders(Func<XlBordersIndex, Border> find)
        {
            this.find = find;
        }

        public Border this[XlBordersIndex Index] => find(Index);
    }

    /// <summary>
    /// One edge of the sheet; a new edge has no line, thin weight and the automatic colour.
    /// </summary>
    public class Border
    {
        // The sheet's edges this border reads from (the first) and sets (all): itself for one edge.
        private readonly Border[] edges;
        private int lineStyle = (int)XlLineStyle.xlLineStyleNone;
        private int weight = (int)XlBorderWeight.xlThin;
        private int colorIndex = (int)XlColorIndex.xlColorIndexAutomatic;

        public Border()
        {
            edges = new[] { this };
        }

        internal Border(Border[] edges)
        {
            this.edges = edges;
        }

        public int LineStyle { get { return edges[0].lineStyle; } set { foreach (Border edge in edges) edge.lineStyle = value; } }

        public int Weight { get { return edges[0].weight; } set { foreach (Border edge in edges) edge.weight = value; } }

        public int ColorIndex { get { return edges[0].colorIndex; } set { foreach (Border edge in edges) edge.colorIndex = value; } }
    }
}
