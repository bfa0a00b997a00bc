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
            Assert.Equal("N%Num", Titan.ReadINI(Titan.iniOptionsPath, "CamNumerator", "CamNodeDescript"));

            var reopened = new CamNum();
            Assert.True(Find<CheckBox>(reopened, "checkBoxNode").Checked);
            Assert.Equal("N%Num", Find<TextBox>(reopened, "textBoxDesNode").Text);
            Assert.Contains(host.Boxes, box => box.Contains("Database wasn't found!"));
        }

        [Fact]
        public void ARefusedRunKeepsTheDialogOpen()
        {
            using var host = new TestHost();
            host.OnModal = form => DialogResult.Cancel;
            var dialog = new CamNum();
            dialog.Show();
            Find<Button>(dialog, "buttonRun").PerformClick();
            Application.DoEvents();
            Assert.True(dialog.Visible);
            Assert.Equal(DialogResult.None, dialog.DialogResult);
            dialog.Close();
        }

        [Fact]
        public void TheReportMarksTheClickedCameraAndAcceptWritesTheEditedDescriptions()
        {
            using var host = new TestHost();
            Titan.CamNumReport = new List<Tuple<string, string, string, string>>
            {
                Tuple.Create("50", "Node", "", "-"),
                Tuple.Create("51", "Overview", "Front", "-"),
            };
            var report = new CamNumReport();
            report.Show();
            var grid = Find<DataGridView>(report, "dataGridCamRep");
            ClickCell(grid, 0, 1);
            Assert.Equal(new[] { "51" }, Session.Marked);

            grid[2, 0].Value = "N1";
            ClickCell(grid, 2, 0);
            Find<Button>(report, "acceptButton").PerformClick();
            Assert.Equal("N1", ((Camera)Store.Active.Find("50")).Description);
            Assert.Equal("Front", ((Camera)Store.Active.Find("51")).Description);
        }
    }
}
