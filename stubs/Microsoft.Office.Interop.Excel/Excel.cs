// Stand-in for Excel's interop (Microsoft.Office.Interop.Excel); Excel is a host program and is
// not rebuilt. Cells written through ranges are kept in memory, and making the application
// visible prints every sheet to standard output, a row a line, cells separated by tabs.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlWBATemplate
    {
        xlWBATWorksheet = -4167
    }

    public enum XlSheetType
    {
        xlWorksheet = -4167
    }

    public class Application
    {
        private readonly Workbooks _workbooks = new Workbooks();
        private bool _visible;

        public Workbooks Workbooks
        {
            get { return _workbooks; }
        }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                if (!value)
                {
                    return;
                }
                Console.WriteLine("[Excel stand-in] shown:");
                foreach (Workbook book in _workbooks.Items)
                {
                    book.Sheets[1].Print();
                }
            }
        }

        /// <summary>Closes the application: its workbooks are dropped unshown.</summary>
        public void Quit()
        {
            _workbooks.Items.Clear();
        }
    }

    public class Workbooks
    {
        internal readonly List<Workbook> Items = new List<Workbook>();

        /// <summary>A new workbook with one sheet, whatever the template.</summary>
        public Workbook Add(object template)
        {
            Workbook book = new Workbook();
            Items.Add(book);
            return book;
        }
    }

    public class Workbook
    {
        private readonly Worksheet[] _sheets = { new Worksheet() };

        public Sheets Sheets
        {
            get { return new Sheets(_sheets); }
        }
    }

    public class Sheets
    {
        private readonly Worksheet[] _sheets;

        internal Sheets(Worksheet[] sheets)
        {
            _sheets = sheets;
        }

        /// <summary>1-based, as in Excel.</summary>
        public Worksheet this[int index]
        {
            get { return _sheets[index - 1]; }
        }
    }

    public class Worksheet
    {
        private readonly SortedDictionary<int, SortedDictionary<int, string>> _cells =
            new SortedDictionary<int, SortedDictionary<int, string>>();

        /// <summary>Cells[row, column], 1-based.</summary>
        public Range Cells
        {
            get { return new Range(this, 1, 1, int.MaxValue, int.MaxValue); }
        }

        /// <summary>Range[cell1, cell2], the range between two cells.</summary>
        public Range Range
        {
            get { return Cells; }
        }

        public Range get_Range(object cell1, object cell2)
        {
            Range first = (Range)cell1;
            Range last = (Range)cell2;
            return new Range(this, first.Row, first.Column, last.Row, last.Column);
        }

        internal void Write(int row, int column, string value)
        {
            if (!_cells.ContainsKey(row))
            {
                _cells[row] = new SortedDictionary<int, string>();
            }
            _cells[row][column] = value;
        }

        internal void Print()
        {
            foreach (SortedDictionary<int, string> row in _cells.Values)
            {
                Console.WriteLine(string.Join("\t", row.Values));
            }
        }
    }

    public class Range
    {
        private readonly Worksheet _sheet;
        private readonly int _lastRow;
        private readonly int _lastColumn;

        internal Range(Worksheet sheet, int row, int column, int lastRow, int lastColumn)
        {
            _sheet = sheet;
            Row = row;
            Column = column;
            _lastRow = lastRow;
            _lastColumn = lastColumn;
        }

        internal int Row { get; private set; }

        internal int Column { get; private set; }

        /// <summary>The cell at [row, column] counted from this range's top-left cell, 1-based.</summary>
        public Range this[int row, int column]
        {
            get
            {
                return new Range(_sheet, Row + row - 1, Column + column - 1, Row + row - 1, Column + column - 1);
            }
        }

        public Range this[object cell1, object cell2]
        {
            get { return _sheet.get_Range(cell1, cell2); }
        }

        /// <summary>Writes a string array into the sheet from the top-left cell, within the range.</summary>
        public object Value2
        {
            set
            {
                string[,] values = (string[,])value;
                for (int r = 0; r < values.GetLength(0) && Row + r <= _lastRow; r++)
                {
                    for (int c = 0; c < values.GetLength(1) && Column + c <= _lastColumn; c++)
                    {
                        _sheet.Write(Row + r, Column + c, values[r, c]);
                    }
                }
            }
        }
    }
}
