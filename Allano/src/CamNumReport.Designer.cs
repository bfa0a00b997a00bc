namespace Allano
{
    partial class CamNumReport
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
            this.dataGridCamRep = new System.Windows.Forms.DataGridView();
            this.CNRcolumn1 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.CNRcolumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CNRcolumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CNRcolumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.acceptButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridCamRep)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridCamRep
            // 
            this.dataGridCamRep.AllowUserToAddRows = false;
            this.dataGridCamRep.AllowUserToDeleteRows = false;
            this.dataGridCamRep.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridCamRep.CausesValidation = false;
            this.dataGridCamRep.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridCamRep.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CNRcolumn1,
            this.CNRcolumn2,
            this.CNRcolumn3,
            this.CNRcolumn4});
            this.dataGridCamRep.Dock = System.Windows.Forms.DockStyle.Top;
            this.dataGridCamRep.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridCamRep.Location = new System.Drawing.Point(0, 0);
            this.dataGridCamRep.Name = "dataGridCamRep";
            this.dataGridCamRep.RowHeadersVisible = false;
            this.dataGridCamRep.Size = new System.Drawing.Size(664, 330);
            this.dataGridCamRep.TabIndex = 0;
            this.dataGridCamRep.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridCamRep_CellClick);
            // 
            // CNRcolumn1
            // 
            this.CNRcolumn1.HeaderText = "HandleID";
            this.CNRcolumn1.Name = "CNRcolumn1";
            this.CNRcolumn1.ReadOnly = true;
            this.CNRcolumn1.Width = 70;
            // 
            // CNRcolumn2
            // 
            this.CNRcolumn2.HeaderText = "Тип камеры";
            this.CNRcolumn2.Name = "CNRcolumn2";
            this.CNRcolumn2.ReadOnly = true;
            this.CNRcolumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.CNRcolumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // CNRcolumn3
            // 
            this.CNRcolumn3.HeaderText = "Описание";
            this.CNRcolumn3.Name = "CNRcolumn3";
            this.CNRcolumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.CNRcolumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.CNRcolumn3.Width = 295;
            // 
            // CNRcolumn4
            // 
            this.CNRcolumn4.HeaderText = "Стиль камеры";
            this.CNRcolumn4.Name = "CNRcolumn4";
            this.CNRcolumn4.ReadOnly = true;
            this.CNRcolumn4.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.CNRcolumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.CNRcolumn4.Width = 180;
            // 
            // acceptButton
            // 
            this.acceptButton.Location = new System.Drawing.Point(544, 334);
            this.acceptButton.Name = "acceptButton";
            this.acceptButton.Size = new System.Drawing.Size(116, 23);
            this.acceptButton.TabIndex = 1;
            this.acceptButton.Text = "button1";
            this.acceptButton.UseVisualStyleBackColor = true;
            this.acceptButton.Click += new System.EventHandler(this.acceptButton_Click);
            // 
            // CamNumReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(664, 361);
            this.Controls.Add(this.acceptButton);
            this.Controls.Add(this.dataGridCamRep);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CamNumReport";
            this.Text = "Очёт о нумераци камер";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridCamRep)).EndInit();
            this.ResumeLayout(false);

        }

        public System.Windows.Forms.DataGridView dataGridCamRep;
        private System.Windows.Forms.DataGridViewButtonColumn CNRcolumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn CNRcolumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn CNRcolumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn CNRcolumn4;
        private System.Windows.Forms.Button acceptButton;
    }
}
