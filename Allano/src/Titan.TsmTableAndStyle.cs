/*
 * Builds an AutoCAD table that lists sections by standard, material and section name, with their
 * weight split across the groups in groupsNames, and exports a Windows Forms grid to an Excel
 * file. DrawTableTSM first calls CreateTextStyleAndGetCoordinates, which fills the shared static
 * state the table relies on: the target space id msId, the inch-unit flag, the insertion point,
 * the font and row heights and the cell margin. The table is sized, filled, merged and added to
 * that space in one transaction. In metric drawings only, it is then reopened in a second
 * transaction to style its group-name row and enable breaking. Widths and heights from the options
 * INI are read as millimetres and divided by 25.4 when the drawing uses inches, and all captions
 * come from a translation INI.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;
using System.IO;
using Autodesk.AutoCAD.EditorInput;

namespace Allano
{
    public partial class Titan
    {
        /// <summary>
        /// Creates the weight table: two header rows, one row per list entry, then columns for
        /// standard, material, section and position, one column per group name, and a final total
        /// column. Each entry's tsmGprWeightList is indexed by group position, so it must hold at
        /// least groupsNames.Count values in the same order as groupsNames.
        /// </summary>
        public static void DrawTableTSM(List<TSMInfo> finalTCMinfo)
        {
            // The document lock stays held for the whole method, covering both transactions.
            Document curDrawing = AcadApp.DocumentManager.MdiActiveDocument;
            using DocumentLock docLock = curDrawing.LockDocument();

            // The table is created outside the transaction so the metric-only second transaction
            // can reopen it through its ObjectId after the first commit.
            Table table = new Table();
            Database db = HostApplicationServices.WorkingDatabase;
            using (Transaction transaction = db.TransactionManager.StartTransaction())
            {
                // This call must come first, because it sets msId, inchDrawUnit, the insertion
                // coordinates, the heights and ttn_textMargin that everything below reads. It runs
                // its own transaction while this one is open.
                CreateTextStyleAndGetCoordinates();

                BlockTableRecord blockTableRecord =
                    (BlockTableRecord)transaction.GetObject(msId, OpenMode.ForWrite);
                TextStyleTable textStyleTable =
                    transaction.GetObject(db.TextStyleTableId, OpenMode.ForRead) as TextStyleTable;

                // The two extra rows hold the header: row 0 for the captions and row 1 for the
                // group names.
                int rowCount = finalTCMinfo.Count + 2;
                // There are four leading columns, one column per group, and the total column last;
                // with three groups that gives 8 columns, indexes 0 to 7.
                int colCount = 5 + groupsNames.Count;

                table.SetSize(rowCount, colCount);
                SetTableTextMargin(table, colCount, rowCount);

                // Indexes 0 to 3 of the five configured widths go to the four leading columns and
                // index 4 goes to the total column. Group columns share arrayColWidthDopCol, and
                // arrayColWidthHead becomes the height of the group-name row.
                double[] arrayColWidth = new double[5];
                double arrayColWidthDopCol = 15;
                double arrayColWidthHead = 30;
                // A missing or unparsable key jumps to the catch, which resets only the five main
                // widths. The group width and header height keep whatever was parsed before the
                // failure, or else their defaults of 15 and 30.
                try
                {
                    for (int i = 0; i < 5; i++)
                    {
                        arrayColWidth[i] = double.Parse(ReadINI(iniOptionsPath, "TabColumnWidth", "MTSC" + i.ToString()));
                    }
                    arrayColWidthDopCol = double.Parse(ReadINI(iniOptionsPath, "TabColumnWidth", "MTSCx"));
                    arrayColWidthHead = double.Parse(ReadINI(iniOptionsPath, "TabColumnWidth", "MTSCh"));
                }
                catch
                {
                    arrayColWidth = new double[5] { 30, 30, 30, 10, 25 };
                }

                double allTabWidth = 0;

                // INI widths are millimetres, so in an inch drawing each is divided by 25.4; a 30
                // mm column becomes about 1.18 units.
                if (inchDrawUnit)
                {
                    for (int i = 0; i < 5; i++)
                    {
                        if (i < 4) table.Columns[i].Width = arrayColWidth[i] / 25.4;
                        // The fifth configured width belongs to the total column, which sits after
                        // the group columns; with two groups that is column 6.
                        if (i == 4) table.Columns[4 + groupsNames.Count()].Width = arrayColWidth[i] / 25.4;
                        // allTabWidth sums only the five main widths, already converted; the group
                        // columns are added separately when the table is positioned.
                        allTabWidth += arrayColWidth[i] / 25.4;
                    }
                    arrayColWidthDopCol = arrayColWidthDopCol / 25.4;
                    arrayColWidthHead = arrayColWidthHead / 25.4;
                }
                else
                {
                    for (int i = 0; i < 5; i++)
                    {
                        if (i < 4) table.Columns[i].Width = arrayColWidth[i];
                        if (i == 4) table.Columns[4 + groupsNames.Count()].Width = arrayColWidth[i];
                        allTabWidth += arrayColWidth[i];
                    }
                }

                // Group columns occupy indexes 4 to 3 + group count, between the position column
                // and the total column, and their names go in header row 1.
                for (int gr = 0; gr < groupsNames.Count(); gr++)
                {
                    table.Columns[gr + 4].Width = arrayColWidthDopCol;
                    table.Cells[1, gr + 4].TextString = groupsNames[gr];
                }

                // The table is shifted left by its full width so its right edge lands on the
                // configured point. Widths 30+30+30+10+25 = 125 plus three groups at 15 gives 170,
                // so X is the point's X minus 170.
                table.Position = new Point3d(as_XcoordinateSpec - (allTabWidth + groupsNames.Count * arrayColWidthDopCol), as_YcoordinateSpec, 0);

                // Each leading caption spans both header rows, since row 1 is only needed above
                // the group columns.
                TryMergeTableCells(table, 0, 0, 1, 0, "DrawTableTSM", 469);
                table.Cells[0, 0].TextString = ReadINI(ini_TransPath, "ACADtables", "Section name standard");

                TryMergeTableCells(table, 0, 1, 1, 1, "DrawTableTSM", 471);
                table.Cells[0, 1].TextString = ReadINI(ini_TransPath, "ACADtables", "Material name standard");

                TryMergeTableCells(table, 0, 2, 1, 2, "DrawTableTSM", 473);
                table.Cells[0, 2].TextString = ReadINI(ini_TransPath, "ACADtables", "Section number/name, mm");

                TryMergeTableCells(table, 0, 3, 1, 3, "DrawTableTSM", 475);
                table.Cells[0, 3].TextString = ReadINI(ini_TransPath, "ACADtables", "Pos.");

                // The total-column caption also spans both header rows; its text is set further
                // down, once the weight unit is known.
                TryMergeTableCells(table,
                    0, 4 + groupsNames.Count(),
                    1, 4 + groupsNames.Count(),
                    "DrawTableTSM", 477);

                // Every column gets the shared text style and the detail alignment first; the two
                // header rows then override text height and alignment.
                for (int i = 0; i < 5 + groupsNames.Count(); i++)
                {
                    table.Columns[i].TextStyleId = textStyleTable[as_textStyle];
                    table.Columns[i].Alignment = (CellAlignment)ttn_fontAlignDet;
                }

                for (int i = 0; i < 2; i++)
                {
                    table.Rows[i].TextHeight = ttn_fontHeightHead;
                    table.Rows[i].Alignment = (CellAlignment)ttn_fontAlignHead;
                    table.Rows[i].Height = ttn_rowHeightHead;
                }
                // Only row 1 takes the configured header height, which gives the group names room;
                // in metric drawings they are later rotated to vertical.
                table.Rows[1].Height = arrayColWidthHead;

                // Row 0 is joined over all group columns into one caption cell for the per-group
                // weights.
                TryMergeTableCells(table,
                    0, 4,
                    0, groupsNames.Count() + 3,
                    "DrawTableTSM", 496);

                // The unit captions follow the flags: tonnes when ttn_tsmInTonns is set, otherwise
                // kilograms, replaced by pounds when ttn_units is "imperial".
                if (ttn_tsmInTonns)
                {
                    table.Cells[0, 4].TextString =
                        ReadINI(ini_TransPath, "ACADtables", "Weight by structure roles, t.");
                    table.Cells[0, 4 + groupsNames.Count()].TextString =
                        ReadINI(ini_TransPath, "ACADtables", "Total weight, t.");
                }
                else
                {
                    table.Cells[0, 4].TextString =
                        ReadINI(ini_TransPath, "ACADtables", "Weight by structure roles, kg.");
                    table.Cells[0, 4 + groupsNames.Count()].TextString =
                        ReadINI(ini_TransPath, "ACADtables", "Total weight, kg.");

                    if (ttn_units == "imperial")
                    {
                        table.Cells[0, 4].TextString =
                            ReadINI(ini_TransPath, "ACADtables", "Weight by structure roles, lb");
                        table.Cells[0, 4 + groupsNames.Count()].TextString =
                            ReadINI(ini_TransPath, "ACADtables", "Total weight, lb");
                    }
                }

                // Data starts at row 2 and position numbers are 1-based, so entry 0 goes in row 2
                // with number 1.
                for (int i = 0; i < finalTCMinfo.Count(); i++)
                {
                    double prCol = 0;
                    table.Cells[i + 2, 0].TextString = finalTCMinfo[i].tsmStandardLongName;
                    table.Cells[i + 2, 1].TextString = finalTCMinfo[i].tsmMaterialLongName;
                    table.Cells[i + 2, 2].TextString = finalTCMinfo[i].tsmSectionName;
                    table.Cells[i + 2, 3].TextString = (i + 1).ToString();

                    for (int ii = 0; ii < groupsNames.Count(); ii++)
                    {
                        double gprWeight = finalTCMinfo[i].tsmGprWeightList[ii];
                        // Zero or negative group weights leave the cell blank, while positive ones
                        // are rounded to ttn_roundWeight digits.
                        if (gprWeight > 0)
                            table.Cells[i + 2, ii + 4].TextString = Math.Round(gprWeight, ttn_roundWeight).ToString();
                        else
                            table.Cells[i + 2, ii + 4].TextString = "";

                        // The row total adds every group value, including ones shown blank. It is
                        // written only when positive, rounded to ttn_roundFinalWeight digits; for
                        // example, 0.5 and 1.25 give 1.75.
                        prCol += finalTCMinfo[i].tsmGprWeightList[ii];
                    }

                    if (prCol > 0)
                        table.Cells[i + 2, 4 + groupsNames.Count()].TextString = Math.Round(prCol, ttn_roundFinalWeight).ToString();

                    // Data rows take the detail row height and text height, while the header rows
                    // keep the header values set above.
                    table.Rows[i + 2].Height = ttn_rowHeightDet;
                    table.Rows[i + 2].TextHeight = ttn_fontHeightDet;

                    // Equal standard and material names (columns 0 and 1) are merged vertically
                    // only for entries that have both names. Rows with a blank name are left
                    // unmerged.
                    if (finalTCMinfo[i].tsmMaterialLongName != "" && finalTCMinfo[i].tsmStandardLongName != "")
                    {
                        for (int ii = 0; ii < 2; ii++)
                        {
                            // The comparison is with the cell directly above; for the first entry,
                            // that cell is in header row 1.
                            if (table.Cells[i + 2, ii].TextString == table.Cells[i + 1, ii].TextString)
                            {
                                TryMergeTableCells(table, i + 1, ii, i + 2, ii, "DrawTableTSM", 537);
                            }

                            if (i != 0)
                            {
                                // When the cell above reads empty, the scan walks upward from row
                                // i+1 to row 2. A non-empty cell with different text ends it, and
                                // the first cell with the same text is merged down to the current
                                // row. For example, with "A" in row 2, an empty row 3 and "A" in
                                // row 4, rows 2 to 4 are merged.
                                if (table.Cells[i + 1, ii].TextString == "")
                                {
                                    for (int iii = i + 1; iii > 1; iii--)
                                    {
                                        if (table.Cells[iii, ii].TextString != "" && table.Cells[iii, ii].TextString != table.Cells[i + 2, ii].TextString)
                                            break;
                                        if (table.Cells[iii, ii].TextString == table.Cells[i + 2, ii].TextString)
                                        {
                                            TryMergeTableCells(table, iii, ii, i + 2, ii, "DrawTableTSM", 546);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Rows whose standard name equals one of these two translated captions get
                    // columns 0 and 1 joined into one cell. The caption is reread from the INI for
                    // every entry.
                    if (finalTCMinfo[i].tsmStandardLongName == ReadINI(ini_TransPath, "ACADtables", "Total metal weight:"))
                    {
                        TryMergeTableCells(table, i + 2, 0, i + 2, 1, "DrawTableTSM", 552);
                    }
                    if (finalTCMinfo[i].tsmStandardLongName == ReadINI(ini_TransPath, "ACADtables", "Including material names"))
                    {
                        TryMergeTableCells(table, i + 2, 0, i + 2, 1, "DrawTableTSM", 553);
                    }
                }

                // Metric drawings get a title row inserted above everything, which moves the
                // caption row to index 1 and the group-name row to index 2. Because of this, the
                // code below addresses the group names as row 2.
                if (!inchDrawUnit)
                {
                    table.InsertRows(0, ttn_rowHeightHead, 1);
                    table.Cells[0, 0].TextStyleId = textStyleTable[as_textStyle];
                    table.Cells[0, 0].TextHeight = ttn_fontHeightHead;
                    table.Cells[0, 0].Alignment = (CellAlignment)ttn_fontAlignHead;
                    table.Rows[0].Height = ttn_rowHeightHead;
                    table.Cells[0, 0].TextString = ReadINI(ini_TransPath, "ACADtables", "Bill of materials");
                }

                table.GenerateLayout();

                // msId was chosen by CreateTextStyleAndGetCoordinates: model space when TileMode
                // is on, paper space otherwise.
                blockTableRecord.AppendEntity(table);
                transaction.AddNewlyCreatedDBObject(table, true);

                transaction.Commit();
            }


            // This step runs after the first commit, when the table has a database ObjectId and
            // can be reopened for write.
            if (!inchDrawUnit)
            {
                using (Transaction transaction = curDrawing.TransactionManager.StartTransaction())
                {
                    Table tsmTable = transaction.GetObject(table.ObjectId, OpenMode.ForWrite) as Table;
                    TextStyleTable textStyleTable = transaction.GetObject(db.TextStyleTableId, OpenMode.ForRead) as TextStyleTable;

                    // Row 2 is the group-name row once the title row is in place; it gets the
                    // "_Header" style and the header text settings.
                    tsmTable.Rows[2].Style = "_Header";
                    tsmTable.Rows[2].TextStyleId = textStyleTable[as_textStyle];
                    tsmTable.Rows[2].TextHeight = ttn_fontHeightHead;
                    tsmTable.Rows[2].Alignment = (CellAlignment)ttn_fontAlignHead;

                    // Only the group-name cells, columns 4 to 3 + group count, are rotated by 90
                    // degrees, so long names fit the narrow group columns under the taller row.
                    for (int i = 0; i < groupsNames.Count(); i++)
                    {
                        tsmTable.SetTextRotation(2, i + 4, RotationAngle.Degrees090);
                    }

                    // The table may now be split into fragments, with the top label rows repeated
                    // on each one.
                    tsmTable.BreakOptions = TableBreakOptions.EnableBreaking;
                    tsmTable.BreakOptions |= TableBreakOptions.RepeatTopLabels;

                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Sets all four margins of every cell in the given row and column counts to
        /// ttn_textMargin, which CreateTextStyleAndGetCoordinates must already have set. Any
        /// exception ends the loops silently, so cells after the failing one keep their previous
        /// margins.
        /// </summary>
        public static void SetTableTextMargin(Table tableName, int ColumnsNum, int RowsNum)
        {
            try
            {
                for (int i = 0; i < RowsNum; i++)
                {
                    for (int ii = 0; ii < ColumnsNum; ii++)
                    {
                        tableName.SetMargin(i, ii, CellMargins.Left, ttn_textMargin);
                        tableName.SetMargin(i, ii, CellMargins.Right, ttn_textMargin);
                        tableName.SetMargin(i, ii, CellMargins.Top, ttn_textMargin);
                        tableName.SetMargin(i, ii, CellMargins.Bottom, ttn_textMargin);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Applies the same header-row settings and breaking options as the second transaction of
        /// DrawTableTSM, plus the header row height, and only in metric drawings. Row 2 must exist
        /// and be the group-name row.
        /// </summary>
        public static void SetTableOptions(Table tab, TextStyleTable textStyleTable)
        {
            if (!inchDrawUnit)
            {
                tab.Rows[2].Style = "_Header";
                tab.Rows[2].TextStyleId = textStyleTable[as_textStyle];
                tab.Rows[2].TextHeight = ttn_fontHeightHead;
                tab.Rows[2].Alignment = (CellAlignment)ttn_fontAlignHead;
                tab.Rows[2].Height = ttn_rowHeightHead;
                tab.BreakOptions = TableBreakOptions.EnableBreaking;
                tab.BreakOptions |= TableBreakOptions.RepeatTopLabels;
            }
        }

        /// <summary>
        /// Prepares the shared state for table drawing: it picks the target space, ensures the text
        /// style exists with the configured font, detects inch units, finds the insertion point for
        /// the current layout, and loads text and row sizes.
        /// </summary>
        public static void CreateTextStyleAndGetCoordinates()
        {
            Document curDrawing = AcadApp.DocumentManager.MdiActiveDocument;
            using (Transaction transaction = curDrawing.Database.TransactionManager.StartTransaction())
            {
                Database db = HostApplicationServices.WorkingDatabase;
                BlockTable blockTable = (BlockTable)transaction.GetObject(db.BlockTableId, OpenMode.ForRead);
                TextStyleTable textStyleTable = transaction.GetObject(curDrawing.Database.TextStyleTableId, OpenMode.ForRead) as TextStyleTable;

                // When TileMode is on, the table goes to model space; otherwise it goes into paper
                // space.
                if (AcadApp.DocumentManager.MdiActiveDocument.Database.TileMode == true)
                {
                    msId = blockTable[BlockTableRecord.ModelSpace];
                }
                else
                {
                    msId = blockTable[BlockTableRecord.PaperSpace];
                }
                transaction.GetObject(db.TextStyleTableId, OpenMode.ForRead);

                // Any failure while creating or updating the style switches as_textStyle to the
                // drawing's standard text style name, which later lookups by name then use.
                try
                {
                    // A missing style is created with the font file named ttn_font plus ".ttf" and
                    // the width factor ttn_fontCompression. An existing style is overwritten with
                    // the same two values.
                    if (!textStyleTable.Has(as_textStyle))
                    {
                        textStyleTable.UpgradeOpen();
                        TextStyleTableRecord textStyleTableRecord = new TextStyleTableRecord();
                        textStyleTableRecord.Name = as_textStyle;
                        textStyleTableRecord.FileName = ttn_font + ".ttf";
                        textStyleTableRecord.XScale = ttn_fontCompression;

                        textStyleTable.Add(textStyleTableRecord);
                        transaction.AddNewlyCreatedDBObject(textStyleTableRecord, true);
                    }
                    else
                    {
                        ObjectId styleId = textStyleTable[as_textStyle];
                        TextStyleTableRecord existingRecord =
                            (TextStyleTableRecord)transaction.GetObject(styleId, OpenMode.ForWrite);

                        existingRecord.FileName = ttn_font + ".ttf";
                        existingRecord.XScale = ttn_fontCompression;
                    }
                }
                catch { as_textStyle = SymbolUtilityServices.TextStyleStandardName; }

                var unitsVar = AcadApp.GetSystemVariable("INSUNITS");
                // An INSUNITS value of 1 means inches; every other unit is treated as millimetres.
                inchDrawUnit = Convert.ToInt16(unitsVar) == 1;

                // The layout name, with spaces and hyphens removed, forms the INI key, so "Layout
                // 1" is looked up as Layout1_x and Layout1_y in the section for the current unit
                // system.
                string docTabName = LayoutManager.Current.CurrentLayout.Replace(" ", "").Replace("-", "");
                string sectionName = inchDrawUnit ? "CoordinatesImperial" : "CoordinatesMetric";

                // If the point is missing or unparsable, the user picks one on screen. The picked
                // point is written back with up to four decimals, so the next run for this layout
                // finds it.
                try
                {
                    as_XcoordinateSpec = double.Parse(ReadINI(iniOptionsPath, sectionName, docTabName + "_x"));
                    as_YcoordinateSpec = double.Parse(ReadINI(iniOptionsPath, sectionName, docTabName + "_y"));
                }
                catch
                {
                    Editor ed = AcadApp.DocumentManager.MdiActiveDocument.Editor;

                    MessageBox.Show(
                        ReadINI(ini_TransPath, "Dialogs", "Default insertion point not found for this layout.")
                        + "\n"
                        + ReadINI(ini_TransPath, "Dialogs", "Please switch to the layout tab and specify the insertion point manually on screen."),
                        ReadINI(ini_TransPath, "Dialogs", "Insertion Point Required"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);

                    PromptPointOptions opts =
                        new PromptPointOptions("\n" + ReadINI(ini_TransPath, "Dialogs", "Specify insertion point"));

                    PromptPointResult res = ed.GetPoint(opts);

                    if (res.Status == PromptStatus.OK)
                    {
                        Point3d pt = res.Value;
                        WriteINI(iniOptionsPath, sectionName, docTabName + "_x", pt.X.ToString("0.####"));
                        WriteINI(iniOptionsPath, sectionName, docTabName + "_y", pt.Y.ToString("0.####"));
                        as_XcoordinateSpec = pt.X;
                        as_YcoordinateSpec = pt.Y;
                    }
                    else
                    {
                        // A cancelled or failed pick falls back to the origin.
                        as_XcoordinateSpec = 0;
                        as_YcoordinateSpec = 0;
                    }
                }

                // Sizes are stored in millimetres and divided by 25.4 in inch drawings. A failure
                // on any key replaces all five values with the defaults of 3, 2.5, 3, 8 and 1 mm.
                try
                {
                    double unit = inchDrawUnit ? 25.4 : 1;
                    ttn_fontHeightHead = double.Parse(ReadINI(iniOptionsPath, "Options", "fontHeightHead")) / unit;
                    ttn_fontHeightDet = double.Parse(ReadINI(iniOptionsPath, "Options", "fontHeightDet")) / unit;
                    ttn_rowHeightHead = double.Parse(ReadINI(iniOptionsPath, "Options", "rowHeightHead")) / unit;
                    ttn_rowHeightDet = double.Parse(ReadINI(iniOptionsPath, "Options", "rowHeightDet")) / unit;
                    ttn_textMargin = double.Parse(ReadINI(iniOptionsPath, "Options", "textMargin")) / unit;
                }
                catch
                {
                    double unit = inchDrawUnit ? 25.4 : 1;
                    ttn_fontHeightHead = 3 / unit;
                    ttn_fontHeightDet = 2.5 / unit;
                    ttn_rowHeightHead = 3 / unit;
                    ttn_rowHeightDet = 8 / unit;
                    ttn_textMargin = 1 / unit;
                }

                transaction.Commit();
            }
        }

        // Экспорт данных таблицы в файл Excel и открытие его в Excel.
        public static void ExportDataGridToExcel(DataGridView dataGridView)
        {
            // outPath is declared outside the try so the error handler can tell the user where the
            // file is when only the Excel launch failed.
            string outPath = null;
            try
            {
                if (dataGridView == null) throw new ArgumentNullException(nameof(dataGridView));

                // Видимые колонки в порядке отображения
                var columns = dataGridView.Columns.Cast<DataGridViewColumn>()
                    .Where(c => c.Visible)
                    .OrderBy(c => c.DisplayIndex)
                    .ToArray();
                // Видимые строки без пустой строки "новая запись"
                var rows = dataGridView.Rows.Cast<DataGridViewRow>()
                    .Where(r => r.Visible && !r.IsNewRow)
                    .ToArray();

                // Nothing is written when there are no visible columns or no visible rows.
                if (columns.Length == 0 || rows.Length == 0)
                {
                    MessageBox.Show("В таблице нет данных для экспорта.", "Titan — Excel");
                    return;
                }

                // Files go to a fixed Exports folder under My Documents, which is created if
                // missing.
                string folder = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                    "RentaRen", "Titan", "Exports");
                Directory.CreateDirectory(folder);
                // A millisecond timestamp plus the first eight hex digits of a new GUID keep file
                // names distinct across quick repeated exports.
                string stamp = DateTime.Now.ToString("yyyyMMdd_HHmmss_fff");
                string guid = Guid.NewGuid().ToString("N").Substring(0, 8);
                outPath = Path.Combine(folder, $"Titan_{stamp}_{guid}.xlsx");

                // The callback fills the sheet with 1-based row and column indexes: headers go in
                // row 1 and data starts at row 2, with columns in display order.
                ExcelTemplateWriter.Export(null, outPath, "Лист1", sheet =>
                {
                    // Шапка
                    for (int c = 0; c < columns.Length; c++)
                        sheet.Set(1, c + 1, columns[c].HeaderText);

                    // Данные — числа записываются числами
                    for (int r = 0; r < rows.Length; r++)
                    {
                        for (int c = 0; c < columns.Length; c++)
                        {
                            // The cell is looked up by the column's Index, its place in the grid's
                            // collection, while the sheet column follows the display order.
                            var cell = rows[r].Cells[columns[c].Index];
                            var raw = cell.Value;
                            // Null and DBNull values leave the sheet cell unset.
                            if (raw == null || raw == DBNull.Value) continue;

                            var tc = Type.GetTypeCode(raw.GetType());
                            // Values of any numeric CLR type are written as doubles so Excel
                            // treats them as numbers. Everything else is written as the grid's
                            // formatted display text in the current culture.
                            bool isNumeric = tc == TypeCode.Byte || tc == TypeCode.SByte
                                || tc == TypeCode.Int16 || tc == TypeCode.Int32 || tc == TypeCode.Int64
                                || tc == TypeCode.UInt16 || tc == TypeCode.UInt32 || tc == TypeCode.UInt64
                                || tc == TypeCode.Single || tc == TypeCode.Double || tc == TypeCode.Decimal;

                            if (isNumeric)
                                sheet.Set(r + 2, c + 1,
                                    Convert.ToDouble(raw, System.Globalization.CultureInfo.InvariantCulture));
                            else
                                sheet.Set(r + 2, c + 1,
                                    Convert.ToString(cell.FormattedValue,
                                                    System.Globalization.CultureInfo.CurrentCulture));
                        }
                    }
                });

                TitanLog.Info($"Data grid exported. Rows={rows.Length}; Columns={columns.Length}; Output={outPath}");

                // Открываем файл в Excel
                var psi = new System.Diagnostics.ProcessStartInfo
                {
                    FileName = "excel.exe",
                    Arguments = "\"" + outPath + "\"",
                    UseShellExecute = true
                };
                // The file is opened through excel.exe via the shell, with the path quoted so
                // spaces in it survive.
                System.Diagnostics.Process.Start(psi);
            }
            catch (System.Exception ex)
            {
                TitanLog.Error("Data grid Excel export or launch failed.", ex);
                // If the file exists, the export itself succeeded and only the launch failed, so
                // the message adds the path for opening by hand.
                string fileHint = (outPath != null && File.Exists(outPath))
                    ? "\nФайл сохранён, его можно открыть вручную:\n" + outPath
                    : "";
                MessageBox.Show(
                    "Не удалось экспортировать таблицу или открыть Excel.\n" + ex.Message + fileHint,
                    "Titan — Excel", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
