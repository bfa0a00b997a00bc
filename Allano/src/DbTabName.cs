using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Allano
{
    /// <summary>
    /// Asks for the name of a new profile table and creates it in AstorProfiles.mdf as a copy of
    /// the source table: structure and rows (Copy) or structure only (Scheme).
    /// DestinationTableName is the entered name once OK is pressed, and stays empty when the
    /// dialog is cancelled; a failed copy is reported.
    /// </summary>
    public class DbTabName : Form
    {
        static readonly string[] allowedPrefixes = { "INT_", "EXT_", "USR_", "z_", "zzz", "ZZZ" };

        readonly string sourceTableName;
        readonly DBase.TabCopyMode mode;
        internal readonly TextBox textBoxName = new TextBox();
        internal readonly Button buttonOK = new Button();
        readonly Button buttonCancel = new Button();

        public string DestinationTableName { get; private set; } = "";

        public DbTabName(string sourceTableName, DBase.TabCopyMode mode)
        {
            this.sourceTableName = sourceTableName;
            this.mode = mode;
            string prefix = allowedPrefixes.FirstOrDefault(p => sourceTableName.StartsWith(p)) ?? "USR_";

            ClientSize = new Size(360, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            textBoxName.SetBounds(12, 12, 336, 23);
            textBoxName.Text = prefix + sourceTableName.Substring(prefix.Length) + "_copy";
            buttonOK.SetBounds(192, 52, 75, 26);
            buttonOK.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "OK");
            buttonOK.Click += buttonOK_Click;
            buttonCancel.SetBounds(273, 52, 75, 26);
            buttonCancel.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Cancel");
            buttonCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { textBoxName, buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string name = textBoxName.Text.Trim();
            // The new table must keep a listed prefix, or the editor's table list would not show it.
            if (!allowedPrefixes.Any(p => name.StartsWith(p)) || name == sourceTableName)
            {
                MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "The table name must start with one of the prefixes:") + " " + string.Join(", ", allowedPrefixes),
                    Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Warning!"));
                return;
            }

            string connectionString = "Data Source=(LocalDB)\\" + Titan.localDBname + "; AttachDbFilename=" + Titan.as_AstorProfilesBasePath + "; Integrated Security=True";
            // Identifiers cannot be parameters: they are bracket-quoted with "]" doubled.
            string query = "SELECT * INTO [" + name.Replace("]", "]]") + "] FROM [" + sourceTableName.Replace("]", "]]") + "]"
                + (mode == DBase.TabCopyMode.Scheme ? " WHERE 1 = 0" : "");
            DestinationTableName = name;
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    using (SqlCommand command = new SqlCommand(query, connection))
                        command.ExecuteNonQuery();
                }
            }
            catch (System.Exception ex)
            {
                TitanLog.Error("Table copy failed. Source=" + sourceTableName + "; Destination=" + name, ex);
                MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Can't copy table!") + "\n" + ex.Message, Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Warning!"));
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
