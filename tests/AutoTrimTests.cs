/*
 * Drives the auto-connection dialog through its UI objects on a stubbed host and checks what its
 * rules table and the model hold afterwards. Each test opens a TestHost on a drawing and opens the
 * form through Titan.ShowAutoConnectionForm. It then edits rules through the grid and the
 * ACRoleForm and ACSetForm dialogs. Finally it either reads Titan.autoConnectionTable or presses
 * Run and inspects the features and joints left in Store.Active. Titan's fields are static, so
 * tests that switch units reload the options in a finally block, and each host is disposed when
 * its test ends.
 */
using System.Windows.Forms;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.Modelling;
using HostStubs;
using Xunit;

using static Allano.Tests.Ui;

namespace Allano.Tests
{
    public class AutoTrimTests
    {

        /// <summary>The host on trim.dwg (or on the picked beams) with TTNAUTOTRIM's form open behind the licence check.</summary>
        static (TestHost, AutoConnectionForm) Opened(params string[] picked)
        {
            var host = new TestHost("trim.dwg");
            // The sets file path is a static field on Titan and is pointed into the host's folder,
            // so Save and Load in these tests read and write only there.
            Titan.xmlAutoConnectionSetsPath = Path.Combine(host.Folder, "TTN_AutoConnectionSets.xml");
            // Handles passed here are queued as the pre-selection the command starts from; with an
            // empty array nothing is pre-selected.
            Session.PickFirst.AddRange(picked);
            new Titan().ShowAutoConnectionForm();
            // Last() takes the newest instance, because OpenForms is application-wide and can
            // still list forms opened earlier.
            return (host, Application.OpenForms.OfType<AutoConnectionForm>().Last());
        }

        /// <summary>
        /// Resolves each feature handle of the beam back through the store and keeps only those of
        /// type T, so callers compare typed feature objects.
        /// </summary>
        static List<T> Features<T>(string beam) =>
            ((Beam)Store.Active.Find(beam)).GetFeatures(false).Select(f => Store.Active.Find(f.Handle)).OfType<T>().ToList();

        /// <summary>Sets a row's rule type, then its roles through ACRoleForm.</summary>
        static void SetRule(AutoConnectionForm form, int row, string type, string role1, string role2 = null)
        {
            // The type goes into column 0 of the grid row; the roles are then set by a separate
            // ACRoleForm built for the same row index.
            form.dataGridAutoConnection[0, row].Value = type;
            var roles = new ACRoleForm(row);
            roles.Show();
            roles.comboRole1.SelectedItem = role1;
            if (role2 != null) roles.comboRole2.SelectedItem = role2;
            // Accepting writes the chosen roles into Titan.autoConnectionTable for that row, as
            // the first test checks.
            roles.acceptButton.PerformClick();
        }

