/*
 * Checks the camera numbering dialog CamNum and its report form against cams.dwg, whose cameras
 * have handles 60 to 63. The dialog saves its settings to the options INI file and reads them back
 * when it is built. A run writes descriptions from the node template. CamNumReport then lets the
 * user mark a camera and edit descriptions before they are written back.
 */
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AdvanceSteel.ConstructionHelper;
using HostStubs;
using Xunit;

using static Allano.Tests.Ui;

namespace Allano.Tests
{
    public class CameraTests
    {


        [Fact]
        public void SaveWritesTheTemplatesAndReopeningShowsThem()
        {
            using var host = new TestHost();
            var first = new CamNum();
            first.Show();
            Find<CheckBox>(first, "checkBoxNode").Checked = true;
            Find<TextBox>(first, "textBoxDesNode").Text = "N%Num";
            Find<Button>(first, "buttonSave").PerformClick();
            // Save writes the template under the CamNumerator section, key CamNodeDescript.
            Assert.Equal("N%Num", Titan.ReadINI(Titan.iniOptionsPath, "CamNumerator", "CamNodeDescript"));

            // A new instance shows the saved state before Show(), so the INI is read when the form
            // is built.
            var reopened = new CamNum();
            Assert.True(Find<CheckBox>(reopened, "checkBoxNode").Checked);
            Assert.Equal("N%Num", Find<TextBox>(reopened, "textBoxDesNode").Text);
            // The host has no database, so a box saying so is expected alongside the save.
            Assert.Contains(host.Boxes, box => box.Contains("Database wasn't found!"));
        }

        /// <summary>
        /// Reads the four cameras' descriptions in handle order.
        /// </summary>
        static string[] Descriptions() => new[] { "60", "61", "62", "63" }.Select(h => ((Camera)Store.Active.Find(h)).Description).ToArray();

        [Fact]
        public void RunNumbersTheCamerasWithoutNumberAfterTheTakenOnesOrAllWithOverwrite()
        {
            using var host = new TestHost("cams.dwg");
            var dialog = new CamNum();
            Find<CheckBox>(dialog, "checkBoxNode").Checked = true;
            Find<TextBox>(dialog, "textBoxDesNode").Text = "N%Num";
            // With checkBoxDescript off, existing descriptions stay: 60 and 62 keep 1 and 3, and
            // 61 and 63 get the template with %Num replaced by 2 and 4.
            Find<CheckBox>(dialog, "checkBoxDescript").Checked = false;
            dialog.RunNumbering();
            Assert.Equal(new[] { "1", "N2", "3", "N4" }, Descriptions());
            // The report lists the cameras that kept their numbers first, then the newly numbered
            // ones.
            Assert.Equal(new[] { "60 1", "62 3", "61 N2", "63 N4" }, Titan.CamNumReport.Select(r => r.Item1 + " " + r.Item3));

            Find<CheckBox>(dialog, "checkBoxDescript").Checked = true;
            // With checkBoxDescript on, all four are renumbered 1 to 4 from the template.
            dialog.RunNumbering();
            Assert.Equal(new[] { "N1", "N2", "N3", "N4" }, Descriptions());
        }

        [Fact]
        public void ARefusedRunKeepsTheDialogOpen()
        {
            using var host = new TestHost();
            // Every modal form answers Cancel, so the step behind Run is refused.
            host.OnModal = form => DialogResult.Cancel;
            var dialog = new CamNum();
            dialog.Show();
            Find<Button>(dialog, "buttonRun").PerformClick();
            Application.DoEvents();
            Assert.True(dialog.Visible);
            // DialogResult stays None, so the dialog neither closes nor reports a result.
            Assert.Equal(DialogResult.None, dialog.DialogResult);
            dialog.Close();
        }

        [Fact]
        public void TheReportMarksTheClickedCameraAndAcceptWritesTheEditedDescriptions()
        {
            using var host = new TestHost("cams.dwg");
            new CamNum().RunNumbering();
            var report = new CamNumReport();
            report.Show();
            var grid = Find<DataGridView>(report, "dataGridCamRep");
            ClickCell(grid, 0, 1);
            // Clicking the first cell of row 1 marks camera 63 in the session.
            Assert.Equal(new[] { "63" }, Session.Marked);

            grid[2, 0].Value = "N1";
            grid[2, 1].Value = null;
            ClickCell(grid, 2, 0);
            Find<Button>(report, "acceptButton").PerformClick();
            // Row 0 maps to camera 61 and row 1 to camera 63; the cleared cell is written as an
            // empty description, and 60 and 62 keep theirs.
            Assert.Equal(new[] { "1", "N1", "3", "" }, Descriptions());
            Assert.Equal((0, 0, 0), TestHost.Held);
        }
    }
}
