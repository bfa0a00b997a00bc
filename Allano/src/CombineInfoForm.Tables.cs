/*
 * Builds AutoCAD Table entities in model space from the form's grids and from Titan's shared part
 * lists: a drawings list, a list of steel standard elements, a single part list and an ESKD
 * structure element list. Each handler locks the active document, opens a transaction, calls
 * Titan.CreateTextStyleAndGetCoordinates before reading Titan.msId, the spec coordinates and the
 * text style, then sizes the table, fills and styles the header rows and the data rows,
 * regenerates the layout, appends the table and commits. Most column widths come from the options
 * INI with hard-coded millimetre fallbacks, and most captions come from the translation INI.
 * Tables are placed at the spec X coordinate minus their total width, so their right edge lands on
 * that coordinate.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.IO;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.DatabaseServices;
using ApplicationServices = Autodesk.AutoCAD.ApplicationServices;

namespace Allano
{
	public partial class CombineInfoForm
	{		
		void buttonCreateV4_Click(object sender, EventArgs e)
		{
			// If the authorization check fails, the handler returns without drawing anything.
			if (!TitanGlobalCondition.TryAuthorizeCommand("CombineInfoForm.Tables.buttonCreateV4_Click"))
				return;
			CreateDrawingsTable();
		}

		/// <summary>
		/// Draws the table of the model's drawings at a picked point (behind the licence check).
		/// </summary>
		internal void CreateDrawingsTable()
		{
			using DocumentLock doclock = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument();
			Database db = HostApplicationServices.WorkingDatabase;
			using (Transaction acTrans = db.TransactionManager.StartTransaction())
			{
				// Comes first in the transaction because Titan.msId, the spec coordinates and the
				// text style name are all read after it.
				Titan.CreateTextStyleAndGetCoordinates();
				BlockTableRecord acBlkTblRec = (BlockTableRecord)acTrans.GetObject(Titan.msId, OpenMode.ForWrite);
				Table V4 = new Table();
				V4.BreakOptions = TableBreakOptions.RepeatTopAndBottomTitle;
				TextStyleTable styleTable = acTrans.GetObject(db.TextStyleTableId, OpenMode.ForRead) as TextStyleTable;
				int rows = this.dataGridDrawingsList.RowCount;
				int col = 3;
				// The table has two header rows (the merged title and the captions) plus one row
				// per grid row, so a grid with 5 rows gives 7 table rows.
				V4.SetSize(rows + 2, col);
				V4.SetRowHeight(Titan.ttn_rowHeightDet);
				Titan.SetTableTextMargin(V4, col, rows + 2);
				double[] width = new double[col];
				try {
					for(int i=0; i<col; i++) {
						// Reads keys BODC0 to BODC2. If any value is missing or fails
						// double.Parse, the catch replaces the whole array with the defaults, so
						// one bad key discards every configured width.
						width[i] = double.Parse(Titan.ReadINI(Titan.iniOptionsPath, "TabColumnWidth", "BODC" + i.ToString()));
					}
				} catch { width = new double[] { 20, 130, 35}; }
				double summWidth = 0;
				for (int i=0; i < col; i++){
					// INI widths are millimetres and are divided by 25.4 when drawing in inches.
					// The default 130 becomes about 5.118, and the default total of 185 becomes
					// about 7.283.
					if (Titan.inchDrawUnit) {
						V4.Columns[i].Width = width[i] / 25.4;
						summWidth += width[i] / 25.4;
					} else {
						V4.Columns[i].Width = width[i];
						summWidth += width[i];
					}
				}
				// With the default metric widths the table spans from X-185 to X.
				V4.Position = new Point3d(Titan.as_XcoordinateSpec-summWidth, Titan.as_YcoordinateSpec, 0);
				V4.MergeCells(CellRange.Create(V4, 0, 0, 0, 2));
				V4.Cells[0,0].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Bill of working drawings");
				V4.Cells[1,0].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Drawing No");
				V4.Cells[1,1].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Drawing Name");
				V4.Cells[1,2].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Note");

				// Data starts at table row 2. Only grid columns 0 and 1 are copied, so the Note
				// column is left empty.
				for (int i=0; i < rows; i++) {
					V4.Cells[i+2,0].TextString = dataGridDrawingsList[0,i].Value.ToString();
					V4.Cells[i+2,1].TextString = dataGridDrawingsList[1,i].Value.ToString();
					V4.Rows[i+2].TextHeight = Titan.ttn_fontHeightDet;
					V4.Rows[i+2].Alignment = (CellAlignment)Titan.ttn_fontAlignDet;
					V4.Rows[i+2].TextStyleId = styleTable[Titan.as_textStyle];
				}

				// Header styling runs after the data rows. The header row height replaces the
				// detail height that SetRowHeight gave every row.
				for (int i=0; i < 2; i++) {
					V4.Rows[i].TextHeight = Titan.ttn_fontHeightHead;
					V4.Rows[i].Alignment = (CellAlignment)Titan.ttn_fontAlignHead;
					V4.Rows[i].Height = Titan.ttn_rowHeightHead;
					V4.Rows[i].TextStyleId = styleTable[Titan.as_textStyle];
				}
				V4.Columns[0].Alignment = (CellAlignment)Titan.ttn_fontAlignHead;
				// Layout is regenerated after all sizes and text are set and before the table is
				// added to model space.
				V4.GenerateLayout();
				acBlkTblRec.AppendEntity(V4);
				acTrans.AddNewlyCreatedDBObject(V4, true);
				acTrans.Commit();
			}
		}
		
		/// <summary>
		/// Builds the steel standard elements table with six fixed metric widths and literal
		/// captions. It reads no INI widths and does no inch conversion.
		/// </summary>
		void buttonCreateVTM_Click(object sender, EventArgs e)
		{
			using DocumentLock doclock = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument();
			Table VTM = new Table();
			Database db = HostApplicationServices.WorkingDatabase;
			using (Transaction acTrans = db.TransactionManager.StartTransaction())
			{	Titan.CreateTextStyleAndGetCoordinates();
				BlockTableRecord acBlkTblRec = (BlockTableRecord)acTrans.GetObject(Titan.msId, OpenMode.ForWrite);
				TextStyleTable styleTable = acTrans.GetObject(db.TextStyleTableId, OpenMode.ForRead) as TextStyleTable;
				int rows = this.dataGridVTM.RowCount;
				int col = 6;
				VTM.SetSize(rows + 2, col);
				VTM.SetRowHeight(Titan.ttn_rowHeightDet);
				// The 185 offset equals the sum of the fixed widths set below (15+60+65+10+15+20),
				// which keeps the right edge on the spec X coordinate.
				VTM.Position = new Point3d(Titan.as_XcoordinateSpec-185, Titan.as_YcoordinateSpec, 0);
				VTM.MergeCells(CellRange.Create(VTM, 0, 0, 0, col - 1));
				VTM.Cells[0,0].TextString = "Ведомость стальных типовых элементов";
				VTM.Cells[1,0].TextString = "Поз.";
				VTM.Cells[1,1].TextString = "Обозначение";
				VTM.Cells[1,2].TextString = "Наименование";
				VTM.Cells[1,3].TextString = "Кол., шт.";
				VTM.Cells[1,4].TextString = "Масса ед., кг.";
				VTM.Cells[1,5].TextString = "Примеч.";
				VTM.Columns[0].Width = 15;
				VTM.Columns[1].Width = 60;
				VTM.Columns[2].Width = 65;
				VTM.Columns[3].Width = 10;
				VTM.Columns[4].Width = 15;
				VTM.Columns[5].Width = 20;

				// All six grid columns are copied one-to-one into table columns 0 to 5, starting
				// at table row 2.
				for (int i=0; i < rows; i++) {
					VTM.Cells[i+2,0].TextString = dataGridVTM[0,i].Value.ToString();
					VTM.Cells[i+2,1].TextString = dataGridVTM[1,i].Value.ToString();
					VTM.Cells[i+2,2].TextString = dataGridVTM[2,i].Value.ToString();
					VTM.Cells[i+2,3].TextString = dataGridVTM[3,i].Value.ToString();
					VTM.Cells[i+2,4].TextString = dataGridVTM[4,i].Value.ToString();
					VTM.Cells[i+2,5].TextString = dataGridVTM[5,i].Value.ToString();
					VTM.Rows[i+2].TextHeight = Titan.ttn_fontHeightDet;
					VTM.Rows[i+2].Alignment = (CellAlignment)Titan.ttn_fontAlignDet;
					VTM.Rows[i+2].TextStyleId = styleTable[Titan.as_textStyle];
				}

				for (int i=0; i < 2; i++) {
					VTM.Rows[i].TextHeight = Titan.ttn_fontHeightHead;
					VTM.Rows[i].Alignment = (CellAlignment)Titan.ttn_fontAlignHead;
					VTM.Rows[i].Height = Titan.ttn_rowHeightHead;
					VTM.Rows[i].TextStyleId = styleTable[Titan.as_textStyle];
				}
				VTM.Columns[0].Alignment = (CellAlignment)Titan.ttn_fontAlignHead;
				// Unlike the other tables here, breaking is turned on as well as title repetition.
				VTM.BreakOptions = TableBreakOptions.EnableBreaking;
				VTM.BreakOptions |= TableBreakOptions.RepeatTopAndBottomTitle;
				VTM.GenerateLayout();
				acBlkTblRec.AppendEntity(VTM);
				acTrans.AddNewlyCreatedDBObject(VTM, true);
				acTrans.Commit();
			}
		}

		/// <summary>
		/// Builds the single part table from Titan.SPgroupedInfo, then reopens the committed table
		/// in a second transaction to apply Titan.SetTableOptions.
		/// </summary>
		void ButtonCreateSP_Click(object sender, EventArgs e)
		{
			ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
			using DocumentLock doclock = doc.LockDocument();
			Database db = HostApplicationServices.WorkingDatabase;
			Table table = new Table();
			double wtTable = 0;
			using (Transaction acTrans = db.TransactionManager.StartTransaction())
			{
				Titan.CreateTextStyleAndGetCoordinates();
				BlockTableRecord acBlkTblRec = (BlockTableRecord)acTrans.GetObject(Titan.msId, OpenMode.ForWrite);
				TextStyleTable styleTable = acTrans.GetObject(db.TextStyleTableId, OpenMode.ForRead) as TextStyleTable;
				int rows = Titan.SPgroupedInfo.Count;
				int col = 9;
				// Rows are the title, the captions, the subcaptions for the weight split, one row
				// per part, and a total row. Ten parts therefore give 14 rows.
				table.SetSize(rows + 4, col);
				Titan.SetTableTextMargin(table, col, rows + 4);
				table.SetRowHeight(Titan.ttn_rowHeightDet);
				double[] width = new double[col];
				try {
					for(int i=0; i<col; i++) {
						width[i] = double.Parse(Titan.ReadINI(Titan.iniOptionsPath, "TabColumnWidth", "SPBC" + i.ToString()));
					}
				} catch { width = new double[] { 12, 10, 25, 15, 15, 15, 18, 35, 40 }; }
				double summWidth = 0;
				// Text height, style and alignment are set per column for every row first; the
				// loop at 201 then overrides the three header rows.
				for (int i=0; i < col; i++){
					if (Titan.inchDrawUnit) {
						table.Columns[i].Width = width[i] / 25.4;
						summWidth += width[i] / 25.4;
					} else {
						table.Columns[i].Width = width[i];
						summWidth += width[i];
					}
					table.Columns[i].TextHeight = Titan.ttn_fontHeightDet;
					table.Columns[i].TextStyleId = styleTable[Titan.as_textStyle];
					table.Columns[i].Alignment = (CellAlignment)Titan.ttn_fontAlignDet;		
				}
				table.Cells[0,0].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Single part list");
				table.Cells[1,0].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "SP");
				table.Cells[1,1].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Qty, pcs.");
				table.Cells[1,2].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Section");
				// Only the exact string "imperial" selects the inch and pound captions; any other
				// value gets millimetres and kilograms.
				if (Titan.ttn_units == "imperial") {
					table.Cells[1,3].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Length, inch");
					table.Cells[1,4].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, lb");
				} else {
					table.Cells[1,3].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Length, mm");
					table.Cells[1,4].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, kg");
				}
				// Row 2 holds text only under the weight columns 4 and 5. The other columns are
				// merged down into row 1 at 207.
				table.Cells[2,4].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "pcs");
				table.Cells[2,5].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "all");
				table.Cells[1,6].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Material");
				table.Cells[1,7].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Standard");
				table.Cells[1,8].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Note");
				table.MergeCells(CellRange.Create(table, 0, 0, 0, 8));
				// The weight caption spans columns 4 and 5, above the "pcs" and "all" subcaptions.
				table.MergeCells(CellRange.Create(table, 1, 4, 1, 5));
				for (int i=0; i < 3; i++) {
					table.Rows[i].TextHeight = Titan.ttn_fontHeightHead;
					table.Rows[i].Alignment = (CellAlignment)Titan.ttn_fontAlignHead;
					table.Rows[i].TextStyleId = styleTable[Titan.as_textStyle];
					table.Rows[i].Height = Titan.ttn_rowHeightHead;
				}
				// Columns 4 and 5 are skipped because their row 1 is already merged horizontally
				// and their row 2 carries the subcaptions.
				for (int i=0; i < col; i++)
					if (i != 4 && i !=5)
						table.MergeCells(CellRange.Create(table, 1, i, 2, i));
				for (int i = 0; i < rows; i++) {
					table.Cells[i + 3, 0].TextString = Titan.SPgroupedInfo[i].SPnumber;
					table.Cells[i + 3, 1].TextString = Titan.SPgroupedInfo[i].Quantity.ToString();
					table.Cells[i + 3, 2].TextString = Titan.SPgroupedInfo[i].SectionFullName;
					if (Titan.ttn_units == "imperial") {
						// Imperial lengths are formatted as architectural distance strings with
						// ttn_roundLenght precision. Metric lengths use the plain ToString of the
						// stored value.
						table.Cells[i + 3, 3].TextString = Converter.DistanceToString(Titan.SPgroupedInfo[i].Length, DistanceUnitFormat.Architectural, Titan.ttn_roundLenght);
					} else {
						table.Cells[i + 3, 3].TextString = Titan.SPgroupedInfo[i].Length.ToString();
					}
					// Unit weight is rounded to ttn_roundWeight. The line total is weight times
					// quantity rounded to ttn_roundFinalWeight, so 2.5 times 4 pieces prints 10.
					table.Cells[i + 3, 4].TextString = Math.Round(Titan.SPgroupedInfo[i].Weight, Titan.ttn_roundWeight).ToString();
					table.Cells[i + 3, 5].TextString = Math.Round(Titan.SPgroupedInfo[i].Weight * Titan.SPgroupedInfo[i].Quantity, Titan.ttn_roundFinalWeight).ToString();
					table.Cells[i + 3, 6].TextString = Titan.SPgroupedInfo[i].Material;
					table.Cells[i + 3, 7].TextString = Titan.SPgroupedInfo[i].Standard;
					table.Cells[i + 3, 8].TextString = GetSinglePartNote(Titan.SPgroupedInfo[i]);
				}
				// The grand total sums QtyWeight over Titan.UniteVybInfo, not over the
				// SPgroupedInfo rows printed above.
				foreach (Titan.SinglePartInfo spInfo in Titan.UniteVybInfo) {
					wtTable += spInfo.QtyWeight;
				}
				// The last row merges the "Total:" label over columns 0 to 4 and the value over
				// columns 5 to 8.
				table.MergeCells(CellRange.Create(table, rows + 3, 0, rows + 3, 4));
				table.MergeCells(CellRange.Create(table, rows + 3, 5, rows + 3, 8));
				table.Cells[rows + 3, 0].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Total:");
				table.Cells[rows + 3, 5].TextString = Math.Round(wtTable, Titan.ttn_roundFinalWeight).ToString();
				table.Position = new Point3d(Titan.as_XcoordinateSpec-summWidth, Titan.as_YcoordinateSpec, 0);
				table.GenerateLayout();
				acBlkTblRec.AppendEntity(table);
				acTrans.AddNewlyCreatedDBObject(table, true);
				acTrans.Commit();
			}
			// Runs after the first commit, when the table already has an ObjectId. It opens the
			// table for write through the document's transaction manager so that
			// Titan.SetTableOptions can modify it.
			using (Transaction acTrans = doc.TransactionManager.StartTransaction())
			{
				acTrans.GetObject(table.ObjectId, OpenMode.ForWrite);
				TextStyleTable styleTable = acTrans.GetObject(db.TextStyleTableId, OpenMode.ForRead) as TextStyleTable;
				Titan.SetTableOptions(table, styleTable);
				acTrans.Commit();
			}
		}
		
		/// <summary>
		/// Builds the ESKD structure element table from dataGridVedEskd: a title row, a caption
		/// row, the grid rows and a total row. It then saves the ttn_noteeskd choice to the options
		/// INI.
		/// </summary>
		void buttonVeskdCreate_Click(object sender, EventArgs e)
		{
			using DocumentLock doclock = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument();
			Table VED = new Table();
			Database db = HostApplicationServices.WorkingDatabase;
			using (Transaction acTrans = db.TransactionManager.StartTransaction())
			{	
				Titan.CreateTextStyleAndGetCoordinates();
				BlockTableRecord acBlkTblRec = (BlockTableRecord)acTrans.GetObject(Titan.msId, OpenMode.ForWrite);
				VED.BreakOptions = TableBreakOptions.RepeatTopAndBottomTitle;
				TextStyleTable styleTable = acTrans.GetObject(db.TextStyleTableId, OpenMode.ForRead) as TextStyleTable;
				int rows = this.dataGridVedEskd.RowCount;
				int col = 6;
				// rows + 3 covers the title row, the caption row, the data rows and the total row.
				VED.SetSize(rows + 3, col);
				VED.SetRowHeight(Titan.ttn_rowHeightDet);
				Titan.SetTableTextMargin(VED, col, rows + 3);
				double[] width = new double[col];
				try {
					for(int i=0; i<col; i++) {
						width[i] = double.Parse(Titan.ReadINI(Titan.iniOptionsPath, "TabColumnWidth", "ESKD" + i.ToString()));
					}
				} catch { width = new double[] { 15, 60, 65, 10, 15, 20 }; }
				double summWidth = 0;
				for (int i=0; i < col; i++){
					if (Titan.inchDrawUnit) {
						VED.Columns[i].Width = width[i] / 25.4;
						summWidth += width[i] / 25.4;
					} else {
						VED.Columns[i].Width = width[i];
						summWidth += width[i];
					}
				}
				VED.Position = new Point3d(Titan.as_XcoordinateSpec-summWidth, Titan.as_YcoordinateSpec, 0);
				VED.MergeCells(CellRange.Create(VED, 0, 0, 0, 5));
				VED.Cells[0,0].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "List of structure elements");
				VED.Cells[1,0].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "SP");
				VED.Cells[1,1].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Identification");
				VED.Cells[1,2].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Name");
				VED.Cells[1,3].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Qty");
				VED.Cells[1,4].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, pcs kg");
				// The sixth caption shows either a note or the total weight, depending on
				// ttn_noteeskd. The cell values are copied from grid column 5 either way.
				if (Titan.ttn_noteeskd) {
					VED.Cells[1,5].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Note");
				} else {
					VED.Cells[1,5].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, all kg");
				}
				for (int i=0; i < rows; i++) {
					string nameText = "";
					// A name containing "/" is split at the slashes. Part 0 becomes the top and
					// part 1 the bottom; if part 1 contains lenSymbol, the text after it becomes
					// the length. For example "top/bot" + lenSymbol + "1200" gives the top "top",
					// the bottom "bot" and the length "1200". If any step throws, nameText stays
					// empty and the cell is blank.
					if(dataGridVedEskd[2,i].Value.ToString().Contains("/")) {
						try {
							string[] nameParts = dataGridVedEskd[2,i].Value.ToString().Split(new char[] {'/'});
							string topString = nameParts[0];
							string botString;
							string lenString = "";
							if (nameParts[1].Contains(lenSymbol)){
								int lenPos = nameParts[1].IndexOf(lenSymbol);
								botString = lenPos >= 0 ? nameParts[1].Substring(0, lenPos) : "";
								lenString = lenPos >= 0 ? nameParts[1].Substring(lenPos + lenSymbol.Length): "";
							}else
								botString = nameParts[1];
							nameText = eskdFraction(topString, botString, lenString);
						} catch {}
					} else nameText = dataGridVedEskd[2,i].Value.ToString();
					VED.Cells[i+2,0].TextString = dataGridVedEskd[0,i].Value.ToString();
					VED.Cells[i+2,1].TextString = dataGridVedEskd[1,i].Value.ToString();
					VED.Cells[i+2,2].TextString = nameText;
					VED.Cells[i+2,3].TextString = dataGridVedEskd[3,i].Value.ToString();
					VED.Cells[i+2,4].TextString = dataGridVedEskd[4,i].Value.ToString();
					VED.Cells[i+2,5].TextString = dataGridVedEskd[5,i].Value.ToString();
					VED.Rows[i+2].TextHeight = Titan.ttn_fontHeightDet;
					VED.Rows[i+2].Alignment = (CellAlignment)Titan.ttn_fontAlignDet;
					VED.Rows[i+2].TextStyleId = styleTable[Titan.as_textStyle];
				}

				// The total sums weight times quantity over Titan.Assemblylist, not over the grid
				// rows, and is rounded to ttn_roundFinalWeight.
				double masSoed=0;
				foreach (Titan.MainPartInfo mpi in Titan.Assemblylist) {
					masSoed += mpi.mpiWeight*mpi.mpiQty;
				}
				VED.MergeCells(CellRange.Create(VED, rows+2, 0, rows+2, 4));
				VED.Rows[rows+2].TextHeight = Titan.ttn_fontHeightDet;
				// The total label is right-aligned inside its merged cells 0 to 4. The value cell
				// uses the detail alignment.
				VED.Cells[rows+2,0].Alignment = CellAlignment.MiddleRight;
				VED.Cells[rows+2,5].Alignment = (CellAlignment)Titan.ttn_fontAlignDet;
				VED.Rows[rows+2].TextStyleId = styleTable[Titan.as_textStyle];
				VED.Cells[rows+2,0].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Total, including welds, kg.");
				VED.Cells[rows+2,5].TextString = Math.Round(masSoed, Titan.ttn_roundFinalWeight).ToString();

				// Header styling runs last, so it overrides the detail height from SetRowHeight on
				// rows 0 and 1.
				for (int i=0; i < 2; i++) {
					VED.Rows[i].TextHeight = Titan.ttn_fontHeightHead;
					VED.Rows[i].Alignment = (CellAlignment)Titan.ttn_fontAlignHead;
					VED.Rows[i].Height = Titan.ttn_rowHeightHead;
					VED.Rows[i].TextStyleId = styleTable[Titan.as_textStyle];
				}

				VED.GenerateLayout();
				acBlkTblRec.AppendEntity(VED);
				acTrans.AddNewlyCreatedDBObject(VED, true);
				acTrans.Commit();
			}
			// Persists the flag as "true" or "false" under Options/noteESKD. Any write failure is
			// ignored.
			try
			{
				if (Titan.ttn_noteeskd) {
					Titan.WriteINI(Titan.iniOptionsPath, "Options", "noteESKD", "true");
				} else
					Titan.WriteINI(Titan.iniOptionsPath, "Options", "noteESKD", "false");
			}
			catch {}
		}
		
		/// <summary>
		/// Scans Titan.Assemblylist for the first part whose Standard occurs in topString. On a
		/// match it reads the ESKD section label for that part's SectionType from the names INI and
		/// returns MText codes: \A1 sets middle alignment, \H sets the text height, and \S stacks
		/// topString over botString, followed by the length. With no match it returns the plain
		/// "top bot" text.
		/// </summary>
		private string eskdFraction(string topString, string botString, string lenString)
		{
			// This fallback leaves out lenString, so the length is shown only when a standard
			// matches.
			string eskdText = topString + " " + botString;
			string sect = "";
			foreach (Titan.MainPartInfo mpi in Titan.Assemblylist) {
				if (topString.Contains(mpi.mpiMPinfo.Standard)) {
					sect = Titan.ReadINI(Titan.ini_NamesPath, "SectionESKD", mpi.mpiMPinfo.SectionType);
					// The length gets lenSymbol back in front of it, since the caller removed the
					// symbol when splitting. An empty length stays empty.
					if (lenString.Length > 0)
						lenString = lenSymbol + lenString;
					eskdText = @"\A1;\H"+Titan.ttn_fontHeightDet.ToString()+@";" + sect + " {\\H"+Titan.ttn_fontHeightDet.ToString()+@";\S"+topString+"/"+botString+@";}\H"+Titan.ttn_fontHeightDet.ToString()+@";" + lenString;
					return eskdText;
				}
			}
			return eskdText;
		}
		
		/// <summary>
		/// Built once when the type is first used: a leading space, the translated "Length" value,
		/// and "=". Both the splitting in buttonVeskdCreate_Click and eskdFraction depend on this
		/// exact string.
		/// </summary>
		public static string lenSymbol = " "+Titan.ReadINI(Titan.ini_TransPath, "SystemValues", "Length") +"=";

		// Хелпер переводов для этой формы
		internal static string cb(string key) { return Titan.ReadINI(Titan.ini_TransPath, "Dialogs", key); }
	}
}
