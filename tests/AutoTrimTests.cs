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

        /// <summary>The host on trim.dwg with the beams grouped by role as TTNAUTOTRIM groups them, and its form.</summary>
        static (TestHost, AutoConnectionForm) Opened()
        {
            var host = new TestHost("trim.dwg");
            Titan.xmlAutoConnectionSetsPath = Path.Combine(host.Folder, "TTN_AutoConnectionSets.xml");
            Titan.roleList.Clear();
            Titan.dictionaryBeams.Clear();
            Titan.GetObjectiveElementsID();
            foreach (ObjectId id in Titan.SelectedObjectsASID)
            {
                var beam = (Beam)Autodesk.AdvanceSteel.CADAccess.DatabaseManager.Open(id);
                if (!Titan.roleList.Contains(beam.RoleDescription)) Titan.roleList.Add(beam.RoleDescription);
                if (!Titan.dictionaryBeams.ContainsKey(beam.RoleDescription)) Titan.dictionaryBeams[beam.RoleDescription] = new List<ObjectId>();
                Titan.dictionaryBeams[beam.RoleDescription].Add(id);
            }
            Titan.roleList.Sort();
            var form = new AutoConnectionForm();
            form.Show();
            return (host, form);
        }

        static List<T> Features<T>(string beam) =>
            ((Beam)Store.Active.Find(beam)).GetFeatures(false).Select(f => Store.Active.Find(f.Handle)).OfType<T>().ToList();

        /// <summary>Sets a row's rule type, then its roles through ACRoleForm.</summary>
        static void SetRule(AutoConnectionForm form, int row, string type, string role1, string role2 = null)
        {
            form.dataGridAutoConnection[0, row].Value = type;
            var roles = new ACRoleForm(row);
            roles.Show();
            roles.comboRole1.SelectedItem = role1;
            if (role2 != null) roles.comboRole2.SelectedItem = role2;
            roles.acceptButton.PerformClick();
        }

        [Fact]
        public void TheFormHasOneRowPerRoleAndRoleFormAcceptWritesTheRoles()
        {
            var (host, form) = Opened();
            using (host)
            {
                Assert.Equal(new[] { "Beam", "Brace", "Column" }, Titan.autoConnectionTable.Select(r => r.conRole1));
                SetRule(form, 1, "Cut at object", "Column", "Brace");
                Assert.Equal(("Cut at object", "Column", "Brace"), (Titan.autoConnectionTable[1].conType, Titan.autoConnectionTable[1].conRole1, Titan.autoConnectionTable[1].conRole2));
            }
        }

        [Fact]
        public void RunShortensTheBeamsOfAShortenRule()
        {
            var (host, form) = Opened();
            using (host)
            {
                SetRule(form, 0, "Shorten", "Beam");
                var settings = new ACSetForm(0);
                settings.Show();
                Find<TextBox>(settings, "textBox1").Text = "20";
                Find<TextBox>(settings, "textBox2").Text = "30";
                Find<Button>(settings, "acceptButton").PerformClick();
                Find<Button>(form, "buttonRun").PerformClick();

                foreach (string beam in new[] { "11", "12" })
                    Assert.Equal(new[] { "kStartWCS 20", "kEndWCS 30" }, Features<BeamShortening>(beam).Select(s => s.End + " " + s.Length));
                Assert.Empty(Features<BeamShortening>("13"));
            }
        }

        [Fact]
        public void RunAddsTheJointWhereABeamEndLiesInAnother()
        {
            var (host, form) = Opened();
            using (host)
            {
                SetRule(form, 2, "Cut at object", "Column", "Beam");
                Find<Button>(form, "buttonRun").PerformClick();

                var joint = Store.Active.All<UserAutoConstructionObject>().Single();
                Assert.Equal("FitterJoint", joint.Get("RunName"));
                Assert.Equal(new[] { "10", "11" }, joint.GetList("Input"));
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
                Titan.autoConnectionTable.Clear();
                form.dataGridAutoConnection.Rows.Clear();
                Find<Button>(form, "buttonLoad").PerformClick();

                var rule = Titan.autoConnectionTable.Single();
                Assert.Equal(("Cut at object", "Column", "Beam"), (rule.conType, rule.conRole1, rule.conRole2));
                Assert.Equal("Column / Beam", form.dataGridAutoConnection[1, 0].Value);
            }
        }
    }
}
