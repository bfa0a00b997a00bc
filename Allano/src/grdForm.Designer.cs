namespace Allano
{
    partial class grdForm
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
            this.txtBoxNumAx = new System.Windows.Forms.TextBox();
            this.OK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtBoxLetAx = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtBoxLvls = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtBoxNumSym = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtBoxLetSym = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.chckBoxAutoView = new System.Windows.Forms.CheckBox();
            this.chBxAutoNum = new System.Windows.Forms.CheckBox();
            this.chBxAutoLet = new System.Windows.Forms.CheckBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.rbLetAxDirPlus = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtBoxNumAx
            // 
            this.txtBoxNumAx.Location = new System.Drawing.Point(295, 11);
            this.txtBoxNumAx.Name = "txtBoxNumAx";
            this.txtBoxNumAx.Size = new System.Drawing.Size(182, 20);
            this.txtBoxNumAx.TabIndex = 0;
            this.txtBoxNumAx.Tag = "";
            this.txtBoxNumAx.Text = "2*2000 6*6000 3000";
            // 
            // OK
            // 
            this.OK.BackColor = System.Drawing.SystemColors.Control;
            this.OK.ForeColor = System.Drawing.SystemColors.ControlText;
            this.OK.Location = new System.Drawing.Point(402, 187);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(75, 23);
            this.OK.TabIndex = 1;
            this.OK.Text = "OK";
            this.OK.UseVisualStyleBackColor = false;
            this.OK.Click += new System.EventHandler(this.OK_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(265, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "1. Кол-во пролетов и их размер по числовым осям";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(271, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "2. Кол-во пролетов и их размер по буквенным осям";
            // 
            // txtBoxLetAx
            // 
            this.txtBoxLetAx.Location = new System.Drawing.Point(295, 37);
            this.txtBoxLetAx.Name = "txtBoxLetAx";
            this.txtBoxLetAx.Size = new System.Drawing.Size(182, 20);
            this.txtBoxLetAx.TabIndex = 3;
            this.txtBoxLetAx.Tag = "";
            this.txtBoxLetAx.Text = "2*2000 6*6000 3000";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 66);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(168, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "3. Отметки рабочих плоскостей";
            // 
            // txtBoxLvls
            // 
            this.txtBoxLvls.Location = new System.Drawing.Point(295, 63);
            this.txtBoxLvls.Name = "txtBoxLvls";
            this.txtBoxLvls.Size = new System.Drawing.Size(182, 20);
            this.txtBoxLvls.TabIndex = 5;
            this.txtBoxLvls.Tag = "";
            this.txtBoxLvls.Text = "-500 0 3000 6000 9000";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 92);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(160, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "4. Названия продольных осей";
            // 
            // txtBoxNumSym
            // 
            this.txtBoxNumSym.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.txtBoxNumSym.Enabled = false;
            this.txtBoxNumSym.Location = new System.Drawing.Point(295, 89);
            this.txtBoxNumSym.Name = "txtBoxNumSym";
            this.txtBoxNumSym.Size = new System.Drawing.Size(182, 20);
            this.txtBoxNumSym.TabIndex = 7;
            this.txtBoxNumSym.Tag = "";
            this.txtBoxNumSym.Text = "1 2 3 4 5 6 7 8 9 10";
            this.txtBoxNumSym.WordWrap = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 118);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(159, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "5. Названия поперечных осей";
            // 
            // txtBoxLetSym
            // 
            this.txtBoxLetSym.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.txtBoxLetSym.Enabled = false;
            this.txtBoxLetSym.Location = new System.Drawing.Point(295, 115);
            this.txtBoxLetSym.Name = "txtBoxLetSym";
            this.txtBoxLetSym.Size = new System.Drawing.Size(182, 20);
            this.txtBoxLetSym.TabIndex = 9;
            this.txtBoxLetSym.Tag = "";
            this.txtBoxLetSym.Text = "А Б В Г Д Е Ж И К Л";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 145);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(134, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "6. Создать виды по осям";
            // 
            // chckBoxAutoView
            // 
            this.chckBoxAutoView.AutoSize = true;
            this.chckBoxAutoView.Checked = true;
            this.chckBoxAutoView.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chckBoxAutoView.Location = new System.Drawing.Point(273, 145);
            this.chckBoxAutoView.Name = "chckBoxAutoView";
            this.chckBoxAutoView.Size = new System.Drawing.Size(15, 14);
            this.chckBoxAutoView.TabIndex = 12;
            this.chckBoxAutoView.UseVisualStyleBackColor = true;
            // 
            // chBxAutoNum
            // 
            this.chBxAutoNum.AutoSize = true;
            this.chBxAutoNum.Checked = true;
            this.chBxAutoNum.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBxAutoNum.Location = new System.Drawing.Point(238, 92);
            this.chBxAutoNum.Name = "chBxAutoNum";
            this.chBxAutoNum.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chBxAutoNum.Size = new System.Drawing.Size(50, 17);
            this.chBxAutoNum.TabIndex = 13;
            this.chBxAutoNum.Text = "Авто";
            this.chBxAutoNum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chBxAutoNum.UseVisualStyleBackColor = true;
            this.chBxAutoNum.CheckedChanged += new System.EventHandler(this.chBxAutoNum_CheckedChanged);
            // 
            // chBxAutoLet
            // 
            this.chBxAutoLet.AutoSize = true;
            this.chBxAutoLet.Checked = true;
            this.chBxAutoLet.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBxAutoLet.Location = new System.Drawing.Point(238, 119);
            this.chBxAutoLet.Name = "chBxAutoLet";
            this.chBxAutoLet.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chBxAutoLet.Size = new System.Drawing.Size(50, 17);
            this.chBxAutoLet.TabIndex = 14;
            this.chBxAutoLet.Text = "Авто";
            this.chBxAutoLet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chBxAutoLet.UseVisualStyleBackColor = true;
            this.chBxAutoLet.CheckedChanged += new System.EventHandler(this.chBxAutoLet_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(339, 169);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(35, 17);
            this.radioButton1.TabIndex = 17;
            this.radioButton1.Text = "-Y";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.Visible = false;
            // 
            // rbLetAxDirPlus
            // 
            this.rbLetAxDirPlus.AutoSize = true;
            this.rbLetAxDirPlus.Checked = true;
            this.rbLetAxDirPlus.Location = new System.Drawing.Point(295, 169);
            this.rbLetAxDirPlus.Name = "rbLetAxDirPlus";
            this.rbLetAxDirPlus.Size = new System.Drawing.Size(38, 17);
            this.rbLetAxDirPlus.TabIndex = 16;
            this.rbLetAxDirPlus.TabStop = true;
            this.rbLetAxDirPlus.Text = "+Y";
            this.rbLetAxDirPlus.UseVisualStyleBackColor = true;
            this.rbLetAxDirPlus.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 172);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(171, 13);
            this.label7.TabIndex = 15;
            this.label7.Text = "7. Нарпавление буквенных осей";
            this.label7.Visible = false;
            // 
            // grdForm
            // 
            this.AcceptButton = this.OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(489, 222);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.rbLetAxDirPlus);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.chBxAutoLet);
            this.Controls.Add(this.chBxAutoNum);
            this.Controls.Add(this.chckBoxAutoView);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtBoxLetSym);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtBoxNumSym);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtBoxLvls);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtBoxLetAx);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.txtBoxNumAx);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "grdForm";
            this.Text = "Задание осей и уровней";
            this.Load += new System.EventHandler(this.grdForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public System.Windows.Forms.TextBox txtBoxNumAx;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox txtBoxLetAx;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox txtBoxLvls;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.TextBox txtBoxNumSym;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.TextBox txtBoxLetSym;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.CheckBox chckBoxAutoView;
        public System.Windows.Forms.CheckBox chBxAutoLet;
        public System.Windows.Forms.CheckBox chBxAutoNum;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton rbLetAxDirPlus;
        private System.Windows.Forms.Label label7;
    }
}
