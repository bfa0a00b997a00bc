/*
 * Builds the bill of materials from a prepared drawing and checks its results in several places:
 * the lists it leaves in Titan's static fields, the grids of the last opened CombineInfoForm, the
 * tables drawn into the store, the spreadsheet export, drawing navigation and the transfer of
 * names into title blocks. Most tests start from Bom, which opens bom.dwg, sets the language and
 * runs TTNBOM, so the lists and the form already exist when the test acts. Drawn tables are read
 * back through value keys of the form R<row>C<col>.
 */
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using HostStubs;
using Xunit;
using Table = Autodesk.AutoCAD.DatabaseServices.Table;
using Control = System.Windows.Forms.Control;

using static Allano.Tests.Ui;

namespace Allano.Tests
{
    public class ModelListsTests
    {

        /// <summary>
        /// Last() takes the most recently opened form when several are open.
        /// </summary>
        static CombineInfoForm Form() => Application.OpenForms.OfType<CombineInfoForm>().Last();
        /// <summary>
        /// Keeps only the Values entries whose key is R, digits, C, digits, in stored order. Tests
        /// then skip to a known first cell and take the texts that follow it.
        /// </summary>
        static List<string> Texts(Table table) => table.Values.Where(v => System.Text.RegularExpressions.Regex.IsMatch(v.Key, @"^R\d+C\d+$")).Select(v => v.Value).ToList();

        static TestHost Bom(string language = "Lang_EN")
        {
            var host = new TestHost("bom.dwg");
            // ttn_language is static and stays set after the test; the Russian test puts it back
            // in a finally block.
            Titan.ttn_language = language;
            host.Run("TTNBOM");
            return host;
        }

        [Fact]
        public void BomListsTheAssembliesTheMetalTheSinglePartsAndTheDrawings()
        {
            using var host = Bom();
            // Each line holds the main part name, quantity, single-part quantity, draw value and
            // role, for example B1 2 2 1 Beam.
            Assert.Equal(new[] { "B1 2 2 1 Beam", "C1 1 2 2 Column" }, Titan.Assemblylist.Select(a => $"{a.mpiMainPartName} {a.mpiQty} {a.mpiSPQty} {a.mpiDraw} {a.mpiRole}"));
            Assert.Equal(259.22, Math.Round(Titan.Assemblylist[0].mpiWeight, 2));
            // The metal list has one entry per section and material, with its total weight rounded
            // to two decimals.
            Assert.Equal(new[] { "HEB 300 S355 468", "HEA 200 S235 506.4", "t15 S355 10.6", "t10 S235 6.9" },
                Titan.UniteVybInfo.Select(p => $"{p.SectionNickName} {p.Material} {Math.Round(p.QtyWeight, 2)}"));
            Assert.Equal(new[] { "b1 2", "c1 1", "p1 2", "p2 1" }, Titan.SPgroupedInfo.Select(p => p.SPnumber + " " + p.Quantity));
            Assert.Equal(new[] { "1 Beam B1 True", "2 Column C1 True" }, Titan.ListOfDrawings.Select(d => $"{d.diDrawNum} {d.diDrawName} {d.diHasAttr}"));
            Assert.Equal("P-17", Titan.projectNumber);
            Assert.Equal(2, Find<DataGridView>(Form(), "dataGridVOM").RowCount);
            // Assert.Same checks that the grid row's Tag is the same object as the list entry.
            Assert.Same(Titan.UniteVybInfo[0], Find<DataGridView>(Form(), "dataGridVYB").Rows[0].Tag);
        }

        [Fact]
        public void TheListsOfAModelWithoutPartsReleaseTheDocument()
        {
            using var host = new TestHost("sheet1.dwg");
            host.Run("TTNBOM");
            host.Run("TTNBOMPRELIM");
            new Titan().ShowPreliminaryList();
            Assert.Equal(2, host.Boxes.Count(box => box == "Warning!: Model doesn't contains elements!"));
            // A Held of (0, 0, 0) shows that no document is left held after the empty-model
            // warnings.
            Assert.Equal((0, 0, 0), TestHost.Held);
        }

        [Fact]
        public void ASinglePartListsEachOfItsAssembliesEvenWhenOneNumberHoldsTheOther()
        {
            using var host = new TestHost("bom.dwg");
            // The handles get main part numbers B12 and B1, and 22 is given single part p1, so p1
            // belongs to both assemblies. B1 is a prefix of B12, and MPnumber must still list both
            // as "B12, B1".
            foreach (string handle in new[] { "10", "20", "11", "21" })
                Store.Active.Find(handle).Set("MainPartNumber", "B12");
            foreach (string handle in new[] { "12", "22" })
                Store.Active.Find(handle).Set("MainPartNumber", "B1");
            Store.Active.Find("22").Set("SinglePartNumber", "p1");
            host.Run("TTNBOM");
            Assert.Equal("B12, B1", Titan.SPgroupedInfo.Single(p => p.SPnumber == "p1").MPnumber);
        }

