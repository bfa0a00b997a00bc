namespace Allano
{
    partial class DBase
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.comboDB = new System.Windows.Forms.ComboBox();
            this.labelTabs = new System.Windows.Forms.Label();
            this.buttonCopy = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonToXLS = new System.Windows.Forms.Button();
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonCopyScheme = new System.Windows.Forms.Button();
            this.labelProfType = new System.Windows.Forms.Label();
            this.tabControlDBase = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.labelType = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.labelStatus = new System.Windows.Forms.Label();
            this.buttonSelectAll = new System.Windows.Forms.Button();
            this.buttonAddTabs = new System.Windows.Forms.Button();
            this.checkListBoxProfTabs = new System.Windows.Forms.CheckedListBox();
            this.tabControlDBase.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboDB
            // 
            this.comboDB.FormattingEnabled = true;
            this.comboDB.Location = new System.Drawing.Point(137, 47);
            this.comboDB.Name = "comboDB";
            this.comboDB.Size = new System.Drawing.Size(187, 21);
            this.comboDB.TabIndex = 0;
            this.comboDB.SelectedIndexChanged += new System.EventHandler(this.comboDB_SelectedIndexChanged);
            // 
            // labelTabs
            // 
            this.labelTabs.AutoSize = true;
            this.labelTabs.Location = new System.Drawing.Point(9, 50);
            this.labelTabs.Name = "labelTabs";
            this.labelTabs.Size = new System.Drawing.Size(96, 13);
            this.labelTabs.TabIndex = 1;
            this.labelTabs.Text = "AstorProfiles tables";
            // 
            // buttonCopy
            // 
            this.buttonCopy.Location = new System.Drawing.Point(12, 106);
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Size = new System.Drawing.Size(153, 23);
            this.buttonCopy.TabIndex = 2;
            this.buttonCopy.Text = "Copy Table";
            this.buttonCopy.UseVisualStyleBackColor = true;
            this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.BackColor = System.Drawing.Color.Tomato;
            this.buttonRemove.Location = new System.Drawing.Point(12, 135);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(153, 23);
            this.buttonRemove.TabIndex = 3;
            this.buttonRemove.Text = "Remove Table";
            this.buttonRemove.UseVisualStyleBackColor = false;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonToXLS
            // 
            this.buttonToXLS.Location = new System.Drawing.Point(171, 164);
            this.buttonToXLS.Name = "buttonToXLS";
            this.buttonToXLS.Size = new System.Drawing.Size(153, 23);
            this.buttonToXLS.TabIndex = 4;
            this.buttonToXLS.Text = "Open Table";
            this.buttonToXLS.UseVisualStyleBackColor = true;
            this.buttonToXLS.Click += new System.EventHandler(this.buttonToXLS_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(171, 135);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(153, 23);
            this.buttonClear.TabIndex = 5;
            this.buttonClear.Text = "Clear Table";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // buttonCopyScheme
            // 
            this.buttonCopyScheme.Location = new System.Drawing.Point(171, 106);
            this.buttonCopyScheme.Name = "buttonCopyScheme";
            this.buttonCopyScheme.Size = new System.Drawing.Size(153, 23);
            this.buttonCopyScheme.TabIndex = 6;
            this.buttonCopyScheme.Text = "Copy Scheme";
            this.buttonCopyScheme.UseVisualStyleBackColor = true;
            this.buttonCopyScheme.Click += new System.EventHandler(this.buttonCopyScheme_Click);
            // 
            // labelProfType
            // 
            this.labelProfType.AutoSize = true;
            this.labelProfType.Location = new System.Drawing.Point(134, 21);
            this.labelProfType.Name = "labelProfType";
            this.labelProfType.Size = new System.Drawing.Size(31, 13);
            this.labelProfType.TabIndex = 7;
            this.labelProfType.Text = "Type";
            // 
            // tabControlDBase
            // 
            this.tabControlDBase.Controls.Add(this.tabPage1);
            this.tabControlDBase.Controls.Add(this.tabPage2);
            this.tabControlDBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlDBase.Location = new System.Drawing.Point(0, 0);
            this.tabControlDBase.Name = "tabControlDBase";
            this.tabControlDBase.SelectedIndex = 0;
            this.tabControlDBase.Size = new System.Drawing.Size(344, 225);
            this.tabControlDBase.TabIndex = 8;
            this.tabControlDBase.SelectedIndexChanged += new System.EventHandler(this.tabControlDBase_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.labelType);
            this.tabPage1.Controls.Add(this.buttonToXLS);
            this.tabPage1.Controls.Add(this.buttonClear);
            this.tabPage1.Controls.Add(this.buttonCopyScheme);
            this.tabPage1.Controls.Add(this.labelTabs);
            this.tabPage1.Controls.Add(this.buttonRemove);
            this.tabPage1.Controls.Add(this.labelProfType);
            this.tabPage1.Controls.Add(this.comboDB);
            this.tabPage1.Controls.Add(this.buttonCopy);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(336, 199);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Edit Profiles DB";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // labelType
            // 
            this.labelType.AutoSize = true;
            this.labelType.Location = new System.Drawing.Point(9, 21);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(66, 13);
            this.labelType.TabIndex = 8;
            this.labelType.Text = "Section type";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.labelStatus);
            this.tabPage2.Controls.Add(this.buttonSelectAll);
            this.tabPage2.Controls.Add(this.buttonAddTabs);
            this.tabPage2.Controls.Add(this.checkListBoxProfTabs);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(336, 199);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Add Standards";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(8, 160);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(35, 13);
            this.labelStatus.TabIndex = 3;
            this.labelStatus.Text = "label1";
            // 
            // buttonSelectAll
            // 
            this.buttonSelectAll.Location = new System.Drawing.Point(8, 176);
            this.buttonSelectAll.Name = "buttonSelectAll";
            this.buttonSelectAll.Size = new System.Drawing.Size(153, 23);
            this.buttonSelectAll.TabIndex = 2;
            this.buttonSelectAll.Text = "Select All";
            this.buttonSelectAll.UseVisualStyleBackColor = true;
            this.buttonSelectAll.Click += new System.EventHandler(this.buttonSelectAll_Click);
            // 
            // buttonAddTabs
            // 
            this.buttonAddTabs.Location = new System.Drawing.Point(175, 176);
            this.buttonAddTabs.Name = "buttonAddTabs";
            this.buttonAddTabs.Size = new System.Drawing.Size(153, 23);
            this.buttonAddTabs.TabIndex = 1;
            this.buttonAddTabs.Text = "Add Standards";
            this.buttonAddTabs.UseVisualStyleBackColor = true;
            this.buttonAddTabs.Click += new System.EventHandler(this.buttonAddTabs_Click);
            // 
            // checkListBoxProfTabs
            // 
            this.checkListBoxProfTabs.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkListBoxProfTabs.FormattingEnabled = true;
            this.checkListBoxProfTabs.Location = new System.Drawing.Point(3, 3);
            this.checkListBoxProfTabs.Name = "checkListBoxProfTabs";
            this.checkListBoxProfTabs.Size = new System.Drawing.Size(330, 154);
            this.checkListBoxProfTabs.TabIndex = 0;
            // 
            // DBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(344, 225);
            this.Controls.Add(this.tabControlDBase);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DBase";
            this.Text = "DBase";
            this.tabControlDBase.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ComboBox comboDB;
        private System.Windows.Forms.Label labelTabs;
        private System.Windows.Forms.Button buttonCopy;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.Button buttonToXLS;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Button buttonCopyScheme;
        private System.Windows.Forms.Label labelProfType;
        private System.Windows.Forms.TabControl tabControlDBase;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button buttonSelectAll;
        private System.Windows.Forms.Button buttonAddTabs;
        private System.Windows.Forms.CheckedListBox checkListBoxProfTabs;
        private System.Windows.Forms.Label labelStatus;
    }
}
