using Autodesk.AutoCAD.DatabaseServices;
using HostStubs;
using Xunit;
using Holes = Allano.Titan.SinglePartHolesInfo;

namespace Allano.Tests
{
    public class HolesTests
    {
        /// <summary>The holes of two plates as TTNGETHOLES lists them: round and slotted holes of two diameters.</summary>
        static List<Holes> TwoPlates() => new List<Holes>
        {
            new Holes { ttnSPnum = "p10", ttnSPnumSort = Titan.AddZerosToNum("p10"), ttnSPqty = 2, ttnHoleDiameter = 22, ttnHoleQty = 4, ttnNote = "kSlottedHole" },
            new Holes { ttnSPnum = "p9", ttnSPnumSort = Titan.AddZerosToNum("p9"), ttnSPqty = 1, ttnHoleDiameter = 18, ttnHoleQty = 6, ttnNote = "kHole" },
        };

        [Fact]
        public void TheFormListsTheHolesSortedByPartWithTranslatedTypes()
        {
            using var host = new TestHost();
            var form = new techForm(TwoPlates());
            var rows = form.dataGridHoles.Rows.Cast<System.Windows.Forms.DataGridViewRow>()
                .Select(r => string.Join("|", r.Cells.Cast<System.Windows.Forms.DataGridViewCell>().Select(c => c.Value))).ToList();
            Assert.Equal(new[] { "p9|1|18|6|", "p10|2|22|4|Slotted hole" }, rows);
        }

        [Fact]
        public void TheTableHasARowPerPartAndDiameterWithTheQuantities()
        {
            using var host = new TestHost();
            var form = new techForm(TwoPlates());
            host.Answers.Enqueue("100,50");
            form.CreateHolesTable();

            var table = Store.Active.All<Table>().Single();
            Assert.Equal(4, table.NumRows);
            Assert.Equal(new[] { "p9", "1", "18", "6", "" }, Enumerable.Range(0, 5).Select(c => table.Cells[2, c].TextString));
            Assert.Equal(new[] { "p10", "2", "22", "4", "Slotted hole" }, Enumerable.Range(0, 5).Select(c => table.Cells[3, c].TextString));
            Assert.Equal("-15,50,0", table.Position.ToString());
        }
    }
}
