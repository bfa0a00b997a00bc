/*
 * Checks the options dialog from start to finish. StartedHost sets asDataDirectory to a folder
 * holding INT and RUS database folders and only then initializes the dispatcher. Each test answers
 * the modal dialog through OnModal: it shows the form, edits its controls, presses Accept and
 * returns OK. The saved values are then read back both from the options file through Option and
 * from Titan's static fields.
 */
using System.Windows.Forms;
using Xunit;

using static Allano.Tests.Ui;

namespace Allano.Tests
{
    public class OptionsTests
    {

        /// <summary>
        /// INT and RUS each get the add-in database and the four steel databases. PART has only
        /// AstorBase, so the folder list must hold just INT and RUS.
        /// </summary>
        static TestHost StartedHost()
        {
            var host = new TestHost();
            Titan.asDataDirectory = Path.Combine(host.Folder, "Advance Steel");
            foreach (string folder in new[] { "INT", "RUS" })
            {
                Directory.CreateDirectory(Path.Combine(Titan.asDataDirectory, folder, "User2", "Data"));
                Directory.CreateDirectory(Path.Combine(Titan.asDataDirectory, folder, "Steel", "Data"));
                File.WriteAllText(Path.Combine(Titan.asDataDirectory, folder, "User2", "Data", "AstorAddIn.mdf"), "");
                foreach (string name in new[] { "AstorBase", "AstorSettings", "AstorProfiles", "AstorGratings" })
                    File.WriteAllText(Path.Combine(Titan.asDataDirectory, folder, "Steel", "Data", name + ".mdf"), "");
            }
            // A folder without the other database files is not offered.
            Directory.CreateDirectory(Path.Combine(Titan.asDataDirectory, "PART", "Steel", "Data"));
            File.WriteAllText(Path.Combine(Titan.asDataDirectory, "PART", "Steel", "Data", "AstorBase.mdf"), "");
            host.Dispatcher.Initialize();
            return host;
        }

        /// <summary>
        /// Reads one key of the Options section from the file at iniOptionsPath.
        /// </summary>
        static string Option(string key) => Titan.ReadINI(Titan.iniOptionsPath, "Options", key);

        [Fact]
        public void AcceptWritesTheChangedSettingsAndReadsThemBack()
        {
            using var host = StartedHost();
            string shownFontHeight = null, shownLanguage = null, dbFolder = null;
            object[] dbFolders = null;
            host.OnModal = form =>
            {
                // The form is shown first so its controls exist before they are read, edited and
                // clicked.
                form.Show();
                shownFontHeight = Find<TextBox>(form, "textBoxFontHeight").Text;
                shownLanguage = Find<ComboBox>(form, "comboBoxLang").Text;
                dbFolder = Find<ComboBox>(form, "comboBoxDBfolder").Text;
                dbFolders = Find<ComboBox>(form, "comboBoxDBfolder").Items.Cast<object>().ToArray();
                Find<ComboBox>(form, "comboBoxDBfolder").Text = "RUS";
                Find<RadioButton>(form, "radioButtonImperial").Checked = true;
                Find<ComboBox>(form, "comboBoxRound1").Text = "0.000";
                Find<TextBox>(form, "textBoxFontHeight").Text = "4";
                ((titanOptions)form).dataGridSortSpec.Rows[0].Cells[3].Value = "↓";
                Find<Button>(form, "Accept").PerformClick();
                return DialogResult.OK;
            };
            host.Run("TTNOPTIONS");

            Assert.Empty(host.Boxes);
            Assert.Equal("3", shownFontHeight);
            Assert.Equal("EN", shownLanguage);
            Assert.Equal("INT", dbFolder);
            Assert.Equal(new object[] { "INT", "RUS" }, dbFolders);
            // Choosing 0.000 saves roundWeight as 3, the number of decimals. sketchPath stays
            // sections_INT although the database folder changed to RUS.
            Assert.Equal(new[] { "imperial", "3", "4", "Lang_EN", "sections_INT" },
                new[] { "units", "roundWeight", "fontHeightHead", "language", "sketchPath" }.Select(Option));
            Assert.Equal("-1", Titan.ReadINI(Titan.iniOptionsPath, "Sort", "sort_spec_sectiontype"));
            Assert.Equal(("imperial", 3, 4.0, -1), (Titan.ttn_units, Titan.ttn_roundWeight, Titan.ttn_fontHeightHead, Titan.sort_spec_sectiontype));
            // The chosen folder's AstorBase path is written into the AS2025 section of the
            // database paths file.
            Assert.EndsWith(Path.Combine("RUS", "Steel", "Data", "AstorBase.mdf"), Titan.ReadINI(Titan.iniDbPathsPath, "AS2025", "as_AstorMainBasePath"));
            Assert.Equal("RUS", Titan.ttn_ASDBfolder);
            // A second Accept leaves the settings file as long as it was.
            int lineCount = File.ReadAllLines(Titan.iniOptionsPath).Length;
            host.OnModal = form =>
            {
                form.Show();
                Find<Button>(form, "Accept").PerformClick();
                return DialogResult.OK;
            };
            host.Run("TTNOPTIONS");
            Assert.Equal(lineCount, File.ReadAllLines(Titan.iniOptionsPath).Length);
            // ttn_units is static, so it is set back to metric to keep imperial out of later
            // tests.
            Titan.ttn_units = "metric";
        }

        [Fact]
        public void AcceptRefusesANonNumberInASizeFieldWithItsMessage()
        {
            using var host = StartedHost();
            host.OnModal = form =>
            {
                form.Show();
                Find<TextBox>(form, "textBoxFontHeight").Text = "abc";
                Find<Button>(form, "Accept").PerformClick();
                return DialogResult.OK;
            };
            host.Run("TTNOPTIONS");

            // The refused value gives exactly one message box, and both the file and the field
            // keep font height 3.
            Assert.Equal(": An incorrect value has been entered in <Font height> field!", host.Boxes.Single());
            Assert.Equal("3", Option("fontHeightHead"));
            Assert.Equal(3, Titan.ttn_fontHeightHead);
        }
    }
}
