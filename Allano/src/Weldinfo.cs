/*
 * The Weldinfo command adds up weld lengths by weld type and leg over the selected weld lines and
 * places a summary table in model space. Selected objects are filtered to WeldLine, each one is
 * echoed to the command line, and they are grouped into a list of string triples. A separate
 * AutoCAD transaction then builds a four-row table with a label column plus one column per group.
 * Type codes can be replaced with descriptions read from a text file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.PlottingServices;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.AdvanceSteel.Runtime;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.DotNetRoots.Units;
using Autodesk.AdvanceSteel.DocumentManagement;
using Database = Autodesk.AutoCAD.DatabaseServices.Database;
using Point3d = Autodesk.AutoCAD.Geometry.Point3d;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;
using ObjectId = Autodesk.AdvanceSteel.CADLink.Database.ObjectId;
using Transaction = Autodesk.AdvanceSteel.CADAccess.Transaction;
using TransactionManager = Autodesk.AdvanceSteel.CADAccess.TransactionManager;
using Table = Autodesk.AutoCAD.DatabaseServices.Table;

namespace Allano
{
    public class Weldinfo
    {
        [CommandMethod("TEST_GROUP", "Weldinfo", "Weldinfo", CommandFlags.UsePickSet | CommandFlags.Redraw)]
        public void Create()
        {
            // Each entry is {type, leg, total length}, all stored as strings. Type and leg are
            // matched as text, so equal legs written differently would become separate entries.
            List<string[]> weldTypeSizeArr = new List<string[]>();// array of all T and K welds types
            // Select several elements
            List<ObjectId> oIds = UserInteraction.SelectObjects();

            // Transaction for all selected objects
            DocumentManager.LockCurrentDocument();
            Transaction myT = TransactionManager.StartTransaction();
            // for each object in selection
            foreach (ObjectId oId in oIds)
            {
                // Only objects whose runtime type name is exactly WeldLine are used, so any other
                // type, including a subclass, is skipped.
                if (DatabaseManager.Open(oId).GetType().Name == "WeldLine")
                {
                    WeldLine wl0 = DatabaseManager.Open(oId) as WeldLine;
                    string wlType = wl0.GetWeldType(WeldPattern.eSeamPosition.kUpperSeam).ToString();
                    string wlThickness = wl0.Thickness.ToString();
                    // Lengths are rounded to whole units before they are added. For example, two
                    // welds of 10.4 give a total of 20 rather than 21, and the whole-number text
                    // is what int.Parse reads below.
                    string wlLength = Math.Round(wl0.Length).ToString();
                    Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("Тип: " + wlType + " K:" + wlThickness + " L:" + wlLength + "\n");
                    string[] weld = new string[] { wlType, wlThickness, wlLength };
                    // sum lengths of welds with the same type and leg
                    bool found = false;
                    // Entries are added only when no match exists, so at most one entry can match
                    // here.
                    for (int i = 0; i < weldTypeSizeArr.Count; i++)
                    {
                        if (weldTypeSizeArr[i][0] == weld[0] && weldTypeSizeArr[i][1] == weld[1])
                        {
                            int sumLength = int.Parse(weldTypeSizeArr[i][2]);
                            sumLength += int.Parse(weld[2]);
                            weldTypeSizeArr[i][2] = sumLength.ToString();
                            found = true;
                        }
                    }
                    if (!found) weldTypeSizeArr.Add(weld);
                }

            }

            // weld table in model space
            Database db = HostApplicationServices.WorkingDatabase;
            using (Autodesk.AutoCAD.DatabaseServices.Transaction acTrans = db.TransactionManager.StartTransaction())
            {
                BlockTable bt = (BlockTable)acTrans.GetObject(db.BlockTableId, OpenMode.ForRead);
                BlockTableRecord modelSpace = (BlockTableRecord)acTrans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                Table table = new Table();
                // Row 0 holds the title, and rows 1 to 3 hold type, leg and length. Column 0 holds
                // the labels, so the table is one column wider than the number of groups, and only
                // one column wide when no welds were selected.
                int rowCount = 4;
                int columnCount = weldTypeSizeArr.Count;
                double rowHeight = 8;
                double columnWidth = 15;
                double firstColumnWidth = 30;
                double textHeight = 3;
                table.SetSize(rowCount, columnCount + 1);
                table.SetRowHeight(rowHeight);
                table.SetColumnWidth(columnWidth);
                table.Position = new Point3d(-500, -500, 0);
                table.Columns[0].Width = firstColumnWidth;
                table.Columns[0].TextHeight = textHeight;
                table.Rows[0].Height = 12;
                table.Cells[0, 0].TextString = "Ведомость сварных швов:";
                table.Cells[1, 0].TextString = "Тип шва:";
                table.Cells[2, 0].TextString = "Катет:";
                table.Cells[3, 0].TextString = "Длина:";
                // Table row r+1 shows field r of each triple, so the type goes in row 1, the leg
                // in row 2 and the total in row 3.
                for (int row = 0; row < rowCount - 1; row++)
                {
                    for (int col = 0; col < columnCount; col++)
                    {
                        table.Cells[row + 1, col + 1].TextHeight = textHeight;
                        table.Cells[row + 1, col + 1].TextString = weldTypeSizeArr[col][row];
                        table.Cells[row + 1, col + 1].Alignment = CellAlignment.MiddleCenter;
                    }
                }

                // weld type descriptions
                string weldNamesFile = @"C:\Users\j.doe\YandexDisk\!WORK\DotNet\Welds.txt";
                if (File.Exists(weldNamesFile))
                {
                    string[] lines = File.ReadAllLines(weldNamesFile, Encoding.Default);
                    // Column 0 is included, so its label can also be replaced. Each line that
                    // contains the cell text replaces the cell with that line, minus the code
                    // followed by a space, and later matches overwrite earlier ones. For example,
                    // a line "K1 Fillet" turns a cell reading "K1" into "Fillet".
                    for (int col = 0; col <= columnCount; col++)
                    {
                        string cellText = table.Cells[1, col].TextString;
                        foreach (string line in lines)
                        {
                            if (line.Contains(cellText)) table.Cells[1, col].TextString = line.Replace(cellText + " ", "");
                        }
                    }
                }

                // The layout is generated before the table is appended, so its rows and columns
                // are sized when it is added to model space.
                table.GenerateLayout();
                modelSpace.AppendEntity(table);
                acTrans.AddNewlyCreatedDBObject(table, true);
                acTrans.Commit();
            }

            // The Advance Steel transaction is committed after the AutoCAD one, and the document
            // is unlocked last.
            myT.Commit();
            DocumentManager.UnlockCurrentDocument();
        }

    }
}
