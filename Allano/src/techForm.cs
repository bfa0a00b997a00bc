/*
 * Shows per-part hole data in a read-only grid, then either copies the grid to the clipboard with
 * headers or draws it as a table in the AutoCAD working database. The constructor sorts the
 * incoming list, turns known hole-type codes into translated text, formats diameters and fills the
 * grid. Both buttons work only from the grid afterwards: CreateHolesTable reads the cell values
 * back by column index instead of using the original list. Each button handler first calls
 * TitanGlobalCondition.TryAuthorizeCommand and returns without acting when it yields false.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Exception = System.Exception;

namespace Allano
{
    using Autodesk.AutoCAD.Runtime;

    #region Форма ведомости отверстий

    public class techForm : Form
    {
        private System.ComponentModel.IContainer components;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        public DataGridView dataGridHoles;
        private Button buttonCopyXLS;
        private Button buttonCreate;

        /// <summary>
        /// Changes the caller's list in place: its order is re-sorted and each item's ttnNote may
        /// be overwritten. The caller sees both changes after the form is built.
        /// </summary>
        public techForm(List<Titan.SinglePartHolesInfo> holesInfo)
        {
            InitializeComponent();

            this.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Holes list");
            this.Column1.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "SP number");
            this.Column2.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "SP quantity");
            this.Column3.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Hole diameter");
            this.Column4.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Holes quantity at SP");
            this.Column5.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Hole type");
            this.buttonCopyXLS.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Copy XLS");
            this.buttonCreate.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Create BOM");

            // Sorts by string, not number, through string.Compare, so a key "10" comes before "2"
            // unless the keys are padded.
            holesInfo.Sort((x, y) => string.Compare(x.ttnSPnumSort, y.ttnSPnumSort));

            foreach (Titan.SinglePartHolesInfo spInfo in holesInfo)
            {
                // "kHole" becomes empty so ordinary holes show no note. The other known codes
                // become translated text, and any code not listed here is shown unchanged.
                if (spInfo.ttnNote == "kHole")
                    spInfo.ttnNote = "";

                if (spInfo.ttnNote == "kSlottedHole")
                    spInfo.ttnNote = Titan.ReadINI(Titan.ini_TransPath, "SystemValues", "Slotted hole");
                if (spInfo.ttnNote == "kCounterSunk")
                    spInfo.ttnNote = Titan.ReadINI(Titan.ini_TransPath, "SystemValues", "Counter sunk");
                if (spInfo.ttnNote == "kBlindHole")
                    spInfo.ttnNote = Titan.ReadINI(Titan.ini_TransPath, "SystemValues", "Blind hole");
                if (spInfo.ttnNote == "kThreadHole")
                    spInfo.ttnNote = Titan.ReadINI(Titan.ini_TransPath, "SystemValues", "Thread hole");
                if (spInfo.ttnNote == "kSunkBolt")
                    spInfo.ttnNote = Titan.ReadINI(Titan.ini_TransPath, "SystemValues", "Sunk bolt");
                if (spInfo.ttnNote == "kPunchMark")
                    spInfo.ttnNote = Titan.ReadINI(Titan.ini_TransPath, "SystemValues", "Punch mark");

                // Metric diameters use plain ToString. In imperial mode the millimetre value is
                // divided by 25.4 first, so 12.7 becomes 0.5 before it is formatted as
                // architectural inches rounded by Titan.ttn_roundLenght.
                string holeDia = spInfo.ttnHoleDiameter.ToString();
                if (Titan.ttn_units == "imperial")
                {
                    holeDia = Converter.DistanceToString(spInfo.ttnHoleDiameter / 25.4, DistanceUnitFormat.Architectural, Titan.ttn_roundLenght);
                }

                // The value order must match Column1 to Column5, because CreateHolesTable reads
                // the cells back by indexes 0 to 4.
                dataGridHoles.Rows.Add(spInfo.ttnSPnum,
                    spInfo.ttnSPqty,
                    holeDia,
                    spInfo.ttnHoleQty,
                    spInfo.ttnNote);
            }
        }

        private void buttonCopyXLS_Click(object sender, System.EventArgs eventArgs)
        {
            if (!TitanGlobalCondition.TryAuthorizeCommand("techForm.buttonCopyXLS_Click", null))
                return;

            // GetClipboardContent copies only selected cells, so everything is selected first and
            // the selection is cleared afterwards. With an empty grid the content is null and the
            // clipboard is left untouched.
            dataGridHoles.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            dataGridHoles.SelectAll();
            DataObject dataObject = dataGridHoles.GetClipboardContent();
            if (dataObject != null)
                Clipboard.SetDataObject(dataObject);
            dataGridHoles.ClearSelection();
        }

        private void buttonCreate_Click(object sender, System.EventArgs eventArgs)
        {
            if (!TitanGlobalCondition.TryAuthorizeCommand("techForm.buttonCreate_Click", null))
                return;
            CreateHolesTable();
        }

        /// <summary>Draws the holes table from the grid's rows at the stored insertion point.</summary>
        internal void CreateHolesTable()
        {
            using DocumentLock docLoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument();
            // The active document is locked before this transaction writes to the database from a
            // form event.
            Database db = HostApplicationServices.WorkingDatabase;

            using (Transaction ts = db.TransactionManager.StartTransaction())
            {
                //Создайте TextStyle, если его еще нет:
                Titan.CreateTextStyleAndGetCoordinates();

                // The new table is appended to the record that Titan.msId identifies, so that
                // record is opened for write.
                BlockTableRecord btr = (BlockTableRecord)ts.GetObject(Titan.msId, OpenMode.ForWrite);

                Table tb = new Table { BreakOptions = TableBreakOptions.RepeatTopLabels };

                TextStyleTable acTextStyleTbl = ts.GetObject(db.TextStyleTableId, OpenMode.ForRead) as TextStyleTable;

                int rowCount = dataGridHoles.RowCount;
                int columnCount = 5;

                // Two extra rows come before the data: row 0 is the merged title and row 1 holds
                // the column headers, so grid row i lands in table row i + 2.
                tb.SetSize(rowCount + 2, columnCount);
                tb.SetRowHeight(Titan.ttn_rowHeightDet);
                Titan.SetTableTextMargin(tb, columnCount, rowCount + 2);

                double[] colWidth = new double[columnCount];
                // Widths come from keys HL0 to HL4. Any read or parse failure replaces all five
                // widths with the defaults, not just the bad one.
                try
                {
                    for (var i = 0; i < columnCount; i++)
                        colWidth[i] = double.Parse(Titan.ReadINI(Titan.iniOptionsPath, "TabColumnWidth", "HL" + i.ToString()));
                }
                catch
                {
                    colWidth = new double[] { 15, 20, 20, 20, 40 };
                }

                // Widths are in millimetres and are divided by 25.4 for inch drawings. Their sum
                // moves the insertion point left, so with the defaults (total 115) the table
                // starts 115 units left of Titan.as_XcoordinateSpec.
                double widthSum = 0;
                for (var i = 0; i < columnCount; i++)
                {
                    if (Titan.inchDrawUnit)
                    {
                        tb.Columns[i].Width = colWidth[i] / 25.4; //all columns width
                        widthSum += colWidth[i] / 25.4;
                    }
                    else
                    {
                        tb.Columns[i].Width = colWidth[i]; //all columns width
                        widthSum += colWidth[i];
                    }
                }
                tb.Position = new Autodesk.AutoCAD.Geometry.Point3d(Titan.as_XcoordinateSpec - widthSum, Titan.as_YcoordinateSpec, 0);

                // The title cell spans all five columns, indexes 0 to 4.
                tb.MergeCells(CellRange.Create(tb, 0, 0, 0, 4));
                tb.Cells[0, 0].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Holes List");
                tb.Cells[1, 0].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "SP number");
                tb.Cells[1, 1].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "SP quantity");
                tb.Cells[1, 2].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Hole diameter");
                tb.Cells[1, 3].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Holes quantity at SP");
                tb.Cells[1, 4].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Hole type");

                for (int i = 0; i < rowCount; i++)
                {
                    // Each cell is copied as text from the grid column whose index matches the
                    // table column.
                    tb.Cells[i + 2, 0].TextString = dataGridHoles[0, i].Value.ToString();
                    tb.Cells[i + 2, 1].TextString = dataGridHoles[1, i].Value.ToString();
                    tb.Cells[i + 2, 2].TextString = dataGridHoles[2, i].Value.ToString();
                    tb.Cells[i + 2, 3].TextString = dataGridHoles[3, i].Value.ToString();
                    tb.Cells[i + 2, 4].TextString = dataGridHoles[4, i].Value.ToString();

                    // Data rows get the detail height and alignment; the integer setting is cast
                    // directly to CellAlignment. The style lookup needs Titan.as_textStyle to
                    // exist in the text style table.
                    tb.Rows[i + 2].TextHeight = Titan.ttn_fontHeightDet;
                    tb.Rows[i + 2].Alignment = (CellAlignment)Titan.ttn_fontAlignDet;
                    tb.Rows[i + 2].TextStyleId = acTextStyleTbl[Titan.as_textStyle];
                }
                // SetRowHeight gave every row the detail height, so the two header rows are given
                // their own height, font and alignment here.
                for (var i = 0; i < 2; i++)
                {
                    tb.Rows[i].TextHeight = Titan.ttn_fontHeightHead;
                    tb.Rows[i].Alignment = (CellAlignment)Titan.ttn_fontAlignHead;
                    tb.Rows[i].Height = Titan.ttn_rowHeightHead;
                    tb.Rows[i].TextStyleId = acTextStyleTbl[Titan.as_textStyle];
                }

                // The layout is generated before the table is appended. Without the Commit,
                // disposing the transaction would discard the table.
                tb.GenerateLayout();
                btr.AppendEntity(tb);
                ts.AddNewlyCreatedDBObject(tb, true);
                ts.Commit();
            }
        }

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on an explicit dispose, then lets the base form
            // release its handle.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region код, автоматически созданный конструктором форм

        /// <summary>
        /// The Russian texts set here are defaults; the constructor replaces the caption, headers
        /// and button labels with INI values.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridHoles = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonCopyXLS = new System.Windows.Forms.Button();
            this.buttonCreate = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridHoles)).BeginInit();
            this.SuspendLayout();
            this.dataGridHoles.AllowUserToAddRows = false;
            this.dataGridHoles.AllowUserToDeleteRows = false;
            this.dataGridHoles.Anchor = AnchorStyles.None;
            this.dataGridHoles.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridHoles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridHoles.Columns.AddRange(new DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5});
            this.dataGridHoles.Location = new Point(3, 3);
            this.dataGridHoles.Name = "dataGridHoles";
            this.dataGridHoles.ReadOnly = true;
            this.dataGridHoles.RowHeadersVisible = false;
            this.dataGridHoles.Size = new Size(528, 319);
            this.dataGridHoles.TabIndex = 0;
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.HeaderText = "№ Детали";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.HeaderText = "Количество деталей";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column3.HeaderText = "Диаметр отверстия";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column4.HeaderText = "Количество отверстий в детали";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column5.HeaderText = "Примечание";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.buttonCopyXLS.Location = new Point(245, 328);
            this.buttonCopyXLS.Name = "buttonCopyXLS";
            this.buttonCopyXLS.Size = new Size(140, 30);
            this.buttonCopyXLS.TabIndex = 6;
            this.buttonCopyXLS.Text = "Копировать XLS";
            this.buttonCopyXLS.UseVisualStyleBackColor = true;
            this.buttonCopyXLS.Click += new System.EventHandler(this.buttonCopyXLS_Click);
            this.buttonCreate.Location = new Point(391, 328);
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.Size = new Size(140, 30);
            this.buttonCreate.TabIndex = 7;
            this.buttonCreate.Text = "Создать";
            this.buttonCreate.UseVisualStyleBackColor = true;
            this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(534, 361);
            this.Controls.Add(this.buttonCreate);
            this.Controls.Add(this.buttonCopyXLS);
            this.Controls.Add(this.dataGridHoles);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "techForm";
            this.Text = "Ведомость отверстий";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.dataGridHoles)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
    #endregion
}
