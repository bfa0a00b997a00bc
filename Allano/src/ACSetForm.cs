/*
 * Edits one row of Titan.autoConnectionTable in a small borderless dialog that stays on top of
 * other windows. The constructor reads the row's conType and compares it with translated type
 * names from Titan.ReadINI. That comparison picks which labels, text boxes and checkboxes are
 * shown and what the labels say, and the row's values are loaded into them. Lengths are kept in
 * millimetres and shown as architectural inches when Titan.ttn_units is "imperial". Accept parses
 * the controls back into the same row and closes the dialog, while the X button closes it without
 * writing anything.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security;
using System.Windows.Forms;

//---Autodesk Namespaces---
using Autodesk.AutoCAD.Runtime;
namespace Allano {
    public class ACSetForm : Form {
        /// <summary>
        /// Row index into Titan.autoConnectionTable, read by the constructor and written by
        /// acceptButton_Click; it is not range-checked here.
        /// </summary>
        private int ruleIndex;
        private System.ComponentModel.IContainer components;
        private Label label1;
        private TextBox textBox1;
        private TextBox textBox2;
        private Label label2;
        private Label label3;
        private CheckBox checkBox1;
        private Button acceptButton;
        private Button abortButton;
        private CheckBox checkBox2;
        private Label label4;

        /// <summary>
        /// InitializeComponent must run first because it creates every control the rest of the
        /// constructor touches. If conType matches none of the translated names, no branch runs, so
        /// every control keeps its designer visibility and both boxes start empty.
        /// </summary>
        public ACSetForm(int index) {
            InitializeComponent();

            ruleIndex = index;

            // These are the default label texts; the Cut, Miter and Notch branches overwrite
            // label1, and Notch also overwrites label2.
            label1.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Start shorten");
            label2.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "End shorten");
            label3.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Straight cut");
            label4.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Weld");
            acceptButton.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Accept");

            // SHORTEN END
            if (Titan.autoConnectionTable[index].conType == Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Shorten")) {
                // Shorten uses both length boxes, for the start and end shortening, and hides both
                // checkboxes.
                label1.Visible = true;
                label2.Visible = true;
                label3.Visible = false;
                label4.Visible = false;
                textBox1.Visible = true;
                textBox2.Visible = true;
                checkBox1.Visible = false;
                checkBox2.Visible = false;

                // Stored values are millimetres, so dividing by 25.4 gives inches; for example,
                // 50.8 mm becomes 2 inches, formatted in architectural form at the
                // Titan.ttn_roundLenght precision.
                if (Titan.ttn_units == "imperial") {
                    textBox1.Text = Converter.DistanceToString(Titan.autoConnectionTable[ruleIndex].conShortening1 / 25.4, DistanceUnitFormat.Architectural, Titan.ttn_roundLenght);
                    textBox2.Text = Converter.DistanceToString(Titan.autoConnectionTable[ruleIndex].conShortening2 / 25.4, DistanceUnitFormat.Architectural, Titan.ttn_roundLenght);
                } else {
                    textBox1.Text = Titan.autoConnectionTable[ruleIndex].conShortening1.ToString();
                    textBox2.Text = Titan.autoConnectionTable[ruleIndex].conShortening2.ToString();
                }
            }

            // CUT AT OBJECT END & CUT AT WEB
            else if (Titan.autoConnectionTable[index].conType == Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Cut at object") || Titan.autoConnectionTable[index].conType == Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Cut at web")) {
                // Both cut types reuse conShortening1 as a single gap and show both checkboxes.
                label1.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Gap");
                label1.Visible = true;
                label2.Visible = false;
                label3.Visible = true;
                label4.Visible = true;
                textBox1.Visible = true;
                textBox2.Visible = false;
                checkBox1.Visible = true;
                checkBox2.Visible = true;

                if (Titan.ttn_units == "imperial") {
                    textBox1.Text = Converter.DistanceToString(Titan.autoConnectionTable[ruleIndex].conShortening1 / 25.4, DistanceUnitFormat.Architectural, Titan.ttn_roundLenght);
                } else {
                    textBox1.Text = Titan.autoConnectionTable[ruleIndex].conShortening1.ToString();
                }

                // checkBox1 holds conStraightCut and checkBox2 holds conWeld in every branch that
                // shows them.
                if (Titan.autoConnectionTable[ruleIndex].conStraightCut) {
                    checkBox1.Checked = true;
                } else {
                    checkBox1.Checked = false;
                }

                if (Titan.autoConnectionTable[ruleIndex].conWeld) {
                    checkBox2.Checked = true;
                } else {
                    checkBox2.Checked = false;
                }
            }//CUT AT OBJECT END & CUT AT WEB

            // MITER CUT END
            else if (Titan.autoConnectionTable[index].conType == Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Miter cut")) {
                // Miter cut shows only the gap, taken from conShortening1, and the weld checkbox.
                label1.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Gap");
                label1.Visible = true;
                label2.Visible = false;
                label3.Visible = false;
                label4.Visible = true;
                textBox1.Visible = true;
                textBox2.Visible = false;
                checkBox1.Visible = false;
                checkBox2.Visible = true;
                if (Titan.ttn_units == "imperial") {
                    textBox1.Text = Converter.DistanceToString(Titan.autoConnectionTable[ruleIndex].conShortening1 / 25.4, DistanceUnitFormat.Architectural, Titan.ttn_roundLenght);
                } else {
                    textBox1.Text = Titan.autoConnectionTable[ruleIndex].conShortening1.ToString();
                }

                if (Titan.autoConnectionTable[ruleIndex].conWeld) {
                    checkBox2.Checked = true;
                } else {
                    checkBox2.Checked = false;
                }
            }//MITER CUT

            // NOTCH END
            else if (Titan.autoConnectionTable[index].conType == Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Notch")) {
                // Notch shows every control, with conShortening1 as the web gap and conShortening2
                // as the flange gap.
                label1.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Gap on web");
                label2.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Gap on flange");
                label1.Visible = true;
                label2.Visible = true;
                label3.Visible = true;
                label4.Visible = true;
                textBox1.Visible = true;
                textBox2.Visible = true;
                checkBox1.Visible = true;
                checkBox2.Visible = true;

                if (Titan.ttn_units == "imperial") {
                    textBox1.Text = Converter.DistanceToString(Titan.autoConnectionTable[ruleIndex].conShortening1 / 25.4, DistanceUnitFormat.Architectural, Titan.ttn_roundLenght);
                    textBox2.Text = Converter.DistanceToString(Titan.autoConnectionTable[ruleIndex].conShortening2 / 25.4, DistanceUnitFormat.Architectural, Titan.ttn_roundLenght);
                } else {
                    textBox1.Text = Titan.autoConnectionTable[ruleIndex].conShortening1.ToString();
                    textBox2.Text = Titan.autoConnectionTable[ruleIndex].conShortening2.ToString();
                }

                if (Titan.autoConnectionTable[ruleIndex].conStraightCut) {
                    checkBox1.Checked = true;
                } else {
                    checkBox1.Checked = false;
                }

                if (Titan.autoConnectionTable[ruleIndex].conWeld) {
                    checkBox2.Checked = true;
                } else {
                    checkBox2.Checked = false;
                }
            }//NOTCH

            // "None"
            else if (Titan.autoConnectionTable[index].conType == Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "None")) {
                // label1 is not hidden, so it shows this two-line message alone. With accept
                // hidden, only the X button can close the dialog, and the row stays unchanged.
                label1.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Type of connection") + "\n" + Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "not select!");
                label2.Visible = false;
                label3.Visible = false;
                label4.Visible = false;
                textBox1.Visible = false;
                textBox2.Visible = false;
                checkBox1.Visible = false;
                checkBox2.Visible = false;
                acceptButton.Visible = false;
            } //  "None"
        }//ACSetForm

        private void acceptButton_Click(object sender, EventArgs e) {
            // An entry that does not convert shows the input rule and keeps the dialog open with
            // nothing written.
            try {
                if (Titan.ttn_units == "imperial") {
                    // Converts the entered inches back to millimetres, reversing the display
                    // conversion. A hidden second box saves 0, as in metric.
                    double shortening1 = Converter.StringToDistance(textBox1.Text, DistanceUnitFormat.Architectural) * 25.4;
                    double shortening2 = textBox2.Visible ? Converter.StringToDistance(textBox2.Text, DistanceUnitFormat.Architectural) * 25.4 : 0;
                    // Both values are converted before either is assigned, so a bad entry in the
                    // second box leaves the whole row untouched.
                    Titan.autoConnectionTable[ruleIndex].conShortening1 = shortening1;
                    Titan.autoConnectionTable[ruleIndex].conShortening2 = shortening2;

                } else {
                    // TryParse writes straight into the row and sets 0 when the text does not
                    // parse, so it uses the current culture, throws nothing and does not reach the
                    // catch. A hidden or empty second box therefore saves 0 and the dialog still
                    // closes.
                    double.TryParse(textBox1.Text, out Titan.autoConnectionTable[ruleIndex].conShortening1);
                    double.TryParse(textBox2.Text, out Titan.autoConnectionTable[ruleIndex].conShortening2);
                }

                // Both checkboxes are saved whether or not they are visible. A hidden one keeps
                // its unchecked designer state, so a Shorten row saves false for both flags and a
                // Miter row saves false for straight cut.
                if (checkBox1.Checked) {
                    Titan.autoConnectionTable[ruleIndex].conStraightCut = true;
                } else { Titan.autoConnectionTable[ruleIndex].conStraightCut = false; }

                if (checkBox2.Checked) {
                    Titan.autoConnectionTable[ruleIndex].conWeld = true;
                } else { Titan.autoConnectionTable[ruleIndex].conWeld = false; }

                // The dialog closes only after every field is written; on an imperial conversion
                // error the catch runs instead and the dialog stays open.
                Close();
            } catch {
                MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "An incorrect value has been entered, use Architectural format for dimensions!"));
            }
        }// acceptButton

        /// <summary>
        /// Closes without touching the row, and this button is the only way out when accept is
        /// hidden.
        /// </summary>
        private void abortButton_Click(object sender, EventArgs e) {
            Close();
        } // abortButton

        /// <summary>
        /// The container is disposed only when disposing is true and it exists; base disposal then
        /// releases the form and its controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The texts set here are placeholders that the constructor replaces from
        /// the INI file. The form has no border, and with a manual start position its place on
        /// screen comes from Location instead of being chosen by the system.
        /// </summary>
        private void InitializeComponent() {
            label1 = new Label();
            textBox1 = new TextBox();
            textBox2 = new TextBox();
            label2 = new Label();
            label3 = new Label();
            checkBox1 = new CheckBox();
            acceptButton = new Button();
            abortButton = new Button();
            checkBox2 = new CheckBox();
            label4 = new Label();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(7, 10);
            label1.Name = "label1";
            label1.Size = new Size(67, 13);
            label1.TabIndex = 0;
            label1.Text = "Start shotern";
            // 
            // textBox1
            // 
            textBox1.Location = new Point(96, 7);
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(48, 20);
            textBox1.TabIndex = 1;
            // 
            // textBox2
            // 
            textBox2.Location = new Point(96, 29);
            textBox2.Name = "textBox2";
            textBox2.Size = new Size(48, 20);
            textBox2.TabIndex = 3;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(7, 32);
            label2.Name = "label2";
            label2.Size = new Size(64, 13);
            label2.TabIndex = 2;
            label2.Text = "End shotern";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(7, 56);
            label3.Name = "label3";
            label3.Size = new Size(61, 13);
            label3.TabIndex = 4;
            label3.Text = "Straight cut";
            // 
            // checkBox1
            // 
            checkBox1.AutoSize = true;
            checkBox1.Location = new Point(96, 53);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new Size(29, 17);
            checkBox1.TabIndex = 5;
            checkBox1.Text = " ";
            checkBox1.UseVisualStyleBackColor = true;
            // 
            // acceptButton
            // 
            acceptButton.Location = new Point(10, 99);
            acceptButton.Name = "acceptButton";
            acceptButton.Size = new Size(100, 25);
            acceptButton.TabIndex = 6;
            acceptButton.Text = "Accept";
            acceptButton.UseVisualStyleBackColor = true;
            acceptButton.Click += acceptButton_Click;
            // 
            // abortButton
            // 
            abortButton.BackColor = Color.FromArgb(192, 0, 0);
            abortButton.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 204);
            abortButton.ForeColor = SystemColors.Control;
            abortButton.Location = new Point(119, 99);
            abortButton.Name = "abortButton";
            abortButton.Size = new Size(25, 25);
            abortButton.TabIndex = 7;
            abortButton.Text = "X";
            abortButton.UseVisualStyleBackColor = false;
            abortButton.Click += abortButton_Click;
            // 
            // checkBox2
            // 
            checkBox2.AutoSize = true;
            checkBox2.Location = new Point(96, 73);
            checkBox2.Name = "checkBox2";
            checkBox2.Size = new Size(29, 17);
            checkBox2.TabIndex = 9;
            checkBox2.Text = " ";
            checkBox2.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(7, 77);
            label4.Name = "label4";
            label4.Size = new Size(32, 13);
            label4.TabIndex = 8;
            label4.Text = "Weld";
            // 
            // ACSetForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.ScrollBar;
            ClientSize = new Size(156, 130);
            Controls.Add(checkBox2);
            Controls.Add(label4);
            Controls.Add(abortButton);
            Controls.Add(acceptButton);
            Controls.Add(checkBox1);
            Controls.Add(label3);
            Controls.Add(textBox2);
            Controls.Add(label2);
            Controls.Add(textBox1);
            Controls.Add(label1);
            FormBorderStyle = FormBorderStyle.None;
            Name = "ACSetForm";
            StartPosition = FormStartPosition.Manual;
            Text = "ACSetForm";
            TopMost = true;
            ResumeLayout(false);
            PerformLayout();
        }
    }// ACSetForm
}// namespace
