/*
 * Checks the connection lists form infoConForm, which Titan.ShowConnectionLists opens on conn.dwg.
 * The form shows bolt and weld grids and can insert bolt and weld bill tables into the drawing.
 * Bolt rows merge patterns that agree on the grouping fields, and the form's check boxes change
 * which fields count. Table creation asks for an insertion point, so the tests queue one in
 * host.Answers before calling it.
 */
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using HostStubs;
using Xunit;

using static Allano.Tests.Ui;

namespace Allano.Tests
{
    public class ConnectionsTests
    {
        /// <summary>
        /// Convert.ToString turns null cells into empty text, so rows compare as plain strings.
        /// </summary>
        static string[] Cells(DataGridViewRow row, params int[] columns) => columns.Select(c => Convert.ToString(row.Cells[c].Value)).ToArray();

        /// <summary>TTNBOMBLT behind the licence check on conn.dwg, and its form.</summary>
        static (TestHost, infoConForm) Opened()
        {
            var host = new TestHost("conn.dwg");
            new Titan().ShowConnectionLists();
            return (host, Application.OpenForms.OfType<infoConForm>().Last());
        }

        [Fact]
        public void TheBoltRowsMergeAlikePatternsAndTheFiltersChangeThem()
        {
            var (host, form) = Opened();
            using (host)
            {
                var grid = form.dataGridBlt;
                // Column 1 holds 16 or 20, column 4 the count and column 8 the location, so the 16
                // patterns are split into site and shop rows.
                Assert.Equal(new[] { "16 6 On site", "16 2 On shop", "20 4 On site" },
                    grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join(" ", Cells(r, 1, 4, 8))));

                Find<CheckBox>(form, "checkBoxLocation").Checked = false;
                // Without the location split the two 16 rows merge: 6 + 2 = 8.
                Assert.Equal(new[] { "16 8", "20 4" }, grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join(" ", Cells(r, 1, 4))));

                Find<CheckBox>(form, "checkBox2").Checked = false;
                // Clearing checkBox2 brings the 16 count back down to 6, so that option also
                // decides which bolts are counted.
                Assert.Equal(new[] { "16 6", "20 4" }, grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join(" ", Cells(r, 1, 4))));

                // In the weld grid, a row with empty mark and quantity continues the assembly
                // above it, here a second fillet size for B1.
                Assert.Equal(new[] { "B1 2 kFillet 5", "  kFillet 6", "C1 1 kFillet 6" },
                    form.dataGridWld.Rows.Cast<DataGridViewRow>().Select(r => string.Join(" ", Cells(r, 0, 1, 2, 3))));
            }
        }

        [Fact]
        public void TheBoltBillTableHasTheGridsRows()
        {
            var (host, form) = Opened();
            using (host)
            {
                // The queued text answers the insertion point prompt of the table command.
                host.Answers.Enqueue("0,0");
                form.CreateListOfBolts();
                var table = Store.Active.All<Table>().Single();
                // Data starts at row 2: the M16 row reads 20, 50 and 6 in columns 1 to 3, and the
                // M20 row is at row 4.
                Assert.Equal("Bolt M16", table.Cells[2, 0].TextString);
                Assert.Equal(new[] { "20", "50", "6" }, new[] { 1, 2, 3 }.Select(c => table.Cells[2, c].TextString));
                Assert.Equal("Bolt M20", table.Cells[4, 0].TextString);
            }
        }

        [Fact]
        public void AnImperialWeldBillByThicknessSumsTheWeldsOfOneThickness()
        {
            using var host = new TestHost("conn.dwg");
            var butt = Store.Active.Add(new Autodesk.AdvanceSteel.Modelling.WeldLine());
            foreach (var (key, value) in new[] { ("MainPart", "12"), ("WeldType", "kButt"), ("Thickness", "6"), ("Length", "300") })
                butt.Set(key, value);
            Titan.ttn_units = "imperial";
            try
            {
                new Titan().ShowConnectionLists();
                host.Answers.Enqueue("0,0");
                Application.OpenForms.OfType<infoConForm>().Last().CreateWeldList();
                var table = Store.Active.All<Table>().Single();
                var c1 = Enumerable.Range(0, table.NumRows).Single(r => table.Cells[r, 0].TextString == "C1");
                // The expected text is 1500 mm for C1, divided by 25.4 into inches and formatted
                // as architectural with the configured rounding, so the imperial table must use
                // the same conversion.
                Assert.Equal(Autodesk.AutoCAD.Runtime.Converter.DistanceToString(1500 / 25.4, Autodesk.AutoCAD.Runtime.DistanceUnitFormat.Architectural, Titan.ttn_roundLenght),
                    table.Cells[c1, 2].TextString);
            }
            finally { Titan.ReadOptions(); }
        }

        [Fact]
        public void TheWeldBillTableListsTheLengthsByWeldAndAssembly()
        {
            var (host, form) = Opened();
            using (host)
            {
                host.Answers.Enqueue("0,0");
                form.CreateWeldList();
                var table = Store.Active.All<Table>().Single();
                // The row is found by its mark text, so the test does not depend on how many
                // header rows come first.
                var b1 = Enumerable.Range(0, table.NumRows).Single(r => table.Cells[r, 0].TextString == "B1");
                Assert.Equal("2", table.Cells[b1, 1].TextString);
                // B1 has quantity 2, and its last two columns read 700 and 1400.
                Assert.Equal(new[] { "700", "1400" }, new[] { table.NumColumns - 2, table.NumColumns - 1 }.Select(c => table.Cells[b1, c].TextString));
                // One cell of the last row reads 2600.
                Assert.Contains("2600", Enumerable.Range(0, table.NumColumns).Select(c => table.Cells[table.NumRows - 1, c].TextString));
            }
        }
    }
}
