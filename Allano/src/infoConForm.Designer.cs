namespace Allano
{
    partial class infoConForm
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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBoxNote = new System.Windows.Forms.GroupBox();
            this.checkBoxNote = new System.Windows.Forms.CheckBox();
            this.checkBoxLocation = new System.Windows.Forms.CheckBox();
            this.groupBoxBoltFilter = new System.Windows.Forms.GroupBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.buttonCopyBLT = new System.Windows.Forms.Button();
            this.buttonCreateListOfBolts = new System.Windows.Forms.Button();
            this.dataGridBlt = new System.Windows.Forms.DataGridView();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.checkBoxWldMeters = new System.Windows.Forms.CheckBox();
            this.groupBoxWeld = new System.Windows.Forms.GroupBox();
            this.radioButtonThick = new System.Windows.Forms.RadioButton();
            this.radioButtonTypeThick = new System.Windows.Forms.RadioButton();
            this.buttonCopyWLD = new System.Windows.Forms.Button();
            this.buttonCreateWLD = new System.Windows.Forms.Button();
            this.dataGridWld = new System.Windows.Forms.DataGridView();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBoxNote.SuspendLayout();
            this.groupBoxBoltFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridBlt)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.groupBoxWeld.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridWld)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(774, 486);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBoxNote);
            this.tabPage1.Controls.Add(this.groupBoxBoltFilter);
            this.tabPage1.Controls.Add(this.buttonCopyBLT);
            this.tabPage1.Controls.Add(this.buttonCreateListOfBolts);
            this.tabPage1.Controls.Add(this.dataGridBlt);
            this.tabPage1.Location = new System.Drawing.Point(4, 24);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(766, 458);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Ведомость метизов";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBoxNote
            // 
            this.groupBoxNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBoxNote.Controls.Add(this.checkBoxNote);
            this.groupBoxNote.Controls.Add(this.checkBoxLocation);
            this.groupBoxNote.Location = new System.Drawing.Point(287, 390);
            this.groupBoxNote.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxNote.Name = "groupBoxNote";
            this.groupBoxNote.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxNote.Size = new System.Drawing.Size(160, 65);
            this.groupBoxNote.TabIndex = 16;
            this.groupBoxNote.TabStop = false;
            this.groupBoxNote.Text = "Примечание";
            // 
            // checkBoxNote
            // 
            this.checkBoxNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxNote.AutoSize = true;
            this.checkBoxNote.Checked = true;
            this.checkBoxNote.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxNote.Location = new System.Drawing.Point(7, 19);
            this.checkBoxNote.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxNote.Name = "checkBoxNote";
            this.checkBoxNote.Size = new System.Drawing.Size(97, 19);
            this.checkBoxNote.TabIndex = 6;
            this.checkBoxNote.Text = "Примечание";
            this.checkBoxNote.UseVisualStyleBackColor = true;
            // 
            // checkBoxLocation
            // 
            this.checkBoxLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxLocation.AutoSize = true;
            this.checkBoxLocation.Checked = true;
            this.checkBoxLocation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxLocation.Location = new System.Drawing.Point(7, 42);
            this.checkBoxLocation.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxLocation.Name = "checkBoxLocation";
            this.checkBoxLocation.Size = new System.Drawing.Size(108, 19);
            this.checkBoxLocation.TabIndex = 15;
            this.checkBoxLocation.Text = "Расположение";
            this.checkBoxLocation.UseVisualStyleBackColor = true;
            this.checkBoxLocation.CheckedChanged += new System.EventHandler(this.checkBoxLocation_CheckedChanged);
            // 
            // groupBoxBoltFilter
            // 
            this.groupBoxBoltFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBoxBoltFilter.Controls.Add(this.checkBox1);
            this.groupBoxBoltFilter.Controls.Add(this.checkBox4);
            this.groupBoxBoltFilter.Controls.Add(this.checkBox2);
            this.groupBoxBoltFilter.Controls.Add(this.checkBox3);
            this.groupBoxBoltFilter.Location = new System.Drawing.Point(3, 390);
            this.groupBoxBoltFilter.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxBoltFilter.Name = "groupBoxBoltFilter";
            this.groupBoxBoltFilter.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxBoltFilter.Size = new System.Drawing.Size(280, 65);
            this.groupBoxBoltFilter.TabIndex = 14;
            this.groupBoxBoltFilter.TabStop = false;
            this.groupBoxBoltFilter.Text = "Фильтр";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(7, 18);
            this.checkBox1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(93, 19);
            this.checkBox1.TabIndex = 2;
            this.checkBox1.Text = "На монтаже";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // checkBox4
            // 
            this.checkBox4.AutoSize = true;
            this.checkBox4.Checked = true;
            this.checkBox4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox4.Location = new System.Drawing.Point(147, 18);
            this.checkBox4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(69, 19);
            this.checkBox4.TabIndex = 13;
            this.checkBox4.Text = "Анкеры";
            this.checkBox4.UseVisualStyleBackColor = true;
            this.checkBox4.CheckedChanged += new System.EventHandler(this.CheckBox4_CheckedChanged);
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Checked = true;
            this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox2.Location = new System.Drawing.Point(7, 42);
            this.checkBox2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(80, 19);
            this.checkBox2.TabIndex = 3;
            this.checkBox2.Text = "На заводе";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Checked = true;
            this.checkBox3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox3.Location = new System.Drawing.Point(147, 42);
            this.checkBox3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(90, 19);
            this.checkBox3.TabIndex = 4;
            this.checkBox3.Text = "Временные";
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // buttonCopyBLT
            // 
            this.buttonCopyBLT.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCopyBLT.Location = new System.Drawing.Point(455, 403);
            this.buttonCopyBLT.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonCopyBLT.Name = "buttonCopyBLT";
            this.buttonCopyBLT.Size = new System.Drawing.Size(150, 42);
            this.buttonCopyBLT.TabIndex = 12;
            this.buttonCopyBLT.Text = "Копировать XLS";
            this.buttonCopyBLT.UseVisualStyleBackColor = true;
            this.buttonCopyBLT.Click += new System.EventHandler(this.buttonCopyBLT_Click);
            // 
            // buttonCreateListOfBolts
            // 
            this.buttonCreateListOfBolts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCreateListOfBolts.Location = new System.Drawing.Point(613, 403);
            this.buttonCreateListOfBolts.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonCreateListOfBolts.Name = "buttonCreateListOfBolts";
            this.buttonCreateListOfBolts.Size = new System.Drawing.Size(150, 42);
            this.buttonCreateListOfBolts.TabIndex = 5;
            this.buttonCreateListOfBolts.Text = "Создать ведомость";
            this.buttonCreateListOfBolts.UseVisualStyleBackColor = true;
            this.buttonCreateListOfBolts.Click += new System.EventHandler(this.buttonCreateListOfBolts_Click);
            // 
            // dataGridBlt
            // 
            this.dataGridBlt.AllowUserToAddRows = false;
            this.dataGridBlt.AllowUserToDeleteRows = false;
            this.dataGridBlt.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridBlt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridBlt.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridBlt.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column9,
            this.Column11,
            this.Column3,
            this.Column12,
            this.Column2,
            this.Column4,
            this.Column10,
            this.Column13,
            this.Column1,
            this.Column17});
            this.dataGridBlt.Location = new System.Drawing.Point(0, 0);
            this.dataGridBlt.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.dataGridBlt.Name = "dataGridBlt";
            this.dataGridBlt.ReadOnly = true;
            this.dataGridBlt.RowHeadersVisible = false;
            this.dataGridBlt.Size = new System.Drawing.Size(766, 390);
            this.dataGridBlt.TabIndex = 1;
            // 
            // Column9
            // 
            this.Column9.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column9.FillWeight = 15F;
            this.Column9.HeaderText = "Тип";
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            // 
            // Column11
            // 
            this.Column11.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column11.FillWeight = 12F;
            this.Column11.HeaderText = "Диам, мм";
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            this.Column11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column3.FillWeight = 20F;
            this.Column3.HeaderText = "Толщина пакета, мм";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column12
            // 
            this.Column12.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column12.FillWeight = 14F;
            this.Column12.HeaderText = "Длина, мм";
            this.Column12.Name = "Column12";
            this.Column12.ReadOnly = true;
            this.Column12.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.FillWeight = 10F;
            this.Column2.HeaderText = "Кол.";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column4.FillWeight = 15F;
            this.Column4.HeaderText = "Общий вес, кг";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column10
            // 
            this.Column10.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column10.FillWeight = 40F;
            this.Column10.HeaderText = "Стандарт";
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            // 
            // Column13
            // 
            this.Column13.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column13.FillWeight = 14F;
            this.Column13.HeaderText = "Класс прочн.";
            this.Column13.Name = "Column13";
            this.Column13.ReadOnly = true;
            this.Column13.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.FillWeight = 26F;
            this.Column1.HeaderText = "Расположение";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column17
            // 
            this.Column17.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column17.FillWeight = 24F;
            this.Column17.HeaderText = "Примечание";
            this.Column17.Name = "Column17";
            this.Column17.ReadOnly = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.checkBoxWldMeters);
            this.tabPage2.Controls.Add(this.groupBoxWeld);
            this.tabPage2.Controls.Add(this.buttonCopyWLD);
            this.tabPage2.Controls.Add(this.buttonCreateWLD);
            this.tabPage2.Controls.Add(this.dataGridWld);
            this.tabPage2.Location = new System.Drawing.Point(4, 24);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(766, 458);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Ведомость сварки";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // checkBoxWldMeters
            // 
            this.checkBoxWldMeters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxWldMeters.AutoSize = true;
            this.checkBoxWldMeters.Location = new System.Drawing.Point(287, 417);
            this.checkBoxWldMeters.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxWldMeters.Name = "checkBoxWldMeters";
            this.checkBoxWldMeters.Size = new System.Drawing.Size(112, 19);
            this.checkBoxWldMeters.TabIndex = 17;
            this.checkBoxWldMeters.Text = "Длина в метрах";
            this.checkBoxWldMeters.UseVisualStyleBackColor = true;
            // 
            // groupBoxWeld
            // 
            this.groupBoxWeld.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBoxWeld.Controls.Add(this.radioButtonThick);
            this.groupBoxWeld.Controls.Add(this.radioButtonTypeThick);
            this.groupBoxWeld.Location = new System.Drawing.Point(3, 399);
            this.groupBoxWeld.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxWeld.Name = "groupBoxWeld";
            this.groupBoxWeld.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxWeld.Size = new System.Drawing.Size(276, 47);
            this.groupBoxWeld.TabIndex = 16;
            this.groupBoxWeld.TabStop = false;
            this.groupBoxWeld.Text = "Группирование швов";
            // 
            // radioButtonThick
            // 
            this.radioButtonThick.AutoSize = true;
            this.radioButtonThick.Checked = true;
            this.radioButtonThick.Location = new System.Drawing.Point(9, 17);
            this.radioButtonThick.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButtonThick.Name = "radioButtonThick";
            this.radioButtonThick.Size = new System.Drawing.Size(78, 19);
            this.radioButtonThick.TabIndex = 1;
            this.radioButtonThick.TabStop = true;
            this.radioButtonThick.Text = "По катету";
            this.radioButtonThick.UseVisualStyleBackColor = true;
            // 
            // radioButtonTypeThick
            // 
            this.radioButtonTypeThick.AutoSize = true;
            this.radioButtonTypeThick.Location = new System.Drawing.Point(117, 17);
            this.radioButtonTypeThick.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButtonTypeThick.Name = "radioButtonTypeThick";
            this.radioButtonTypeThick.Size = new System.Drawing.Size(116, 19);
            this.radioButtonTypeThick.TabIndex = 0;
            this.radioButtonTypeThick.Text = "По типу и катету";
            this.radioButtonTypeThick.UseVisualStyleBackColor = true;
            // 
            // buttonCopyWLD
            // 
            this.buttonCopyWLD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCopyWLD.Location = new System.Drawing.Point(455, 403);
            this.buttonCopyWLD.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonCopyWLD.Name = "buttonCopyWLD";
            this.buttonCopyWLD.Size = new System.Drawing.Size(150, 42);
            this.buttonCopyWLD.TabIndex = 15;
            this.buttonCopyWLD.Text = "Копировать XLS";
            this.buttonCopyWLD.UseVisualStyleBackColor = true;
            this.buttonCopyWLD.Click += new System.EventHandler(this.ButtonCopyWLD_Click);
            // 
            // buttonCreateWLD
            // 
            this.buttonCreateWLD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCreateWLD.Location = new System.Drawing.Point(613, 403);
            this.buttonCreateWLD.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonCreateWLD.Name = "buttonCreateWLD";
            this.buttonCreateWLD.Size = new System.Drawing.Size(150, 42);
            this.buttonCreateWLD.TabIndex = 14;
            this.buttonCreateWLD.Text = "Создать ведомость";
            this.buttonCreateWLD.UseVisualStyleBackColor = true;
            this.buttonCreateWLD.Click += new System.EventHandler(this.ButtonCreateWLD_Click);
            // 
            // dataGridWld
            // 
            this.dataGridWld.AllowUserToAddRows = false;
            this.dataGridWld.AllowUserToDeleteRows = false;
            this.dataGridWld.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridWld.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridWld.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridWld.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column5,
            this.Column16,
            this.Column15,
            this.Column6,
            this.Column7,
            this.Column8,
            this.Column14});
            this.dataGridWld.Location = new System.Drawing.Point(0, 0);
            this.dataGridWld.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.dataGridWld.Name = "dataGridWld";
            this.dataGridWld.ReadOnly = true;
            this.dataGridWld.RowHeadersVisible = false;
            this.dataGridWld.Size = new System.Drawing.Size(766, 390);
            this.dataGridWld.TabIndex = 13;
            // 
            // Column5
            // 
            this.Column5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column5.HeaderText = "Отпр. Марка";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column16
            // 
            this.Column16.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column16.HeaderText = "Кол-во";
            this.Column16.Name = "Column16";
            this.Column16.ReadOnly = true;
            this.Column16.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column15
            // 
            this.Column15.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column15.HeaderText = "Тип шва";
            this.Column15.Name = "Column15";
            this.Column15.ReadOnly = true;
            this.Column15.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column6
            // 
            this.Column6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column6.HeaderText = "Катет, мм";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column7
            // 
            this.Column7.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column7.HeaderText = "Длина, мм";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column8
            // 
            this.Column8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column8.HeaderText = "Стандарт";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column14
            // 
            this.Column14.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column14.HeaderText = "Приведенная длина, мм";
            this.Column14.Name = "Column14";
            this.Column14.ReadOnly = true;
            this.Column14.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // infoConForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(774, 486);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1500, 1000);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(790, 525);
            this.Name = "infoConForm";
            this.Text = "Соединительные элементы модели";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBoxNote.ResumeLayout(false);
            this.groupBoxNote.PerformLayout();
            this.groupBoxBoltFilter.ResumeLayout(false);
            this.groupBoxBoltFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridBlt)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBoxWeld.ResumeLayout(false);
            this.groupBoxWeld.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridWld)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        public System.Windows.Forms.DataGridView dataGridBlt;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Button buttonCreateListOfBolts;
        private System.Windows.Forms.CheckBox checkBoxNote;
        private System.Windows.Forms.Button buttonCopyBLT;
        private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button buttonCopyWLD;
        private System.Windows.Forms.Button buttonCreateWLD;
        public System.Windows.Forms.DataGridView dataGridWld;
        private System.Windows.Forms.GroupBox groupBoxWeld;
        private System.Windows.Forms.RadioButton radioButtonThick;
        private System.Windows.Forms.RadioButton radioButtonTypeThick;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column16;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column15;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column14;
        private System.Windows.Forms.CheckBox checkBoxWldMeters;
        private System.Windows.Forms.CheckBox checkBoxLocation;
        private System.Windows.Forms.GroupBox groupBoxBoltFilter;
        private System.Windows.Forms.GroupBox groupBoxNote;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column13;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column17;
    }
}
