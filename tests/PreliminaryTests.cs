/*
 * Exercises the preliminary list built from prelim.dwg. Opened runs ShowPreliminaryList and
 * returns the host together with the form kept in Titan.combineInfoForm2. Tests drive that form's
 * grid and buttons, then check several results: Titan's static lists, element properties written
 * back to the store, drawn tables and their merged ranges read from the store, and an exported
 * xlsx file. Because the host comes back from Opened, each test disposes it in its own using
 * block.
 */
using System.Windows.Forms;
using Autodesk.AdvanceSteel.ConstructionTypes;
using DocumentFormat.OpenXml.Packaging;
using HostStubs;
using Xunit;
using Control = System.Windows.Forms.Control;

using static Allano.Tests.Ui;

namespace Allano.Tests
{
    public class PreliminaryTests
    {


        static (TestHost, CombineInfoForm) Opened()
        {
            var host = new TestHost("prelim.dwg");
            new Titan().ShowPreliminaryList();
            return (host, Titan.combineInfoForm2);
        }

        /// <summary>Clicks the first row's "+" and adds the first attached position in VEaddPos.</summary>
        static void AddFirstAttachedPosition(TestHost host, CombineInfoForm form)
        {
            // OnDialog must be set before ClickCell, because the dialog is answered while the
            // click runs. Calling this twice adds two positions under row 0.
            host.OnDialog = dialog =>
            {
                Find<CheckedListBox>(dialog, "checkedListBoxElements").SetItemChecked(0, true);
                Find<Button>(dialog, "buttonOK").PerformClick();
            };
            ClickCell(form.dataGridPrelim, 5, 0);
        }

        /// <summary>
        /// Convert.ToString turns null cells into "" and numbers into text, so rows compare as
        /// string arrays.
        /// </summary>
        static string[] Row(DataGridView grid, int row, params int[] columns) => columns.Select(c => Convert.ToString(grid[c, row].Value)).ToArray();

        [Fact]
        public void ThePreliminaryListShowsOneRowPerPreliminaryNumber()
        {
            var (host, form) = Opened();
            using (host)
            {
                // There is one entry per preliminary number, for example number 1 from handle 10
                // with HEA 200.
                Assert.Equal(new[] { "1 10 HEA 200", "2 12 HEB 300" }, Titan.prelimList.Select(p => $"{p.PrelimPartNum} {p.PrelimHandle} {p.PrelimSectionName}"));
                Assert.Equal(new[] { "10", "1", "HEA 200", "+" }, Row(form.dataGridPrelim, 0, 0, 1, 4, 5));
                Assert.Equal(2, form.dataGridPrelim.RowCount);
            }
        }

        [Fact]
        public void PlusOpensVEaddPosAndOkAddsTheCheckedPositions()
        {
            var (host, form) = Opened();
            using (host)
            {
                AddFirstAttachedPosition(host, form);

                // The added position is inserted under row 0, so the count rises from 2 to 3 and
                // column 3 of row 0 reads 1. The new row has no handle, "-" in place of "+", and
                // the plate's data.
                Assert.Equal(3, form.dataGridPrelim.RowCount);
                Assert.Equal("1", Convert.ToString(form.dataGridPrelim[3, 0].Value));
                Assert.Equal(new[] { "", "2", "t10x200", "-", "S235" }, Row(form.dataGridPrelim, 1, 0, 3, 4, 5, 9));
            }
        }

        [Fact]
        public void SaveEffortsWritesTheDenotationAndNoteThatTheNextBuildReadsBack()
        {
            var (host, form) = Opened();
            using (host)
            {
                // Columns 6, 7 and 10 hold A, N and the note. Saving writes "A=120;N=35" ahead of
                // the "#|#" separator in Denotation and puts the note into Note.
                form.dataGridPrelim[6, 0].Value = "120";
                form.dataGridPrelim[7, 0].Value = "35";
                form.dataGridPrelim[10, 0].Value = "Hinged";
                Click(form, "buttonSaveEfforts");
                var beam = (AtomicElement)Store.Active.Find("10");
                Assert.Equal("A=120;N=35#|#:HEA 200:S235:HEA", beam.Denotation);
                Assert.Equal("Hinged", beam.Note);

                // Building the list again reads A, N and the note back from the element.
                new Titan().ShowPreliminaryList();
                var item = Titan.prelimList[0];
                Assert.Equal(("120", "35", "Hinged", "HEA 200"), (item.PrelimA, item.PrelimN, item.PrelimNote, item.PrelimSectionName));
            }
        }

        [Fact]
        public void TheSectionsTableBehindTheLicenceHasARowPerPreliminaryNumber()
        {
            var (host, form) = Opened();
            using (host)
            {
                host.Answers.Enqueue("0,0");
                form.CreateSectionsTable();
                var table = Store.Active.All<Autodesk.AutoCAD.DatabaseServices.Table>().Single();
                // Data starts at row 3, so two preliminary numbers give five rows, and number 1
                // lands in row 3.
                Assert.Equal(5, table.NumRows);
                Assert.Equal(new[] { "1", "HEA", "", "HEA 200", "", "", "", "S235" }, Enumerable.Range(0, 8).Select(c => table.Cells[3, c].TextString));
                Assert.Equal(new[] { "2", "HEB", "HEB 300", "S355" }, new[] { 0, 1, 3, 7 }.Select(c => table.Cells[4, c].TextString));
            }
        }

