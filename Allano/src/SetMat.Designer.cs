namespace Allano
{
    partial class SetMat
    {
        private System.ComponentModel.IContainer? components = null;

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
            this.comboBoxSetMaterial = new System.Windows.Forms.ComboBox();
            this.labelElementsQty = new System.Windows.Forms.Label();
            this.buttonSet = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // comboBoxSetMaterial
            // 
            this.comboBoxSetMaterial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSetMaterial.FormattingEnabled = true;
            this.comboBoxSetMaterial.Location = new System.Drawing.Point(12, 34);
            this.comboBoxSetMaterial.Name = "comboBoxSetMaterial";
            this.comboBoxSetMaterial.Size = new System.Drawing.Size(125, 21);
            this.comboBoxSetMaterial.TabIndex = 0;
            // 
            // labelElementsQty
            // 
            this.labelElementsQty.AutoSize = true;
            this.labelElementsQty.Location = new System.Drawing.Point(12, 9);
            this.labelElementsQty.Name = "labelElementsQty";
            this.labelElementsQty.Size = new System.Drawing.Size(35, 13);
            this.labelElementsQty.TabIndex = 1;
            this.labelElementsQty.Text = "label1";
            // 
            // buttonSet
            // 
            this.buttonSet.Location = new System.Drawing.Point(147, 33);
            this.buttonSet.Name = "buttonSet";
            this.buttonSet.Size = new System.Drawing.Size(125, 23);
            this.buttonSet.TabIndex = 2;
            this.buttonSet.Text = "Задать";
            this.buttonSet.UseVisualStyleBackColor = true;
            this.buttonSet.Click += new System.EventHandler(this.buttonSet_Click);
            // 
            // SetMat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 64);
            this.Controls.Add(this.buttonSet);
            this.Controls.Add(this.labelElementsQty);
            this.Controls.Add(this.comboBoxSetMaterial);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SetMat";
            this.Text = "Задание материала";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox comboBoxSetMaterial;
        private System.Windows.Forms.Label labelElementsQty;
        private System.Windows.Forms.Button buttonSet;
    }
}
