/*
 * Runs the TTNSPEC command on a TestHost opened on spec.dwg and checks what Titan collects for the
 * picked assembly: parts merged by position, profiles merged by section and material, welds and
 * bolts. The tests also check the tables that FormAssemblyInfo draws into Store.Active. Each test
 * first queues the handle of the part to pick. Tests that draw a table also queue "0,0" for the
 * insertion-point prompt, which Editor.GetPoint reads as x,y. Tables are read back through the
 * stub Table's cells or its raw Values. Settings a test changes are put back in finally blocks.
 */
using Autodesk.AutoCAD.DatabaseServices;
using HostStubs;
using Xunit;

namespace Allano.Tests
{
    public class AssemblyTests
    {
        /// <summary>
        /// The queued handle is the answer to the command's part prompt. The caller owns the
        /// returned host and disposes it with using.
        /// </summary>
        static TestHost SpecOfPart(string handle)
        {
            var host = new TestHost("spec.dwg");
            host.Answers.Enqueue(handle);
            host.Run("TTNSPEC");
            return host;
        }

        /// <summary>
        /// Reads one row's texts across all columns. A cell with no text gives "", because
        /// Record.Get falls back to "".
        /// </summary>
        static string[] Row(Table table, int row) => Enumerable.Range(0, table.NumColumns).Select(c => table.Cells[row, c].TextString).ToArray();

        [Fact]
        public void SpecMergesThePartsByPositionAndTheProfilesBySectionAndMaterial()
        {
            using var host = SpecOfPart("22");
            // "p10 2" shows two parts of the same position merged into one line with quantity 2.
            Assert.Equal(new[] { "b1 1", "p10 2", "p9 1" }, Titan.AssemblyInfo.Select(p => p.SPnumber + " " + p.Quantity));
            // Weights are rounded to 2 places before comparing, so 253.2 and 8.17 are the summed
            // profile weights at that precision.
            Assert.Equal(new[] { "HEA 200 S235 253.2", "t10 S235 8.17" }, Titan.UniteAssemblyInfo.Select(p => p.SectionNickName + " " + p.Material + " " + Math.Round(p.QtyWeight, 2)));
            Assert.Equal(("kFillet", 5.0, 800.0), (Titan.WeldAssemblyInfo.Single().WeldType, Titan.WeldAssemblyInfo.Single().WeldThickness, Titan.WeldAssemblyInfo.Single().WeldLength));
            Assert.Equal(4, Titan.boltsInfo.Single().bltQty);
            Assert.Equal("B1", Titan.AssemblyName);
            Assert.Contains(System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>(), f => f is FormAssemblyInfo && f.Text.StartsWith("Assembly B1"));
        }

        [Fact]
        public void TheSpecReleasesTheDocumentWhenNothingIsPickedOrTheWarningIsCancelled()
        {
            // The empty answer first runs the command with nothing picked. The second run picks
            // part 22 after its number is set to "Not defined" and cancels the warning box. Held
            // must be all zeros after both paths.
            using var host = SpecOfPart("");
            Store.Active.Find("22").Set("SinglePartNumber", "Not defined");
            host.BoxAnswer = System.Windows.Forms.DialogResult.Cancel;
            host.Answers.Enqueue("22");
            host.Run("TTNSPEC");
            Assert.StartsWith("Warning!: Nothing selected!", host.Boxes[0]);
            Assert.StartsWith("Warning!: Unnumbered single parts", host.Boxes.Last());
            Assert.Equal((0, 0, 0), TestHost.Held);
        }

        [Fact]
        public void TheSpecSortFollowsTheSortSettings()
        {
            using var host = SpecOfPart("22");
            Titan.sort_spec_sectiontype = 0;
            Titan.sort_spec_sectionname = 0;
            Titan.sort_spec_posnum = -1;
            // The finally block calls Titan.ReadOptions whatever the assertion's outcome, since
            // the sort fields set above are shared static state.
            try
            {
                Assert.Equal(new[] { "p9", "p10", "b1" }, Titan.CustomSort(Titan.AssemblyInfo, Titan.sortSpecOptions).Select(p => p.SPnumber));
            }
            finally { Titan.ReadOptions(); }
        }

