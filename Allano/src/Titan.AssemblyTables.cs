/*
 * Builds and inserts AutoCAD table entities into the model space of the active drawing: a list of
 * assemblies with piece and total weight, a list of painted area, and a compact weight table. Each
 * method is given the same list of MainPartInfo records. Each method sizes a table to the list,
 * reads column widths and localized header text from INI files, fills one row per record plus a
 * total row, then appends the table in a committed transaction. A second transaction then passes
 * the now database-resident table to SetTableOptions. All three rely on shared static settings
 * such as msId, as_textStyle, the ttn_* sizes and rounding digits, and the spec insertion
 * coordinates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices.Filters;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;

namespace Allano
{
    public partial class Titan
    {
        #region List of assembly
        /// <summary>
        /// Produces a seven-column table whose layout has a title in row 0, a two-row header in
        /// rows 1 and 2, data from row 3, and a total row at count + 3; for example, two assemblies
        /// give 6 rows with data in rows 3 and 4 and the total in row 5.
        /// </summary>
        public static void DrawTableListOfAssemblyes(List<MainPartInfo> Assemblylist)
        {
            // The using declaration below holds the document lock until the method returns, so it
            // covers both transactions.
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            using DocumentLock docLock = doc.LockDocument();
            Database db = HostApplicationServices.WorkingDatabase;
            // Created outside the transactions so the same Table object can be reached in the
            // second transaction through its ObjectId after the first commit.
            Table tableList = new Table();

            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                bool isLicset = false;
                // Both license objects use the key file beside the executing assembly and the
                // lower-cased Windows user name; the first is tied to the product name plus asVer,
                // the second to a name covering all versions.
                EvvarixToolLic.License lic = new EvvarixToolLic.License("TitanPro" + asVer, Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\key.lic", Environment.UserName.ToLower());
                EvvarixToolLic.License licPro = new EvvarixToolLic.License("TitanProAll", Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\key.lic", Environment.UserName.ToLower());
                // Either license is enough; isLicset only decides whether the drawing-number
                // column is filled in the data rows.
                if (lic.IsLicensed || licPro.IsLicensed)
                {
                    isLicset = true;
                }

                // Runs before msId, as_textStyle and the spec coordinates are read below, so the
                // order of these calls matters.
                CreateTextStyleAndGetCoordinates();
                BlockTableRecord btr = (BlockTableRecord)tr.GetObject(msId, OpenMode.ForWrite);
                TextStyleTable tst = tr.GetObject(db.TextStyleTableId, OpenMode.ForRead) as TextStyleTable;

                // An empty list still gives four rows: title, two header rows and a total row
                // showing 0.
                int count = Assemblylist.Count;
                int NumberOfColumn = 7;
                double allTotalWeight = 0;
                // Four rows beyond the data: one title row, two header rows and one total row.
                tableList.SetSize(count + 4, NumberOfColumn);
                SetTableTextMargin(tableList, NumberOfColumn, count + 4);

                tableList.SetRowHeight(ttn_rowHeightDet);

                // Определяем заголовок колонки веса детали
                string colWeight = ReadINI(ini_TransPath, "ACADtables", "Weight, kg");
                // Exact, case-sensitive comparison; any other value of ttn_units keeps the
                // kilogram header.
                if (ttn_units == "imperial") { colWeight = ReadINI(ini_TransPath, "ACADtables", "Weight, lb"); }

                // Заголовки таблицы
                string[] columnList = {
                                        ReadINI(ini_TransPath, "ACADtables", "Assembly name"),
                                        ReadINI(ini_TransPath, "ACADtables", "Quantity, pcs."),
                                        ReadINI(ini_TransPath, "ACADtables", "Role"),
                                        colWeight, "",
                                        ReadINI(ini_TransPath, "ACADtables", "Drawing number"),
                                        ReadINI(ini_TransPath, "ACADtables", "Note") };

                // Ищем переменные длины стобцов
                double[] iniColumnWidth = new double[NumberOfColumn];
                {
                    // A single parse failure for any of the seven keys drops every value already
                    // read and uses the default widths for all columns; double.Parse follows the
                    // current culture, so a decimal separator that does not match it also lands in
                    // the catch.
                    try
                    {
                        for (int i = 0; i < NumberOfColumn; i++)
                        {
                            iniColumnWidth[i] = double.Parse(ReadINI(iniOptionsPath, "TabColumnWidth", "ALBC" + i.ToString()));
                        }
                    }
                    catch
                    {
                        // Default widths in millimetres, summing to 185.
                        iniColumnWidth = new double[] { 35, 15, 40, 15, 20, 35, 25 };
                    }
                }
                // Sum of all column widths, later subtracted from as_XcoordinateSpec so the
                // insertion point sits one full table width to the left of that coordinate; with
                // the defaults in millimetres that is 185.
                double graphicWidth = 0;
                for (int i = 0; i < NumberOfColumn; i++)
                {
                    // Widths are kept in millimetres in the INI, so inch drawings divide by 25.4;
                    // for example, 35 becomes about 1.378.
                    if (inchDrawUnit) { tableList.Columns[i].Width = iniColumnWidth[i] / 25.4; graphicWidth = graphicWidth + (iniColumnWidth[i] / 25.4); }
                    else { tableList.Columns[i].Width = iniColumnWidth[i]; graphicWidth = graphicWidth + iniColumnWidth[i]; }

                    tableList.Cells[1, i].TextString = columnList[i];

                    tableList.Columns[i].TextHeight = ttn_fontHeightDet;
                    // The style name must exist in the text style table, or the indexer throws and
                    // the transaction is not committed.
                    tableList.Columns[i].TextStyleId = tst[as_textStyle];
                    tableList.Columns[i].Alignment = (CellAlignment)ttn_fontAlignDet;
                    // Every header column except the two weight columns is merged over rows 1 and
                    // 2; columns 3 and 4 share one header cell in row 1 and get separate
                    // sub-headers in row 2.
                    if (i != 3 & i != 4) { TryMergeTableCells(tableList, 1, i, 2, i, nameof(DrawTableListOfAssemblyes), 141); }
                }

                // borthers weight specially
                TryMergeTableCells(tableList, 1, 3, 1, 4, nameof(DrawTableListOfAssemblyes), 143);
                // Sub-headers under the shared weight header: weight of one piece in column 3,
                // weight of all pieces in column 4.
                tableList.Cells[2, 3].TextString = ReadINI(ini_TransPath, "ACADtables", "pcs");
                tableList.Cells[2, 4].TextString = ReadINI(ini_TransPath, "ACADtables", "all");

                // The title spans the whole width of row 0.
                TryMergeTableCells(tableList, 0, 0, 0, NumberOfColumn - 1, nameof(DrawTableListOfAssemblyes), 147);
                tableList.Rows[0].Height = ttn_rowHeightHead;

                tableList.Cells[0, 0].TextString = ReadINI(ini_TransPath, "ACADtables", "List of assemblies");

                // Rows 0 to 2 are header rows and get the header font height, alignment and row
                // height instead of the data settings.
                for (int i = 0; i < 3; i++)
                {
                    tableList.Rows[i].TextHeight = ttn_fontHeightHead;
                    tableList.Rows[i].Alignment = (CellAlignment)ttn_fontAlignHead;
                    tableList.Rows[i].Height = ttn_rowHeightHead;
                }

                // Заполнеяем таблицу реальными данными
                for (int i = 0; i < count; i++)
                {
                    tableList.Cells[i + 3, 0].TextString = Assemblylist[i].mpiMainPartName;
                    tableList.Cells[i + 3, 1].TextString = Assemblylist[i].mpiQty.ToString();
                    tableList.Cells[i + 3, 2].TextString = Assemblylist[i].mpiRole;
                    // The piece weight is rounded to ttn_roundWeight digits; for example, 1.234
                    // with one digit shows "1.2". ToString uses the current culture, so the
                    // decimal separator follows the user's locale.
                    tableList.Cells[i + 3, 3].TextString = Math.Round(Assemblylist[i].mpiWeight, ttn_roundWeight).ToString();
                    // The row total multiplies before rounding: 1.234 × 3 = 3.702, shown as "3.7"
                    // with one digit.
                    tableList.Cells[i + 3, 4].TextString = Math.Round(Assemblylist[i].mpiWeight * Assemblylist[i].mpiQty, ttn_roundWeight).ToString();
                    // Without a license this cell stays empty, but the column and its header are
                    // still drawn.
                    if (isLicset) { tableList.Cells[i + 3, 5].TextString = Assemblylist[i].mpiDraw; }
                    tableList.Cells[i + 3, 6].TextString = Assemblylist[i].mpiNote;

                    // Sums unrounded weight × quantity, so the final total can differ slightly
                    // from the sum of the rounded cells shown above.
                    allTotalWeight = allTotalWeight + Assemblylist[i].mpiWeight * Assemblylist[i].mpiQty;
                }

                // Вставляем таблицу в чертеж
                tableList.Position = new Point3d(as_XcoordinateSpec - (graphicWidth), as_YcoordinateSpec, 0);
                // The total row merges columns 0 to 3 for the label and 4 to 6 for the value, so
                // the sum sits under the all-pieces weight column.
                TryMergeTableCells(tableList, count + 3, 0, count + 3, 3, nameof(DrawTableListOfAssemblyes), 172);
                TryMergeTableCells(tableList, count + 3, 4, count + 3, 6, nameof(DrawTableListOfAssemblyes), 173);
                tableList.Cells[count + 3, 0].TextString = ReadINI(ini_TransPath, "ACADtables", "Total:");
                // Only the overall total uses ttn_roundFinalWeight; the rows use ttn_roundWeight.
                tableList.Cells[count + 3, 4].TextString = Math.Round(allTotalWeight, ttn_roundFinalWeight).ToString();

                // The layout is generated before the table is added to model space, after all
                // sizes, merges and texts are set.
                tableList.GenerateLayout();
                btr.AppendEntity(tableList);
                tr.AddNewlyCreatedDBObject(tableList, true);

                tr.Commit();
            }

            // Runs after the first commit, when the table already has an ObjectId in model space,
            // and opens it for write before SetTableOptions changes it.
            using (Transaction tr = doc.TransactionManager.StartTransaction())
            {
                // Получаем обьект на внесение изменений
                tr.GetObject(tableList.ObjectId, OpenMode.ForWrite);

                // получем текстовый стиль
                TextStyleTable tst = tr.GetObject(db.TextStyleTableId, OpenMode.ForRead) as TextStyleTable;

                // Опции DIM и стиль
                SetTableOptions(tableList, tst);
                tr.Commit();
            }
        }
        #endregion

        #region List of Paint
        /// <summary>
        /// Same seven-column layout as the assembly list, but columns 3 and 4 hold painted area per
        /// piece and for all pieces; the drawing-number column is filled for every row without any
        /// license check.
        /// </summary>
        public static void DrawTableListOfPaint(List<MainPartInfo> Assemblylist)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            using DocumentLock docLock = doc.LockDocument();
            Database db = HostApplicationServices.WorkingDatabase;
            Table tablePaint = new Table();

            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                CreateTextStyleAndGetCoordinates();
                // Uses an as-cast here, so a wrong object type would surface later as a null
                // reference rather than at the cast.
                BlockTableRecord btr = tr.GetObject(msId, OpenMode.ForWrite) as BlockTableRecord;
                TextStyleTable tst = tr.GetObject(db.TextStyleTableId, OpenMode.ForRead) as TextStyleTable;

                int count = Assemblylist.Count;
                int NumberOfColumn = 7;
                double allTotalPaint = 0;
                // The row count is the data count plus title, two header rows and total, as in the
                // assembly list.
                tablePaint.SetSize(count + 4, NumberOfColumn);
                SetTableTextMargin(tablePaint, NumberOfColumn, count + 4);

                tablePaint.SetRowHeight(ttn_rowHeightDet);

                // Определяем заголовок колонки размера детали
                string colPaint = ReadINI(ini_TransPath, "ACADtables", "Area, sq.m");
                // Imperial units only change the header text; the area values are written as
                // stored in mpiPaint.
                if (ttn_units == "imperial") { colPaint = ReadINI(ini_TransPath, "ACADtables", "Area, pcs ft²"); }

                // Заголовки таблицы
                string[] columnList = {
                                        ReadINI(ini_TransPath, "ACADtables", "Assembly name"),
                                        ReadINI(ini_TransPath, "ACADtables", "Quantity, pcs."),
                                        ReadINI(ini_TransPath, "ACADtables", "Role"),
                                        colPaint, "",
                                        ReadINI(ini_TransPath, "ACADtables", "Drawing number"),
                                        ReadINI(ini_TransPath, "ACADtables", "Note") };

                // Ищем переменные длины стобцов
                double[] iniColumnWidth = new double[NumberOfColumn];
                {
                    try
                    {
                        for (int i = 0; i < NumberOfColumn; i++)
                        {
                            iniColumnWidth[i] = double.Parse(ReadINI(iniOptionsPath, "TabColumnWidth", "ALBC" + i.ToString()));
                        }
                    }
                    catch
                    {
                        // Reads the same ALBC width keys and uses the same defaults as the
                        // assembly list, so both tables share column widths.
                        iniColumnWidth = new double[] { 35, 15, 40, 15, 20, 35, 25 };
                    }
                }
                double graphicWidth = 0;
                // The bound 7 matches NumberOfColumn; the two would have to change together.
                for (int i = 0; i < 7; i++)
                {
                    // Millimetre widths are converted to inches for inch drawings, as in the
                    // assembly list.
                    if (inchDrawUnit) { tablePaint.Columns[i].Width = iniColumnWidth[i] / 25.4; graphicWidth = graphicWidth + (iniColumnWidth[i] / 25.4); }
                    else { tablePaint.Columns[i].Width = iniColumnWidth[i]; graphicWidth = graphicWidth + iniColumnWidth[i]; }

                    tablePaint.Cells[1, i].TextString = columnList[i];

                    tablePaint.Columns[i].TextHeight = ttn_fontHeightDet;
                    tablePaint.Columns[i].TextStyleId = tst[as_textStyle];
                    tablePaint.Columns[i].Alignment = (CellAlignment)ttn_fontAlignDet;

                    // Paint columns 3 and 4 are left unmerged vertically so they can share one
                    // header in row 1.
                    if (i != 3 & i != 4) TryMergeTableCells(tablePaint, 1, i, 2, i, nameof(DrawTableListOfPaint), 251);
                }

                // Вставляем таблицу в чертеж
                tablePaint.Position = new Point3d(as_XcoordinateSpec - (graphicWidth), as_YcoordinateSpec, 0);

                // borthers weight specially
                TryMergeTableCells(tablePaint, 1, 3, 1, 4, nameof(DrawTableListOfPaint), 255);
                tablePaint.Cells[2, 3].TextString = ReadINI(ini_TransPath, "ACADtables", "pcs");
                tablePaint.Cells[2, 4].TextString = ReadINI(ini_TransPath, "ACADtables", "all");

                TryMergeTableCells(tablePaint, 0, 0, 0, NumberOfColumn - 1, nameof(DrawTableListOfPaint), 259);
                // The loop below sets rows 0 to 2 to ttn_rowHeightHead, so the final height of row
                // 0 comes from that loop.
                tablePaint.Rows[0].Height = 10;

                tablePaint.Cells[0, 0].TextString = ReadINI(ini_TransPath, "ACADtables", "List of painted area");

                // Header rows 0 to 2 get the header font settings after the column settings, so
                // these row values are applied last.
                for (int i = 0; i < 3; i++)
                {
                    tablePaint.Rows[i].TextHeight = ttn_fontHeightHead;
                    tablePaint.Rows[i].Alignment = (CellAlignment)ttn_fontAlignHead;
                    tablePaint.Rows[i].Height = ttn_rowHeightHead;
                }

                // Заполнеяем таблицу реальными данами
                for (int i = 0; i < count; i++)
                {
                    tablePaint.Cells[i + 3, 0].TextString = Assemblylist[i].mpiMainPartName;
                    tablePaint.Cells[i + 3, 1].TextString = Assemblylist[i].mpiQty.ToString();
                    tablePaint.Cells[i + 3, 2].TextString = Assemblylist[i].mpiRole;
                    tablePaint.Cells[i + 3, 3].TextString = Math.Round(Assemblylist[i].mpiPaint, ttn_roundPaint).ToString();
                    // The row total uses ttn_roundFinalPaint while the piece area uses
                    // ttn_roundPaint.
                    tablePaint.Cells[i + 3, 4].TextString = Math.Round(Assemblylist[i].mpiPaint * Assemblylist[i].mpiQty, ttn_roundFinalPaint).ToString();
                    // Written for every row, unlike the assembly list, where this cell depends on
                    // the license.
                    tablePaint.Cells[i + 3, 5].TextString = Assemblylist[i].mpiDraw;
                    tablePaint.Cells[i + 3, 6].TextString = Assemblylist[i].mpiNote;

                    // Each area is rounded to two digits before it is multiplied; Math.Round
                    // rounds half to even, so 0.125 becomes 0.12 and four pieces add 0.48.
                    allTotalPaint = allTotalPaint + Math.Round(Assemblylist[i].mpiPaint, 2) * Assemblylist[i].mpiQty;
                }

                // The total label spans columns 0 to 3 and the value spans 4 to 6, placing the sum
                // under the all-pieces area column.
                TryMergeTableCells(tablePaint, count + 3, 0, count + 3, 3, nameof(DrawTableListOfPaint), 281);
                TryMergeTableCells(tablePaint, count + 3, 4, count + 3, 6, nameof(DrawTableListOfPaint), 282);
                tablePaint.Cells[count + 3, 0].TextString = ReadINI(ini_TransPath, "ACADtables", "Total:");
                // The accumulated total is rounded once more with ttn_roundFinalPaint for display.
                tablePaint.Cells[count + 3, 4].TextString = Math.Round(allTotalPaint, ttn_roundFinalPaint).ToString();

                tablePaint.GenerateLayout();
                btr.AppendEntity(tablePaint);
                tr.AddNewlyCreatedDBObject(tablePaint, true);

                tr.Commit();
            }

            // A second transaction on the committed table applies the shared table options, as in
            // the assembly list.
            using (Transaction tr = doc.TransactionManager.StartTransaction())
            {
                // Получаем обьект на внесение изменений
                tr.GetObject(tablePaint.ObjectId, OpenMode.ForWrite);

                // получем текстовый стиль
                TextStyleTable tst = tr.GetObject(db.TextStyleTableId, OpenMode.ForRead) as TextStyleTable;

                // Опции DIM и стиль
                SetTableOptions(tablePaint, tst);
                tr.Commit();
            }
        }
        #endregion

        #region Trebuetsya izgotovit
        /// <summary>
        /// Builds a four-column table with name, quantity, and weight per piece and for all pieces,
        /// with the same title, two-row header and total row layout as the other two tables.
        /// </summary>
        public static void DrawTableTrebuetsyaIzgotovit(List<MainPartInfo> Assemblylist)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            using DocumentLock docLock = doc.LockDocument();
            Database db = HostApplicationServices.WorkingDatabase;
            Table tableTrebuetsyaIzgotovit = new Table();

            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                CreateTextStyleAndGetCoordinates();
                BlockTableRecord btr = (BlockTableRecord)tr.GetObject(msId, OpenMode.ForWrite);
                TextStyleTable tst = tr.GetObject(db.TextStyleTableId, OpenMode.ForRead) as TextStyleTable;

                int count = Assemblylist.Count;
                // Four columns, so the shared weight header covers columns 2 and 3 instead of 3
                // and 4.
                int NumberOfColumn = 4;
                double allTotalWeight = 0;
                tableTrebuetsyaIzgotovit.SetSize(count + 4, NumberOfColumn);
                SetTableTextMargin(tableTrebuetsyaIzgotovit, NumberOfColumn, count + 4);

                tableTrebuetsyaIzgotovit.SetRowHeight(ttn_rowHeightDet);

                // Определяем заголовок колонки соса детали
                string colWeight = ReadINI(ini_TransPath, "ACADtables", "Weight, kg");
                if (ttn_units == "imperial") { colWeight = ReadINI(ini_TransPath, "ACADtables", "Weight, lb"); }

                // Заголовки таблицы
                string[] columnList = {
                                        ReadINI(ini_TransPath, "ACADtables", "Assem. name"),
                                        ReadINI(ini_TransPath, "ACADtables", "Qty, pcs."),
                                        colWeight, "" };

                // Ищем переменные длины стобцов
                double[] iniColumnWidth = new double[NumberOfColumn];
                {
                    try
                    {
                        for (int i = 0; i < NumberOfColumn; i++)
                        {
                            // Uses its own RPBC width keys; a parse failure on any of the four
                            // falls back to all defaults.
                            iniColumnWidth[i] = double.Parse(ReadINI(iniOptionsPath, "TabColumnWidth", "RPBC" + i.ToString()));
                        }
                    }
                    catch
                    {
                        // Default widths in millimetres, summing to 85.
                        iniColumnWidth = new double[] { 20, 20, 20, 25 };
                    }
                }
                double graphicWidth = 0;
                for (int i = 0; i < NumberOfColumn; i++)
                {
                    if (inchDrawUnit) { tableTrebuetsyaIzgotovit.Columns[i].Width = iniColumnWidth[i] / 25.4; graphicWidth = graphicWidth + (iniColumnWidth[i] / 25.4); }
                    else { tableTrebuetsyaIzgotovit.Columns[i].Width = iniColumnWidth[i]; graphicWidth = graphicWidth + iniColumnWidth[i]; }

                    tableTrebuetsyaIzgotovit.Columns[i].TextHeight = ttn_fontHeightDet;
                    tableTrebuetsyaIzgotovit.Cells[1, i].TextString = columnList[i];
                    tableTrebuetsyaIzgotovit.Columns[i].TextStyleId = tst[as_textStyle];
                    tableTrebuetsyaIzgotovit.Columns[i].Alignment = (CellAlignment)ttn_fontAlignDet;

                    // Name and quantity headers are merged over rows 1 and 2; the weight columns 2
                    // and 3 stay split for the shared header.
                    if (i != 2 & i != 3) { TryMergeTableCells(tableTrebuetsyaIzgotovit, 1, i, 2, i, nameof(DrawTableTrebuetsyaIzgotovit), 358); }
                }

                // Вставляем таблицу в чертеж
                tableTrebuetsyaIzgotovit.Position = new Point3d(as_XcoordinateSpec - (graphicWidth), as_YcoordinateSpec, 0);

                // borthers weight specially
                TryMergeTableCells(tableTrebuetsyaIzgotovit, 1, 2, 1, 3, nameof(DrawTableTrebuetsyaIzgotovit), 363);
                // Sub-headers for piece and total weight, placed under the header merged across
                // columns 2 and 3 in row 1.
                tableTrebuetsyaIzgotovit.Cells[2, 2].TextString = ReadINI(ini_TransPath, "ACADtables", "pcs");
                tableTrebuetsyaIzgotovit.Cells[2, 3].TextString = ReadINI(ini_TransPath, "ACADtables", "all");

                TryMergeTableCells(tableTrebuetsyaIzgotovit, 0, 0, 0, NumberOfColumn - 1, nameof(DrawTableTrebuetsyaIzgotovit), 367);
                // This table sets no separate title row height here; the loop below gives rows 0
                // to 2 the header height.
                tableTrebuetsyaIzgotovit.Cells[0, 0].TextString = ReadINI(ini_TransPath, "ACADtables", "Required to produce");

                for (int i = 0; i < 3; i++)
                {
                    tableTrebuetsyaIzgotovit.Rows[i].TextHeight = ttn_fontHeightHead;
                    tableTrebuetsyaIzgotovit.Rows[i].Alignment = (CellAlignment)ttn_fontAlignHead;
                    tableTrebuetsyaIzgotovit.Rows[i].Height = ttn_rowHeightHead;
                }

                // Заполнеяем таблицу реальными данами
                for (int i = 0; i < count; i++)
                {
                    tableTrebuetsyaIzgotovit.Cells[i + 3, 0].TextString = Assemblylist[i].mpiMainPartName;
                    tableTrebuetsyaIzgotovit.Cells[i + 3, 1].TextString = Assemblylist[i].mpiQty.ToString();
                    // Unlike the assembly list, both the piece weight and the row total use
                    // ttn_roundFinalWeight.
                    tableTrebuetsyaIzgotovit.Cells[i + 3, 2].TextString = Math.Round(Assemblylist[i].mpiWeight, ttn_roundFinalWeight).ToString();
                    tableTrebuetsyaIzgotovit.Cells[i + 3, 3].TextString = Math.Round(Assemblylist[i].mpiWeight * Assemblylist[i].mpiQty, ttn_roundFinalWeight).ToString();

                    allTotalWeight = allTotalWeight + Assemblylist[i].mpiWeight * Assemblylist[i].mpiQty;
                }

                // Only columns 0 to 2 are merged for the label, so the total lands in column 3,
                // the all-pieces weight column.
                TryMergeTableCells(tableTrebuetsyaIzgotovit, count + 3, 0, count + 3, 2, nameof(DrawTableTrebuetsyaIzgotovit), 385);
                tableTrebuetsyaIzgotovit.Cells[count + 3, 0].TextString = ReadINI(ini_TransPath, "ACADtables", "Total:");
                // The sum of unrounded weight × quantity is rounded once, for example 3.702 + 2.5
                // = 6.202, shown as "6.2" with one digit.
                tableTrebuetsyaIzgotovit.Cells[count + 3, 3].TextString = Math.Round(allTotalWeight, ttn_roundFinalWeight).ToString();

                tableTrebuetsyaIzgotovit.GenerateLayout();
                btr.AppendEntity(tableTrebuetsyaIzgotovit);
                tr.AddNewlyCreatedDBObject(tableTrebuetsyaIzgotovit, true);

                tr.Commit();
            }

            // Reopens the committed table for write in a second transaction before applying the
            // shared table options.
            using (Transaction tr = doc.TransactionManager.StartTransaction())
            {
                // Получаем обьект на внесение изменений
                tr.GetObject(tableTrebuetsyaIzgotovit.ObjectId, OpenMode.ForWrite);

                // получем текстовый стиль
                TextStyleTable tst = tr.GetObject(db.TextStyleTableId, OpenMode.ForRead) as TextStyleTable;

                // Опции DIM и стиль
                SetTableOptions(tableTrebuetsyaIzgotovit, tst);
                tr.Commit();
            }
        }
        #endregion
    }
}
