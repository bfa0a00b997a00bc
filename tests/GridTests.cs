/*
 * Checks the TTNGRID dialog grdForm. A callback answers the dialog's modal display: it fills the
 * fields and calls CreateGrid. The test then reads the levels, axis grids and model views left in
 * the store. Axis and level fields take space-separated spacings, where n*d stands for n spacings
 * of d.
 */
using Autodesk.AdvanceSteel.BuildingStructure;
using Autodesk.AdvanceSteel.Modelling;
using System.Windows.Forms;
using HostStubs;
using Xunit;

namespace Allano.Tests
{
    public class GridTests
    {
        /// <summary>TTNGRID behind its licence check; inDialog gets the open grdForm.</summary>
        static void OpenTtnGrid(TestHost host, Action<grdForm> inDialog)
        {
            // The callback runs while the form is shown modally, then OK is returned as its
            // result.
            host.OnModal = form => { inDialog((grdForm)form); return DialogResult.OK; };
            new Ubergrid().ShowGridForm();
        }

        /// <summary>
        /// Counts axes as AxisCount plus the repeat count before '*' in each stored sequence.
        /// </summary>
        static int Axes(Grid1D grid) => grid.GetInt("AxisCount") + grid.GetList("Sequences").Sum(s => int.Parse(s.Split('*')[0]));

        [Fact]
        public void OkCreatesTheLevelsTheAxesNamedByTheLabelsAndTheViews()
        {
            using var host = new TestHost();
            string opened = null;
            OpenTtnGrid(host, form =>
            {
                opened = form.txtBoxNumAx.Text;
                form.txtBoxNumAx.Text = "3*6000";
                form.txtBoxLetAx.Text = "2*5000";
                form.txtBoxLvls.Text = "0 3000";
                form.chBxAutoLet.Checked = false;
                form.txtBoxLetSym.Text = "A B C";
                form.chckBoxAutoView.Checked = true;
                form.CreateGrid();
            });

            // The form opened with the previous entry, 2*2000 6*6000 3000.
            Assert.Equal("2*2000 6*6000 3000", opened);
            Assert.Empty(host.Boxes);
            Assert.Equal(new[] { "Level 0", "Level 3000" }, Store.Active.All<LevelObject>().Select(l => l.Get("Name")));
            var grids = Store.Active.All<Grid1D>().ToList();
            Assert.Equal(2, grids.Count);
            // 3*6000 is three spacings, so four numbered axes; 2*5000 gives three lettered axes.
            Assert.Equal(4, Axes(grids[0]));
            Assert.Equal(3, Axes(grids[1]));
            // With automatic lettering off, the typed labels A B C are used.
            Assert.Equal(new[] { "A", "B", "C" }, grids[1].GetList("Labels"));
            Assert.Equal(new[] { "Axis 1", "Axis 2", "Axis 3", "Axis 4", "Axis A", "Axis B", "Axis C" },
                Store.Active.All<ModelViewObject>().Select(v => v.Get("Name")));
            // Reopening shows the last entry, so the dialog keeps its fields between runs.
            OpenTtnGrid(host, form => opened = form.txtBoxNumAx.Text);
            Assert.Equal("3*6000", opened);
        }

        [Theory]
        [InlineData("Lang_EN")]
        [InlineData("Lang_RU")]
        public void TwentyFiveLetterAxesGetDistinctNames(string language)
        {
            using var host = new TestHost();
            // ttn_language is static, so it is reset in finally.
            Titan.ttn_language = language;
            try
            {
                OpenTtnGrid(host, form =>
                {
                    // 24 spacings make 25 lettered axes, and all 25 labels must differ in either
                    // language.
                    form.txtBoxLetAx.Text = "24*1000";
                    form.txtBoxLvls.Text = "0";
                    form.CreateGrid();
                });

                Assert.Empty(host.Boxes);
                var labels = Store.Active.All<Grid1D>().Last().GetList("Labels").Take(25).ToList();
                Assert.Equal(25, labels.Distinct().Count());
            }
            finally { Titan.ttn_language = "Lang_EN"; }
        }
    }
}
