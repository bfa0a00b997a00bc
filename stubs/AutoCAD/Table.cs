// Stand-in of AutoCAD's table entity: a Table keeps its size, row heights, column widths,
// merged ranges and each cell's text and format as values of the drawing, so LIST shows them.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum CellAlignment { TopLeft = 1, TopCenter = 2, TopRight = 3, MiddleLeft = 4, MiddleCenter = 5, MiddleRight = 6, BottomLeft = 7, BottomCenter = 8, BottomRight = 9 }
    public enum RotationAngle { Degrees000 = 0, Degrees090 = 1, Degrees180 = 2, Degrees270 = 3, DegreesUnknown = -1 }
    [Flags] public enum TableBreakOptions { None = 0, EnableBreaking = 1, RepeatTopLabels = 2, RepeatBottomLabels = 4, AllowManualPositions = 8, AllowManualHeights = 16, RepeatTopAndBottomTitle = 32 }
    [Flags] public enum CellMargins { Top = 1, Left = 2, Bottom = 4, Right = 8, HorizontalSpacing = 16, VerticalSpacing = 32 }

    public class Table : BlockReference
    {
        public Table() { }
        public int NumRows => GetInt("Rows");
        public int NumColumns => GetInt("Columns");
        public void SetSize(int rows, int columns) { Set("Rows", rows); Set("Columns", columns); }
        public void SetRowHeight(double height) { for (int r = 0; r < NumRows; r++) Set("H" + r, height); }
        public void SetColumnWidth(double width) { for (int c = 0; c < NumColumns; c++) Set("W" + c, width); }
        public RowsCollection Rows => new RowsCollection(this);
        public ColumnsCollection Columns => new ColumnsCollection(this);
        public CellsCollection Cells => new CellsCollection(this);
        public TableBreakOptions BreakOptions { get => GetEnum("BreakOptions", TableBreakOptions.None); set => Set("BreakOptions", value); }
        /// <summary>
        /// This stub's body is empty. AutoCAD's Table.GenerateLayout recomputes the table's layout
        /// from its cells, rows and columns.
        /// </summary>
        public void GenerateLayout() { }

        public void MergeCells(CellRange range)
        {
            if (range.TopRow < 0 || range.LeftColumn < 0 || range.BottomRow >= NumRows || range.RightColumn >= NumColumns
                || range.TopRow > range.BottomRow || range.LeftColumn > range.RightColumn)
                throw new Runtime.Exception(Runtime.ErrorStatus.InvalidInput, "Invalid cell range");
            // A range that wholly holds an earlier merge replaces it; one that only partly overlaps it is refused.
            var kept = new List<string>();
            foreach (string merged in GetList("Merged"))
            {
                var m = merged.Split(',').Select(int.Parse).ToArray();
                bool holds = range.TopRow <= m[0] && range.LeftColumn <= m[1] && m[2] <= range.BottomRow && m[3] <= range.RightColumn;
                if (!holds && range.TopRow <= m[2] && m[0] <= range.BottomRow && range.LeftColumn <= m[3] && m[1] <= range.RightColumn)
                    throw new Runtime.Exception(Runtime.ErrorStatus.InvalidInput, "Cells already merged");
                if (!holds) kept.Add(merged);
            }
            SetList("Merged", kept.Concat(new[] { $"{range.TopRow},{range.LeftColumn},{range.BottomRow},{range.RightColumn}" }));
        }

        public void InsertRows(int row, double height, int rows)
        {
            int old = NumRows;
            for (int r = old - 1; r >= row; r--)
            {
                foreach (var key in Values.Keys.Where(k => k.StartsWith("R" + r + "C")).ToList())
                {
                    Values["R" + (r + rows) + key.Substring(("R" + r).Length)] = Values[key];
                    Values.Remove(key);
                }
                if (Values.TryGetValue("H" + r, out var h)) Values["H" + (r + rows)] = h;
            }
            for (int r = row; r < row + rows; r++) Set("H" + r, height);
            // Merged ranges move down with their cells; one that spans the inserted row grows.
            SetList("Merged", GetList("Merged").Select(merged => merged.Split(',').Select(int.Parse).ToArray())
                .Select(m => $"{(m[0] >= row ? m[0] + rows : m[0])},{m[1]},{(m[2] >= row ? m[2] + rows : m[2])},{m[3]}").ToList());
            Set("Rows", old + rows);
        }

        public void SetTextRotation(int row, int column, RotationAngle angle) => Set($"R{row}C{column}.Rotation", angle);
        public void SetMargin(int row, int column, CellMargins margins, double value) => Set($"R{row}C{column}.Margin.{margins}", value);
    }

    public class CellRange
    {
        internal readonly Table table;
        public int TopRow { get; }
        public int LeftColumn { get; }
        public int BottomRow { get; }
        public int RightColumn { get; }
        internal CellRange(Table table, int topRow, int leftColumn, int bottomRow, int rightColumn)
        {
            this.table = table;
            TopRow = topRow; LeftColumn = leftColumn; BottomRow = bottomRow; RightColumn = rightColumn;
        }
        public static CellRange Create(Table table, int topRow, int leftColumn, int bottomRow, int rightColumn) =>
            new CellRange(table, topRow, leftColumn, bottomRow, rightColumn);

        IEnumerable<string> Keys()
        {
            for (int r = TopRow; r <= Math.Min(BottomRow, table.NumRows - 1); r++)
                for (int c = LeftColumn; c <= Math.Min(RightColumn, table.NumColumns - 1); c++)
                    yield return $"R{r}C{c}";
        }
        string First => $"R{TopRow}C{LeftColumn}";
        void SetAll(string property, object value) { foreach (string key in Keys()) table.Set(key + "." + property, value); }

        public double TextHeight { get => table.GetDouble(First + ".TextHeight"); set => SetAll("TextHeight", value); }
        public ObjectId TextStyleId
        {
            get => new ObjectId(table.Database, table.Get(First + ".TextStyle"));
            set => SetAll("TextStyle", value.Handle);
        }
        public CellAlignment Alignment { get => table.GetEnum(First + ".Alignment", CellAlignment.TopLeft); set => SetAll("Alignment", value); }
        public string Style { get => table.Get(First + ".Style"); set => SetAll("Style", value); }
    }

    public class Cell : CellRange
    {
        internal Cell(Table table, int row, int column) : base(table, row, column, row, column) { }
        public string TextString { get => table.Get($"R{TopRow}C{LeftColumn}"); set => table.Set($"R{TopRow}C{LeftColumn}", value); }
        public CellContentsCollection Contents => new CellContentsCollection(this);
    }

    public class Row : CellRange
    {
        internal Row(Table table, int row) : base(table, row, 0, row, int.MaxValue) { }
        public double Height { get => table.GetDouble("H" + TopRow); set => table.Set("H" + TopRow, value); }
    }

    public class Column : CellRange
    {
        internal Column(Table table, int column) : base(table, 0, column, int.MaxValue, column) { }
        public double Width { get => table.GetDouble("W" + LeftColumn); set => table.Set("W" + LeftColumn, value); }
    }

    public class RowsCollection
    {
        readonly Table table;
        internal RowsCollection(Table table) => this.table = table;
        public Row this[int index] => index >= 0 && index < table.NumRows ? new Row(table, index) : throw new ArgumentOutOfRangeException(nameof(index));
        public int Count => table.NumRows;
    }

    public class ColumnsCollection
    {
        readonly Table table;
        internal ColumnsCollection(Table table) => this.table = table;
        public Column this[int index] => index >= 0 && index < table.NumColumns ? new Column(table, index) : throw new ArgumentOutOfRangeException(nameof(index));
        public int Count => table.NumColumns;
    }

    public class CellsCollection
    {
        readonly Table table;
        internal CellsCollection(Table table) => this.table = table;
        public Cell this[int row, int column] =>
            row >= 0 && row < table.NumRows && column >= 0 && column < table.NumColumns ? new Cell(table, row, column) : throw new ArgumentOutOfRangeException(nameof(row));
    }

    /// <summary>A cell's block content: the block shown in the cell.</summary>
    public class CellContentsCollection
    {
        readonly Cell cell;
        internal CellContentsCollection(Cell cell) => this.cell = cell;
        public void Add() => cell.table.Set(Key + ".Contents", cell.table.GetInt(Key + ".Contents") + 1);
        string Key => $"R{cell.TopRow}C{cell.LeftColumn}";
        public int Count => cell.table.GetInt(Key + ".Contents");
        public CellContent this[int index] => new CellContent(cell.table, Key + ".Content" + index);
    }

    public class CellContent
    {
        readonly Table table;
        readonly string key;
        internal CellContent(Table table, string key) { this.table = table; this.key = key; }
        public ObjectId BlockTableRecordId { get => new ObjectId(table.Database, table.Get(key + ".Block")); set => table.Set(key + ".Block", value.Handle); }
        public bool IsAutoScale { get => table.GetBool(key + ".AutoScale"); set => table.Set(key + ".AutoScale", value); }
    }
}