        [Fact]
        public void TheSpecTableListsThePartsWithTheirWeightsAndTheTotal()
        {
            using var host = SpecOfPart("20");
            host.Answers.Enqueue("0,0");
            FormAssemblyInfo.DrawTableAssemblySpecification(Titan.AssemblyInfo, Titan.AssemblyName);

            var table = Store.Active.All<Table>().Single();
            // Row 3 is the first part row. Its column 0 holds the assembly name, and columns 1 to
            // 6 hold the part's values.
            Assert.Equal("B1", table.Cells[3, 0].TextString);
            Assert.Equal(new[] { "b1", "1", "HEA 200", "6000", "253.2", "253.2" }, Row(table, 3).Skip(1).Take(6));
            Assert.Equal(new[] { "p10", "2", "t10x200", "220", "3.45", "6.9" }, Row(table, 4).Skip(1).Take(6));
            // Column 7 of the first part row holds the assembly total, 263.98.
            Assert.Equal("263.98", table.Cells[3, 7].TextString);
            Assert.Equal("0", Titan.ReadINI(Titan.iniOptionsPath, "CoordinatesMetric", "Model_x"));
        }

        [Fact]
        public void AnInchDrawingTakesTheDefaultHeadFontHeightWhenTheSettingsLackIt()
        {
            using var host = new TestHost("spec.dwg");
            // The empty value leaves fontHeightHead unset when ReadOptions runs. INSUNITS 1 means
            // inches, so the expected 3/25.4, about 0.1181, is 3 mm written in inches. The finally
            // block restores INSUNITS 4, millimetres.
            Titan.WriteINI(Titan.iniOptionsPath, "Options", "fontHeightHead", "");
            Titan.ReadOptions();
            Autodesk.AutoCAD.ApplicationServices.Core.Application.SystemVariables["INSUNITS"] = (short)1;
            try
            {
                host.Answers.Enqueue("0,0");
                Titan.CreateTextStyleAndGetCoordinates();
                Assert.Equal(3 / 25.4, Titan.ttn_fontHeightHead, 6);
            }
            finally { Autodesk.AutoCAD.ApplicationServices.Core.Application.SystemVariables["INSUNITS"] = (short)4; }
        }

        [Fact]
        public void TheMetalListTableSumsTheWeightsBySectionAndMaterial()
        {
            using var host = SpecOfPart("20");
            host.Answers.Enqueue("0,0");
            FormAssemblyInfo.DrawTableMetalVyborka(Titan.UniteAssemblyInfo, Titan.Assemblylist);

            // Keys without a dot are the cell texts, but also Rows, Columns, H0, W0, Merged and
            // the like. That is why only Contains is asserted. 261.37 is 253.2 + 8.17.
            var cells = Store.Active.All<Table>().Single().Values.Where(v => !v.Key.Contains(".")).Select(v => v.Value).ToList();
            Assert.Contains("HEA 200", cells);
            Assert.Contains("253.2", cells);
            Assert.Contains("8.17", cells);
            Assert.Contains("261.37", cells);
        }

        [Fact]
        public void TheEskdAndWeldTablesBehindTheLicenceHaveTheAssemblysRows()
        {
            using var host = SpecOfPart("20");
            host.Answers.Enqueue("0,0");
            // Uses the last FormAssemblyInfo opened by TTNSPEC. Store.Active keeps tables in the
            // order they were added, so tables[0] is the ESKD table and tables[1] the weld table.
            System.Windows.Forms.Application.OpenForms.OfType<FormAssemblyInfo>().Last().CreateEskdTable();
            FormAssemblyInfo.DrawWeldTable(Titan.WeldAssemblyInfo);

            var tables = Store.Active.All<Table>().ToList();
            // Enumerable.Range(2, 4) covers rows 2 to 5. Row 5 is the bolt row, whose column 0 is
            // empty, and its column 2 is checked next.
            Assert.Equal(new[] { "b1", "p10", "p9", "" }, Enumerable.Range(2, 4).Select(r => tables[0].Cells[r, 0].TextString));
            Assert.Equal(new[] { "2", "3.45" }, Row(tables[0], 3).Skip(3).Take(2));
            Assert.StartsWith("Bolt", tables[0].Cells[5, 2].TextString);
            Assert.Equal("263.98", tables[0].Cells[6, 5].TextString);
            // Rows 1 to 3 of column 1 give the weld's type, thickness and length.
            Assert.Equal(new[] { "kFillet", "5", "800" }, Enumerable.Range(1, 3).Select(r => tables[1].Cells[r, 1].TextString));
        }

        [Fact]
        public void ThePaintTableBehindTheLicenceListsThePaintAreas()
        {
            using var host = SpecOfPart("20");
            host.Answers.Enqueue("0,0");
            FormAssemblyInfo.DrawTableAssemblyPaint(Titan.AssemblyInfo, Titan.AssemblyName);

            var cells = Store.Active.All<Table>().Single().Values.Where(v => !v.Key.Contains(".")).Select(v => v.Value).ToList();
            // Only the presence of the paint area 6.8 and of position p10 among the cell texts is
            // checked, not their cells.
            Assert.Contains("6.8", cells);
            Assert.Contains("p10", cells);
        }
    }
}