        [Fact]
        public void TheFreeTablesAreDrawnWithTheirCells()
        {
            using var host = Bom("Lang_RU");
            // The finally block restores English so the Russian setting does not carry into later
            // tests.
            try
            {
                // One point answer is queued; four tables result from the two button clicks and
                // the two direct draw calls.
                host.Answers.Enqueue("0,0");
                Click(Form(), "buttonCreateVOM");
                Click(Form(), "buttonCreateVM");
                Titan.DrawTableListOfPaint(Titan.Assemblylist);
                Titan.DrawTableTrebuetsyaIzgotovit(Titan.Assemblylist);

                var tables = Store.Active.All<Table>().ToList();
                Assert.Equal(4, tables.Count);
                // The total 518.43 is twice the unrounded unit weight, not twice 259.22. The
                // Contains check on 1001.82 is 518.43 plus C1's 483.39.
                Assert.Equal(new[] { "B1", "2", "Beam", "259.22", "518.43" }, Texts(tables[0]).SkipWhile(t => t != "B1").Take(5));
                Assert.Contains("1001.82", Texts(tables[0]));
                Assert.Equal(new[] { "HEB 300", "468", "S355" }, Texts(tables[1]).SkipWhile(t => t != "HEB 300").Take(3));
                // 991.9 is the metal total: 468 + 506.4 + 10.6 + 6.9.
                Assert.Contains("991.9", Texts(tables[1]));
                Assert.Equal(new[] { "B1", "2", "Beam", "6.9", "13.8", "1" }, Texts(tables[2]).SkipWhile(t => t != "B1").Take(6));
                Assert.Equal(new[] { "C1", "1", "483.39", "483.39" }, Texts(tables[3]).SkipWhile(t => t != "C1").Take(4));
            }
            finally { Titan.ttn_language = "Lang_EN"; }
        }

        [Fact]
        public void Export1CWritesOneRowPerSectionAndMaterialWithItsWeightInTonnes()
        {
            using var host = Bom();
            Click(Form(), "buttonMSPerm");

            // The export is written under a folder named after the drawing, bom/Export_1C, and
            // exactly one xlsx file is expected there.
            string file = Directory.GetFiles(Path.Combine(host.Folder, "bom", "Export_1C"), "*.xlsx").Single();
            using var document = SpreadsheetDocument.Open(file, false);
            var sheet = document.WorkbookPart.Workbook.Descendants<Sheet>().Single(s => s.Name == "Ввод");
            var cells = ((WorksheetPart)document.WorkbookPart.GetPartById(sheet.Id)).Worksheet.Descendants<DocumentFormat.OpenXml.Spreadsheet.Cell>()
                .ToDictionary(c => c.CellReference.Value, c => c.InnerText);
            // Weights are in tonnes with three decimals: 468 becomes 0.468, 506.4 becomes 0.506
            // and 6.9 becomes 0.007. With four section-material pairs, rows 2 to 5 are filled and
            // B6 is absent.
            Assert.Equal(("HEB 300 S355", "т", "0.468"), (cells["B2"], cells["F2"], cells["G2"]));
            Assert.Equal(("HEA 200 S235", "0.506"), (cells["B3"], cells["G3"]));
            Assert.Equal(("t10 S235", "0.007"), (cells["B5"], cells["G5"]));
            Assert.False(cells.ContainsKey("B6"));
        }

        [Fact]
        public void ClickingASheetOfTheSortedListOpensThatDrawing()
        {
            using var host = Bom();
            var grid = Find<DataGridView>(Form(), "dataGridDrawingsList");
            // Sorting in descending order puts sheet 2 in row 0, so the click must follow the
            // row's content, not the original row index.
            grid.Sort(grid.Columns[0], System.ComponentModel.ListSortDirection.Descending);
            ClickCell(grid, 0, 0, content: true);
            Assert.EndsWith("sheet2.dwg", Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Name);
        }

        [Fact]
        public void TheDrawingsTableBehindTheLicenceListsTheSheets()
        {
            using var host = Bom();
            host.Answers.Enqueue("0,0");
            Form().CreateDrawingsTable();
            Assert.Equal(new[] { "1", "Beam B1", "2", "Column C1" }, Texts(Store.Active.All<Table>().Single()).SkipWhile(t => t != "1").Take(4));
        }

        [Fact]
        public void TransferWritesTheNamesOfTheTickedRowsIntoTheirSheetsTitleBlocks()
        {
            using var host = Bom();
            var grid = Find<DataGridView>(Form(), "dataGridDrawingsList");
            grid[1, 0].Value = "Main beam";
            grid[1, 1].Value = "Main column";
            // Unticking column 5 of row 1 leaves only row 0 to transfer. Sheet 2 keeps Column C1,
            // and the message counts 1.
            grid[5, 1].Value = false;
            Form().TransferDrawingNames();
            // Title reads the single attribute from the sheet's file on disk through Store.Read.
            string Title(string sheet) => HostStubs.Store.Read(Path.Combine(host.Folder, sheet)).All<AttributeReference>().Single().TextString;
            Assert.Equal(("Main beam", "Column C1"), (Title("sheet1.dwg"), Title("sheet2.dwg")));
            Assert.Equal("Titan for Advance Steel: Drawing names updated: 1 pcs", host.Boxes.Last());
        }
    }
}
