/*
 * Checks the holes list form techForm, which Titan.ShowHolesList opens on holes.dwg, and the
 * drawing table it builds. Holes are merged into one row per part and diameter. The table repeats
 * those rows below two header rows.
 */
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using HostStubs;
using Xunit;

namespace Allano.Tests
{
    public class HolesTests
    {
        /// <summary>TTNGETHOLES behind the licence check on holes.dwg, and its form.</summary>
        static (TestHost, techForm) Opened()
        {
            var host = new TestHost("holes.dwg");
            new Titan().ShowHolesList();
            return (host, Application.OpenForms.OfType<techForm>().Last());
        }

        [Fact]
        public void TheFormListsTheMergedHolesOfEachPartSortedByPart()
        {
            var (host, form) = Opened();
            using (host)
            {
                var rows = form.dataGridHoles.Rows.Cast<DataGridViewRow>()
                    .Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToList();
                // p9 comes before p10, an order plain character comparison would reverse.
                Assert.Equal(new[] { "p9|1|18|6|", "p10|2|22|4|Slotted hole" }, rows);
            }
        }

        [Fact]
        public void CancellingTheUnnumberedWarningShowsNoListAndReleasesTheDocument()
        {
            using var host = new TestHost("holes.dwg");
            // Marking one part unnumbered makes the command warn, and Cancel on that box stops it.
            Store.Active.Find("22").Set("SinglePartNumber", "Not defined");
            host.BoxAnswer = DialogResult.Cancel;
            new Titan().ShowHolesList();
            Assert.DoesNotContain(Application.OpenForms.OfType<techForm>(), f => f.Visible);
            Assert.Equal((0, 0, 0), TestHost.Held);
        }

        [Fact]
        public void TheTableHasARowPerPartAndDiameterWithTheQuantities()
        {
            var (host, form) = Opened();
            using (host)
            {
                // The point 100,50 is queued for the table prompt; the table ends up positioned at
                // -15,50,0.
                host.Answers.Enqueue("100,50");
                form.CreateHolesTable();

                var table = Store.Active.All<Table>().Single();
                // Two header rows plus one row per form row.
                Assert.Equal(4, table.NumRows);
                Assert.Equal(new[] { "p9", "1", "18", "6", "" }, Enumerable.Range(0, 5).Select(c => table.Cells[2, c].TextString));
                Assert.Equal(new[] { "p10", "2", "22", "4", "Slotted hole" }, Enumerable.Range(0, 5).Select(c => table.Cells[3, c].TextString));
                Assert.Equal("-15,50,0", table.Position.ToString());
            }
        }
    }
}
