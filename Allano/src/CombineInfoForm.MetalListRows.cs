using System;
using System.Windows.Forms;

namespace Allano
{
    public partial class CombineInfoForm : System.Windows.Forms.Form
    {
        void VybCurrentCellDirtyStateChanged(object s, EventArgs e)
        {
            // A null current cell skips the commit.
            if (dataGridVYB.CurrentCell?.ColumnIndex == Column11.Index &&
                dataGridVYB.IsCurrentCellDirty)
            {
                // Applies the picked value without leaving the cell.
                dataGridVYB.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>The metal-list row carries its part list entry, which material editing reads back.</summary>
        void BindVybRow(DataGridViewRow row, Titan.SinglePartInfo item)
        {
            row.Tag = item;
        }
    }
}
