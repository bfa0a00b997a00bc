namespace Allano
{
    public partial class CombineInfoForm
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tabControl1 = new System.Windows.Forms.TabControl();
            tabPage1 = new System.Windows.Forms.TabPage();
            buttonSelectMP = new System.Windows.Forms.Button();
            checkBoxUnMark = new System.Windows.Forms.CheckBox();
            buttonCopyVM = new System.Windows.Forms.Button();
            buttonCreateTI = new System.Windows.Forms.Button();
            buttonCreateSVOM = new System.Windows.Forms.Button();
            buttonCreateVOM = new System.Windows.Forms.Button();
            dataGridVOM = new System.Windows.Forms.DataGridView();
            Column1 = new System.Windows.Forms.DataGridViewButtonColumn();
            Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column09 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            tabPage9 = new System.Windows.Forms.TabPage();
            buttonSelectESKD = new System.Windows.Forms.Button();
            checkBoxUnMarkESKD = new System.Windows.Forms.CheckBox();
            dataGridVedEskd = new System.Windows.Forms.DataGridView();
            dataGridViewTextBoxColumn29 = new System.Windows.Forms.DataGridViewButtonColumn();
            dataGridViewTextBoxColumn30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn31 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn32 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn33 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn34 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn35 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            groupBoxTWeight = new System.Windows.Forms.GroupBox();
            radioButtonTWeight = new System.Windows.Forms.RadioButton();
            radioButtonNote = new System.Windows.Forms.RadioButton();
            buttonVeskdCopy = new System.Windows.Forms.Button();
            buttonVeskdCreate = new System.Windows.Forms.Button();
            tabPage8 = new System.Windows.Forms.TabPage();
            checkBoxSheet = new System.Windows.Forms.CheckBox();
            checkBoxAssAff = new System.Windows.Forms.CheckBox();
            checkBoxNote = new System.Windows.Forms.CheckBox();
            dataGridDet = new System.Windows.Forms.DataGridView();
            dataGridViewTextBoxColumn20 = new System.Windows.Forms.DataGridViewButtonColumn();
            dataGridViewTextBoxColumn21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn26 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn28 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            buttonSelect = new System.Windows.Forms.Button();
            checkBoxUnMarkSP = new System.Windows.Forms.CheckBox();
            buttonCopySP = new System.Windows.Forms.Button();
            buttonCreateSP = new System.Windows.Forms.Button();
            tabPage2 = new System.Windows.Forms.TabPage();
            buttonSetMat = new System.Windows.Forms.Button();
            buttonMSPerm = new System.Windows.Forms.Button();
            buttonCopyVYB = new System.Windows.Forms.Button();
            buttonCreateVM = new System.Windows.Forms.Button();
            dataGridVYB = new System.Windows.Forms.DataGridView();
            Column9 = new System.Windows.Forms.DataGridViewButtonColumn();
            Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column11 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            tabPage5 = new System.Windows.Forms.TabPage();
            buttonSetDrawNames = new System.Windows.Forms.Button();
            buttonCopyV4 = new System.Windows.Forms.Button();
            buttonCreateV4 = new System.Windows.Forms.Button();
            dataGridDrawingsList = new System.Windows.Forms.DataGridView();
            dataGridDrawingColumn01 = new System.Windows.Forms.DataGridViewButtonColumn();
            dataGridDrawingColumn02 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridDrawingColumn03 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridDrawingColumn04 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridDrawingColumn05 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridDrawingColumn06 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            tabPage6 = new System.Windows.Forms.TabPage();
            buttonCreateVTM = new System.Windows.Forms.Button();
            dataGridVTM = new System.Windows.Forms.DataGridView();
            dataGridViewTextBoxColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridDrawingColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridDrawingColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridDrawingColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            tabPage4 = new System.Windows.Forms.TabPage();
            buttonSaveEfforts = new System.Windows.Forms.Button();
            buttonCopyVE = new System.Windows.Forms.Button();
            buttonCreateVE = new System.Windows.Forms.Button();
            dataGridPrelim = new System.Windows.Forms.DataGridView();
            dataGridPrelimColumn0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridPrelimColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridPrelimColumn2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            dataGridPrelimColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridPrelimColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridKBColumn106 = new System.Windows.Forms.DataGridViewButtonColumn();
            dataGridPrelimColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridPrelimColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridPrelimColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridPrelimColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridPrelimColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            tabPage3 = new System.Windows.Forms.TabPage();
            buttonBOP = new System.Windows.Forms.Button();
            buttonCopyTSM = new System.Windows.Forms.Button();
            buttonCreateTCM = new System.Windows.Forms.Button();
            dataGridTCM = new System.Windows.Forms.DataGridView();
            dataGridTsmColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridTsmColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridTsmColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridTsmColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            buttonTCMgenerate = new System.Windows.Forms.Button();
            lblCheckStatus = new System.Windows.Forms.Label();
            tabPage7 = new System.Windows.Forms.TabPage();
            buttonMarkAll = new System.Windows.Forms.Button();
            buttonTCMcheck = new System.Windows.Forms.Button();
            labelTCMcheck = new System.Windows.Forms.Label();
            dataGridTCMerr = new System.Windows.Forms.DataGridView();
            dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewButtonColumn();
            dataGridTsmGrColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridTsmGrColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridTsmGrColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridTsmGrColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            tabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridVOM).BeginInit();
            tabPage9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridVedEskd).BeginInit();
            groupBoxTWeight.SuspendLayout();
            tabPage8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridDet).BeginInit();
            tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridVYB).BeginInit();
            tabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridDrawingsList).BeginInit();
            tabPage6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridVTM).BeginInit();
            tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridPrelim).BeginInit();
            tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridTCM).BeginInit();
            tabPage7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridTCMerr).BeginInit();
            SuspendLayout();
            // 
            // tabControl1
            // 
            tabControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPage9);
            tabControl1.Controls.Add(tabPage8);
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Controls.Add(tabPage5);
            tabControl1.Controls.Add(tabPage6);
            tabControl1.Controls.Add(tabPage4);
            tabControl1.Controls.Add(tabPage3);
            tabControl1.Controls.Add(tabPage7);
            tabControl1.Location = new System.Drawing.Point(0, 0);
            tabControl1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(775, 486);
            tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            tabPage1.Controls.Add(buttonSelectMP);
            tabPage1.Controls.Add(checkBoxUnMark);
            tabPage1.Controls.Add(buttonCopyVM);
            tabPage1.Controls.Add(buttonCreateTI);
            tabPage1.Controls.Add(buttonCreateSVOM);
            tabPage1.Controls.Add(buttonCreateVOM);
            tabPage1.Controls.Add(dataGridVOM);
            tabPage1.Location = new System.Drawing.Point(4, 24);
            tabPage1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            tabPage1.Name = "tabPage1";
            tabPage1.Size = new System.Drawing.Size(767, 458);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "Ведомость марок";
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // buttonSelectMP
            // 
            buttonSelectMP.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom;
            buttonSelectMP.Location = new System.Drawing.Point(3, 410);
            buttonSelectMP.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonSelectMP.Name = "buttonSelectMP";
            buttonSelectMP.Size = new System.Drawing.Size(155, 23);
            buttonSelectMP.TabIndex = 19;
            buttonSelectMP.Text = "Mark Selected";
            buttonSelectMP.UseVisualStyleBackColor = true;
            buttonSelectMP.Click += buttonSelectMP_Click;
            // 
            // checkBoxUnMark
            // 
            checkBoxUnMark.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom;
            checkBoxUnMark.AutoSize = true;
            checkBoxUnMark.Checked = true;
            checkBoxUnMark.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxUnMark.Location = new System.Drawing.Point(4, 435);
            checkBoxUnMark.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            checkBoxUnMark.Name = "checkBoxUnMark";
            checkBoxUnMark.Size = new System.Drawing.Size(144, 19);
            checkBoxUnMark.TabIndex = 14;
            checkBoxUnMark.Text = "Снимать маркировку";
            checkBoxUnMark.UseVisualStyleBackColor = true;
            checkBoxUnMark.MouseClick += checkBoxUnMark_MouseClick;
            // 
            // buttonCopyVM
            // 
            buttonCopyVM.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
            buttonCopyVM.Location = new System.Drawing.Point(163, 410);
            buttonCopyVM.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonCopyVM.Name = "buttonCopyVM";
            buttonCopyVM.Size = new System.Drawing.Size(140, 42);
            buttonCopyVM.TabIndex = 9;
            buttonCopyVM.Text = "Копировать XLS";
            buttonCopyVM.UseVisualStyleBackColor = true;
            buttonCopyVM.Click += buttonCopyVM_Click;
            // 
            // buttonCreateTI
            // 
            buttonCreateTI.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
            buttonCreateTI.Location = new System.Drawing.Point(307, 410);
            buttonCreateTI.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonCreateTI.Name = "buttonCreateTI";
            buttonCreateTI.Size = new System.Drawing.Size(155, 42);
            buttonCreateTI.TabIndex = 6;
            buttonCreateTI.Text = "Требуется изготовить";
            buttonCreateTI.UseVisualStyleBackColor = true;
            buttonCreateTI.Click += buttonCreateTI_Click;
            // 
            // buttonCreateSVOM
            // 
            buttonCreateSVOM.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
            buttonCreateSVOM.Location = new System.Drawing.Point(466, 410);
            buttonCreateSVOM.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonCreateSVOM.Name = "buttonCreateSVOM";
            buttonCreateSVOM.Size = new System.Drawing.Size(155, 42);
            buttonCreateSVOM.TabIndex = 5;
            buttonCreateSVOM.Text = "Ведомость площади";
            buttonCreateSVOM.UseVisualStyleBackColor = true;
            buttonCreateSVOM.Click += buttonCreateSVOM_Click;
            // 
            // buttonCreateVOM
            // 
            buttonCreateVOM.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
            buttonCreateVOM.Location = new System.Drawing.Point(625, 410);
            buttonCreateVOM.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonCreateVOM.Name = "buttonCreateVOM";
            buttonCreateVOM.Size = new System.Drawing.Size(140, 42);
            buttonCreateVOM.TabIndex = 4;
            buttonCreateVOM.Text = "Ведомость масс";
            buttonCreateVOM.UseVisualStyleBackColor = true;
            buttonCreateVOM.Click += buttonCreateVOM_Click;
            // 
            // dataGridVOM
            // 
            dataGridVOM.AllowUserToAddRows = false;
            dataGridVOM.AllowUserToDeleteRows = false;
            dataGridVOM.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dataGridVOM.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridVOM.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridVOM.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { Column1, Column2, Column3, Column4, Column5, Column6, Column7, Column8, Column09 });
            dataGridVOM.Location = new System.Drawing.Point(0, 0);
            dataGridVOM.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            dataGridVOM.Name = "dataGridVOM";
            dataGridVOM.ReadOnly = true;
            dataGridVOM.RowHeadersVisible = false;
            dataGridVOM.Size = new System.Drawing.Size(767, 400);
            dataGridVOM.TabIndex = 1;
            dataGridVOM.CellContentClick += dataGridVOM_CellContentClick;
            // 
            // Column1
            // 
            Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            Column1.FillWeight = 50F;
            Column1.HeaderText = "Отпр. марка";
            Column1.Name = "Column1";
            Column1.ReadOnly = true;
            Column1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Column2
            // 
            Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            Column2.FillWeight = 30F;
            Column2.HeaderText = "Кол, шт.";
            Column2.Name = "Column2";
            Column2.ReadOnly = true;
            // 
            // Column3
            // 
            Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            Column3.HeaderText = "Функция";
            Column3.Name = "Column3";
            Column3.ReadOnly = true;
            // 
            // Column4
            // 
            Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            Column4.FillWeight = 45F;
            Column4.HeaderText = "Масса шт, кг";
            Column4.Name = "Column4";
            Column4.ReadOnly = true;
            // 
            // Column5
            // 
            Column5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            Column5.FillWeight = 45F;
            Column5.HeaderText = "Масса общ, кг";
            Column5.Name = "Column5";
            Column5.ReadOnly = true;
            // 
            // Column6
            // 
            Column6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            Column6.FillWeight = 50F;
            Column6.HeaderText = "Площадь шт, м.кв.";
            Column6.Name = "Column6";
            Column6.ReadOnly = true;
            // 
            // Column7
            // 
            Column7.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            Column7.FillWeight = 50F;
            Column7.HeaderText = "Площадь общ, м.кв.";
            Column7.Name = "Column7";
            Column7.ReadOnly = true;
            // 
            // Column8
            // 
            Column8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            Column8.FillWeight = 45F;
            Column8.HeaderText = "№ чертежа";
            Column8.Name = "Column8";
            Column8.ReadOnly = true;
            // 
            // Column09
            // 
            Column09.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            Column09.FillWeight = 65F;
            Column09.HeaderText = "Примечание";
            Column09.Name = "Column09";
            Column09.ReadOnly = true;
            // 
            // tabPage9
            // 
            tabPage9.Controls.Add(buttonSelectESKD);
            tabPage9.Controls.Add(checkBoxUnMarkESKD);
            tabPage9.Controls.Add(dataGridVedEskd);
            tabPage9.Controls.Add(groupBoxTWeight);
            tabPage9.Controls.Add(buttonVeskdCopy);
            tabPage9.Controls.Add(buttonVeskdCreate);
            tabPage9.Location = new System.Drawing.Point(4, 24);
            tabPage9.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            tabPage9.Name = "tabPage9";
            tabPage9.Size = new System.Drawing.Size(767, 458);
            tabPage9.TabIndex = 8;
            tabPage9.Text = "Ведомость ЕСКД";
            tabPage9.UseVisualStyleBackColor = true;
            // 
            // buttonSelectESKD
            // 
            buttonSelectESKD.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom;
            buttonSelectESKD.Location = new System.Drawing.Point(3, 410);
            buttonSelectESKD.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonSelectESKD.Name = "buttonSelectESKD";
            buttonSelectESKD.Size = new System.Drawing.Size(155, 23);
            buttonSelectESKD.TabIndex = 21;
            buttonSelectESKD.Text = "Mark Selected";
            buttonSelectESKD.UseVisualStyleBackColor = true;
            buttonSelectESKD.Click += buttonSelectESKD_Click;
            // 
            // checkBoxUnMarkESKD
            // 
            checkBoxUnMarkESKD.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom;
            checkBoxUnMarkESKD.AutoSize = true;
            checkBoxUnMarkESKD.Checked = true;
            checkBoxUnMarkESKD.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxUnMarkESKD.Location = new System.Drawing.Point(4, 435);
            checkBoxUnMarkESKD.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            checkBoxUnMarkESKD.Name = "checkBoxUnMarkESKD";
            checkBoxUnMarkESKD.Size = new System.Drawing.Size(144, 19);
            checkBoxUnMarkESKD.TabIndex = 20;
            checkBoxUnMarkESKD.Text = "Снимать маркировку";
            checkBoxUnMarkESKD.UseVisualStyleBackColor = true;
            checkBoxUnMarkESKD.CheckedChanged += checkBoxUnMarkESKD_CheckedChanged;
            // 
            // dataGridVedEskd
            // 
            dataGridVedEskd.AllowUserToAddRows = false;
            dataGridVedEskd.AllowUserToDeleteRows = false;
            dataGridVedEskd.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dataGridVedEskd.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridVedEskd.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridVedEskd.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { dataGridViewTextBoxColumn29, dataGridViewTextBoxColumn30, dataGridViewTextBoxColumn31, dataGridViewTextBoxColumn32, dataGridViewTextBoxColumn33, dataGridViewTextBoxColumn34, dataGridViewTextBoxColumn35 });
            dataGridVedEskd.Location = new System.Drawing.Point(0, 0);
            dataGridVedEskd.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            dataGridVedEskd.Name = "dataGridVedEskd";
            dataGridVedEskd.ReadOnly = true;
            dataGridVedEskd.RowHeadersVisible = false;
            dataGridVedEskd.Size = new System.Drawing.Size(767, 400);
            dataGridVedEskd.TabIndex = 7;
            dataGridVedEskd.CellContentClick += dataGridVedEskd_CellContentClick;
            // 
            // dataGridViewTextBoxColumn29
            // 
            dataGridViewTextBoxColumn29.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn29.FillWeight = 40F;
            dataGridViewTextBoxColumn29.HeaderText = "Поз.";
            dataGridViewTextBoxColumn29.Name = "dataGridViewTextBoxColumn29";
            dataGridViewTextBoxColumn29.ReadOnly = true;
            dataGridViewTextBoxColumn29.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            dataGridViewTextBoxColumn29.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewTextBoxColumn30
            // 
            dataGridViewTextBoxColumn30.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn30.FillWeight = 80F;
            dataGridViewTextBoxColumn30.HeaderText = "Обозначение";
            dataGridViewTextBoxColumn30.Name = "dataGridViewTextBoxColumn30";
            dataGridViewTextBoxColumn30.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn31
            // 
            dataGridViewTextBoxColumn31.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn31.FillWeight = 150F;
            dataGridViewTextBoxColumn31.HeaderText = "Наименование";
            dataGridViewTextBoxColumn31.Name = "dataGridViewTextBoxColumn31";
            dataGridViewTextBoxColumn31.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn32
            // 
            dataGridViewTextBoxColumn32.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn32.FillWeight = 25F;
            dataGridViewTextBoxColumn32.HeaderText = "Кол, шт.";
            dataGridViewTextBoxColumn32.Name = "dataGridViewTextBoxColumn32";
            dataGridViewTextBoxColumn32.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn33
            // 
            dataGridViewTextBoxColumn33.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn33.FillWeight = 30F;
            dataGridViewTextBoxColumn33.HeaderText = "Масса ед., кг.";
            dataGridViewTextBoxColumn33.Name = "dataGridViewTextBoxColumn33";
            dataGridViewTextBoxColumn33.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn34
            // 
            dataGridViewTextBoxColumn34.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn34.FillWeight = 40F;
            dataGridViewTextBoxColumn34.HeaderText = "Примечание";
            dataGridViewTextBoxColumn34.Name = "dataGridViewTextBoxColumn34";
            dataGridViewTextBoxColumn34.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn35
            // 
            dataGridViewTextBoxColumn35.HeaderText = "Sort";
            dataGridViewTextBoxColumn35.Name = "dataGridViewTextBoxColumn35";
            dataGridViewTextBoxColumn35.ReadOnly = true;
            dataGridViewTextBoxColumn35.Visible = false;
            dataGridViewTextBoxColumn35.Width = 10;
            // 
            // groupBoxTWeight
            // 
            groupBoxTWeight.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom;
            groupBoxTWeight.Controls.Add(radioButtonTWeight);
            groupBoxTWeight.Controls.Add(radioButtonNote);
            groupBoxTWeight.Location = new System.Drawing.Point(165, 397);
            groupBoxTWeight.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            groupBoxTWeight.Name = "groupBoxTWeight";
            groupBoxTWeight.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            groupBoxTWeight.Size = new System.Drawing.Size(200, 58);
            groupBoxTWeight.TabIndex = 18;
            groupBoxTWeight.TabStop = false;
            // 
            // radioButtonTWeight
            // 
            radioButtonTWeight.AutoSize = true;
            radioButtonTWeight.Location = new System.Drawing.Point(8, 35);
            radioButtonTWeight.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            radioButtonTWeight.Name = "radioButtonTWeight";
            radioButtonTWeight.Size = new System.Drawing.Size(100, 19);
            radioButtonTWeight.TabIndex = 1;
            radioButtonTWeight.TabStop = true;
            radioButtonTWeight.Text = "Общая масса";
            radioButtonTWeight.UseVisualStyleBackColor = true;
            radioButtonTWeight.CheckedChanged += radioButtonTWeight_CheckedChanged;
            // 
            // radioButtonNote
            // 
            radioButtonNote.AutoSize = true;
            radioButtonNote.Location = new System.Drawing.Point(8, 13);
            radioButtonNote.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            radioButtonNote.Name = "radioButtonNote";
            radioButtonNote.Size = new System.Drawing.Size(96, 19);
            radioButtonNote.TabIndex = 0;
            radioButtonNote.TabStop = true;
            radioButtonNote.Text = "Примечание";
            radioButtonNote.UseVisualStyleBackColor = true;
            radioButtonNote.CheckedChanged += radioButtonNote_CheckedChanged;
            // 
            // buttonVeskdCopy
            // 
            buttonVeskdCopy.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
            buttonVeskdCopy.Location = new System.Drawing.Point(405, 410);
            buttonVeskdCopy.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonVeskdCopy.Name = "buttonVeskdCopy";
            buttonVeskdCopy.Size = new System.Drawing.Size(175, 42);
            buttonVeskdCopy.TabIndex = 12;
            buttonVeskdCopy.Text = "Копировать XLS";
            buttonVeskdCopy.UseVisualStyleBackColor = true;
            buttonVeskdCopy.Click += buttonVeskdCopy_Click;
            // 
            // buttonVeskdCreate
            // 
            buttonVeskdCreate.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
            buttonVeskdCreate.Location = new System.Drawing.Point(585, 410);
            buttonVeskdCreate.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonVeskdCreate.Name = "buttonVeskdCreate";
            buttonVeskdCreate.Size = new System.Drawing.Size(180, 42);
            buttonVeskdCreate.TabIndex = 11;
            buttonVeskdCreate.Text = "Создать ведомость";
            buttonVeskdCreate.UseVisualStyleBackColor = true;
            buttonVeskdCreate.Click += buttonVeskdCreate_Click;
            // 
            // tabPage8
            // 
            tabPage8.Controls.Add(checkBoxSheet);
            tabPage8.Controls.Add(checkBoxAssAff);
            tabPage8.Controls.Add(checkBoxNote);
            tabPage8.Controls.Add(dataGridDet);
            tabPage8.Controls.Add(buttonSelect);
            tabPage8.Controls.Add(checkBoxUnMarkSP);
            tabPage8.Controls.Add(buttonCopySP);
            tabPage8.Controls.Add(buttonCreateSP);
            tabPage8.Location = new System.Drawing.Point(4, 24);
            tabPage8.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            tabPage8.Name = "tabPage8";
            tabPage8.Size = new System.Drawing.Size(767, 458);
            tabPage8.TabIndex = 7;
            tabPage8.Text = "Ведомость деталей";
            tabPage8.UseVisualStyleBackColor = true;
            // 
            // checkBoxSheet
            // 
            checkBoxSheet.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom;
            checkBoxSheet.AutoSize = true;
            checkBoxSheet.Checked = true;
            checkBoxSheet.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxSheet.Location = new System.Drawing.Point(289, 411);
            checkBoxSheet.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            checkBoxSheet.Name = "checkBoxSheet";
            checkBoxSheet.Size = new System.Drawing.Size(52, 19);
            checkBoxSheet.TabIndex = 19;
            checkBoxSheet.Text = "Лист";
            checkBoxSheet.UseVisualStyleBackColor = true;
            // 
            // checkBoxAssAff
            // 
            checkBoxAssAff.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom;
            checkBoxAssAff.AutoSize = true;
            checkBoxAssAff.Checked = true;
            checkBoxAssAff.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxAssAff.Location = new System.Drawing.Point(171, 435);
            checkBoxAssAff.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            checkBoxAssAff.Name = "checkBoxAssAff";
            checkBoxAssAff.Size = new System.Drawing.Size(158, 19);
            checkBoxAssAff.TabIndex = 14;
            checkBoxAssAff.Text = "Принадлежность марке";
            checkBoxAssAff.UseVisualStyleBackColor = true;
            // 
            // checkBoxNote
            // 
            checkBoxNote.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom;
            checkBoxNote.AutoSize = true;
            checkBoxNote.Checked = true;
            checkBoxNote.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxNote.Location = new System.Drawing.Point(171, 411);
            checkBoxNote.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            checkBoxNote.Name = "checkBoxNote";
            checkBoxNote.Size = new System.Drawing.Size(97, 19);
            checkBoxNote.TabIndex = 13;
            checkBoxNote.Text = "Примечание";
            checkBoxNote.UseVisualStyleBackColor = true;
            // 
            // dataGridDet
            // 
            dataGridDet.AllowUserToAddRows = false;
            dataGridDet.AllowUserToDeleteRows = false;
            dataGridDet.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dataGridDet.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridDet.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridDet.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { dataGridViewTextBoxColumn20, dataGridViewTextBoxColumn21, dataGridViewTextBoxColumn22, dataGridViewTextBoxColumn23, dataGridViewTextBoxColumn24, dataGridViewTextBoxColumn25, dataGridViewTextBoxColumn26, dataGridViewTextBoxColumn27, dataGridViewTextBoxColumn28 });
            dataGridDet.Location = new System.Drawing.Point(0, 0);
            dataGridDet.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            dataGridDet.Name = "dataGridDet";
            dataGridDet.ReadOnly = true;
            dataGridDet.RowHeadersVisible = false;
            dataGridDet.Size = new System.Drawing.Size(767, 400);
            dataGridDet.TabIndex = 3;
            dataGridDet.CellContentClick += DataGridDet_CellContentClick;
            // 
            // dataGridViewTextBoxColumn20
            // 
            dataGridViewTextBoxColumn20.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn20.FillWeight = 45F;
            dataGridViewTextBoxColumn20.HeaderText = "Поз";
            dataGridViewTextBoxColumn20.Name = "dataGridViewTextBoxColumn20";
            dataGridViewTextBoxColumn20.ReadOnly = true;
            dataGridViewTextBoxColumn20.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            dataGridViewTextBoxColumn20.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewTextBoxColumn21
            // 
            dataGridViewTextBoxColumn21.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn21.FillWeight = 35F;
            dataGridViewTextBoxColumn21.HeaderText = "Кол";
            dataGridViewTextBoxColumn21.Name = "dataGridViewTextBoxColumn21";
            dataGridViewTextBoxColumn21.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn22
            // 
            dataGridViewTextBoxColumn22.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn22.HeaderText = "Сечение";
            dataGridViewTextBoxColumn22.Name = "dataGridViewTextBoxColumn22";
            dataGridViewTextBoxColumn22.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn23
            // 
            dataGridViewTextBoxColumn23.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn23.FillWeight = 65F;
            dataGridViewTextBoxColumn23.HeaderText = "Длина";
            dataGridViewTextBoxColumn23.Name = "dataGridViewTextBoxColumn23";
            dataGridViewTextBoxColumn23.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn24
            // 
            dataGridViewTextBoxColumn24.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn24.FillWeight = 65F;
            dataGridViewTextBoxColumn24.HeaderText = "Масса, шт. кг.";
            dataGridViewTextBoxColumn24.Name = "dataGridViewTextBoxColumn24";
            dataGridViewTextBoxColumn24.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn25
            // 
            dataGridViewTextBoxColumn25.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn25.FillWeight = 75F;
            dataGridViewTextBoxColumn25.HeaderText = "Масса, общ. кг.";
            dataGridViewTextBoxColumn25.Name = "dataGridViewTextBoxColumn25";
            dataGridViewTextBoxColumn25.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn26
            // 
            dataGridViewTextBoxColumn26.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn26.FillWeight = 75F;
            dataGridViewTextBoxColumn26.HeaderText = "Марка стали";
            dataGridViewTextBoxColumn26.Name = "dataGridViewTextBoxColumn26";
            dataGridViewTextBoxColumn26.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn27
            // 
            dataGridViewTextBoxColumn27.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn27.FillWeight = 110F;
            dataGridViewTextBoxColumn27.HeaderText = "Стандарт";
            dataGridViewTextBoxColumn27.Name = "dataGridViewTextBoxColumn27";
            dataGridViewTextBoxColumn27.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn28
            // 
            dataGridViewTextBoxColumn28.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn28.FillWeight = 120F;
            dataGridViewTextBoxColumn28.HeaderText = "Примечание";
            dataGridViewTextBoxColumn28.Name = "dataGridViewTextBoxColumn28";
            dataGridViewTextBoxColumn28.ReadOnly = true;
            // 
            // buttonSelect
            // 
            buttonSelect.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom;
            buttonSelect.Location = new System.Drawing.Point(3, 410);
            buttonSelect.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonSelect.Name = "buttonSelect";
            buttonSelect.Size = new System.Drawing.Size(155, 23);
            buttonSelect.TabIndex = 18;
            buttonSelect.Text = "Mark Selected";
            buttonSelect.UseVisualStyleBackColor = true;
            buttonSelect.Click += buttonSelect_Click;
            // 
            // checkBoxUnMarkSP
            // 
            checkBoxUnMarkSP.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom;
            checkBoxUnMarkSP.AutoSize = true;
            checkBoxUnMarkSP.Checked = true;
            checkBoxUnMarkSP.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxUnMarkSP.Location = new System.Drawing.Point(4, 435);
            checkBoxUnMarkSP.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            checkBoxUnMarkSP.Name = "checkBoxUnMarkSP";
            checkBoxUnMarkSP.Size = new System.Drawing.Size(144, 19);
            checkBoxUnMarkSP.TabIndex = 15;
            checkBoxUnMarkSP.Text = "Снимать маркировку";
            checkBoxUnMarkSP.UseVisualStyleBackColor = true;
            checkBoxUnMarkSP.CheckedChanged += checkBoxUnMarkSP_CheckedChanged;
            // 
            // buttonCopySP
            // 
            buttonCopySP.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
            buttonCopySP.Location = new System.Drawing.Point(405, 410);
            buttonCopySP.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonCopySP.Name = "buttonCopySP";
            buttonCopySP.Size = new System.Drawing.Size(175, 42);
            buttonCopySP.TabIndex = 12;
            buttonCopySP.Text = "Копировать XLS";
            buttonCopySP.UseVisualStyleBackColor = true;
            buttonCopySP.Click += ButtonCopySP_Click;
            // 
            // buttonCreateSP
            // 
            buttonCreateSP.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
            buttonCreateSP.Location = new System.Drawing.Point(585, 410);
            buttonCreateSP.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonCreateSP.Name = "buttonCreateSP";
            buttonCreateSP.Size = new System.Drawing.Size(180, 42);
            buttonCreateSP.TabIndex = 11;
            buttonCreateSP.Text = "Создать ведомость деталей";
            buttonCreateSP.UseVisualStyleBackColor = true;
            buttonCreateSP.Click += ButtonCreateSP_Click;
            // 
            // tabPage2
            // 
            tabPage2.Controls.Add(buttonSetMat);
            tabPage2.Controls.Add(buttonMSPerm);
            tabPage2.Controls.Add(buttonCopyVYB);
            tabPage2.Controls.Add(buttonCreateVM);
            tabPage2.Controls.Add(dataGridVYB);
            tabPage2.Location = new System.Drawing.Point(4, 24);
            tabPage2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            tabPage2.Name = "tabPage2";
            tabPage2.Size = new System.Drawing.Size(767, 458);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "Выборка";
            tabPage2.UseVisualStyleBackColor = true;
            // 
            // buttonSetMat
            // 
            buttonSetMat.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom;
            buttonSetMat.Location = new System.Drawing.Point(5, 410);
            buttonSetMat.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonSetMat.Name = "buttonSetMat";
            buttonSetMat.Size = new System.Drawing.Size(175, 42);
            buttonSetMat.TabIndex = 12;
            buttonSetMat.Text = "Задать материал";
            buttonSetMat.UseVisualStyleBackColor = true;
            buttonSetMat.Visible = false;
            // 
            // buttonMSPerm
            // 
            buttonMSPerm.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
            buttonMSPerm.Location = new System.Drawing.Point(293, 410);
            buttonMSPerm.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonMSPerm.Name = "buttonMSPerm";
            buttonMSPerm.Size = new System.Drawing.Size(104, 42);
            buttonMSPerm.TabIndex = 11;
            buttonMSPerm.Text = "Экспорт 1С";
            buttonMSPerm.UseVisualStyleBackColor = true;
            buttonMSPerm.Click += buttonMSPerm_Click;
            // 
            // buttonCopyVYB
            // 
            buttonCopyVYB.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
            buttonCopyVYB.Location = new System.Drawing.Point(405, 410);
            buttonCopyVYB.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonCopyVYB.Name = "buttonCopyVYB";
            buttonCopyVYB.Size = new System.Drawing.Size(175, 42);
            buttonCopyVYB.TabIndex = 10;
            buttonCopyVYB.Text = "Копировать XLS";
            buttonCopyVYB.UseVisualStyleBackColor = true;
            buttonCopyVYB.Click += buttonCopyVYB_Click;
            // 
            // buttonCreateVM
            // 
            buttonCreateVM.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
            buttonCreateVM.Location = new System.Drawing.Point(585, 410);
            buttonCreateVM.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonCreateVM.Name = "buttonCreateVM";
            buttonCreateVM.Size = new System.Drawing.Size(180, 42);
            buttonCreateVM.TabIndex = 3;
            buttonCreateVM.Text = "Создать выборку";
            buttonCreateVM.UseVisualStyleBackColor = true;
            buttonCreateVM.Click += buttonCreateVM_Click;
            // 
            // dataGridVYB
            // 
            dataGridVYB.AllowUserToAddRows = false;
            dataGridVYB.AllowUserToDeleteRows = false;
            dataGridVYB.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dataGridVYB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridVYB.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridVYB.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { Column9, Column10, Column11, Column12, Column13 });
            dataGridVYB.Location = new System.Drawing.Point(0, 0);
            dataGridVYB.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            dataGridVYB.Name = "dataGridVYB";
            dataGridVYB.ReadOnly = true;
            dataGridVYB.RowHeadersVisible = false;
            dataGridVYB.Size = new System.Drawing.Size(767, 400);
            dataGridVYB.TabIndex = 0;
            // 
            // Column9
            // 
            Column9.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            Column9.HeaderText = "Сечение";
            Column9.Name = "Column9";
            Column9.ReadOnly = true;
            // 
            // Column10
            // 
            Column10.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            Column10.HeaderText = "Масса, кг.";
            Column10.Name = "Column10";
            Column10.ReadOnly = true;
            // 
            // Column11
            // 
            Column11.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            Column11.HeaderText = "Марка стали";
            Column11.Name = "Column11";
            Column11.ReadOnly = true;
            // 
            // Column12
            // 
            Column12.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            Column12.HeaderText = "Стандарт";
            Column12.Name = "Column12";
            Column12.ReadOnly = true;
            // 
            // Column13
            // 
            Column13.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            Column13.HeaderText = "Примечание";
            Column13.Name = "Column13";
            Column13.ReadOnly = true;
            // 
            // tabPage5
            // 
            tabPage5.Controls.Add(buttonSetDrawNames);
            tabPage5.Controls.Add(buttonCopyV4);
            tabPage5.Controls.Add(buttonCreateV4);
            tabPage5.Controls.Add(dataGridDrawingsList);
            tabPage5.Location = new System.Drawing.Point(4, 24);
            tabPage5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            tabPage5.Name = "tabPage5";
            tabPage5.Size = new System.Drawing.Size(767, 458);
            tabPage5.TabIndex = 4;
            tabPage5.Text = "Ведомость чертежей";
            tabPage5.UseVisualStyleBackColor = true;
            // 
            // buttonSetDrawNames
            // 
            buttonSetDrawNames.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
            buttonSetDrawNames.Location = new System.Drawing.Point(225, 410);
            buttonSetDrawNames.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonSetDrawNames.Name = "buttonSetDrawNames";
            buttonSetDrawNames.Size = new System.Drawing.Size(175, 42);
            buttonSetDrawNames.TabIndex = 12;
            buttonSetDrawNames.Text = "Передать наименование чертежа в штамп";
            buttonSetDrawNames.UseVisualStyleBackColor = true;
            buttonSetDrawNames.Click += buttonSetDrawNames_Click;
            // 
            // buttonCopyV4
            // 
            buttonCopyV4.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
            buttonCopyV4.Location = new System.Drawing.Point(405, 410);
            buttonCopyV4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonCopyV4.Name = "buttonCopyV4";
            buttonCopyV4.Size = new System.Drawing.Size(175, 42);
            buttonCopyV4.TabIndex = 11;
            buttonCopyV4.Text = "Копировать XLS";
            buttonCopyV4.UseVisualStyleBackColor = true;
            buttonCopyV4.Click += buttonCopyV4_Click;
            // 
            // buttonCreateV4
            // 
            buttonCreateV4.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
            buttonCreateV4.Location = new System.Drawing.Point(585, 410);
            buttonCreateV4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonCreateV4.Name = "buttonCreateV4";
            buttonCreateV4.Size = new System.Drawing.Size(180, 42);
            buttonCreateV4.TabIndex = 8;
            buttonCreateV4.Text = "Создать Вед. Чертежей";
            buttonCreateV4.UseVisualStyleBackColor = true;
            buttonCreateV4.Click += buttonCreateV4_Click;
            // 
            // dataGridDrawingsList
            // 
            dataGridDrawingsList.AllowUserToAddRows = false;
            dataGridDrawingsList.AllowUserToDeleteRows = false;
            dataGridDrawingsList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dataGridDrawingsList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridDrawingsList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridDrawingsList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { dataGridDrawingColumn01, dataGridDrawingColumn02, dataGridDrawingColumn03, dataGridDrawingColumn04, dataGridDrawingColumn05, dataGridDrawingColumn06 });
            dataGridDrawingsList.Location = new System.Drawing.Point(0, 0);
            dataGridDrawingsList.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            dataGridDrawingsList.Name = "dataGridDrawingsList";
            dataGridDrawingsList.RowHeadersVisible = false;
            dataGridDrawingsList.Size = new System.Drawing.Size(767, 400);
            dataGridDrawingsList.TabIndex = 3;
            dataGridDrawingsList.CellContentClick += dataGridViewDRW_CellContentClick;
            // 
            // dataGridDrawingColumn01
            // 
            dataGridDrawingColumn01.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridDrawingColumn01.FillWeight = 60F;
            dataGridDrawingColumn01.HeaderText = "Лист";
            dataGridDrawingColumn01.Name = "dataGridDrawingColumn01";
            dataGridDrawingColumn01.ReadOnly = true;
            dataGridDrawingColumn01.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            dataGridDrawingColumn01.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridDrawingColumn02
            // 
            dataGridDrawingColumn02.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridDrawingColumn02.FillWeight = 350F;
            dataGridDrawingColumn02.HeaderText = "Наименование";
            dataGridDrawingColumn02.Name = "dataGridDrawingColumn02";
            dataGridDrawingColumn02.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridDrawingColumn03
            // 
            dataGridDrawingColumn03.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridDrawingColumn03.FillWeight = 70F;
            dataGridDrawingColumn03.HeaderText = "Статус";
            dataGridDrawingColumn03.Name = "dataGridDrawingColumn03";
            dataGridDrawingColumn03.ReadOnly = true;
            // 
            // dataGridDrawingColumn04
            // 
            dataGridDrawingColumn04.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridDrawingColumn04.FillWeight = 90F;
            dataGridDrawingColumn04.HeaderText = "Файл";
            dataGridDrawingColumn04.Name = "dataGridDrawingColumn04";
            dataGridDrawingColumn04.ReadOnly = true;
            // 
            // dataGridDrawingColumn05
            // 
            dataGridDrawingColumn05.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridDrawingColumn05.FillWeight = 130F;
            dataGridDrawingColumn05.HeaderText = "Прототип";
            dataGridDrawingColumn05.Name = "dataGridDrawingColumn05";
            dataGridDrawingColumn05.ReadOnly = true;
            dataGridDrawingColumn05.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridDrawingColumn06
            // 
            dataGridDrawingColumn06.FillWeight = 30F;
            dataGridDrawingColumn06.HeaderText = "Att";
            dataGridDrawingColumn06.Name = "dataGridDrawingColumn06";
            dataGridDrawingColumn06.ReadOnly = true;
            dataGridDrawingColumn06.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            dataGridDrawingColumn06.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            dataGridDrawingColumn06.Width = 30;
            // 
            // tabPage6
            // 
            tabPage6.Controls.Add(buttonCreateVTM);
            tabPage6.Controls.Add(dataGridVTM);
            tabPage6.Location = new System.Drawing.Point(4, 24);
            tabPage6.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            tabPage6.Name = "tabPage6";
            tabPage6.Size = new System.Drawing.Size(767, 458);
            tabPage6.TabIndex = 5;
            tabPage6.Text = "Ведомость типовых элементов";
            tabPage6.UseVisualStyleBackColor = true;
            // 
            // buttonCreateVTM
            // 
            buttonCreateVTM.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
            buttonCreateVTM.Location = new System.Drawing.Point(585, 410);
            buttonCreateVTM.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonCreateVTM.Name = "buttonCreateVTM";
            buttonCreateVTM.Size = new System.Drawing.Size(180, 42);
            buttonCreateVTM.TabIndex = 9;
            buttonCreateVTM.Text = "Создать Ведомость";
            buttonCreateVTM.UseVisualStyleBackColor = true;
            buttonCreateVTM.Click += buttonCreateVTM_Click;
            // 
            // dataGridVTM
            // 
            dataGridVTM.AllowUserToAddRows = false;
            dataGridVTM.AllowUserToDeleteRows = false;
            dataGridVTM.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dataGridVTM.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridVTM.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridVTM.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { dataGridViewTextBoxColumn13, dataGridViewTextBoxColumn14, dataGridDrawingColumn5, dataGridDrawingColumn4, dataGridDrawingColumn3, Column18 });
            dataGridVTM.Location = new System.Drawing.Point(0, 0);
            dataGridVTM.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            dataGridVTM.Name = "dataGridVTM";
            dataGridVTM.ReadOnly = true;
            dataGridVTM.RowHeadersVisible = false;
            dataGridVTM.Size = new System.Drawing.Size(767, 400);
            dataGridVTM.TabIndex = 6;
            // 
            // dataGridViewTextBoxColumn13
            // 
            dataGridViewTextBoxColumn13.HeaderText = "Поз.";
            dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            dataGridViewTextBoxColumn13.ReadOnly = true;
            dataGridViewTextBoxColumn13.Width = 50;
            // 
            // dataGridViewTextBoxColumn14
            // 
            dataGridViewTextBoxColumn14.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn14.FillWeight = 220F;
            dataGridViewTextBoxColumn14.HeaderText = "Обозначение";
            dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            dataGridViewTextBoxColumn14.ReadOnly = true;
            // 
            // dataGridDrawingColumn5
            // 
            dataGridDrawingColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridDrawingColumn5.FillWeight = 220F;
            dataGridDrawingColumn5.HeaderText = "Наименование";
            dataGridDrawingColumn5.Name = "dataGridDrawingColumn5";
            dataGridDrawingColumn5.ReadOnly = true;
            // 
            // dataGridDrawingColumn4
            // 
            dataGridDrawingColumn4.HeaderText = "Кол, шт.";
            dataGridDrawingColumn4.Name = "dataGridDrawingColumn4";
            dataGridDrawingColumn4.ReadOnly = true;
            dataGridDrawingColumn4.Width = 50;
            // 
            // dataGridDrawingColumn3
            // 
            dataGridDrawingColumn3.HeaderText = "Масса ед., кг.";
            dataGridDrawingColumn3.Name = "dataGridDrawingColumn3";
            dataGridDrawingColumn3.ReadOnly = true;
            dataGridDrawingColumn3.Width = 50;
            // 
            // Column18
            // 
            Column18.HeaderText = "Примечание";
            Column18.Name = "Column18";
            Column18.ReadOnly = true;
            Column18.Width = 80;
            // 
            // tabPage4
            // 
            tabPage4.Controls.Add(buttonSaveEfforts);
            tabPage4.Controls.Add(buttonCopyVE);
            tabPage4.Controls.Add(buttonCreateVE);
            tabPage4.Controls.Add(dataGridPrelim);
            tabPage4.Location = new System.Drawing.Point(4, 24);
            tabPage4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            tabPage4.Name = "tabPage4";
            tabPage4.Size = new System.Drawing.Size(767, 458);
            tabPage4.TabIndex = 3;
            tabPage4.Text = "Ведомость Элементов";
            tabPage4.UseVisualStyleBackColor = true;
            // 
            // buttonSaveEfforts
            // 
            buttonSaveEfforts.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom;
            buttonSaveEfforts.Location = new System.Drawing.Point(4, 410);
            buttonSaveEfforts.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonSaveEfforts.Name = "buttonSaveEfforts";
            buttonSaveEfforts.Size = new System.Drawing.Size(150, 42);
            buttonSaveEfforts.TabIndex = 13;
            buttonSaveEfforts.Text = "Записать усилия";
            buttonSaveEfforts.UseVisualStyleBackColor = true;
            buttonSaveEfforts.Click += buttonSaveEfforts_Click;
            // 
            // buttonCopyVE
            // 
            buttonCopyVE.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
            buttonCopyVE.Location = new System.Drawing.Point(405, 410);
            buttonCopyVE.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonCopyVE.Name = "buttonCopyVE";
            buttonCopyVE.Size = new System.Drawing.Size(175, 42);
            buttonCopyVE.TabIndex = 12;
            buttonCopyVE.Text = "Копировать XLS";
            buttonCopyVE.UseVisualStyleBackColor = true;
            buttonCopyVE.Click += buttonCopyVE_Click;
            // 
            // buttonCreateVE
            // 
            buttonCreateVE.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
            buttonCreateVE.Location = new System.Drawing.Point(585, 410);
            buttonCreateVE.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonCreateVE.Name = "buttonCreateVE";
            buttonCreateVE.Size = new System.Drawing.Size(180, 42);
            buttonCreateVE.TabIndex = 7;
            buttonCreateVE.Text = "Создать Вед. Элементов";
            buttonCreateVE.UseVisualStyleBackColor = true;
            buttonCreateVE.Click += buttonCreateVE_Click;
            // 
            // dataGridPrelim
            // 
            dataGridPrelim.AllowUserToAddRows = false;
            dataGridPrelim.AllowUserToDeleteRows = false;
            dataGridPrelim.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dataGridPrelim.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridPrelim.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridPrelim.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { dataGridPrelimColumn0, dataGridPrelimColumn1, dataGridPrelimColumn2, dataGridPrelimColumn3, dataGridPrelimColumn4, dataGridKBColumn106, dataGridPrelimColumn5, dataGridPrelimColumn6, dataGridPrelimColumn7, dataGridPrelimColumn8, dataGridPrelimColumn9 });
            dataGridPrelim.Location = new System.Drawing.Point(0, 0);
            dataGridPrelim.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            dataGridPrelim.Name = "dataGridPrelim";
            dataGridPrelim.RowHeadersVisible = false;
            dataGridPrelim.Size = new System.Drawing.Size(767, 400);
            dataGridPrelim.TabIndex = 2;
            dataGridPrelim.CellClick += dataGridVE_CellClick;
            // 
            // dataGridPrelimColumn0
            // 
            dataGridPrelimColumn0.HeaderText = "Handle";
            dataGridPrelimColumn0.Name = "dataGridPrelimColumn0";
            dataGridPrelimColumn0.Visible = false;
            dataGridPrelimColumn0.Width = 60;
            // 
            // dataGridPrelimColumn1
            // 
            dataGridPrelimColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridPrelimColumn1.HeaderText = "Марка";
            dataGridPrelimColumn1.Name = "dataGridPrelimColumn1";
            dataGridPrelimColumn1.ReadOnly = true;
            dataGridPrelimColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            dataGridPrelimColumn1.Width = 60;
            // 
            // dataGridPrelimColumn2
            // 
            dataGridPrelimColumn2.AutoComplete = false;
            dataGridPrelimColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridPrelimColumn2.FillWeight = 120F;
            dataGridPrelimColumn2.HeaderText = "Эскиз";
            dataGridPrelimColumn2.Name = "dataGridPrelimColumn2";
            dataGridPrelimColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridPrelimColumn3
            // 
            dataGridPrelimColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridPrelimColumn3.FillWeight = 177.6316F;
            dataGridPrelimColumn3.HeaderText = "Поз.";
            dataGridPrelimColumn3.Name = "dataGridPrelimColumn3";
            dataGridPrelimColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            dataGridPrelimColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            dataGridPrelimColumn3.Width = 35;
            // 
            // dataGridPrelimColumn4
            // 
            dataGridPrelimColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridPrelimColumn4.FillWeight = 84.47369F;
            dataGridPrelimColumn4.HeaderText = "Состав";
            dataGridPrelimColumn4.Name = "dataGridPrelimColumn4";
            dataGridPrelimColumn4.ReadOnly = true;
            dataGridPrelimColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridKBColumn106
            // 
            dataGridKBColumn106.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridKBColumn106.HeaderText = "+";
            dataGridKBColumn106.Name = "dataGridKBColumn106";
            dataGridKBColumn106.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            dataGridKBColumn106.Width = 25;
            // 
            // dataGridPrelimColumn5
            // 
            dataGridPrelimColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridPrelimColumn5.HeaderText = "A, кН";
            dataGridPrelimColumn5.Name = "dataGridPrelimColumn5";
            dataGridPrelimColumn5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            dataGridPrelimColumn5.Width = 50;
            // 
            // dataGridPrelimColumn6
            // 
            dataGridPrelimColumn6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridPrelimColumn6.HeaderText = "N, кН";
            dataGridPrelimColumn6.Name = "dataGridPrelimColumn6";
            dataGridPrelimColumn6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            dataGridPrelimColumn6.Width = 50;
            // 
            // dataGridPrelimColumn7
            // 
            dataGridPrelimColumn7.HeaderText = "M, кНм";
            dataGridPrelimColumn7.Name = "dataGridPrelimColumn7";
            dataGridPrelimColumn7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            dataGridPrelimColumn7.Width = 50;
            // 
            // dataGridPrelimColumn8
            // 
            dataGridPrelimColumn8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridPrelimColumn8.FillWeight = 84.47369F;
            dataGridPrelimColumn8.HeaderText = "Сталь";
            dataGridPrelimColumn8.Name = "dataGridPrelimColumn8";
            dataGridPrelimColumn8.ReadOnly = true;
            dataGridPrelimColumn8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            dataGridPrelimColumn8.Width = 60;
            // 
            // dataGridPrelimColumn9
            // 
            dataGridPrelimColumn9.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridPrelimColumn9.HeaderText = "Прим.";
            dataGridPrelimColumn9.Name = "dataGridPrelimColumn9";
            dataGridPrelimColumn9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tabPage3
            // 
            tabPage3.Controls.Add(buttonBOP);
            tabPage3.Controls.Add(buttonCopyTSM);
            tabPage3.Controls.Add(buttonCreateTCM);
            tabPage3.Controls.Add(dataGridTCM);
            tabPage3.Controls.Add(buttonTCMgenerate);
            tabPage3.Controls.Add(lblCheckStatus);
            tabPage3.Location = new System.Drawing.Point(4, 24);
            tabPage3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            tabPage3.Name = "tabPage3";
            tabPage3.Size = new System.Drawing.Size(767, 458);
            tabPage3.TabIndex = 2;
            tabPage3.Text = "ТСМ";
            tabPage3.UseVisualStyleBackColor = true;
            // 
            // buttonBOP
            // 
            buttonBOP.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
            buttonBOP.Location = new System.Drawing.Point(280, 410);
            buttonBOP.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonBOP.Name = "buttonBOP";
            buttonBOP.Size = new System.Drawing.Size(120, 42);
            buttonBOP.TabIndex = 12;
            buttonBOP.Text = "Ведомость объемов работ";
            buttonBOP.UseVisualStyleBackColor = true;
            buttonBOP.Click += buttonBOP_Click;
            // 
            // buttonCopyTSM
            // 
            buttonCopyTSM.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
            buttonCopyTSM.Location = new System.Drawing.Point(405, 410);
            buttonCopyTSM.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonCopyTSM.Name = "buttonCopyTSM";
            buttonCopyTSM.Size = new System.Drawing.Size(175, 42);
            buttonCopyTSM.TabIndex = 11;
            buttonCopyTSM.Text = "Копировать XLS";
            buttonCopyTSM.UseVisualStyleBackColor = true;
            buttonCopyTSM.Click += buttonCopyTSM_Click;
            // 
            // buttonCreateTCM
            // 
            buttonCreateTCM.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
            buttonCreateTCM.Location = new System.Drawing.Point(585, 410);
            buttonCreateTCM.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonCreateTCM.Name = "buttonCreateTCM";
            buttonCreateTCM.Size = new System.Drawing.Size(180, 42);
            buttonCreateTCM.TabIndex = 6;
            buttonCreateTCM.Text = "Создать ТСМ";
            buttonCreateTCM.UseVisualStyleBackColor = true;
            buttonCreateTCM.Click += buttonCreateTCM_Click;
            // 
            // dataGridTCM
            // 
            dataGridTCM.AllowUserToAddRows = false;
            dataGridTCM.AllowUserToDeleteRows = false;
            dataGridTCM.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dataGridTCM.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridTCM.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridTCM.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { dataGridTsmColumn1, dataGridTsmColumn2, dataGridTsmColumn3, dataGridViewTextBoxColumn11, dataGridTsmColumn4 });
            dataGridTCM.Location = new System.Drawing.Point(0, 0);
            dataGridTCM.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            dataGridTCM.Name = "dataGridTCM";
            dataGridTCM.ReadOnly = true;
            dataGridTCM.RowHeadersVisible = false;
            dataGridTCM.Size = new System.Drawing.Size(767, 400);
            dataGridTCM.TabIndex = 5;
            // 
            // dataGridTsmColumn1
            // 
            dataGridTsmColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridTsmColumn1.HeaderText = "Стандарт";
            dataGridTsmColumn1.Name = "dataGridTsmColumn1";
            dataGridTsmColumn1.ReadOnly = true;
            // 
            // dataGridTsmColumn2
            // 
            dataGridTsmColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridTsmColumn2.FillWeight = 120F;
            dataGridTsmColumn2.HeaderText = "Материал";
            dataGridTsmColumn2.Name = "dataGridTsmColumn2";
            dataGridTsmColumn2.ReadOnly = true;
            // 
            // dataGridTsmColumn3
            // 
            dataGridTsmColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridTsmColumn3.FillWeight = 20.61856F;
            dataGridTsmColumn3.HeaderText = "Сечение";
            dataGridTsmColumn3.Name = "dataGridTsmColumn3";
            dataGridTsmColumn3.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn11
            // 
            dataGridViewTextBoxColumn11.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewTextBoxColumn11.FillWeight = 20.61856F;
            dataGridViewTextBoxColumn11.HeaderText = "Масса, кг.";
            dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            dataGridViewTextBoxColumn11.ReadOnly = true;
            dataGridViewTextBoxColumn11.Width = 90;
            // 
            // dataGridTsmColumn4
            // 
            dataGridTsmColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridTsmColumn4.FillWeight = 150F;
            dataGridTsmColumn4.HeaderText = "Группа";
            dataGridTsmColumn4.Name = "dataGridTsmColumn4";
            dataGridTsmColumn4.ReadOnly = true;
            // 
            // buttonTCMgenerate
            // 
            buttonTCMgenerate.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom;
            buttonTCMgenerate.Location = new System.Drawing.Point(3, 410);
            buttonTCMgenerate.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonTCMgenerate.Name = "buttonTCMgenerate";
            buttonTCMgenerate.Size = new System.Drawing.Size(150, 42);
            buttonTCMgenerate.TabIndex = 4;
            buttonTCMgenerate.Text = "Обновить";
            buttonTCMgenerate.UseVisualStyleBackColor = true;
            buttonTCMgenerate.Click += buttonTCMgenerate_Click;
            // 
            // lblCheckStatus
            // 
            lblCheckStatus.AutoSize = true;
            lblCheckStatus.Location = new System.Drawing.Point(122, 352);
            lblCheckStatus.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblCheckStatus.Name = "lblCheckStatus";
            lblCheckStatus.Size = new System.Drawing.Size(38, 15);
            lblCheckStatus.TabIndex = 3;
            lblCheckStatus.Text = "label1";
            lblCheckStatus.Visible = false;
            // 
            // tabPage7
            // 
            tabPage7.Controls.Add(buttonMarkAll);
            tabPage7.Controls.Add(buttonTCMcheck);
            tabPage7.Controls.Add(labelTCMcheck);
            tabPage7.Controls.Add(dataGridTCMerr);
            tabPage7.Location = new System.Drawing.Point(4, 24);
            tabPage7.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            tabPage7.Name = "tabPage7";
            tabPage7.Size = new System.Drawing.Size(767, 458);
            tabPage7.TabIndex = 6;
            tabPage7.Text = "Группы";
            tabPage7.UseVisualStyleBackColor = true;
            // 
            // buttonMarkAll
            // 
            buttonMarkAll.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom;
            buttonMarkAll.Location = new System.Drawing.Point(151, 410);
            buttonMarkAll.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonMarkAll.Name = "buttonMarkAll";
            buttonMarkAll.Size = new System.Drawing.Size(140, 42);
            buttonMarkAll.TabIndex = 7;
            buttonMarkAll.Text = "Подсветить всё";
            buttonMarkAll.UseVisualStyleBackColor = true;
            buttonMarkAll.Click += buttonMarkAll_Click;
            // 
            // buttonTCMcheck
            // 
            buttonTCMcheck.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom;
            buttonTCMcheck.Location = new System.Drawing.Point(3, 410);
            buttonTCMcheck.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonTCMcheck.Name = "buttonTCMcheck";
            buttonTCMcheck.Size = new System.Drawing.Size(140, 42);
            buttonTCMcheck.TabIndex = 6;
            buttonTCMcheck.Text = "Обновить";
            buttonTCMcheck.UseVisualStyleBackColor = true;
            buttonTCMcheck.Click += buttonTCMcheck_Click_1;
            // 
            // labelTCMcheck
            // 
            labelTCMcheck.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom;
            labelTCMcheck.AutoSize = true;
            labelTCMcheck.Location = new System.Drawing.Point(299, 410);
            labelTCMcheck.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelTCMcheck.Name = "labelTCMcheck";
            labelTCMcheck.Size = new System.Drawing.Size(38, 15);
            labelTCMcheck.TabIndex = 5;
            labelTCMcheck.Text = "label1";
            labelTCMcheck.Visible = false;
            // 
            // dataGridTCMerr
            // 
            dataGridTCMerr.AllowUserToAddRows = false;
            dataGridTCMerr.AllowUserToDeleteRows = false;
            dataGridTCMerr.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dataGridTCMerr.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridTCMerr.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridTCMerr.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { dataGridViewTextBoxColumn1, dataGridTsmGrColumn1, dataGridTsmGrColumn2, dataGridTsmGrColumn3, dataGridViewTextBoxColumn5, dataGridTsmGrColumn4 });
            dataGridTCMerr.Location = new System.Drawing.Point(0, 0);
            dataGridTCMerr.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            dataGridTCMerr.Name = "dataGridTCMerr";
            dataGridTCMerr.ReadOnly = true;
            dataGridTCMerr.RowHeadersVisible = false;
            dataGridTCMerr.Size = new System.Drawing.Size(767, 400);
            dataGridTCMerr.TabIndex = 2;
            dataGridTCMerr.CellClick += dataGridTCMerr_CellClick;
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewTextBoxColumn1.HeaderText = "HandleID";
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.ReadOnly = true;
            dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridTsmGrColumn1
            // 
            dataGridTsmGrColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridTsmGrColumn1.HeaderText = "Стандарт";
            dataGridTsmGrColumn1.Name = "dataGridTsmGrColumn1";
            dataGridTsmGrColumn1.ReadOnly = true;
            dataGridTsmGrColumn1.Width = 120;
            // 
            // dataGridTsmGrColumn2
            // 
            dataGridTsmGrColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridTsmGrColumn2.HeaderText = "Сечение";
            dataGridTsmGrColumn2.Name = "dataGridTsmGrColumn2";
            dataGridTsmGrColumn2.ReadOnly = true;
            dataGridTsmGrColumn2.Width = 85;
            // 
            // dataGridTsmGrColumn3
            // 
            dataGridTsmGrColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridTsmGrColumn3.HeaderText = "Материал";
            dataGridTsmGrColumn3.Name = "dataGridTsmGrColumn3";
            dataGridTsmGrColumn3.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn5
            // 
            dataGridViewTextBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewTextBoxColumn5.HeaderText = "Масса, кг.";
            dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            dataGridViewTextBoxColumn5.ReadOnly = true;
            dataGridViewTextBoxColumn5.Width = 85;
            // 
            // dataGridTsmGrColumn4
            // 
            dataGridTsmGrColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridTsmGrColumn4.HeaderText = "Группа";
            dataGridTsmGrColumn4.Name = "dataGridTsmGrColumn4";
            dataGridTsmGrColumn4.ReadOnly = true;
            // 
            // CombineInfoForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(775, 486);
            Controls.Add(tabControl1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            MaximizeBox = false;
            MaximumSize = new System.Drawing.Size(1491, 1056);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(791, 525);
            Name = "CombineInfoForm";
            Text = "Вся модель";
            TopMost = true;
            tabControl1.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridVOM).EndInit();
            tabPage9.ResumeLayout(false);
            tabPage9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridVedEskd).EndInit();
            groupBoxTWeight.ResumeLayout(false);
            groupBoxTWeight.PerformLayout();
            tabPage8.ResumeLayout(false);
            tabPage8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridDet).EndInit();
            tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridVYB).EndInit();
            tabPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridDrawingsList).EndInit();
            tabPage6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridVTM).EndInit();
            tabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridPrelim).EndInit();
            tabPage3.ResumeLayout(false);
            tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridTCM).EndInit();
            tabPage7.ResumeLayout(false);
            tabPage7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridTCMerr).EndInit();
            ResumeLayout(false);
        }
    }
}
