/*
 * Dialog for picking one material. The constructor fills its texts from the translation ini, shows
 * the number of selected objects and loads the given names into the drop-down. The button stores
 * the chosen name and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

namespace Allano
{
    public partial class SetMat : Form
    {
        /// <summary>
        /// Stays null if the form is closed without the button. It is also null when the list was
        /// empty, because SelectedItem is then null.
        /// </summary>
        public string? pickMaterial;

        public SetMat(int selElementQty, string[] matArr)
        {
            InitializeComponent();

            this.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Set material");
            buttonSet.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Set");
            labelElementsQty.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Objects selected:") + " " + selElementQty.ToString() + " " + Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "pcs");
            comboBoxSetMaterial.Items.AddRange(matArr);
            // Setting SelectedIndex to 0 on an empty list would throw, so the first item is
            // preselected only when one exists.
            if (comboBoxSetMaterial.Items.Count > 0)
                comboBoxSetMaterial.SelectedIndex = 0;
        }

        private void buttonSet_Click(object sender, EventArgs e)
        {
            this.pickMaterial = comboBoxSetMaterial.SelectedItem as string;
            this.Close();
        }
    }
}
