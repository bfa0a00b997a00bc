/*
 * Shows a small borderless, always-on-top editor for the roles of one auto-connection rule. The
 * constructor fills both role lists from Titan.roleList, preselects the rule's stored roles and
 * hides controls according to the rule's type. Accept copies the chosen roles back into
 * Titan.autoConnectionTable and closes the form. X closes it and leaves the entry unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Allano {
    /// <summary>
    /// Borderless, topmost dialog that edits the roles of one entry of Titan.autoConnectionTable:
    /// one role for Shorten, two for the cut, miter and notch types. Nothing is written back until
    /// Accept is pressed. For None it only shows that no rule type is selected.
    /// </summary>
    public class ACRoleForm : Form {
        private readonly int ruleIndex;
        internal readonly Label label1 = new Label();
        internal readonly Label label2 = new Label();
        internal readonly ComboBox comboRole1 = new ComboBox();
        internal readonly ComboBox comboRole2 = new ComboBox();
        internal readonly Button acceptButton = new Button();
        private readonly Button abortButton = new Button();

        public ACRoleForm(int index) {
            ruleIndex = index;
            FormBorderStyle = FormBorderStyle.None;
            // With a manual start position the form opens at its Location, so the caller must set
            // that before showing it.
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            ShowInTaskbar = false;
            ClientSize = new Size(250, 110);
            label1.SetBounds(8, 10, 100, 20);
            comboRole1.SetBounds(110, 8, 130, 21);
            label2.SetBounds(8, 40, 100, 20);
            comboRole2.SetBounds(110, 38, 130, 21);
            acceptButton.SetBounds(8, 75, 110, 26);
            abortButton.SetBounds(212, 75, 28, 26);
            abortButton.Text = "X";
            // Drop-down lists allow only the roles from Titan.roleList, so no typed text can reach
            // the table.
            comboRole1.DropDownStyle = comboRole2.DropDownStyle = ComboBoxStyle.DropDownList;
            acceptButton.Click += acceptButton_Click;
            abortButton.Click += (sender, e) => Close();
            Controls.AddRange(new Control[] { label1, comboRole1, label2, comboRole2, acceptButton, abortButton });

            label1.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Role 1");
            label2.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Role 2");
            acceptButton.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Accept");
            foreach (string role in Titan.roleList) {
                comboRole1.Items.Add(role);
                comboRole2.Items.Add(role);
            }
            Titan.AutoConnectionClass rule = Titan.autoConnectionTable[ruleIndex];
            // A stored role missing from the list leaves its box without a selection, and Accept
            // then keeps the stored value.
            comboRole1.SelectedItem = rule.conRole1;
            comboRole2.SelectedItem = rule.conRole2;

            // The type is compared with translated text from the language file, so a type stored
            // in another language matches neither branch and both boxes stay visible.
            if (rule.conType == Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Shorten")) {
                label2.Visible = comboRole2.Visible = false;
            } else if (rule.conType == Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "None")) {
                label1.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Type of connection") + "\n" + Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "not select!");
                label1.SetBounds(8, 10, 230, 40);
                // For None only the X button is left, so nothing can be written back.
                comboRole1.Visible = label2.Visible = comboRole2.Visible = acceptButton.Visible = false;
            }
        }

        private void acceptButton_Click(object sender, EventArgs e) {
            if (comboRole1.SelectedItem != null)
                Titan.autoConnectionTable[ruleIndex].conRole1 = comboRole1.SelectedItem.ToString();
            // The second box is hidden for Shorten, so that rule's second role is never
            // overwritten.
            if (comboRole2.Visible && comboRole2.SelectedItem != null)
                Titan.autoConnectionTable[ruleIndex].conRole2 = comboRole2.SelectedItem.ToString();
            Close();
        }
    }
}
