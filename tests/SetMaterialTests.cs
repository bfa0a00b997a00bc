/*
 * Checks the SetMat dialog by itself and through the two unlock commands that show it. After Set,
 * pickMaterial holds the chosen material; after a plain close it stays null. Each command must
 * show a message box, open the dialog exactly once, raise no exception and leave the element's
 * material unchanged.
 */
using System.Windows.Forms;
using Autodesk.AdvanceSteel.ConstructionTypes;
using HostStubs;
using Xunit;

using static Allano.Tests.Ui;

namespace Allano.Tests
{
    public class SetMaterialTests
    {

        [Fact]
        public void SetMatReturnsThePickedMaterialFromSetAndNoneWhenClosed()
        {
            using var host = new TestHost();
            var dialog = new SetMat(2, new[] { "S235", "S355" });
            dialog.Show();
            // Index 1 of the list S235, S355 selects S355.
            Find<ComboBox>(dialog, "comboBoxSetMaterial").SelectedIndex = 1;
            Find<Button>(dialog, "buttonSet").PerformClick();
            Assert.Equal("S355", dialog.pickMaterial);

            var closed = new SetMat(2, new[] { "S235", "S355" });
            closed.Show();
            closed.Close();
            Assert.Null(closed.pickMaterial);
        }

        [Theory]
        [InlineData("TTNUNLCKMAT", "20 21", "20")]
        [InlineData("TTNUNLCKBLT", "40", "40")]
        public void UnlockShowsTheDatabaseMessageThenSetMatWithoutAnExceptionAndKeepsTheMaterial(string command, string selection, string handle)
        {
            using var host = new TestHost();
            string before = ((AtomicElement)Store.Active.Find(handle)).Material;
            int shown = 0;
            host.OnModal = form =>
            {
                form.Show();
                // DoEvents lets the shown form handle its pending messages before Set is clicked.
                Application.DoEvents();
                Find<Button>(form, "buttonSet").PerformClick();
                shown++;
                return DialogResult.OK;
            };
            host.Answers.Enqueue(selection);
            string output = host.Run(command);
            Assert.DoesNotContain("Exception", output);
            Assert.NotEmpty(host.Boxes);
            Assert.Equal(1, shown);
            Assert.Equal(before, ((AtomicElement)Store.Active.Find(handle)).Material);
        }

        [Fact]
        public void UnlockMaterialOnAnEmptySelectionEndsItsTransactionWithoutTheDialog()
        {
            using var host = new TestHost();
            // An empty answer selects nothing, so the command must end its transaction without the
            // dialog and leave Held at zeros.
            host.Answers.Enqueue("");
            Assert.DoesNotContain("Exception", host.Run("TTNUNLCKMAT"));
            Assert.Equal((0, 0, 0), TestHost.Held);
        }
    }
}
