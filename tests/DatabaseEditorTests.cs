/*
 * Checks the database editor dialogs on a host with no usable database. DbTabName returns a table
 * name, DBaseTab reports a failed connection and pastes clipboard rows, and DBase lists and runs
 * its scripts. The LocalDB messages come from the platform, so these tests check how the dialogs
 * report failures rather than any stored data.
 */
using System.Windows.Forms;
using Xunit;

using static Allano.Tests.Ui;

namespace Allano.Tests
{
    public class DatabaseEditorTests
    {

        [Fact]
        public void DbTabNameReturnsTheEnteredNameAndNothingWhenCancelled()
        {
            using var host = new TestHost();
            var copy = new DbTabName("INT_HEA", DBase.TabCopyMode.Copy);
            copy.Show();
            copy.textBoxName.Text = "USR_HEA";
            // OK keeps the entered name in DestinationTableName even though the copy itself fails
            // with a box.
            copy.buttonOK.PerformClick();
            Assert.Equal("USR_HEA", copy.DestinationTableName);
            Assert.Contains(host.Boxes, box => box.Contains("Can't copy table!"));

            var cancelled = new DbTabName("INT_HEA", DBase.TabCopyMode.Scheme);
            cancelled.Show();
            // Closing without OK leaves DestinationTableName empty.
            cancelled.Close();
            Assert.Equal("", cancelled.DestinationTableName);
        }

        [Fact]
        public void TheTableDialogReportsAFailedConnectionOnLoadAndPastesRowsWithMoreFieldsThanTheHeader()
        {
            using var host = new TestHost();
            var table = new Resources.DBaseTab("Data Source=(LocalDB)\\MSSQLLocalDB; AttachDbFilename=AstorProfiles.mdf; Integrated Security=True", "USR_Flats");
            table.Show();
            Find<Button>(table, "buttonLoadTableToDB").PerformClick();
            Assert.Equal("Error: An error occurred while saving data: LocalDB is not supported on this platform.", host.Boxes.Last());

            // The clipboard holds UTF-8 CSV with a byte-order mark and semicolon separators; its
            // data row has four fields against a two-field header.
            Clipboard.SetData(DataFormats.CommaSeparatedValue, new MemoryStream(System.Text.Encoding.UTF8.GetBytes("\uFEFFName;Width\nFL 10;100;x;y\n")));
            Find<Button>(table, "buttonPasteXLS").PerformClick();
            var grid = Find<DataGridView>(table, "dataGridDB");
            // All four fields reach the first grid row, so fields beyond the header are kept.
            Assert.Equal(new[] { "FL 10", "100", "x", "y" }, grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
        }

        [Fact]
        public void AddStandardsListsTheScriptsChecksThemAllAndRunsThem()
        {
            using var host = new TestHost();
            var editor = new DBase(2);
            editor.Show();
            var scripts = Find<CheckedListBox>(editor, "checkListBoxProfTabs");
            Assert.Equal(new[] { "USR_Flats.qry" }, scripts.Items.Cast<string>());

            // Select All checks every listed script.
            Find<Button>(editor, "buttonSelectAll").PerformClick();
            Assert.Equal(scripts.Items.Count, scripts.CheckedItems.Count);

            host.Boxes.Clear();
            Find<Button>(editor, "buttonAddTabs").PerformClick();
            // Each failed step raises its own box, three in all, before a summary box lists the
            // script as added with warnings.
            Assert.Equal(Enumerable.Repeat(": LocalDB is not supported on this platform.", 3), host.Boxes.Take(3));
            Assert.Equal("DB recording results: USR_Flats.qry - added with warnings\n", host.Boxes[3]);
        }
    }
}
