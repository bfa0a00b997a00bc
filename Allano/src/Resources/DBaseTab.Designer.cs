using System.ComponentModel;
using System.Windows.Forms;

namespace Allano.Resources
{
    public partial class DBaseTab
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            this.dataGridDB = new System.Windows.Forms.DataGridView();
            this.buttonCopyXLS = new System.Windows.Forms.Button();
            this.buttonRemoveRow = new System.Windows.Forms.Button();
            this.buttonPasteXLS = new System.Windows.Forms.Button();
            this.buttonLoadTableToDB = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridDB)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridDB
            // 
            this.dataGridDB.Anchor = ((System.Windows.Forms.AnchorStyles)
            ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridDB.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridDB.Location = new System.Drawing.Point(0, 0);
            this.dataGridDB.Name = "dataGridDB";
            this.dataGridDB.RowHeadersVisible = false;
            this.dataGridDB.Size = new System.Drawing.Size(784, 320);
            this.dataGridDB.TabIndex = 0;
            // 
            // buttonCopyXLS
            // 
            this.buttonCopyXLS.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonCopyXLS.Location = new System.Drawing.Point(310, 329);
            this.buttonCopyXLS.Name = "buttonCopyXLS";
            this.buttonCopyXLS.Size = new System.Drawing.Size(150, 23);
            this.buttonCopyXLS.TabIndex = 1;
            this.buttonCopyXLS.Text = "Copy table to clipboard";
            this.buttonCopyXLS.UseVisualStyleBackColor = true;
            this.buttonCopyXLS.Click += buttonCopyXLS_Click;
            //
            // buttonRemoveRow
            // 
            this.buttonRemoveRow.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonRemoveRow.BackColor = System.Drawing.Color.Tomato;
            this.buttonRemoveRow.Location = new System.Drawing.Point(12, 329);
            this.buttonRemoveRow.Name = "buttonRemoveRow";
            this.buttonRemoveRow.Size = new System.Drawing.Size(130, 23);
            this.buttonRemoveRow.TabIndex = 2;
            this.buttonRemoveRow.Text = "Remove Row";
            this.buttonRemoveRow.UseVisualStyleBackColor = false;
            this.buttonRemoveRow.Click += new System.EventHandler(this.buttonRemoveRow_Click);
            // 
            // buttonPasteXLS
            // 
            this.buttonPasteXLS.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonPasteXLS.Location = new System.Drawing.Point(466, 329);
            this.buttonPasteXLS.Name = "buttonPasteXLS";
            this.buttonPasteXLS.Size = new System.Drawing.Size(150, 23);
            this.buttonPasteXLS.TabIndex = 3;
            this.buttonPasteXLS.Text = "Paste data from clipboard";
            this.buttonPasteXLS.UseVisualStyleBackColor = true;
            this.buttonPasteXLS.Click += new System.EventHandler(this.buttonPasteXLS_Click);
            // 
            // buttonLoadTableToDB
            // 
            this.buttonLoadTableToDB.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonLoadTableToDB.Location = new System.Drawing.Point(622, 329);
            this.buttonLoadTableToDB.Name = "buttonLoadTableToDB";
            this.buttonLoadTableToDB.Size = new System.Drawing.Size(150, 23);
            this.buttonLoadTableToDB.TabIndex = 4;
            this.buttonLoadTableToDB.Text = "Load table to Data Base";
            this.buttonLoadTableToDB.UseVisualStyleBackColor = true;
            this.buttonLoadTableToDB.Click += new System.EventHandler(this.buttonLoadTableToDB_Click);
            // 
            // DBaseTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 361);
            this.Controls.Add(this.buttonLoadTableToDB);
            this.Controls.Add(this.buttonPasteXLS);
            this.Controls.Add(this.buttonRemoveRow);
            this.Controls.Add(this.buttonCopyXLS);
            this.Controls.Add(this.dataGridDB);
            this.MinimumSize = new System.Drawing.Size(700, 250);
            this.Name = "DBaseTab";
            this.Text = "DBaseTab";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridDB)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private DataGridView dataGridDB;
        private Button buttonCopyXLS;
        private Button buttonRemoveRow;
        private Button buttonPasteXLS;
        private Button buttonLoadTableToDB;
    }
}
