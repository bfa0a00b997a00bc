using Autodesk.AdvanceSteel.BuildingStructure;
using Autodesk.AdvanceSteel.Modelling;
using HostStubs;
using Xunit;

namespace Allano.Tests
{
    public class GridTests
    {
        /// <summary>grdForm filled from [GridOptions] as TTNGRID fills it.</summary>
        static grdForm OpenedAsTtnGridOpensIt()
        {
            var form = new grdForm();
            form.txtBoxNumAx.Text = Titan.ReadINI(Titan.iniOptionsPath, "GridOptions", "numAxes");
            form.txtBoxLetAx.Text = Titan.ReadINI(Titan.iniOptionsPath, "GridOptions", "letAxes");
            form.txtBoxLvls.Text = Titan.ReadINI(Titan.iniOptionsPath, "GridOptions", "levels");
            form.txtBoxNumSym.Text = Titan.ReadINI(Titan.iniOptionsPath, "GridOptions", "numLabels");
            form.txtBoxLetSym.Text = Titan.ReadINI(Titan.iniOptionsPath, "GridOptions", "letLabels");
            return form;
        }

        static int Axes(Grid1D grid) => grid.GetInt("AxisCount") + grid.GetList("Sequences").Sum(s => int.Parse(s.Split('*')[0]));

        [Fact]
        public void OkCreatesTheLevelsTheAxesNamedByTheLabelsAndTheViews()
        {
            using var host = new TestHost();
            var form = OpenedAsTtnGridOpensIt();
            Assert.Equal("2*2000 6*6000 3000", form.txtBoxNumAx.Text);
            form.txtBoxNumAx.Text = "3*6000";
            form.txtBoxLetAx.Text = "2*5000";
            form.txtBoxLvls.Text = "0 3000";
            form.chBxAutoLet.Checked = false;
            form.txtBoxLetSym.Text = "A B C";
            form.chckBoxAutoView.Checked = true;
            form.Show();
            form.CreateGrid();

            Assert.Empty(host.Boxes);
            Assert.Equal(new[] { "Level 0", "Level 3000" }, Store.Active.All<LevelObject>().Select(l => l.Get("Name")));
            var grids = Store.Active.All<Grid1D>().ToList();
            Assert.Equal(2, grids.Count);
            Assert.Equal(4, Axes(grids[0]));
            Assert.Equal(3, Axes(grids[1]));
            Assert.Equal(new[] { "A", "B", "C" }, grids[1].GetList("Labels"));
            Assert.Equal(new[] { "Axis 1", "Axis 2", "Axis 3", "Axis 4", "Axis A", "Axis B", "Axis C" },
                Store.Active.All<ModelViewObject>().Select(v => v.Get("Name")));
            Assert.Equal("3*6000", Titan.ReadINI(Titan.iniOptionsPath, "GridOptions", "numAxes"));
        }

        [Theory]
        [InlineData("Lang_EN")]
        [InlineData("Lang_RU")]
        public void TwentyFiveLetterAxesGetDistinctNames(string language)
        {
            using var host = new TestHost();
            Titan.ttn_language = language;
            try
            {
                var form = OpenedAsTtnGridOpensIt();
                form.txtBoxLetAx.Text = "24*1000";
                form.txtBoxLvls.Text = "0";
                form.Show();
                form.CreateGrid();

                Assert.Empty(host.Boxes);
                var labels = Store.Active.All<Grid1D>().Last().GetList("Labels").Take(25).ToList();
                Assert.Equal(25, labels.Distinct().Count());
            }
            finally { Titan.ttn_language = "Lang_EN"; }
        }
    }
}
