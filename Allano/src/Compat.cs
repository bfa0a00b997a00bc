using System.IO;
using System.Windows.Forms;

namespace Allano
{
    /// <summary>
    /// The members of newer frameworks that the code calls and net48 lacks.
    /// </summary>
    internal static class Compat
    {
        extension(double)
        {
            public static bool IsFinite(double value) => !double.IsNaN(value) && !double.IsInfinity(value);
        }

        extension(Path)
        {
            public static bool IsPathFullyQualified(string path) => Path.IsPathRooted(path);
        }

        /// <summary>
        /// Replaces a grid cell. Mono's cell collection inserts on grid[column, row] = cell, which
        /// shifts the row's later cells, so the old cell is removed and the new one inserted.
        /// </summary>
        public static void ReplaceCell(this DataGridView grid, int column, int row, DataGridViewCell cell)
        {
            grid.Rows[row].Cells.RemoveAt(column);
            grid.Rows[row].Cells.Insert(column, cell);
        }
    }
}
