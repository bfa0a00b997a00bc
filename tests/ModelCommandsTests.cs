/*
 * Drives the model commands and checks their effect on elements found by handle in the active
 * store, or on session lists. The areas covered are marking by section or thickness, the
 * layout-space guard, bolt roles, numbering flags, the filter selection, representation modes and
 * the weld summary table. Each test opens its own host with using, so the host is disposed when
 * the test ends.
 */
using System.Windows.Forms;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AutoCAD.DatabaseServices;
using HostStubs;
using Xunit;

namespace Allano.Tests
{
    public class ModelCommandsTests
    {
        /// <summary>
        /// The cast lets tests read role, numbering and property values; an element of another type
        /// makes the cast throw.
        /// </summary>
        static AtomicElement Part(string handle) => (AtomicElement)Store.Active.Find(handle);

        [Fact]
        public void LikeAMarksTheBeamsOfThePickedSectionAndThePlatesOfThePickedThickness()
        {
            using var host = new TestHost();
            // The queued answer is taken by the command's pick prompt. Picking 10 marks 10 and 11,
            // the elements that share its section.
            host.Answers.Enqueue("10");
            host.Run("TTNLIKEA");
            Assert.Equal(new[] { "10", "11" }, Session.Marked);

            // Marked is cleared here so the second assertion sees only the result of the thickness
            // run.
            Session.Marked.Clear();
            host.Answers.Enqueue("20");
            host.Run("TTNLIKEA");
            Assert.Equal(new[] { "20", "21" }, Session.Marked);
        }

        [Fact]
        public void MarkingInAPaperLayoutWarnsAndReleasesTheDocument()
        {
            using var host = new TestHost();
            // The layout is put back to Model in finally, so a failing call cannot leave later
            // tests in paper space.
            LayoutManager.Current.CurrentLayout = "Layout1";
            try { Titan.MarkByHandles(new List<string> { "10" }, 0); }
            finally { LayoutManager.Current.CurrentLayout = "Model"; }
            Assert.Equal("Warning!: You are in layout space. Switch to the model!", host.Boxes.Single());
            Assert.Empty(Session.Marked);
            // A Held of (0, 0, 0) is how these tests check that the document was released after
            // the warning ended the call early.
            Assert.Equal((0, 0, 0), TestHost.Held);
        }

        [Fact]
        public void BoltModelRoleSetsTheRoleOfTheSelectedBoltPatterns()
        {
            using var host = new TestHost();
            // Only 40 is selected, so 41 keeping the role Bolt shows that the command changes only
            // the selection.
            host.Run("SELECT 40");
            host.Run("TTNBLTMDLRL");
            Assert.Equal("Bolt_Web", Part("40").Role);
            Assert.Equal("Bolt", Part("41").Role);
        }

        [Fact]
        public void CheckPropsSwitchesTheNumberingFlagsOnAndOffAndReportsTheCount()
        {
            using var host = new TestHost();
            host.Run("SELECT 10 40");
            Assert.Contains("Processed elements (tick) - 2", host.Run("TTNCHPROP"));
            // For beam 10 the flag is RoleUsedForNumbering. For bolt 40 it is the user attribute
            // string "1" or "0". Unselected 11 must stay at 0.
            Assert.Equal(1, Part("10").RoleUsedForNumbering);
            Assert.Equal("1", Part("40").Get("UserAttributeUsedForNumbering9"));
            Assert.Equal(0, Part("11").RoleUsedForNumbering);

            Assert.Contains("Processed elements (untick) - 2", host.Run("TTNUCHPROP"));
            Assert.Equal(0, Part("10").RoleUsedForNumbering);
            Assert.Equal("0", Part("40").Get("UserAttributeUsedForNumbering9"));
        }

        [Fact]
        public void FilterSelectsTheBeamsAndPlatesAndSwitchesTheRepresentation()
        {
            using var host = new TestHost();
            string output = host.Run("TTNFLTR");
            // The filter puts beams 10 to 12 and then plates 20 to 22 into the pick-first set, in
            // this order.
            Assert.Equal(new[] { "10", "11", "12", "20", "21", "22" }, Session.PickFirst);
            Assert.Contains("._AstM4SwitchReprMode OFF", output);
        }

        [Fact]
        public void TurboBoostShowsTheFreeVersionNoticeAndBehindItSetsTheRepresentationModes()
        {
            using var host = new TestHost();
            string title = null;
            // OnModal answers the notice by recording its title and cancelling, so nothing changes
            // behind it, as ReprMode 0 on handle 10 shows.
            host.OnModal = form => { title = form.Text; return DialogResult.Cancel; };
            host.Run("TTNBOOST");
            Assert.Equal("Free version", title);
            Assert.Equal(0, Part("10").ReprMode);

            // The work behind the notice is called directly. Handles 10 and 20 get mode 2, 40 gets
            // 1 and 30 stays at 0, and the visual-style command is sent.
            new Titan().SetRepresentationModes();
            Assert.Equal(new[] { 2, 2, 1, 0 }, new[] { "10", "20", "40", "30" }.Select(h => ((Autodesk.AdvanceSteel.CADAccess.FilerObject)Store.Active.Find(h)).ReprMode));
            Assert.Contains("._vscurrent", host.Output.ToString());
        }

        [Fact]
        public void WeldinfoDrawsTheLengthsSummedByTypeAndThickness()
        {
            using var host = new TestHost();
            host.Answers.Enqueue("30 31 32 10");
            host.Run("Weldinfo");
            var table = Store.Active.All<Table>().Single();
            // Row 1 holds the weld type, row 2 the thickness and row 3 the summed length, with one
            // column per thickness: kFillet 5 gives 800 and kFillet 6 gives 1200.
            Assert.Equal("kFillet", table.Cells[1, 1].TextString);
            Assert.Equal("5", table.Cells[2, 1].TextString);
            Assert.Equal("800", table.Cells[3, 1].TextString);
            Assert.Equal("6", table.Cells[2, 2].TextString);
            Assert.Equal("1200", table.Cells[3, 2].TextString);
        }
    }
}
