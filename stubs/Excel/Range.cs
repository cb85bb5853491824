// Stand-in for the spreadsheet host's cell range and its borders, read from and written to the
// application's in-memory sheet.
using System;
using System.Collections;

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
        /// Outer edges are read from the edge cells, inside edges from the first inner edge.
        /// </summary>
        public Borders Borders => new Borders(index =>
        {
            switch (index)
            {
                case XlBordersIndex.xlEdgeTop: return application.Edge(true, Row, Column);
                case XlBordersIndex.xlEdgeBottom: return application.Edge(true, Row + rows, Column);
                case XlBordersIndex.xlEdgeLeft: return application.Edge(false, Row, Column);
                case XlBordersIndex.xlEdgeRight: return application.Edge(false, Row, Column + columns);
                case XlBordersIndex.xlInsideHorizontal: return application.Edge(true, Row + 1, Column);
                case XlBordersIndex.xlInsideVertical: return application.Edge(false, Row, Column + 1);
                default: throw new ArgumentOutOfRangeException(nameof(index));
            }
        });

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
        public int LineStyle { get; set; } = (int)XlLineStyle.xlLineStyleNone;

        public int Weight { get; set; } = (int)XlBorderWeight.xlThin;

        public int ColorIndex { get; set; } = (int)XlColorIndex.xlColorIndexAutomatic;
    }
}