        [Fact]
        public void TheSectionsTableMergesAnAssemblyWithTwoAddedPositionsOverItsRows()
        {
            var (host, form) = Opened();
            using (host)
            {
                AddFirstAttachedPosition(host, form);
                AddFirstAttachedPosition(host, form);
                host.Answers.Enqueue("0,0");
                form.CreateSectionsTable();
                var table = Store.Active.All<Autodesk.AutoCAD.DatabaseServices.Table>().Single();
                // Number 1 now spans rows 3 to 5 and number 2 takes row 6, giving 7 rows. Columns
                // 0, 1, 4, 5 and 6 of number 1 are merged from row 3 to row 5, so rows 4 and 5 are
                // blank in column 0.
                Assert.Equal(7, table.NumRows);
                Assert.Equal(new[] { "1", "", "", "2" }, Enumerable.Range(3, 4).Select(r => table.Cells[r, 0].TextString));
                Assert.Equal(new[] { 0, 1, 4, 5, 6 }.Select(c => $"3,{c},5,{c}"), table.GetList("Merged").Where(m => m.StartsWith("3,")));
            }
        }

        [Fact]
        public void TheTsmTableMergesMoveDownWithTheInsertedTitleRow()
        {
            var (host, form) = Opened();
            using (host)
            {
                // Generating first fills finalTCMinfo2, which DrawTableTSM draws.
                Click(form, "buttonTCMgenerate");
                host.Answers.Enqueue("0,0");
                Titan.DrawTableTSM(Titan.finalTCMinfo2);
                var table = Store.Active.All<Autodesk.AutoCAD.DatabaseServices.Table>().Single();
                Assert.Equal(("Total metal weight:", "Including material names"), (table.Cells[6, 0].TextString, table.Cells[7, 0].TextString));
                // Each range reads row,col,row,col. The header cells span rows 1 to 2, columns 4
                // to 5 merge in row 1, and the two total rows 6 and 7 merge columns 0 to 1.
                Assert.Equal("1,0,2,0 1,1,2,1 1,2,2,2 1,3,2,3 1,6,2,6 1,4,1,5 6,0,6,1 7,0,7,1", string.Join(" ", table.GetList("Merged")));
            }
        }

        [Fact]
        public void UpdateFillsTheWeightsPerGroupAndTheCheckListsThePartsInNoGroup()
        {
            var (host, form) = Opened();
            using (host)
            {
                Click(form, "buttonTCMgenerate");
                Assert.Equal(new[] { "Frame", "Columns" }, Titan.groupsNames);
                Assert.Equal(new[] { "HEA 200 Frame 506.4", "t10 Frame 6.9", "HEB 300 Columns 468" },
                    Titan.ingroupTCMinfo.GroupBy(t => t.tsmSectionName + " " + t.tsmGroupName).Select(g => g.Key + " " + Math.Round(g.Sum(t => t.tsmWeight), 2)));
                // The total row holds one weight per group: Frame is 506.4 + 6.9 = 513.3 and
                // Columns is 468.
                Assert.Equal(new[] { 506.4 + 6.9, 468 }, Titan.finalTCMinfo2.Single(t => t.tsmStandardLongName == "Total metal weight:").tsmGprWeightList.Select(w => Math.Round(w, 2)));
                Assert.Equal(5, Find<DataGridView>(form, "dataGridTCM").RowCount);

                Click(form, "buttonTCMcheck");
                // The check lists handle 22 as the only part outside every group.
                Assert.Equal(new[] { "22" }, Find<DataGridView>(form, "dataGridTCMerr").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[0].Value)));
            }
        }

        [Fact]
        public void TheBillOfQuantitiesHasAChapterPerGroupAndTheResolvedProjectCells()
        {
            var (host, form) = Opened();
            using (host)
            {
                Titan.SortTSM();
                form.ExportBop();

                // The export is written under prelim/Export_ВОР, and exactly one workbook is
                // expected there.
                string file = Directory.GetFiles(Path.Combine(host.Folder, "prelim", "Export_ВОР"), "*.xlsx").Single();
                using var document = SpreadsheetDocument.Open(file, false);
                var cells = document.WorkbookPart.WorksheetParts.Single().Worksheet.Descendants<DocumentFormat.OpenXml.Spreadsheet.Cell>()
                    .ToDictionary(c => c.CellReference.Value, c => c.InnerText);
                Assert.Equal(("Hall", "17", "Depot"), (cells["D5"], cells["D6"], cells["D7"]));
                // Each group opens a chapter with its number, name and weight. Frame's 513.3
                // matches the total row, and Columns' chapter starts at row 23.
                Assert.Equal(("1", "Frame", "513.3"), (cells["A18"], cells["B18"], cells["D18"]));
                Assert.Equal("HEA 200 по HEA из стали S235", cells["B19"]);
                Assert.Equal(("2", "Columns", "468"), (cells["A23"], cells["B23"], cells["D23"]));
                // Coatings: the grouped parts' paint area (two beams and two plates of 0.0964 m², one column), then the primer at 150 g/m².
                Assert.Equal(("3", "20.69", "3.1"), (cells["A25"], cells["D25"], cells["D26"]));
            }
        }
    }
}