        [Fact]
        public void TheFormHasOneRowPerRoleAndRoleFormAcceptWritesTheRoles()
        {
            var (host, form) = Opened();
            using (host)
            {
                // trim.dwg yields three rows, one per first role, in this order.
                Assert.Equal(new[] { "Beam", "Brace", "Column" }, Titan.autoConnectionTable.Select(r => r.conRole1));
                SetRule(form, 1, "Cut at object", "Column", "Brace");
                Assert.Equal(("Cut at object", "Column", "Brace"), (Titan.autoConnectionTable[1].conType, Titan.autoConnectionTable[1].conRole1, Titan.autoConnectionTable[1].conRole2));

                // A click on a column header leaves the rows in the order of their rules.
                typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(form.dataGridAutoConnection, new object[] { new DataGridViewCellMouseEventArgs(0, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
                // The header handler is protected, so it is reached by reflection with column 0
                // and row index -1, the header row; the expected column 0 values are the rule
                // order set above, so row 1 must not move.
                Assert.Equal(new[] { "None", "Cut at object", "None" }, form.dataGridAutoConnection.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
            }
        }

        [Fact]
        public void ASelectionWithoutBeamsReleasesTheDocument()
        {
            // sheet1.dwg has no beams, so the command stops with a single warning box, and
            // TestHost.Held back at (0, 0, 0) shows it left nothing held after stopping early.
            using var host = new TestHost("sheet1.dwg");
            new Titan().ShowAutoConnectionForm();
            Assert.Equal("Warning!: Model doesn't contains beams or roles are not defined!", host.Boxes.Single());
            Assert.Equal((0, 0, 0), TestHost.Held);
        }

        [Fact]
        public void ImperialSettingsOfACutRuleSaveTheGapAndFlagsAndABadGapKeepsTheDialogOpen()
        {
            var (host, form) = Opened();
            using (host)
            {
                // ttn_units is static and shared, so the finally block reloads the options and
                // other tests keep their own units.
                Titan.ttn_units = "imperial";
                try
                {
                    SetRule(form, 2, "Cut at object", "Column", "Beam");
                    var settings = new ACSetForm(2);
                    settings.Show();
                    // 1' is one foot in architectural input: 12 in × 25.4 = 304.8 mm ends up in
                    // conShortening1, rounded to one decimal so floating error does not matter.
                    Find<TextBox>(settings, "textBox1").Text = "1'";
                    Find<CheckBox>(settings, "checkBox1").Checked = true;
                    Find<Button>(settings, "acceptButton").PerformClick();
                    Assert.Equal((304.8, true), (Math.Round(Titan.autoConnectionTable[2].conShortening1, 1), Titan.autoConnectionTable[2].conStraightCut));

                    var bad = new ACSetForm(2);
                    bad.Show();
                    // Text that cannot be read as an architectural distance must leave the dialog
                    // visible and raise exactly one message box.
                    Find<TextBox>(bad, "textBox1").Text = "one foot";
                    Find<Button>(bad, "acceptButton").PerformClick();
                    Assert.True(bad.Visible);
                    Assert.Equal(": An incorrect value has been entered, use Architectural format for dimensions!", host.Boxes.Single());
                    // Closed by hand because its accept did not close it.
                    bad.Close();
                }
                finally { Titan.ReadOptions(); }
            }
        }

        [Fact]
        public void RunShortensTheBeamsOfAShortenRule()
        {
            var (host, form) = Opened();
            using (host)
            {
                // Row 0 is the Beam row; a Shorten rule needs only one role.
                SetRule(form, 0, "Shorten", "Beam");
                var settings = new ACSetForm(0);
                settings.Show();
                // textBox1 and textBox2 carry the start and end shortenings, which come back as
                // kStartWCS 20 and kEndWCS 30 features.
                Find<TextBox>(settings, "textBox1").Text = "20";
                Find<TextBox>(settings, "textBox2").Text = "30";
                Find<Button>(settings, "acceptButton").PerformClick();
                Find<Button>(form, "buttonRun").PerformClick();

                // Beams 11 and 12 each get both shortenings, while beam 13 gets none.
                foreach (string beam in new[] { "11", "12" })
                    Assert.Equal(new[] { "kStartWCS 20", "kEndWCS 30" }, Features<BeamShortening>(beam).Select(s => s.End + " " + s.Length));
                Assert.Empty(Features<BeamShortening>("13"));
            }
        }

        [Fact]
        public void RunCutsAndNotchesBothEndsOfABeamBetweenTwoColumns()
        {
            var (host, form) = Opened();
            using (host)
            {
                // Row 2 is the Column row, with Beam as its second role.
                SetRule(form, 2, "Cut at object", "Column", "Beam");
                Find<Button>(form, "buttonRun").PerformClick();
                // Each joint is read as its run name plus its input handles; beam 11 is shared by
                // both, so it gets one joint per column, 10 and 14.
                Assert.Equal(new[] { "FitterJoint 10 11", "FitterJoint 14 11" }, Store.Active.All<UserAutoConstructionObject>().Select(j => j.Get("RunName") + " " + string.Join(" ", j.GetList("Input"))));
            }
            (host, form) = Opened();
            // A fresh host on the same drawing starts from the unmodified model, so the Notch run
            // is not mixed with the cut joints.
            using (host)
            {
                SetRule(form, 2, "Notch", "Column", "Beam");
                Find<Button>(form, "buttonRun").PerformClick();
                Assert.Equal(new[] { "ParametricNotch 10 11", "ParametricNotch 14 11" }, Store.Active.All<UserAutoConstructionObject>().Select(j => j.Get("RunName") + " " + string.Join(" ", j.GetList("Input"))));
            }
        }

        [Fact]
        public void AddStringOnTwoRolesAddsANoneRowWithTheFirstRole()
        {
            // Beams 10 and 11 are pre-selected, so Add String builds its row from them.
            var (host, form) = Opened("10", "11");
            using (host)
            {
                Click(form, "buttonAddString");
                var rule = Titan.autoConnectionTable.Last();
                Assert.Equal(("None", "Beam", "Beam", "Beam"), (rule.conType, rule.conRole1, rule.conRole2, rule.conRole3));
                // Column 1 of grid row 2 shows the role text of the added rule.
                Assert.Equal("Beam", form.dataGridAutoConnection[1, 2].Value);
            }
        }

        [Fact]
        public void SaveThenLoadRestoresTheRules()
        {
            var (host, form) = Opened();
            using (host)
            {
                SetRule(form, 2, "Cut at object", "Column", "Beam");
                Find<Button>(form, "buttonSave").PerformClick();
                // Both the table and the grid are emptied so that only Load can bring the rule
                // back.
                Titan.autoConnectionTable.Clear();
                form.dataGridAutoConnection.Rows.Clear();
                Find<Button>(form, "buttonLoad").PerformClick();

                // Leaving the type cell after the load keeps its type.
                form.dataGridAutoConnection.CurrentCell = form.dataGridAutoConnection[1, 0];
                // Only the saved Cut at object rule comes back, not the three default rows, and
                // the role column shows both roles joined by " / ".
                var rule = Titan.autoConnectionTable.Single();
                Assert.Equal(("Cut at object", "Column", "Beam"), (rule.conType, rule.conRole1, rule.conRole2));
                Assert.Equal("Column / Beam", form.dataGridAutoConnection[1, 0].Value);
            }
        }
    }
}
