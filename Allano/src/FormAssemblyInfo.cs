using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using ASCADLinkMgd.DocumentModel;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Allano
{
    public class FormAssemblyInfo : Form
    {
        private System.ComponentModel.IContainer components = null;

        public FormAssemblyInfo(List<Titan.SinglePartInfo> UniteAssemblyInfo, List<Titan.SinglePartInfo> AssemblyInfo, List<Titan.WeldInfo> WeldAssemblyInfo, string AssemblyName)
        {
            InitializeComponent();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;

            this.tabSOE.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Assembly list");
            this.tabVM.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Metal list");
            this.tabPNT.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Paint area");
            this.tabWLD.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Weld lines");
            this.tabSOESKD.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "List ESKD");
            this.buttonCreateSOE.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Create list");
            this.buttonCreateVM.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Create metal list");
            this.buttonCreateP.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Create list");
            this.buttonCreateWL.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Create list");
            this.buttonCopyPNT.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Copy XLS");
            this.buttonCopySPC.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Copy XLS");
            this.buttonCopyVYB.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Copy XLS");
            this.buttonCopyWL.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Copy XLS");

            this.dataGridViewTextBoxColumn1.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "SP");
            this.dataGridViewTextBoxColumn2.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Qty");
            this.dataGridViewTextBoxColumn3.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Section");
            this.Column8.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Material");
            this.Column9.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Standard");
            this.dataGridViewTextBoxColumn5.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Note");

            this.Column1.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Section");
            this.Column3.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Material");
            this.Column4.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Standard");
            this.Column5.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Note");

            this.dataGridViewTextBoxColumn6.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "SP");
            this.dataGridViewTextBoxColumn7.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Qty");
            this.dataGridViewTextBoxColumn10.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Coating");

            this.dataGridViewTextBoxColumn11.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weld type");
            this.dataGridViewTextBoxColumn12.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weld thickness");
            this.Column14.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Standard");
            this.Column15.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weld shape");
            

            dataGridViewESKD1.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "SP");
            dataGridViewESKD2.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Identification");
            dataGridViewESKD3.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Name");
            dataGridViewESKD4.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Material");
            dataGridViewESKD5.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Length");
            dataGridViewESKD6.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Qty");
            dataGridViewESKD7.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, pcs kg");
            dataGridViewESKD8.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Note");

            if (Titan.ttn_noteeskd)
            {
                radioButtonNote.Checked = true;
                radioButtonTWeight.Checked = false;
                dataGridViewESKD8.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Note");
            }
            else
            {
                radioButtonNote.Checked = false;
                radioButtonTWeight.Checked = true;
                dataGridViewESKD8.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, all kg");
            }


            if (Titan.ttn_units == "imperial")
            {
                dataGridViewTextBoxColumn4.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Length, inch");
                dataGridViewTextBoxColumn13.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Length, inch");
                Column6.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, pcs lb");
                Column7.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, all lb");
                Column2.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, lb");
                dataGridViewTextBoxColumn8.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Area, pcs ft²");
                dataGridViewTextBoxColumn9.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Area, all ft²");
            }
            else
            {
                dataGridViewTextBoxColumn4.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Length, mm");
                dataGridViewTextBoxColumn13.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Length, mm");
                Column6.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, pcs kg");
                Column7.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, all kg");
                Column2.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, kg");
                dataGridViewTextBoxColumn8.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Area, pcs sq.m");
                dataGridViewTextBoxColumn9.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Area, all sq.m");
            }
            if(Titan.ttn_language != "Lang_RU" && Titan.ttn_language != "Lang_UA" && Titan.ttn_language != "Lang_AZ" && Titan.ttn_language != "Lang_KZ" && Titan.ttn_language != "Lang_BG")
            { TabControlAssembly.TabPages.Remove(tabSOESKD); }

            foreach (Titan.SinglePartInfo Info in AssemblyInfo)
            {
                if (Titan.ttn_units == "imperial")
                {
                    dataGridSOE.Rows.Add(Info.SPnumber, Info.Quantity, Info.SectionFullName, Converter.DistanceToString(Info.Length, DistanceUnitFormat.Architectural, Titan.ttn_roundLenght), Math.Round(Info.Weight, Titan.ttn_roundWeight), Math.Round(Info.Quantity * Info.Weight, Titan.ttn_roundFinalWeight), Info.Material, Info.Standard, Info.Note);
                }
                else
                {
                    dataGridSOE.Rows.Add(Info.SPnumber, Info.Quantity, Info.SectionFullName, Info.Length, Math.Round(Info.Weight, Titan.ttn_roundWeight), Math.Round(Info.Quantity * Info.Weight, Titan.ttn_roundFinalWeight), Info.Material, Info.Standard, Info.Note);
                }
            }

            foreach (Titan.SinglePartInfo Info in AssemblyInfo)
            {
                dataGridPNT.Rows.Add(Info.SPnumber, Info.Quantity, Math.Round(Info.Paint, Titan.ttn_roundWeight), Math.Round(Info.Quantity * Info.Paint, Titan.ttn_roundFinalWeight), Info.Coating);
            }

            updateEskdList();


            foreach (Titan.SinglePartInfo Info in UniteAssemblyInfo)
            {
                dataGridVM.Rows.Add(Info.SectionNickName, Math.Round(Info.QtyWeight, Titan.ttn_roundFinalWeight), Info.Material, Info.Standard, Info.Note);
            }

            foreach (Titan.WeldInfo Info in WeldAssemblyInfo)
            {
                if (Titan.ttn_units == "imperial")
                {
                    dataGridWLD.Rows.Add(Info.WeldType, Converter.DistanceToString(Info.WeldThickness, DistanceUnitFormat.Architectural, Titan.ttn_roundThickness), Converter.DistanceToString(Info.WeldLength, DistanceUnitFormat.Architectural, Titan.ttn_roundLenght), Info.WeldStandard, Info.WeldShape);
                }
                else
                {
                    dataGridWLD.Rows.Add(Info.WeldType, Math.Round(Info.WeldThickness, Titan.ttn_roundThickness), Math.Round(Info.WeldLength, Titan.ttn_roundLenght), Info.WeldStandard, Info.WeldShape);
                }
            }

            if (!Titan.CheckLicense())
            {
                dataGridWLD.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
                dataGridPNT.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
                dataGridSOESKD.ClipboardCopyMode= DataGridViewClipboardCopyMode.Disable;
                buttonCreateWL.Enabled = false;
                buttonCreateP.Enabled = false;
                buttonCreateSOESKD.Enabled = false;
                buttonCopySPC.Enabled = false;
                buttonCopySOESKD.Enabled = false;
                buttonCopyVYB.Enabled = false;
                buttonCopyWL.Enabled = false;
                buttonCopyPNT.Enabled = false;
            }

            if (dataGridWLD.RowCount == 0)
            {
                buttonCreateWL.Enabled = false;
                buttonCopyWL.Enabled = false;
            }

            if (dataGridSOE.RowCount == 0)
            {
                buttonCreateSOE.Enabled = false;
                buttonCopySPC.Enabled = false;
            }

            if (dataGridVM.RowCount == 0)
            {
                buttonCreateVM.Enabled = false;
                buttonCopyVYB.Enabled = false;
            }

            if (dataGridPNT.RowCount == 0)
            {
                buttonCreateP.Enabled = false;
                buttonCopyPNT.Enabled = false;
            }
        }

        // Переменная Length в локализуемом файле переводов
        public static string lenSymbol = " " + Titan.ReadINI(Titan.ini_TransPath, "SystemValues", "Length") + "=";

        private void updateEskdList()
        {
            dataGridSOESKD.Rows.Clear();

            foreach (Titan.SinglePartInfo Info in Titan.AssemblyInfo)
            {
                string totalWeight = Info.Note;
                if (!Titan.ttn_noteeskd)
                {
                    totalWeight = Math.Round(Info.Quantity * Info.Weight, Titan.ttn_roundFinalWeight).ToString();
                }

                if (Info.SectionType == "GR" || Info.SectionType == "PL")
                {

                    dataGridSOESKD.Rows.Add(Info.SPnumber, Info.Article, removeNamePref(Info.SectionFullName) + "x" + Info.Length + " " + Info.Standard, Info.MaterialFullName, "", Info.Quantity, Math.Round(Info.Weight, Titan.ttn_roundWeight), totalWeight);
                }
                else
                {
                    dataGridSOESKD.Rows.Add(Info.SPnumber, Info.Article, removeNamePref(Info.SectionFullName) + " " + Info.Standard, Info.MaterialFullName, Info.Length, Info.Quantity, Math.Round(Info.Weight, Titan.ttn_roundWeight), totalWeight);
                }
            }

            if (Titan.boltsInfo.Count() > 0)
            { 
                // заполнение таблицы данными о болтах
                foreach (Titan.ConnectionInfo Info in Titan.boltsInfo)
                {
                    string totalWeight = Info.bltNote;
                    if (!Titan.ttn_noteeskd)
                    {
                        totalWeight = Math.Round(Info.bltWeight * Info.bltQty, Titan.ttn_roundFinalWeight).ToString();
                    }
                    dataGridSOESKD.Rows.Add(Info.bltPos, "", Info.bltType + " М" + Info.bltDiameter + "х" + Info.bltLength + " " + Titan.ReadINI(Titan.ini_NamesPath, "BoltMaterial", Info.bltMaterial) + " " + Titan.ReadINI(Titan.ini_NamesPath, "BoltStandard", Info.bltStandard), "", "", Info.bltQty, Math.Round(Info.bltWeight, Titan.ttn_roundWeight), totalWeight);
                }

                // болты и гайки могут иметь разные позиции, заполнение системы соединения после поз
                foreach (Titan.ConnectionInfo Info in Titan.screwInfo)
                {
                    string totalWeight = Info.bltNote;
                    if (!Titan.ttn_noteeskd)
                    {
                        totalWeight = Math.Round(Info.bltWeight * Info.bltQty, Titan.ttn_roundFinalWeight).ToString();
                    }
                    dataGridSOESKD.Rows.Add("", "", Info.bltType + " М" + Info.bltDiameter + " " + Titan.ReadINI(Titan.ini_NamesPath, "BoltMaterial", Info.bltMaterial) + " " + Titan.ReadINI(Titan.ini_NamesPath, "BoltStandard", Info.bltStandard), "", "", Info.bltQty, Math.Round(Info.bltWeight, Titan.ttn_roundWeight), totalWeight);
                }
            }


        }

        private void buttonCreateSOE_Click(object sender, EventArgs e)
        {
            DrawTableAssemblySpecification(Titan.AssemblyInfo, Titan.AssemblyName);
        }

        private void buttonCreateVM_Click(object sender, EventArgs e)
        {
            DrawTableMetalVyborka(Titan.UniteAssemblyInfo, Titan.Assemblylist);
        }

        private void buttonCreateP_Click(object sender, EventArgs e)
        {
            DrawTableAssemblyPaint(Titan.AssemblyInfo, Titan.AssemblyName);
        }

        private void buttonCreateWL_Click(object sender, EventArgs e)
        {
            DrawTableWeldingList(Titan.WeldAssemblyInfo);
        }

        private void copyWeldList_Click(object sender, EventArgs e)
        {
            if (TitanGlobalCondition.TryAuthorizeCommand("Infoform.copyWeldList_Click") == false)
            {
                return;
            }
            Titan.ExportDataGridToExcel(dataGridWLD);
        }

        private void buttonCopyPNT_Click(object sender, EventArgs e)
        {
            if (TitanGlobalCondition.TryAuthorizeCommand("Infoform.buttonCopyPNT_Click") == false)
            {
                return;
            }
            Titan.ExportDataGridToExcel(dataGridPNT);
        }

        private void buttonCopyVYB_Click(object sender, EventArgs e)
        {
            if (TitanGlobalCondition.TryAuthorizeCommand("Infoform.buttonCopyVYB_Click") == false)
            {
                return;
            }
            Titan.ExportDataGridToExcel(dataGridVM);
        }

        private void buttonCopySPC_Click(object sender, EventArgs e)
        {
            if (TitanGlobalCondition.TryAuthorizeCommand("Infoform.buttonCopySPC_Click") == false)
            {
                return;
            }
            Titan.ExportDataGridToExcel(dataGridSOE);
        }

        public static void DrawTableAssemblySpecification(List<Titan.SinglePartInfo> AssemblyInfo, string AssemblyName)
        {
            using DocumentLock acLckDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument();
            double TotalWeight = 0;
            Database acCurDb = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase;

            using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
            {
                Titan.CreateTextStyleAndGetCoordinates();

                BlockTableRecord acBlkTblRec = (BlockTableRecord)acTrans.GetObject(Titan.msId, OpenMode.ForWrite);

                Table acTable = new Table();

                TextStyleTable acTextStyleTbl = acTrans.GetObject(acCurDb.TextStyleTableId, OpenMode.ForRead) as TextStyleTable;

                int Row = AssemblyInfo.Count;
                int Column = 10;

                if (AssemblyInfo.Count > 1 || AssemblyInfo[0].Quantity > 1)
                {
                    if (Titan.ttn_weldPercent > 0)
                    {
                        acTable.SetSize(Row + 4, Column);
                        Titan.SetTableTextMargin(acTable, Column, Row + 4);
                    }
                    else
                    {
                        acTable.SetSize(Row + 3, Column);
                        Titan.SetTableTextMargin(acTable, Column, Row + 3);
                    }
                }
                else
                {
                    acTable.SetSize(Row + 3, Column);
                    Titan.SetTableTextMargin(acTable, Column, Row + 3);
                }

                acTable.SetRowHeight(Titan.ttn_rowHeightDet);
                acTable.Cells[0, 0].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Assembly list");
                acTable.Cells[1, 0].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Assembly");
                acTable.Cells[1, 1].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "SP");
                acTable.Cells[1, 2].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Qty, pcs.");
                acTable.Cells[1, 3].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Section");

                if (Titan.ttn_units == "imperial")
                {
                    acTable.Cells[1, 4].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Length, inch");
                    acTable.Cells[1, 5].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, lb");
                }
                else
                {
                    acTable.Cells[1, 4].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Length, mm");
                    acTable.Cells[1, 5].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, kg");
                }
                acTable.Cells[2, 5].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "pcs");
                acTable.Cells[2, 6].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "all");
                acTable.Cells[2, 7].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "MP");
                acTable.Cells[1, 8].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Material");
                acTable.Cells[1, 9].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Note");

                acTable.MergeCells(CellRange.Create(acTable, 0, 0, 0, 9));
                acTable.MergeCells(CellRange.Create(acTable, 1, 5, 1, 7));

                // определение ширины колонок таблицы
                double[] columnWidths = new double[10];

                try
                {
                    for (int l = 0; l < 10; l++)
                    {
                        columnWidths[l] = double.Parse(Titan.ReadINI(Titan.iniOptionsPath, "TabColumnWidth", "ALSC" + l.ToString()));
                    }
                }
                catch
                {
                    columnWidths = [20, 10, 10, 30, 20, 15, 15, 15, 20, 30];
                }

                double TableWidth = 0;
                for (int ls = 0; ls < 10; ls++)
                {
                    if (Titan.inchDrawUnit)
                    {
                        acTable.Columns[ls].Width = columnWidths[ls] / 25.4;
                        TableWidth += columnWidths[ls] / 25.4;
                    }
                    else
                    {
                        acTable.Columns[ls].Width = columnWidths[ls];
                        TableWidth += columnWidths[ls];
                    }

                    acTable.Columns[ls].TextHeight = Titan.ttn_fontHeightDet;
                    acTable.Columns[ls].TextStyleId = acTextStyleTbl[Titan.as_textStyle];
                    acTable.Columns[ls].Alignment = (CellAlignment)Titan.ttn_fontAlignDet;
                }

                acTable.Position = new Point3d(Titan.as_XcoordinateSpec - TableWidth, Titan.as_YcoordinateSpec, 0);


                for (int k = 0; k <= 9; k++)
                {
                    if (k != 5 && k != 6 && k != 7)
                    {
                        acTable.MergeCells(CellRange.Create(acTable, 1, k, 2, k));
                    }
                }


                acTable.Cells[3, 0].Alignment = (CellAlignment)Titan.ttn_fontAlignHead;
                acTable.Cells[3, 0].TextString = AssemblyName;
                for (int k = 0; k < 3; k++)
                {
                    acTable.Rows[k].TextHeight = Titan.ttn_fontHeightHead;
                    acTable.Rows[k].Alignment = (CellAlignment)Titan.ttn_fontAlignHead;
                    acTable.Rows[k].TextStyleId = acTextStyleTbl[Titan.as_textStyle];
                    acTable.Rows[k].Height = Titan.ttn_rowHeightHead;
                }

                for (int i = 0; i < Row; i++)
                {
                    acTable.Cells[i + 3, 1].TextString = AssemblyInfo[i].SPnumber;
                    acTable.Cells[i + 3, 2].TextString = AssemblyInfo[i].Quantity.ToString();
                    acTable.Cells[i + 3, 3].TextString = AssemblyInfo[i].SectionFullName;
                    if (Titan.ttn_units == "imperial")
                    {
                        acTable.Cells[i + 3, 4].TextString = Converter.DistanceToString(AssemblyInfo[i].Length, DistanceUnitFormat.Architectural, Titan.ttn_roundLenght);
                    }
                    else
                    {
                        acTable.Cells[i + 3, 4].TextString = AssemblyInfo[i].Length.ToString();
                    }
                    acTable.Cells[i + 3, 5].TextString = Math.Round(AssemblyInfo[i].Weight, Titan.ttn_roundWeight).ToString();
                    acTable.Cells[i + 3, 6].TextString = Math.Round(AssemblyInfo[i].Weight * AssemblyInfo[i].Quantity, Titan.ttn_roundFinalWeight).ToString();
                    acTable.Cells[i + 3, 8].TextString = AssemblyInfo[i].Material;
                    acTable.Cells[i + 3, 9].TextString = AssemblyInfo[i].Note;
                    TotalWeight += AssemblyInfo[i].Weight * AssemblyInfo[i].Quantity;
                }

                if (AssemblyInfo.Count > 1 || AssemblyInfo[0].Quantity > 1)
                {
                    if (Titan.ttn_weldPercent > 0)
                    {
                        acTable.Cells[3, 7].TextString = Math.Round((TotalWeight * (1 + Titan.ttn_weldPercent / 100)), Titan.ttn_roundFinalWeight).ToString();
                        acTable.Cells[Row + 3, 2].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "1% for weld lines");
                        acTable.Cells[Row + 3, 6].TextString = Math.Round((TotalWeight * (Titan.ttn_weldPercent / 100)), Titan.ttn_roundFinalWeight).ToString();
                        acTable.MergeCells(CellRange.Create(acTable, 3, 0, Row + 3, 0));
                        acTable.MergeCells(CellRange.Create(acTable, 3, 7, Row + 3, 7));
                        acTable.MergeCells(CellRange.Create(acTable, Row + 3, 2, Row + 3, 5));
                    }
                    else
                    {
                        acTable.Cells[3, 7].TextString = Math.Round((TotalWeight), Titan.ttn_roundFinalWeight).ToString();
                        acTable.MergeCells(CellRange.Create(acTable, 3, 7, Row + 2, 7));
                        acTable.MergeCells(CellRange.Create(acTable, 3, 0, Row + 2, 0));
                    }
                }
                else
                {
                    if (Titan.ttn_weldPercent <= 0)
                    {
                        acTable.Cells[3, 7].TextString = Math.Round((TotalWeight), Titan.ttn_roundFinalWeight).ToString();
                        acTable.MergeCells(CellRange.Create(acTable, 3, 7, Row + 2, 7));
                        acTable.MergeCells(CellRange.Create(acTable, 3, 0, Row + 2, 0));
                    }
                    else
                    {
                        acTable.Cells[3, 7].TextString = Math.Round((TotalWeight), Titan.ttn_roundFinalWeight).ToString();
                    }
                }


                acTable.Cells[3, 7].Alignment = (CellAlignment)Titan.ttn_fontAlignHead;
            
                acTable.GenerateLayout();
                acBlkTblRec.AppendEntity(acTable);
                acTrans.AddNewlyCreatedDBObject(acTable, true);
                acTrans.Commit();
            }
        }

        public static void DrawTableAssemblyPaint(List<Titan.SinglePartInfo> AssemblyInfo, string AssemblyName)
        {
            using DocumentLock acLckDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument();
            double TotalPaint = 0;
            Database acCurDb = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase;

            using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
            {
                Titan.CreateTextStyleAndGetCoordinates();

                BlockTableRecord acBlkTblRec = (BlockTableRecord)acTrans.GetObject(Titan.msId, OpenMode.ForWrite);

                Table acTable = new Table();

                TextStyleTable acTextStyleTbl = acTrans.GetObject(acCurDb.TextStyleTableId, OpenMode.ForRead) as TextStyleTable;

                int Row = AssemblyInfo.Count;
                int Column = 10;

                acTable.SetSize(Row + 3, Column);
                Titan.SetTableTextMargin(acTable, Column, Row + 3);
                acTable.SetRowHeight(Titan.ttn_rowHeightDet);
                acTable.Cells[0, 0].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Paint area for assembly");
                acTable.Cells[1, 0].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Assembly");
                acTable.Cells[1, 1].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "SP");
                acTable.Cells[1, 2].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Qty, pcs.");
                acTable.Cells[1, 3].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Section");

                if (Titan.ttn_units == "imperial")
                {
                    acTable.Cells[1, 4].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Length, inch");
                    acTable.Cells[1, 5].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Paint area, ft²");
                }
                else
                {
                    acTable.Cells[1, 4].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Length, mm");
                    acTable.Cells[1, 5].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Paint area, m²");
                }

                acTable.Cells[2, 5].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "pcs");
                acTable.Cells[2, 6].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "all");
                acTable.Cells[2, 7].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "MP");
                acTable.Cells[1, 8].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Coating");
                acTable.Cells[1, 9].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Note");

                acTable.MergeCells(CellRange.Create(acTable, 0, 0, 0, 9));
                acTable.MergeCells(CellRange.Create(acTable, 1, 5, 1, 7));
                acTable.MergeCells(CellRange.Create(acTable, 3, 0, Row + 2, 0));
                acTable.MergeCells(CellRange.Create(acTable, 3, 7, Row + 2, 7));

                for (int k = 0; k <= 9; k++)
                {
                    if (k != 5 && k != 6 && k != 7)
                    {
                        acTable.MergeCells(CellRange.Create(acTable, 1, k, 2, k));
                    }
                }

                // определение ширины колонок таблицы
                double[] columnWidths = new double[10];

                try
                {
                    for (int l = 0; l < 10; l++)
                    {
                        columnWidths[l] = double.Parse(Titan.ReadINI(Titan.iniOptionsPath, "TabColumnWidth", "PASC" + l.ToString()));
                    }
                }
                catch
                {
                    columnWidths = [20, 10, 10, 30, 20, 15, 15, 15, 25, 25];
                }

                for (int ls = 0; ls < 10; ls++)
                {
                    if (Titan.inchDrawUnit)
                    {
                        acTable.Columns[ls].Width = columnWidths[ls] / 25.4;
                    }
                    else
                    {
                        acTable.Columns[ls].Width = columnWidths[ls];
                    }

                    acTable.Columns[ls].TextHeight = Titan.ttn_fontHeightDet;
                    acTable.Columns[ls].TextStyleId = acTextStyleTbl[Titan.as_textStyle];
                    acTable.Columns[ls].Alignment = (CellAlignment)Titan.ttn_fontAlignDet;
                }

                if (Titan.inchDrawUnit)
                {
                    acTable.Position = new Point3d(Titan.as_XcoordinateSpec + 0.985, Titan.as_YcoordinateSpec, 0);
                }
                else
                {
                    acTable.Position = new Point3d(Titan.as_XcoordinateSpec + 25, Titan.as_YcoordinateSpec, 0);
                }

                for (int k = 0; k < 3; k++)
                {
                    acTable.Rows[k].TextHeight = Titan.ttn_fontHeightHead;
                    acTable.Rows[k].Alignment = (CellAlignment)Titan.ttn_fontAlignHead;
                    acTable.Rows[k].TextStyleId = acTextStyleTbl[Titan.as_textStyle];
                    acTable.Rows[k].Height = Titan.ttn_rowHeightHead;
                }

                for (int i = 0; i < Row; i++)
                {
                    acTable.Cells[i + 3, 1].TextString = AssemblyInfo[i].SPnumber;
                    acTable.Cells[i + 3, 2].TextString = AssemblyInfo[i].Quantity.ToString();
                    acTable.Cells[i + 3, 3].TextString = AssemblyInfo[i].SectionFullName;
                    if (Titan.ttn_units == "imperial")
                    {
                        acTable.Cells[i + 3, 4].TextString = Converter.DistanceToString(AssemblyInfo[i].Length, DistanceUnitFormat.Architectural, Titan.ttn_roundLenght);
                    }
                    else
                    {
                        acTable.Cells[i + 3, 4].TextString = AssemblyInfo[i].Length.ToString();
                    }
                    acTable.Cells[i + 3, 5].TextString = Math.Round(AssemblyInfo[i].Paint, Titan.ttn_roundPaint).ToString();
                    acTable.Cells[i + 3, 6].TextString = Math.Round(AssemblyInfo[i].Paint * AssemblyInfo[i].Quantity, Titan.ttn_roundFinalPaint).ToString();
                    acTable.Cells[i + 3, 8].TextString = AssemblyInfo[i].Coating;
                    acTable.Cells[i + 3, 9].TextString = AssemblyInfo[i].Note;
                    TotalPaint += AssemblyInfo[i].Paint * AssemblyInfo[i].Quantity;
                }
                acTable.Cells[3, 0].TextString = AssemblyName;
                acTable.Cells[3, 7].TextString = Math.Round((TotalPaint), Titan.ttn_roundFinalPaint).ToString();
                acTable.Cells[3, 0].Alignment = (CellAlignment)Titan.ttn_fontAlignHead;
                acTable.Cells[3, 7].Alignment = (CellAlignment)Titan.ttn_fontAlignHead;
            

                acTable.GenerateLayout();
                acBlkTblRec.AppendEntity(acTable);
                acTrans.AddNewlyCreatedDBObject(acTable, true);
                acTrans.Commit();
            }
        }

        private void buttonCreateSOESKD_Click(object sender, EventArgs e)
        {
            if (TitanGlobalCondition.TryAuthorizeCommand("Infoform.buttonCreateSOESKD_Click") == false)
            {
                return;
            }
            CreateEskdTable();
        }

        /// <summary>
        /// Draws the ESKD specification table of the assembly at a picked point (behind the licence check).
        /// </summary>
        internal void CreateEskdTable()
        {
            using DocumentLock acLckDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument();
            Database acCurDb = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase;

            using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
            {
                Titan.CreateTextStyleAndGetCoordinates();

                BlockTableRecord acBlkTblRec = (BlockTableRecord)acTrans.GetObject(Titan.msId, OpenMode.ForWrite);

                Table acTable = new Table();

                acTable.BreakOptions = TableBreakOptions.RepeatTopLabels;

                TextStyleTable acTextStyleTbl = acTrans.GetObject(acCurDb.TextStyleTableId, OpenMode.ForRead) as TextStyleTable;

                int Row = dataGridSOESKD.RowCount;
                int Column = 6;

                acTable.SetSize(Row + 3, Column);
                acTable.SetRowHeight(Titan.ttn_rowHeightDet);
                Titan.SetTableTextMargin(acTable, Column, Row + 3);
                // определение ширины колонок таблицы
                double[] columnWidths = new double[Column];

                // Ширина колонок с данными из ini файла
                try
                {
                    for (int l = 0; l < Column; l++)
                    {
                        columnWidths[l] = double.Parse(Titan.ReadINI(Titan.iniOptionsPath, "TabColumnWidth", "ESKD" + l.ToString()) );
                    }
                }
                catch
                {
                    columnWidths = [15, 60, 65, 10, 15, 20];
                }

                // Перевод в дюймы при необходимости
                double TableWidth = 0;
                for (int l = 0; l < Column; l++)
                {
                    if (Titan.inchDrawUnit)
                    {
                        acTable.Columns[l].Width = columnWidths[l] / 25.4;
                        TableWidth += columnWidths[l] / 25.4;
                    }
                    else
                    {
                        acTable.Columns[l].Width = columnWidths[l];
                        TableWidth += columnWidths[l];
                    }
                }
                acTable.Position = new Point3d(Titan.as_XcoordinateSpec - TableWidth, Titan.as_YcoordinateSpec, 0);

                acTable.MergeCells(CellRange.Create(acTable, 0, 0, 0, 5));
                acTable.Cells[0, 0].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "List of structure elements");

                // Шапка спецификации
                acTable.Cells[1, 0].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "SP");
                acTable.Cells[1, 1].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Identification");
                acTable.Cells[1, 2].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Name");
                acTable.Cells[1, 3].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Qty");
                acTable.Cells[1, 4].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, pcs kg");
                if (Titan.ttn_noteeskd)
                {
                    acTable.Cells[1, 5].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Note");
                }
                else
                {
                    acTable.Cells[1, 5].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, all kg");
                }

                // данные из таблицы формы
                for (int i = 0; i < Row; i++)
                {
                    acTable.Cells[i + 2, 0].TextString = dataGridSOESKD[0, i].Value.ToString();
                    acTable.Cells[i + 2, 1].TextString = dataGridSOESKD[1, i].Value.ToString();
                    acTable.Cells[i + 2, 2].TextString = eskdFraction(dataGridSOESKD[2, i].Value.ToString(), dataGridSOESKD[3, i].Value.ToString(), dataGridSOESKD[4, i].Value.ToString());
                    acTable.Cells[i + 2, 3].TextString = dataGridSOESKD[5, i].Value.ToString();
                    acTable.Cells[i + 2, 4].TextString = dataGridSOESKD[6, i].Value.ToString();
                    acTable.Cells[i + 2, 5].TextString = dataGridSOESKD[7, i].Value.ToString();
                    acTable.Rows[(i + 2)].TextHeight = Titan.ttn_fontHeightDet;
                    acTable.Rows[(i + 2)].Alignment = (CellAlignment)Titan.ttn_fontAlignDet;
                    acTable.Rows[(i + 2)].TextStyleId = acTextStyleTbl[Titan.as_textStyle];
                }

                // подсчёт общей массы
                double TotalWeight = 0;
                foreach (Titan.SinglePartInfo Info in Titan.AssemblyInfo)
                {
                    TotalWeight += Info.Weight * Info.Quantity;
                }

                // определение массы крепежа
                if (Titan.boltsInfo.Count() > 0)
                { 
                    foreach (Titan.ConnectionInfo Info in Titan.boltsInfo)
                    {
                        TotalWeight += Info.bltWeight * Info.bltQty;
                    }
                }
                if (Titan.screwInfo.Count() > 0)
                {
                    foreach (Titan.ConnectionInfo Info in Titan.screwInfo)
                    {
                        TotalWeight += Info.bltWeight * Info.bltQty;
                    }
                }
                

                acTable.MergeCells(CellRange.Create(acTable, Row + 2, 0, Row + 2, 4));
                // Общая масса
                acTable.Rows[(Row + 2)].TextHeight = Titan.ttn_fontHeightDet;
                acTable.Cells[Row + 2, 0].Alignment = CellAlignment.MiddleRight;
                acTable.Cells[Row + 2, 5].Alignment = (CellAlignment)Titan.ttn_fontAlignDet;
                acTable.Rows[(Row + 2)].TextStyleId = acTextStyleTbl[Titan.as_textStyle];
                acTable.Cells[Row + 2, 0].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Total, including welds, kg.");
                acTable.Cells[Row + 2, 5].TextString = Math.Round((TotalWeight * (1 + Titan.ttn_weldPercent / 100)), Titan.ttn_roundFinalWeight).ToString();

                // Заголовок таблицы
                for (int k = 0; k < 2; k++)
                {
                    acTable.Rows[k].TextHeight = Titan.ttn_fontHeightHead;
                    acTable.Rows[k].Alignment = (CellAlignment)Titan.ttn_fontAlignHead;
                    acTable.Rows[k].Height = Titan.ttn_rowHeightHead;
                    acTable.Rows[k].TextStyleId = acTextStyleTbl[Titan.as_textStyle];
                }
            
                acTable.GenerateLayout();
                acBlkTblRec.AppendEntity(acTable);
                acTrans.AddNewlyCreatedDBObject(acTable, true);
                acTrans.Commit();
            }
        }

        public static void DrawTableMetalVyborka(List<Titan.SinglePartInfo> UniteAssemblyInfo, List<Titan.MainPartInfo> Assemblylist)
        {
            using DocumentLock acLckDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument();
            double TotalWeight = 0;
            Database acCurDb = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase;

            using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
            {
                Titan.CreateTextStyleAndGetCoordinates();

                BlockTableRecord acBlkTblRec = (BlockTableRecord)acTrans.GetObject(Titan.msId, OpenMode.ForWrite);

                Table acTable = new Table();

                acTable.BreakOptions = TableBreakOptions.RepeatTopLabels;

                TextStyleTable acTextStyleTbl = acTrans.GetObject(acCurDb.TextStyleTableId, OpenMode.ForRead) as TextStyleTable;

                int Row = UniteAssemblyInfo.Count;
                int Column = 5;
                if (Row > 1 && Titan.ttn_weldPercent > 0)
                {
                    acTable.SetSize(Row + 5, Column);
                    Titan.SetTableTextMargin(acTable, Column, Row + 5);
                }
                else
                {
                    acTable.SetSize(Row + 3, Column);
                    Titan.SetTableTextMargin(acTable, Column, Row + 3);
                }
                acTable.SetRowHeight(Titan.ttn_rowHeightDet);


                double[] columnWidths = new double[Column];
                try
                {
                    for (int l = 0; l < Column; l++)
                    {
                        columnWidths[l] = double.Parse(Titan.ReadINI(Titan.iniOptionsPath, "TabColumnWidth", "MLSC" + l.ToString()));
                    }
                }
                catch
                {
                    columnWidths = [30, 20, 25, 30, 25];
                }

                double TableWidth = 0;
                for (int ls = 0; ls < Column; ls++)
                {
                    if (Titan.inchDrawUnit)
                    {
                        acTable.Columns[ls].Width = columnWidths[ls] / 25.4;
                        TableWidth += columnWidths[ls] / 25.4;
                    }
                    else
                    {
                        acTable.Columns[ls].Width = columnWidths[ls];
                        TableWidth += columnWidths[ls];
                    }
                    acTable.Columns[ls].TextHeight = Titan.ttn_fontHeightDet;
                    acTable.Columns[ls].TextStyleId = acTextStyleTbl[Titan.as_textStyle];
                    acTable.Columns[ls].Alignment = (CellAlignment)Titan.ttn_fontAlignDet;
                }

                if (Titan.inchDrawUnit)
                {
                    acTable.Position = new Point3d(Titan.as_XcoordinateSpec - TableWidth, (Titan.as_YcoordinateSpec - 5.9), 0);
                }
                else
                {
                    acTable.Position = new Point3d(Titan.as_XcoordinateSpec - TableWidth, (Titan.as_YcoordinateSpec - 150), 0);
                }


                acTable.Cells[0, 0].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Metal list");
                acTable.Cells[1, 0].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Section");


                if (Titan.ttn_units == "imperial")
                {
                    acTable.Cells[1, 1].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, lb");
                }
                else
                {
                    acTable.Cells[1, 1].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, kg");
                }


                acTable.Cells[1, 2].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Material");
                acTable.Cells[1, 3].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Standard");
                acTable.Cells[1, 4].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Note");

                acTable.MergeCells(CellRange.Create(acTable, 0, 0, 0, 4));

                // Заголовок таблицы
                for (int k = 0; k < 2; k++)
                {
                    acTable.Rows[k].TextHeight = Titan.ttn_fontHeightHead;
                    acTable.Rows[k].Alignment = (CellAlignment)Titan.ttn_fontAlignHead;
                    acTable.Rows[k].Height = Titan.ttn_rowHeightHead;
                }

                for (int i = 0; i < Row; i++)
                {
                    acTable.Cells[i + 2, 0].TextString = UniteAssemblyInfo[i].SectionNickName;
                    acTable.Cells[i + 2, 1].TextString = Math.Round(UniteAssemblyInfo[i].QtyWeight, Titan.ttn_roundWeight).ToString();
                    acTable.Cells[i + 2, 2].TextString = UniteAssemblyInfo[i].Material;
                    acTable.Cells[i + 2, 3].TextString = UniteAssemblyInfo[i].Standard;
                    acTable.Cells[i + 2, 4].TextString = UniteAssemblyInfo[i].Note;
                    TotalWeight += UniteAssemblyInfo[i].QtyWeight;
                }
                double TotalWeightOfAssembly = 0;
                foreach (Titan.MainPartInfo Info in Assemblylist)
                {
                    TotalWeightOfAssembly += Info.mpiWeight * Info.mpiQty;
                }

                if (TotalWeightOfAssembly == 0)
                { TotalWeightOfAssembly = TotalWeight * (1 + Titan.ttn_weldPercent / 100); }


                acTable.MergeCells(CellRange.Create(acTable, Row + 2, 1, Row + 2, 4));
                acTable.Cells[Row + 2, 0].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Metal weight:");
                acTable.Cells[Row + 2, 1].TextString = Math.Round(TotalWeight, Titan.ttn_roundFinalWeight).ToString();
                if (Row > 1 && Titan.ttn_weldPercent > 0)
                {
                    acTable.MergeCells(CellRange.Create(acTable, Row + 3, 1, Row + 3, 4));
                    acTable.MergeCells(CellRange.Create(acTable, Row + 4, 1, Row + 4, 4));

                    acTable.Cells[Row + 3, 0].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "For weld lines");
                    acTable.Cells[Row + 4, 0].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Total:");
                    acTable.Cells[Row + 3, 1].TextString = Math.Round(TotalWeightOfAssembly - TotalWeight, Titan.ttn_roundFinalWeight).ToString();
                    acTable.Cells[Row + 4, 1].TextString = Math.Round(TotalWeightOfAssembly, Titan.ttn_roundFinalWeight).ToString();
                }

            
                acTable.GenerateLayout();
                acBlkTblRec.AppendEntity(acTable);
                acTrans.AddNewlyCreatedDBObject(acTable, true);
                acTrans.Commit();
            }
        }

        public static void DrawTableWeldingList(List<Titan.WeldInfo> WeldAssemblyInfo)
        {
            if (TitanGlobalCondition.TryAuthorizeCommand("Infoform.DrawTableWeldingList") == false)
            {
                return;
            }
            DrawWeldTable(WeldAssemblyInfo);
        }

        /// <summary>
        /// Draws the weld table of the assembly at a picked point (behind the licence check).
        /// </summary>
        internal static void DrawWeldTable(List<Titan.WeldInfo> WeldAssemblyInfo)
        {
            using DocumentLock acLckDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument();
            Database acCurDb = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase;

            using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
            {
                Titan.CreateTextStyleAndGetCoordinates();

                BlockTableRecord acBlkTblRec = (BlockTableRecord)acTrans.GetObject(Titan.msId, OpenMode.ForWrite);

                Table acTable = new Table();

                TextStyleTable acTextStyleTbl = acTrans.GetObject(acCurDb.TextStyleTableId, OpenMode.ForRead) as TextStyleTable;

                int Row = 4;
                int Column = WeldAssemblyInfo.Count();
                acTable.SetSize(Row, Column + 1);
                Titan.SetTableTextMargin(acTable, Column + 1, Row);
                acTable.SetRowHeight(Titan.ttn_rowHeightDet);

                string[] rowTitles = [
                Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "List of welds:"),
                Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weld type:"),
                Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weld Thickness:"),
                Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Length:")
                ];

                for (int k = 0; k < Row; k++)
                {
                    acTable.Cells[k, 0].TextString = rowTitles[k];
                    acTable.Rows[k].TextHeight = Titan.ttn_fontHeightDet;
                    acTable.Rows[k].TextStyleId = acTextStyleTbl[Titan.as_textStyle];
                    acTable.Rows[k].Alignment = (CellAlignment)Titan.ttn_fontAlignDet;
                }

                acTable.MergeCells(CellRange.Create(acTable, 0, 0, 0, Column));
                acTable.Rows[0].TextHeight = Titan.ttn_fontHeightHead;

                acTable.Columns[0].Alignment = (CellAlignment)Titan.ttn_fontAlignHead;

                double AssemblyTableWeldColumn = 15;
                // получение ширины колонок из настроек пользователя
                try
                {
                    if (Titan.inchDrawUnit)
                    {
                        acTable.Columns[0].Width = double.Parse(Titan.ReadINI(Titan.iniOptionsPath, "TabColumnWidth", "WLSC0")) / 25.4;
                        AssemblyTableWeldColumn = double.Parse(Titan.ReadINI(Titan.iniOptionsPath, "TabColumnWidth", "WLSCx")) / 25.4;
                    }
                    else
                    {
                        acTable.Columns[0].Width = double.Parse(Titan.ReadINI(Titan.iniOptionsPath, "TabColumnWidth", "WLSC0"));
                        AssemblyTableWeldColumn = double.Parse(Titan.ReadINI(Titan.iniOptionsPath, "TabColumnWidth", "WLSCx"));
                    }
                }
                catch
                {
                    if (Titan.inchDrawUnit)
                    {
                        acTable.Columns[0].Width = 20 / 25.4;
                        AssemblyTableWeldColumn = 15 / 25.4;
                    }
                    else
                    {
                        acTable.Columns[0].Width = 20;
                        AssemblyTableWeldColumn = 15;
                    }
                }

                double TableWidth = acTable.Columns[0].Width + AssemblyTableWeldColumn * Column;

                if (Titan.inchDrawUnit)
                {
                    acTable.Position = new Point3d(Titan.as_XcoordinateSpec - TableWidth, (Titan.as_YcoordinateSpec - 9.5), 0);
                }
                else
                {
                    acTable.Position = new Point3d(Titan.as_XcoordinateSpec - TableWidth, (Titan.as_YcoordinateSpec - 240), 0);
                }


                //заполение данными
                for (int i = 0; i < Column; i++)
                {
                    acTable.Columns[i + 1].Width = AssemblyTableWeldColumn;
                    acTable.Cells[1, i + 1].TextString = WeldAssemblyInfo[i].WeldType;
                    if (Titan.ttn_units == "imperial")
                    {
                        acTable.Cells[2, i + 1].TextString = Converter.DistanceToString(WeldAssemblyInfo[i].WeldThickness, DistanceUnitFormat.Architectural, Titan.ttn_roundThickness);
                        acTable.Cells[3, i + 1].TextString = Converter.DistanceToString(WeldAssemblyInfo[i].WeldLength, DistanceUnitFormat.Architectural, Titan.ttn_roundLenght);
                    }
                    else
                    {
                        acTable.Cells[2, i + 1].TextString = WeldAssemblyInfo[i].WeldThickness.ToString();
                        acTable.Cells[3, i + 1].TextString = WeldAssemblyInfo[i].WeldLength.ToString();
                    }
                }
                // Вставка таблицы
                acTable.GenerateLayout();
                acBlkTblRec.AppendEntity(acTable);
                acTrans.AddNewlyCreatedDBObject(acTable, true);
                acTrans.Commit();
            }
        }

        /// <summary>
        /// Создание дроби для ЕСКД
        /// </summary>
        /// <param name="topString"></param>
        /// <param name="botString"></param>
        /// <param name="lenString"></param>
        /// <returns></returns>
        private string eskdFraction(String topString, String botString, String lenString)
        {
            String tString;
            tString = topString + " " + botString;
            String secType = "";

            foreach (Titan.SinglePartInfo Info in Titan.AssemblyInfo)
            {
                if (topString.Contains(Info.Standard))
                {

                    // Если арматура
                    if (Info.SectionType == "S" && Info.Standard == "ГОСТ 5781-82")
                    {
                        secType = "Арматура ";
                        tString = Info.SectionFullName + "-" + Info.Material + " " + Info.Standard + " l = " + lenString;
                        return tString;
                    }


                    // определение типа сечения для ЕСКД
                    secType = Titan.ReadINI(Titan.ini_NamesPath, "SectionESKD", Info.SectionType);

                    // если задана длина, добавляем её
                    if (lenString.Length > 0)
                    {
                        lenString = lenSymbol + lenString;
                    }


                    // Формируем тип записи
                    tString = "\\A1;\\H" + Titan.ttn_fontHeightDet.ToString() + ";" + secType + " {\\H" + Titan.ttn_fontHeightDet.ToString() + ";\\S" + topString + "/" + botString + ";}\\H" + Titan.ttn_fontHeightDet.ToString() + ";" + lenString;
                    return tString;

                }
            }
            // если тип сечения не найден, то просто возвращается входящая строчка
            return tString;
        }

        /// <summary>
        /// Удаление НЗС- и НЛС- префиксов профилей
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private string removeNamePref(string name)
        {
            string shortName = name;
            int pos = 0;
            try
            {
                foreach (char c in name)
                {
                    if (Char.IsDigit(c))
                    { break; }
                    pos++;
                }
                shortName = name.Substring(pos);
            }
            catch
            { }
            return shortName;
        }

        private void buttonCopySOESKD_Click(object sender, EventArgs e)
        {
            if (TitanGlobalCondition.TryAuthorizeCommand("Infoform.buttonCopySOESKD_Click") == false)
            {
                return;
            }
            Titan.ExportDataGridToExcel(dataGridSOESKD);
        }

        private void radioButtonNote_CheckedChanged(object sender, System.EventArgs e)
        {
            dataGridViewESKD8.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Note");
            Titan.ttn_noteeskd = true;
            updateEskdList();
        }

        private void radioButtonTWeight_CheckedChanged(object sender, System.EventArgs e)
        {
            dataGridViewESKD8.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, all kg");
            Titan.ttn_noteeskd = false;
            updateEskdList();
        }

        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewTextBoxColumn Column9;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewESKD1;
        private DataGridViewTextBoxColumn dataGridViewESKD2;
        private DataGridViewTextBoxColumn dataGridViewESKD3;
        private DataGridViewTextBoxColumn dataGridViewESKD4;
        private DataGridViewTextBoxColumn dataGridViewESKD5;
        private DataGridViewTextBoxColumn dataGridViewESKD6;
        private DataGridViewTextBoxColumn dataGridViewESKD7;
        private DataGridViewTextBoxColumn dataGridViewESKD8;
        private TabControl TabControlAssembly;
        private TabPage tabVM;
        public DataGridView dataGridVM;
        private TabPage tabSOE;
        private Button buttonCreateSOE;
        private TabPage tabPNT;
        private Button buttonCreateVM;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        public DataGridView dataGridSOE;
        public DataGridView dataGridPNT;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private TabPage tabWLD;
        public DataGridView dataGridWLD;
        private Button buttonCreateP;
        private Button buttonCopyWL;
        private Button buttonCreateWL;
        private Button buttonCopySPC;
        private Button buttonCopyVYB;
        private Button buttonCopyPNT;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private DataGridViewTextBoxColumn Column14;
        private DataGridViewTextBoxColumn Column15;
        private TabPage tabSOESKD;
        private Button buttonCopySOESKD;
        public DataGridView dataGridSOESKD;
        private Button buttonCreateSOESKD;
        private GroupBox groupBoxTWeight;
        private RadioButton radioButtonTWeight;
        private RadioButton radioButtonNote;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            TabControlAssembly = new TabControl();
            tabSOE = new TabPage();
            buttonCopySPC = new Button();
            dataGridSOE = new DataGridView();
            dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            Column6 = new DataGridViewTextBoxColumn();
            Column7 = new DataGridViewTextBoxColumn();
            Column8 = new DataGridViewTextBoxColumn();
            Column9 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
            buttonCreateSOE = new Button();
            tabSOESKD = new TabPage();
            groupBoxTWeight = new GroupBox();
            radioButtonTWeight = new RadioButton();
            radioButtonNote = new RadioButton();
            buttonCopySOESKD = new Button();
            dataGridSOESKD = new DataGridView();
            dataGridViewESKD1 = new DataGridViewTextBoxColumn();
            dataGridViewESKD2 = new DataGridViewTextBoxColumn();
            dataGridViewESKD3 = new DataGridViewTextBoxColumn();
            dataGridViewESKD4 = new DataGridViewTextBoxColumn();
            dataGridViewESKD5 = new DataGridViewTextBoxColumn();
            dataGridViewESKD6 = new DataGridViewTextBoxColumn();
            dataGridViewESKD7 = new DataGridViewTextBoxColumn();
            dataGridViewESKD8 = new DataGridViewTextBoxColumn();
            buttonCreateSOESKD = new Button();
            tabVM = new TabPage();
            buttonCopyVYB = new Button();
            buttonCreateVM = new Button();
            dataGridVM = new DataGridView();
            Column1 = new DataGridViewTextBoxColumn();
            Column2 = new DataGridViewTextBoxColumn();
            Column3 = new DataGridViewTextBoxColumn();
            Column4 = new DataGridViewTextBoxColumn();
            Column5 = new DataGridViewTextBoxColumn();
            tabPNT = new TabPage();
            buttonCopyPNT = new Button();
            buttonCreateP = new Button();
            dataGridPNT = new DataGridView();
            dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn7 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn8 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn9 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn10 = new DataGridViewTextBoxColumn();
            tabWLD = new TabPage();
            buttonCopyWL = new Button();
            buttonCreateWL = new Button();
            dataGridWLD = new DataGridView();
            dataGridViewTextBoxColumn11 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn12 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn13 = new DataGridViewTextBoxColumn();
            Column14 = new DataGridViewTextBoxColumn();
            Column15 = new DataGridViewTextBoxColumn();
            TabControlAssembly.SuspendLayout();
            tabSOE.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridSOE).BeginInit();
            tabSOESKD.SuspendLayout();
            groupBoxTWeight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridSOESKD).BeginInit();
            tabVM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridVM).BeginInit();
            tabPNT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridPNT).BeginInit();
            tabWLD.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridWLD).BeginInit();
            SuspendLayout();
            // 
            // TabControlAssembly
            // 
            TabControlAssembly.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            TabControlAssembly.Controls.Add(tabSOE);
            TabControlAssembly.Controls.Add(tabSOESKD);
            TabControlAssembly.Controls.Add(tabVM);
            TabControlAssembly.Controls.Add(tabPNT);
            TabControlAssembly.Controls.Add(tabWLD);
            TabControlAssembly.Location = new System.Drawing.Point(0, 0);
            TabControlAssembly.Margin = new Padding(4, 3, 4, 3);
            TabControlAssembly.Multiline = true;
            TabControlAssembly.Name = "TabControlAssembly";
            TabControlAssembly.SelectedIndex = 0;
            TabControlAssembly.Size = new System.Drawing.Size(775, 440);
            TabControlAssembly.TabIndex = 1;
            // 
            // tabSOE
            // 
            tabSOE.Controls.Add(buttonCopySPC);
            tabSOE.Controls.Add(dataGridSOE);
            tabSOE.Controls.Add(buttonCreateSOE);
            tabSOE.Location = new System.Drawing.Point(4, 24);
            tabSOE.Margin = new Padding(4, 3, 4, 3);
            tabSOE.Name = "tabSOE";
            tabSOE.Size = new System.Drawing.Size(767, 412);
            tabSOE.TabIndex = 1;
            tabSOE.Text = "Спецификация";
            tabSOE.UseVisualStyleBackColor = true;
            // 
            // buttonCopySPC
            // 
            buttonCopySPC.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCopySPC.ForeColor = System.Drawing.SystemColors.ControlText;
            buttonCopySPC.Location = new System.Drawing.Point(420, 376);
            buttonCopySPC.Margin = new Padding(4, 3, 4, 3);
            buttonCopySPC.Name = "buttonCopySPC";
            buttonCopySPC.Size = new System.Drawing.Size(160, 35);
            buttonCopySPC.TabIndex = 8;
            buttonCopySPC.Text = "Копировать XLS";
            buttonCopySPC.UseVisualStyleBackColor = true;
            buttonCopySPC.Click += buttonCopySPC_Click;
            // 
            // dataGridSOE
            // 
            dataGridSOE.AllowUserToAddRows = false;
            dataGridSOE.AllowUserToDeleteRows = false;
            dataGridSOE.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridSOE.BorderStyle = BorderStyle.None;
            dataGridSOE.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridSOE.Columns.AddRange(new DataGridViewColumn[] { dataGridViewTextBoxColumn1, dataGridViewTextBoxColumn2, dataGridViewTextBoxColumn3, dataGridViewTextBoxColumn4, Column6, Column7, Column8, Column9, dataGridViewTextBoxColumn5 });
            dataGridSOE.Location = new System.Drawing.Point(0, 0);
            dataGridSOE.Margin = new Padding(4, 3, 4, 3);
            dataGridSOE.Name = "dataGridSOE";
            dataGridSOE.ReadOnly = true;
            dataGridSOE.RowHeadersVisible = false;
            dataGridSOE.Size = new System.Drawing.Size(767, 370);
            dataGridSOE.TabIndex = 2;
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewTextBoxColumn1.HeaderText = "Поз";
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.ReadOnly = true;
            dataGridViewTextBoxColumn1.Resizable = DataGridViewTriState.True;
            dataGridViewTextBoxColumn1.Width = 45;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewTextBoxColumn2.HeaderText = "Кол";
            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            dataGridViewTextBoxColumn2.ReadOnly = true;
            dataGridViewTextBoxColumn2.Width = 45;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewTextBoxColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn3.FillWeight = 95F;
            dataGridViewTextBoxColumn3.HeaderText = "Сечение";
            dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn4
            // 
            dataGridViewTextBoxColumn4.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewTextBoxColumn4.HeaderText = "Длина";
            dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            dataGridViewTextBoxColumn4.ReadOnly = true;
            dataGridViewTextBoxColumn4.Width = 80;
            // 
            // Column6
            // 
            Column6.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            Column6.HeaderText = "Масса, шт. кг.";
            Column6.Name = "Column6";
            Column6.ReadOnly = true;
            Column6.Width = 65;
            // 
            // Column7
            // 
            Column7.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            Column7.HeaderText = "Масса, общ. кг.";
            Column7.Name = "Column7";
            Column7.ReadOnly = true;
            Column7.Width = 65;
            // 
            // Column8
            // 
            Column8.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            Column8.HeaderText = "Марка стали";
            Column8.Name = "Column8";
            Column8.ReadOnly = true;
            Column8.Width = 65;
            // 
            // Column9
            // 
            Column9.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Column9.HeaderText = "Стандарт";
            Column9.Name = "Column9";
            Column9.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn5
            // 
            dataGridViewTextBoxColumn5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn5.FillWeight = 90F;
            dataGridViewTextBoxColumn5.HeaderText = "Примечание";
            dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            dataGridViewTextBoxColumn5.ReadOnly = true;
            // 
            // buttonCreateSOE
            // 
            buttonCreateSOE.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCreateSOE.Location = new System.Drawing.Point(586, 376);
            buttonCreateSOE.Margin = new Padding(4, 3, 4, 3);
            buttonCreateSOE.Name = "buttonCreateSOE";
            buttonCreateSOE.Size = new System.Drawing.Size(180, 35);
            buttonCreateSOE.TabIndex = 0;
            buttonCreateSOE.Text = "Создать спецификацию";
            buttonCreateSOE.UseVisualStyleBackColor = true;
            buttonCreateSOE.Click += buttonCreateSOE_Click;
            // 
            // tabSOESKD
            // 
            tabSOESKD.Controls.Add(groupBoxTWeight);
            tabSOESKD.Controls.Add(buttonCopySOESKD);
            tabSOESKD.Controls.Add(dataGridSOESKD);
            tabSOESKD.Controls.Add(buttonCreateSOESKD);
            tabSOESKD.Location = new System.Drawing.Point(4, 24);
            tabSOESKD.Margin = new Padding(4, 3, 4, 3);
            tabSOESKD.Name = "tabSOESKD";
            tabSOESKD.Size = new System.Drawing.Size(767, 412);
            tabSOESKD.TabIndex = 4;
            tabSOESKD.Text = "Спецификация ЕСКД";
            tabSOESKD.UseVisualStyleBackColor = true;
            // 
            // groupBoxTWeight
            // 
            groupBoxTWeight.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            groupBoxTWeight.Controls.Add(radioButtonTWeight);
            groupBoxTWeight.Controls.Add(radioButtonNote);
            groupBoxTWeight.Location = new System.Drawing.Point(2, 373);
            groupBoxTWeight.Margin = new Padding(4, 3, 4, 3);
            groupBoxTWeight.Name = "groupBoxTWeight";
            groupBoxTWeight.Padding = new Padding(4, 3, 4, 3);
            groupBoxTWeight.Size = new System.Drawing.Size(293, 38);
            groupBoxTWeight.TabIndex = 19;
            groupBoxTWeight.TabStop = false;
            // 
            // radioButtonTWeight
            // 
            radioButtonTWeight.AutoSize = true;
            radioButtonTWeight.Location = new System.Drawing.Point(142, 14);
            radioButtonTWeight.Margin = new Padding(4, 3, 4, 3);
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
            radioButtonNote.Location = new System.Drawing.Point(8, 14);
            radioButtonNote.Margin = new Padding(4, 3, 4, 3);
            radioButtonNote.Name = "radioButtonNote";
            radioButtonNote.Size = new System.Drawing.Size(96, 19);
            radioButtonNote.TabIndex = 0;
            radioButtonNote.TabStop = true;
            radioButtonNote.Text = "Примечание";
            radioButtonNote.UseVisualStyleBackColor = true;
            radioButtonNote.CheckedChanged += radioButtonNote_CheckedChanged;
            // 
            // buttonCopySOESKD
            // 
            buttonCopySOESKD.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCopySOESKD.ForeColor = System.Drawing.SystemColors.ControlText;
            buttonCopySOESKD.Location = new System.Drawing.Point(420, 376);
            buttonCopySOESKD.Margin = new Padding(4, 3, 4, 3);
            buttonCopySOESKD.Name = "buttonCopySOESKD";
            buttonCopySOESKD.Size = new System.Drawing.Size(160, 35);
            buttonCopySOESKD.TabIndex = 11;
            buttonCopySOESKD.Text = "Копировать XLS";
            buttonCopySOESKD.UseVisualStyleBackColor = true;
            buttonCopySOESKD.Click += buttonCopySOESKD_Click;
            // 
            // dataGridSOESKD
            // 
            dataGridSOESKD.AllowUserToAddRows = false;
            dataGridSOESKD.AllowUserToDeleteRows = false;
            dataGridSOESKD.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridSOESKD.BorderStyle = BorderStyle.None;
            dataGridSOESKD.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridSOESKD.Columns.AddRange(new DataGridViewColumn[] { dataGridViewESKD1, dataGridViewESKD2, dataGridViewESKD3, dataGridViewESKD4, dataGridViewESKD5, dataGridViewESKD6, dataGridViewESKD7, dataGridViewESKD8 });
            dataGridSOESKD.Location = new System.Drawing.Point(0, 0);
            dataGridSOESKD.Margin = new Padding(4, 3, 4, 3);
            dataGridSOESKD.Name = "dataGridSOESKD";
            dataGridSOESKD.ReadOnly = true;
            dataGridSOESKD.RowHeadersVisible = false;
            dataGridSOESKD.Size = new System.Drawing.Size(767, 370);
            dataGridSOESKD.TabIndex = 10;
            // 
            // dataGridViewESKD1
            // 
            dataGridViewESKD1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewESKD1.HeaderText = "Поз";
            dataGridViewESKD1.Name = "dataGridViewESKD1";
            dataGridViewESKD1.ReadOnly = true;
            dataGridViewESKD1.Resizable = DataGridViewTriState.True;
            dataGridViewESKD1.Width = 45;
            // 
            // dataGridViewESKD2
            // 
            dataGridViewESKD2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewESKD2.FillWeight = 60F;
            dataGridViewESKD2.HeaderText = "Обозначение";
            dataGridViewESKD2.Name = "dataGridViewESKD2";
            dataGridViewESKD2.ReadOnly = true;
            // 
            // dataGridViewESKD3
            // 
            dataGridViewESKD3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewESKD3.FillWeight = 150F;
            dataGridViewESKD3.HeaderText = "Наименование";
            dataGridViewESKD3.Name = "dataGridViewESKD3";
            dataGridViewESKD3.ReadOnly = true;
            // 
            // dataGridViewESKD4
            // 
            dataGridViewESKD4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewESKD4.HeaderText = "Материал";
            dataGridViewESKD4.Name = "dataGridViewESKD4";
            dataGridViewESKD4.ReadOnly = true;
            // 
            // dataGridViewESKD5
            // 
            dataGridViewESKD5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewESKD5.FillWeight = 40F;
            dataGridViewESKD5.HeaderText = "Длина";
            dataGridViewESKD5.Name = "dataGridViewESKD5";
            dataGridViewESKD5.ReadOnly = true;
            // 
            // dataGridViewESKD6
            // 
            dataGridViewESKD6.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewESKD6.HeaderText = "Кол-во";
            dataGridViewESKD6.Name = "dataGridViewESKD6";
            dataGridViewESKD6.ReadOnly = true;
            dataGridViewESKD6.Width = 40;
            // 
            // dataGridViewESKD7
            // 
            dataGridViewESKD7.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewESKD7.HeaderText = "Масса, ед. кг.";
            dataGridViewESKD7.Name = "dataGridViewESKD7";
            dataGridViewESKD7.ReadOnly = true;
            dataGridViewESKD7.Width = 60;
            // 
            // dataGridViewESKD8
            // 
            dataGridViewESKD8.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewESKD8.HeaderText = "Масса, общ. кг.";
            dataGridViewESKD8.Name = "dataGridViewESKD8";
            dataGridViewESKD8.ReadOnly = true;
            dataGridViewESKD8.Width = 60;
            // 
            // buttonCreateSOESKD
            // 
            buttonCreateSOESKD.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCreateSOESKD.Location = new System.Drawing.Point(586, 376);
            buttonCreateSOESKD.Margin = new Padding(4, 3, 4, 3);
            buttonCreateSOESKD.Name = "buttonCreateSOESKD";
            buttonCreateSOESKD.Size = new System.Drawing.Size(180, 35);
            buttonCreateSOESKD.TabIndex = 9;
            buttonCreateSOESKD.Text = "Создать спецификацию";
            buttonCreateSOESKD.UseVisualStyleBackColor = true;
            buttonCreateSOESKD.Click += buttonCreateSOESKD_Click;
            // 
            // tabVM
            // 
            tabVM.Controls.Add(buttonCopyVYB);
            tabVM.Controls.Add(buttonCreateVM);
            tabVM.Controls.Add(dataGridVM);
            tabVM.Location = new System.Drawing.Point(4, 24);
            tabVM.Margin = new Padding(4, 3, 4, 3);
            tabVM.Name = "tabVM";
            tabVM.Size = new System.Drawing.Size(767, 412);
            tabVM.TabIndex = 0;
            tabVM.Text = "Выборка металла";
            tabVM.UseVisualStyleBackColor = true;
            // 
            // buttonCopyVYB
            // 
            buttonCopyVYB.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCopyVYB.Location = new System.Drawing.Point(420, 376);
            buttonCopyVYB.Margin = new Padding(4, 3, 4, 3);
            buttonCopyVYB.Name = "buttonCopyVYB";
            buttonCopyVYB.Size = new System.Drawing.Size(160, 35);
            buttonCopyVYB.TabIndex = 7;
            buttonCopyVYB.Text = "Копировать XLS";
            buttonCopyVYB.UseVisualStyleBackColor = true;
            buttonCopyVYB.Click += buttonCopyVYB_Click;
            // 
            // buttonCreateVM
            // 
            buttonCreateVM.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCreateVM.Location = new System.Drawing.Point(586, 376);
            buttonCreateVM.Margin = new Padding(4, 3, 4, 3);
            buttonCreateVM.Name = "buttonCreateVM";
            buttonCreateVM.Size = new System.Drawing.Size(180, 35);
            buttonCreateVM.TabIndex = 2;
            buttonCreateVM.Text = "Создать выборку";
            buttonCreateVM.UseVisualStyleBackColor = true;
            buttonCreateVM.Click += buttonCreateVM_Click;
            // 
            // dataGridVM
            // 
            dataGridVM.AllowUserToAddRows = false;
            dataGridVM.AllowUserToDeleteRows = false;
            dataGridVM.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridVM.BorderStyle = BorderStyle.None;
            dataGridVM.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridVM.Columns.AddRange(new DataGridViewColumn[] { Column1, Column2, Column3, Column4, Column5 });
            dataGridVM.Location = new System.Drawing.Point(0, 0);
            dataGridVM.Margin = new Padding(4, 3, 4, 3);
            dataGridVM.Name = "dataGridVM";
            dataGridVM.ReadOnly = true;
            dataGridVM.RowHeadersVisible = false;
            dataGridVM.Size = new System.Drawing.Size(767, 370);
            dataGridVM.TabIndex = 1;
            // 
            // Column1
            // 
            Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Column1.HeaderText = "Сечение";
            Column1.Name = "Column1";
            Column1.ReadOnly = true;
            // 
            // Column2
            // 
            Column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Column2.HeaderText = "Масса, кг.";
            Column2.Name = "Column2";
            Column2.ReadOnly = true;
            // 
            // Column3
            // 
            Column3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Column3.HeaderText = "Марка стали";
            Column3.Name = "Column3";
            Column3.ReadOnly = true;
            // 
            // Column4
            // 
            Column4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Column4.HeaderText = "Стандарт";
            Column4.Name = "Column4";
            Column4.ReadOnly = true;
            // 
            // Column5
            // 
            Column5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Column5.HeaderText = "Примечание";
            Column5.Name = "Column5";
            Column5.ReadOnly = true;
            // 
            // tabPNT
            // 
            tabPNT.Controls.Add(buttonCopyPNT);
            tabPNT.Controls.Add(buttonCreateP);
            tabPNT.Controls.Add(dataGridPNT);
            tabPNT.Location = new System.Drawing.Point(4, 24);
            tabPNT.Margin = new Padding(4, 3, 4, 3);
            tabPNT.Name = "tabPNT";
            tabPNT.Size = new System.Drawing.Size(767, 412);
            tabPNT.TabIndex = 2;
            tabPNT.Text = "Площадь окраски";
            tabPNT.UseVisualStyleBackColor = true;
            // 
            // buttonCopyPNT
            // 
            buttonCopyPNT.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCopyPNT.Location = new System.Drawing.Point(420, 376);
            buttonCopyPNT.Margin = new Padding(4, 3, 4, 3);
            buttonCopyPNT.Name = "buttonCopyPNT";
            buttonCopyPNT.Size = new System.Drawing.Size(160, 35);
            buttonCopyPNT.TabIndex = 6;
            buttonCopyPNT.Text = "Копировать XLS";
            buttonCopyPNT.UseVisualStyleBackColor = true;
            buttonCopyPNT.Click += buttonCopyPNT_Click;
            // 
            // buttonCreateP
            // 
            buttonCreateP.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCreateP.Location = new System.Drawing.Point(586, 376);
            buttonCreateP.Margin = new Padding(4, 3, 4, 3);
            buttonCreateP.Name = "buttonCreateP";
            buttonCreateP.Size = new System.Drawing.Size(180, 35);
            buttonCreateP.TabIndex = 3;
            buttonCreateP.Text = "Создать спецификацию";
            buttonCreateP.UseVisualStyleBackColor = true;
            buttonCreateP.Click += buttonCreateP_Click;
            // 
            // dataGridPNT
            // 
            dataGridPNT.AllowUserToAddRows = false;
            dataGridPNT.AllowUserToDeleteRows = false;
            dataGridPNT.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridPNT.BorderStyle = BorderStyle.None;
            dataGridPNT.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridPNT.Columns.AddRange(new DataGridViewColumn[] { dataGridViewTextBoxColumn6, dataGridViewTextBoxColumn7, dataGridViewTextBoxColumn8, dataGridViewTextBoxColumn9, dataGridViewTextBoxColumn10 });
            dataGridPNT.Location = new System.Drawing.Point(0, 0);
            dataGridPNT.Margin = new Padding(4, 3, 4, 3);
            dataGridPNT.Name = "dataGridPNT";
            dataGridPNT.ReadOnly = true;
            dataGridPNT.RowHeadersVisible = false;
            dataGridPNT.Size = new System.Drawing.Size(767, 370);
            dataGridPNT.TabIndex = 2;
            // 
            // dataGridViewTextBoxColumn6
            // 
            dataGridViewTextBoxColumn6.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn6.HeaderText = "Поз";
            dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            dataGridViewTextBoxColumn6.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn7
            // 
            dataGridViewTextBoxColumn7.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn7.HeaderText = "Кол";
            dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            dataGridViewTextBoxColumn7.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn8
            // 
            dataGridViewTextBoxColumn8.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn8.HeaderText = "Площадь, шт. кв.м.";
            dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            dataGridViewTextBoxColumn8.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn9
            // 
            dataGridViewTextBoxColumn9.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn9.HeaderText = "Площадь, общ. кв.м.";
            dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            dataGridViewTextBoxColumn9.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn10
            // 
            dataGridViewTextBoxColumn10.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn10.HeaderText = "Покрытие";
            dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            dataGridViewTextBoxColumn10.ReadOnly = true;
            // 
            // tabWLD
            // 
            tabWLD.Controls.Add(buttonCopyWL);
            tabWLD.Controls.Add(buttonCreateWL);
            tabWLD.Controls.Add(dataGridWLD);
            tabWLD.Location = new System.Drawing.Point(4, 24);
            tabWLD.Margin = new Padding(4, 3, 4, 3);
            tabWLD.Name = "tabWLD";
            tabWLD.Size = new System.Drawing.Size(767, 412);
            tabWLD.TabIndex = 3;
            tabWLD.Text = "Сварные швы";
            tabWLD.UseVisualStyleBackColor = true;
            // 
            // buttonCopyWL
            // 
            buttonCopyWL.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCopyWL.Location = new System.Drawing.Point(420, 376);
            buttonCopyWL.Margin = new Padding(4, 3, 4, 3);
            buttonCopyWL.Name = "buttonCopyWL";
            buttonCopyWL.Size = new System.Drawing.Size(160, 35);
            buttonCopyWL.TabIndex = 5;
            buttonCopyWL.Text = "Копировать XLS";
            buttonCopyWL.UseVisualStyleBackColor = true;
            buttonCopyWL.Click += copyWeldList_Click;
            // 
            // buttonCreateWL
            // 
            buttonCreateWL.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCreateWL.Location = new System.Drawing.Point(586, 376);
            buttonCreateWL.Margin = new Padding(4, 3, 4, 3);
            buttonCreateWL.Name = "buttonCreateWL";
            buttonCreateWL.Size = new System.Drawing.Size(180, 35);
            buttonCreateWL.TabIndex = 4;
            buttonCreateWL.Text = "Создать спецификацию";
            buttonCreateWL.UseVisualStyleBackColor = true;
            buttonCreateWL.Click += buttonCreateWL_Click;
            // 
            // dataGridWLD
            // 
            dataGridWLD.AllowUserToAddRows = false;
            dataGridWLD.AllowUserToDeleteRows = false;
            dataGridWLD.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridWLD.BorderStyle = BorderStyle.None;
            dataGridWLD.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridWLD.Columns.AddRange(new DataGridViewColumn[] { dataGridViewTextBoxColumn11, dataGridViewTextBoxColumn12, dataGridViewTextBoxColumn13, Column14, Column15 });
            dataGridWLD.Location = new System.Drawing.Point(0, 0);
            dataGridWLD.Margin = new Padding(4, 3, 4, 3);
            dataGridWLD.Name = "dataGridWLD";
            dataGridWLD.ReadOnly = true;
            dataGridWLD.RowHeadersVisible = false;
            dataGridWLD.Size = new System.Drawing.Size(767, 370);
            dataGridWLD.TabIndex = 3;
            // 
            // dataGridViewTextBoxColumn11
            // 
            dataGridViewTextBoxColumn11.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn11.HeaderText = "Тип шва";
            dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            dataGridViewTextBoxColumn11.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn12
            // 
            dataGridViewTextBoxColumn12.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewTextBoxColumn12.HeaderText = "Катет";
            dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            dataGridViewTextBoxColumn12.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn13
            // 
            dataGridViewTextBoxColumn13.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewTextBoxColumn13.HeaderText = "Длина";
            dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            dataGridViewTextBoxColumn13.ReadOnly = true;
            // 
            // Column14
            // 
            Column14.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Column14.FillWeight = 120F;
            Column14.HeaderText = "Стандарт";
            Column14.Name = "Column14";
            Column14.ReadOnly = true;
            // 
            // Column15
            // 
            Column15.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Column15.FillWeight = 120F;
            Column15.HeaderText = "Доп. обозначения";
            Column15.Name = "Column15";
            Column15.ReadOnly = true;
            // 
            // FormAssemblyInfo
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(775, 440);
            Controls.Add(TabControlAssembly);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            Margin = new Padding(4, 3, 4, 3);
            MaximizeBox = false;
            MaximumSize = new System.Drawing.Size(1584, 963);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(791, 479);
            Name = "FormAssemblyInfo";
            Text = "Отправочная марка ";
            TopMost = true;
            TabControlAssembly.ResumeLayout(false);
            tabSOE.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridSOE).EndInit();
            tabSOESKD.ResumeLayout(false);
            groupBoxTWeight.ResumeLayout(false);
            groupBoxTWeight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridSOESKD).EndInit();
            tabVM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridVM).EndInit();
            tabPNT.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridPNT).EndInit();
            tabWLD.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridWLD).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
