/*
 * Fills and reacts to several grids on the form, and turns their rows into AutoCAD actions. The
 * TCM grid is built from Titan.ingroupTCMinfo, with colour bands per group. The preliminary grid
 * uses "+" and "-" markers in column 5 to add or remove rows, and Numerator then rewrites the
 * position numbers in column 3. The ESKD grid is rebuilt from Titan.Assemblylist whenever the
 * note/weight radio buttons change. Click handlers collect entity handles from the selected rows
 * and pass them to Titan.MarkByHandles; the mode comes from three unmark checkboxes that
 * UpdateCheckBoxes keeps equal. CreateSectionsTable copies the preliminary grid into a new
 * model-space table inside a document lock, using one transaction to build the table and a second
 * to apply styling.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Allano
{
    public partial class CombineInfoForm : Form
    {
        // TCM
        private void runTableGridTSM()
        {

            // This is a static property, so it switches off the cross-thread access check for
            // every control in the process, not only for this form.
            Control.CheckForIllegalCrossThreadCalls = false;


            // i follows the foreach position, so Rows[i] is the row just added; this holds because
            // the grid is cleared before the loop. colour1 is the current band colour.
            int i = 0;
            bool colour1 = false;
            dataGridTCM.Rows.Clear();
            lblCheckStatus.Visible = true;
            lblCheckStatus.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Reading...");

            foreach (Titan.TSMInfo TCM in Titan.ingroupTCMinfo)
            {
                dataGridTCM.Rows.Add(TCM.tsmStandardShortName,
                                     TCM.tsmMaterialLongName,
                                     TCM.tsmSectionName,
                                     Math.Round(TCM.tsmWeight, Titan.ttn_roundFinalWeight),
                                     TCM.tsmGroupName);
                // Rows of one group share a band colour, and the colour flips after the last row
                // of each group. For groups A, A, B, C the rows come out white, white, yellow,
                // white. Banding is only contiguous when the list is ordered by group.
                if (colour1) dataGridTCM.Rows[i].DefaultCellStyle.BackColor = Color.LightYellow;
                // The bound i < Count - 1 stops the lookahead at the last item, so [i + 1] never
                // goes out of range.
                if (i < Titan.ingroupTCMinfo.Count() - 1 && Titan.ingroupTCMinfo[i].tsmGroupName != Titan.ingroupTCMinfo[i + 1].tsmGroupName) colour1 = !colour1;
                i++;
            }

            // When there are problem objects, the generate button is shown and the label reports
            // how many objects are not in a group or are in several groups.
            if (Titan.troubleObjsTCMinfo.Count() > 0)
            {
                lblCheckStatus.Visible = true;
                buttonTCMgenerate.Visible = true;
                lblCheckStatus.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "There are objects not in a group or")
                                    + "\n" + Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "objects in several groups")
                                    + " - " + Titan.troubleObjsTCMinfo.Count().ToString()
                                    + Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "pcs");
            }
            else
            {

                // With no problem objects the button is disabled rather than hidden.
                buttonTCMgenerate.Enabled = false;
                lblCheckStatus.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Done");
                // The tab is removed from the control outright, and nothing in this method adds it
                // back on a later run.
                tabControl1.TabPages.Remove(tabPage7);

            }



        }

        // VE
        private void dataGridVE_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (RowIndex -1) and clicks outside the marker column are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex != 5) return; // "+" и "-" находятся в 6-й колонке

            // The handler reads cells from dataGridPrelim. Read-only or empty marker cells do
            // nothing.
            var cell = dataGridPrelim[e.ColumnIndex, e.RowIndex];
            if (cell.ReadOnly || cell.Value == null) return; // Проверка на null

            string val = cell.Value.ToString().Trim();
            // The part number in column 1 selects the preliminary entry. When no entry matches, or
            // the entry has no attached parts, an empty list is passed to the dialog.
            string partNum = dataGridPrelim[1, e.RowIndex].Value?.ToString();
            var selectedPart = Titan.prelimList.FirstOrDefault(item => item.PrelimPartNum == partNum);
            var parts = selectedPart?.PrelimAttachedParts ?? new List<Tuple<string, string>>();

            if (val == "+")
            {
                // The dialog receives the attached parts and the clicked row index. It opens at
                // the mouse cursor and blocks until it is closed.
                VEaddPos form = new VEaddPos(parts, e.RowIndex)
                {
                    Location = System.Windows.Forms.Cursor.Position
                };

                // Отображаем форму как диалог
                form.ShowDialog();
                // Renumbering runs after the dialog closes, whether or not a row was added.
                Numerator();
            }
            else if (val == "-")
            {
                // The row is removed first, so Numerator sees the shortened grid.
                dataGridPrelim.Rows.RemoveAt(e.RowIndex);
                Numerator();
            }

        }

        /// <summary>
        /// Recomputes the position column (3) from the marker column (5), top to bottom. A "+"
        /// followed by "-" gets 1. A "+" followed by "+" or a blank, or a "+" in the last row, gets
        /// an empty value. Each "-" gets the previous row's number plus one, or 1 when that value
        /// is not an integer.
        /// </summary>
        public void Numerator()
        {
            // The loop works downward, so each "-" reads a value already rewritten in this pass.
            // For markers +, -, -, + the positions become 1, 2, 3 and empty.
            for (int i = 0; i < dataGridPrelim.RowCount; i++)
            {
                string marker = dataGridPrelim[5, i].Value?.ToString().Trim();
                // Rows with a blank marker keep their position unchanged. A "-" right after such a
                // row reads that unchanged value.
                if (string.IsNullOrWhiteSpace(marker)) continue;

                // Проверка существования следующей строки для паттерна "+" -> "-"
                if (i < dataGridPrelim.RowCount - 1)
                {
                    string nextMarker = dataGridPrelim[5, i + 1].Value?.ToString().Trim();

                    if (marker == "+" && nextMarker == "-")
                    {
                        dataGridPrelim[3, i].Value = 1;
                    }
                    else if (marker == "+")
                    {
                        // A "+" followed by any other non-blank text keeps its current position.
                        if (nextMarker == "+" || string.IsNullOrWhiteSpace(nextMarker))
                        {
                            dataGridPrelim[3, i].Value = "";
                        }
                    }
                }

                // Специальный случай для "-"
                if (marker == "-" && i > 0)
                {
                    // A "-" in row 0 is skipped by i > 0 and keeps its value.
                    if (int.TryParse(dataGridPrelim[3, i - 1].Value?.ToString(), out int prevNumber))
                    {
                        dataGridPrelim[3, i].Value = prevNumber + 1;
                    }
                    else
                    {
                        dataGridPrelim[3, i].Value = 1;
                    }
                }

                // Обработка последнего элемента
                if (i == dataGridPrelim.RowCount - 1 && marker == "+")
                {
                    dataGridPrelim[3, i].Value = "";
                }
            }
        }


        // TCMerr
        private void buttonTCMcheck_Click_1(object sender, EventArgs e)
        {
            // The check compares the active AutoCAD document's name with Titan.docName. Nothing is
            // re-sorted while another drawing is in front.
            if (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Name != Titan.docName)
            {
                MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "For further correct operation, return to the file window")
                                + " " + Titan.docName, Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Warning!"));
            }
            else
            {
                // Sorting happens before the count below reads Titan.troubleObjsTCMinfo. The error
                // grid is cleared on every successful check.
                Titan.SortTSM();
                dataGridTCMerr.Rows.Clear();
                if (Titan.troubleObjsTCMinfo.Count() > 0)
                {
                    // runCheckGridTSM is called only when there are problem objects; otherwise the
                    // label reports that none were found.
                    runCheckGridTSM();
                }
                else
                {
                    labelTCMcheck.Visible = true;
                    labelTCMcheck.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Issues of construction") +
                                     "\n" + Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "groups not found");
                }
            }
        }

        /// <summary>
        /// Drops every character before the first digit. For example, "PL10" becomes "10". A name
        /// with no digit becomes "", because Substring at the full length is allowed. Only a null
        /// name reaches the catch, and null is then returned unchanged.
        /// </summary>
        private String removeNamePref(string name)
        {
            string result = name;
            int prefixLength = 0;
            try
            {
                foreach (char item in name)
                {
                    if (Char.IsDigit(item)) break;
                    else prefixLength++;
                }
                result = name.Substring(prefixLength);
            }
            catch
            {

            }
            return result;
        }

        /// <summary>
        /// Sets ttn_noteeskd to false without looking at the button's Checked state, then rebuilds
        /// the ESKD grid so its last value column shows total weight.
        /// </summary>
        private void radioButtonTWeight_CheckedChanged(object sender, EventArgs e)
        {
            dataGridViewTextBoxColumn34.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, all kg");
            Titan.ttn_noteeskd = false;
            updateEskdGrid();

        }

        /// <summary>
        /// Sets ttn_noteeskd to true without looking at Checked, then rebuilds the grid so the
        /// column shows each assembly's note.
        /// </summary>
        private void radioButtonNote_CheckedChanged(object sender, EventArgs e)
        {
            dataGridViewTextBoxColumn34.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Note");
            Titan.ttn_noteeskd = true;
            updateEskdGrid();
        }

        /// <summary>
        /// Clears the grid and writes one row per assembly, then sorts the grid by
        /// dataGridViewTextBoxColumn35. Rows for single-part assemblies (mpiSPQty == 1) describe
        /// the part itself; all other rows describe the assembly.
        /// </summary>
        private void updateEskdGrid()
        {
            dataGridVedEskd.Rows.Clear(); // Очистка представления
            foreach (Titan.MainPartInfo item in Titan.Assemblylist)
            {
                string mpiNote = item.mpiNote;
                // In weight mode the note column holds mpiQty × mpiWeight, rounded to
                // ttn_roundWeight. For example, 4 × 2.5 gives 10.
                if (!Titan.ttn_noteeskd)
                {
                    mpiNote = Math.Round(item.mpiQty * item.mpiWeight, Titan.ttn_roundWeight).ToString();
                }
                if (item.mpiSPQty == 1)
                {
                    // For GR and PL sections the length is appended to the section with "x",
                    // giving for example "10x200 …". The standard and material follow.
                    if (item.mpiMPinfo.SectionType == "GR" || item.mpiMPinfo.SectionType == "PL")
                    {
                        dataGridVedEskd.Rows.Add(item.mpiMainPartName,
                                                 item.mpiMPinfo.Article,
                                                 removeNamePref(item.mpiMPinfo.SectionFullName) + "x" + item.mpiMPinfo.Length + " " + item.mpiMPinfo.Standard + " / " + item.mpiMPinfo.MaterialFullName,
                                                 item.mpiQty,
                                                 Math.Round(item.mpiMPinfo.Weight, Titan.ttn_roundWeight),
                                                 mpiNote,
                                                 "_" + item.mpiShortName);
                        continue;
                    }
                    // For other section types the length comes last, after lenSymbol. In both
                    // single-part layouts the weight column uses the part's own Weight, and the
                    // last column is the short name prefixed with "_".
                    dataGridVedEskd.Rows.Add(item.mpiMainPartName,
                                             item.mpiMPinfo.Article,
                                             removeNamePref(item.mpiMPinfo.SectionFullName) + " " + item.mpiMPinfo.Standard + " / " + item.mpiMPinfo.MaterialFullName + lenSymbol + item.mpiMPinfo.Length,
                                             item.mpiQty,
                                             Math.Round(item.mpiMPinfo.Weight, Titan.ttn_roundWeight),
                                             mpiNote,
                                             "_" + item.mpiShortName);
                    continue;
                }
                // Multi-part assemblies use projectNumber + "." + name as the designation and
                // mpiRole as the description, and their weight column uses mpiWeight.
                dataGridVedEskd.Rows.Add(item.mpiMainPartName,
                                         Titan.projectNumber + "." + item.mpiMainPartName,
                                         item.mpiRole,
                                         item.mpiQty,
                                         Math.Round(item.mpiWeight, Titan.ttn_roundWeight),
                                         mpiNote,
                                         item.mpiMainPartName);
            }
            dataGridVedEskd.Sort(dataGridViewTextBoxColumn35, ListSortDirection.Ascending);
        }

        private void dataGridTCMerr_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0 && e.RowIndex >= 0)
            {
                // Column 0 of the error grid holds an entity handle. Clicking it marks that one
                // entity with mode 0, regardless of the checkboxes.
                string handle = dataGridTCMerr[0, e.RowIndex].Value.ToString();
                Titan.MarkByHandles(new List<string> { handle }, 0);
            }
        }

        private void buttonMarkAll_Click(object sender, EventArgs e)
        {
            // Collects the handle from every row of the error grid and marks them all in one call
            // with mode 3.
            List<string> handles = new List<string>();
            for (int i = 0; i < dataGridTCMerr.RowCount; i++)
            {
                handles.Add(dataGridTCMerr[0, i].Value.ToString());
            }
            Titan.MarkByHandles(handles, 3);
        }

        private void buttonSelectMP_Click(object sender, EventArgs e)
        {
            string val = "";
            List<string> handles = new List<string>();
            // Each selected cell looks up its row's assembly by name. Selecting several cells in
            // one row therefore repeats the lookup for the same assembly.
            foreach (DataGridViewCell item in dataGridVOM.SelectedCells)
            {
                val = dataGridVOM.Rows[item.RowIndex].Cells[0].Value.ToString();
                foreach (Titan.MainPartInfo assembly in Titan.Assemblylist)
                {
                    if (assembly.mpiMainPartName == val)
                    {
                        // An assembly is skipped when its main-part handle is already in the list.
                        // That stops its handleList from being appended again, as long as the list
                        // holds that handle.
                        if (!handles.Contains(assembly.mpiMPinfo.Handle))
                            handles.AddRange(assembly.handleList);
                    }
                }
            }

            // The unmark checkbox picks between two MarkByHandles modes; part grids use 3 and 0,
            // assembly grids use 2 and 4.
            if (checkBoxUnMark.Checked)
                Titan.MarkByHandles(handles, 2);
            else
                Titan.MarkByHandles(handles, 4);
        }

        /// <summary>
        /// Only clicks on content in column 0 act. Every assembly whose name matches the clicked
        /// row is marked.
        /// </summary>
        private void dataGridVOM_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0 && e.RowIndex >= 0)
            {
                foreach (Titan.MainPartInfo assembly in Titan.Assemblylist)
                {
                    if (assembly.mpiMainPartName == dataGridVOM[0, e.RowIndex].Value.ToString())
                    {
                        if (checkBoxUnMark.Checked)
                            Titan.MarkByHandles(assembly.handleList, 2);
                        else
                            Titan.MarkByHandles(assembly.handleList, 4);
                    }

                }

            }
        }

        private void buttonSelectESKD_Click(object sender, EventArgs e)
        {
            string val = "";
            List<string> handles = new List<string>();
            foreach (DataGridViewCell item in dataGridVedEskd.SelectedCells)
            {
                val = dataGridVedEskd.Rows[item.RowIndex].Cells[0].Value.ToString();
                foreach (Titan.MainPartInfo assembly in Titan.Assemblylist)
                {
                    if (assembly.mpiMainPartName == val)
                    {
                        if (!handles.Contains(assembly.mpiMPinfo.Handle))
                            handles.AddRange(assembly.handleList);
                    }
                }
            }

            // The ESKD grid reads its own unmark checkbox. UpdateCheckBoxes keeps all three boxes
            // equal, so the mode matches the other grids.
            if (checkBoxUnMarkESKD.Checked)
                Titan.MarkByHandles(handles, 2);
            else
                Titan.MarkByHandles(handles, 4);
        }

        private void dataGridVedEskd_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0 && e.RowIndex >= 0)
            {
                foreach (Titan.MainPartInfo assembly in Titan.Assemblylist)
                {
                    if (assembly.mpiMainPartName == dataGridVedEskd[0, e.RowIndex].Value.ToString())
                    {
                        // This reads checkBoxUnMark rather than the ESKD box; because the boxes
                        // are kept equal, the resulting mode is the same.
                        if (checkBoxUnMark.Checked)
                            Titan.MarkByHandles(assembly.handleList, 2);
                        else
                            Titan.MarkByHandles(assembly.handleList, 4);
                    }

                }

            }
        }

        private void buttonSelect_Click(object sender, EventArgs e)
        {
            string val = "";
            List<string> handles = new List<string>();
            foreach (DataGridViewCell item in dataGridDet.SelectedCells)
            {
                val = dataGridDet.Rows[item.RowIndex].Cells[0].Value.ToString();
                foreach (Titan.SinglePartInfo SP in Titan.SPgroupedInfo)
                {
                    if (SP.SPnumber == val)
                    {
                        if (!handles.Contains(SP.Handle))
                            handles.AddRange(SP.HandleList);
                    }
                }
            }

            if (checkBoxUnMarkSP.Checked)
                Titan.MarkByHandles(handles, 3);
            else
                Titan.MarkByHandles(handles, 0);
        }

        /// <summary>
        /// SinglePartInfo entries are matched by SPnumber against column 0. Every match has its
        /// HandleList marked with mode 3 or mode 0.
        /// </summary>
        private void DataGridDet_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0 && e.RowIndex >= 0)
            {
                foreach (Titan.SinglePartInfo SP in Titan.SPgroupedInfo)
                {
                    if (SP.SPnumber == dataGridDet[0, e.RowIndex].Value.ToString())
                    {
                        if (checkBoxUnMarkSP.Checked)
                            Titan.MarkByHandles(SP.HandleList, 3);
                        else
                            Titan.MarkByHandles(SP.HandleList, 0);
                    }

                }

            }
        }


        /// <summary>
        /// This box is wired through MouseClick rather than CheckedChanged, so the assignments in
        /// UpdateCheckBoxes do not call it again.
        /// </summary>
        private void checkBoxUnMark_MouseClick(object sender, MouseEventArgs e)
        {
            UpdateCheckBoxes(checkBoxUnMark.Checked);
        }

        private void checkBoxUnMarkESKD_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCheckBoxes(checkBoxUnMarkESKD.Checked);
        }

        private void checkBoxUnMarkSP_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCheckBoxes(checkBoxUnMarkSP.Checked);
        }

        /// <summary>
        /// Copies one checkbox state to Titan.tableUnMark and to all three unmark checkboxes.
        /// </summary>
        private void UpdateCheckBoxes(bool state)
        {
            // The assignments below raise CheckedChanged on the SP and ESKD boxes, which call back
            // into this method. The flag turns those nested calls into no-ops and so prevents
            // recursion.
            if (isUpdating)
            {
                return;
            }

            isUpdating = true;

            // Устанавливаем состояние всех чекбоксов
            Titan.tableUnMark = state;
            checkBoxUnMark.Checked = state;
            checkBoxUnMarkSP.Checked = state;
            checkBoxUnMarkESKD.Checked = state;

            // The flag is reset only after all three boxes are set. An exception between the set
            // and the reset would leave it stuck at true.
            isUpdating = false;
        }

        private void dataGridViewDRW_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0 && e.RowIndex >= 0)
            {
                // The sheet of the clicked row itself, whatever the sort order.
                string fullPath = ((Titan.DetailInfo)dataGridDrawingsList.Rows[e.RowIndex].Tag).diDrawPath;

                // Проверяем существование и открываем
                if (!string.IsNullOrEmpty(fullPath) && System.IO.File.Exists(fullPath))
                    {
                        // The drawing opens editable (read-only is false) as a new document in the
                        // AutoCAD document manager.
                        Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.Open(fullPath, false);
                    }
                    else
                    {
                        // An empty path and a missing file produce the same message.
                        MessageBox.Show("File not found: " + fullPath, Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Warning!"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
        }

        private void buttonCreateVM_Click(object sender, EventArgs e)
        {
            // The metal bill is drawn from the combined selection data together with the assembly
            // list.
            FormAssemblyInfo.DrawTableMetalVyborka(Titan.UniteVybInfo, Titan.Assemblylist);
        }

        private void buttonCreateVOM_Click(object sender, EventArgs e)
        {
            Titan.DrawTableListOfAssemblyes(Titan.Assemblylist);
        }

        private void buttonCreateSVOM_Click(object sender, EventArgs e)
        {
            Titan.DrawTableListOfPaint(Titan.Assemblylist);
        }

        private void buttonCreateTI_Click(object sender, EventArgs e)
        {
            Titan.DrawTableTrebuetsyaIzgotovit(Titan.Assemblylist);
        }

        private void buttonCreateTCM_Click(object sender, EventArgs e)
        {
            // When authorization is refused the handler returns without drawing anything or
            // showing anything itself.
            if (!TitanGlobalCondition.TryAuthorizeCommand("CombineInfoForm.Tables.buttonCreateTCM_Click", null))
            {
                return;
            }
            // The TCM table is drawn from finalTCMinfo2, not from the list shown in the TCM grid.
            Titan.DrawTableTSM(Titan.finalTCMinfo2);
        }

        private void buttonCreateVE_Click(object sender, EventArgs e)
        {
            // The same authorization gate applies as for the TCM table; CreateSectionsTable itself
            // does not check again.
            if (!TitanGlobalCondition.TryAuthorizeCommand("CombineInfoForm.Tables.buttonCreateVE_Click", null))
            {
                return;
            }
            CreateSectionsTable();
        }

        /// <summary>
        /// Draws the sections table of the preliminary list at a picked point (behind the licence check).
        /// </summary>
        internal void CreateSectionsTable()
        {
            // Changes are made from a form rather than a command, so the active document is locked
            // for the whole method. The lock is released when the method exits.
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            using DocumentLock acLckDoc = doc.LockDocument();

            // Entities are added to the working database, and the section sketches are inserted
            // into it.
            Database dwg = HostApplicationServices.WorkingDatabase;

            // Create a new table object and set its properties 
            Table acTable = new Table();

            using (Transaction acTrans = dwg.TransactionManager.StartTransaction())
            {
                // Called inside the transaction and before Titan.msId, as_XcoordinateSpec and
                // as_YcoordinateSpec are read below.
                Titan.CreateTextStyleAndGetCoordinates();
                BlockTableRecord acBlkTblRec = (BlockTableRecord)acTrans.GetObject(Titan.msId, OpenMode.ForWrite);

                //Opens the text Style table for read
                TextStyleTable acTextStyleTbl;
                // The text style table is used below to look up Titan.as_textStyle for each row.
                acTextStyleTbl = acTrans.GetObject(dwg.TextStyleTableId,
                                                    OpenMode.ForRead) as TextStyleTable;



                //Set the count rows for table 
                int rowsVP = dataGridPrelim.RowCount;
                // The table has three header rows (title, group headings, sub-headings) above one
                // row per grid row, and nine columns.
                int colVP = 9;

                //Resize the table
                acTable.SetSize(rowsVP + 3, colVP);

                //Set the row and column data.

                Titan.SetTableTextMargin(acTable, colVP, rowsVP + 3);

                //Set the rows and cols size 
                acTable.SetRowHeight(Titan.ttn_rowHeightDet);

                // Widths come from INI keys BOSC0 to BOSC8. If any one of them is missing or fails
                // to parse, the whole set is replaced by the defaults, not just the failing
                // column.
                double[] colWidth = new double[colVP];
                try
                {
                    for (int i = 0; i < colVP; i++)
                    {
                        colWidth[i] = double.Parse(Titan.ReadINI(Titan.iniOptionsPath, "TabColumnWidth", "BOSC" + i.ToString()));
                    }
                }
                catch
                {
                    // Default widths in millimetres. They add up to 185.
                    colWidth = new double[] { 20, 30, 10, 30, 15, 15, 15, 25, 25 };
                }

                double tableWidth = 0;
                for (int i = 0; i < colVP; i++)
                {
                    if (Titan.inchDrawUnit)
                    {
                        // In inch drawings each millimetre width is divided by 25.4, so 25 becomes
                        // about 0.98. The table width is summed in the same units.
                        acTable.Columns[i].Width = colWidth[i] / 25.4;
                        tableWidth = tableWidth + colWidth[i] / 25.4;
                    }
                    else
                    {
                        acTable.Columns[i].Width = colWidth[i];
                        tableWidth = tableWidth + colWidth[i];
                    }

                }

                // Calculate right aligned position
                acTable.Position = new Point3d(Titan.as_XcoordinateSpec - tableWidth, Titan.as_YcoordinateSpec, 0);

                // Row 0 holds the title. Row 1 holds group headings, with "Section" over
                // Figure/Pos./Composition and "Attachment efforts" over A/N/M. Row 2 holds the
                // sub-headings.
                acTable.Cells[0, 0].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Bill of sections");
                acTable.Cells[1, 0].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Prelim.");
                acTable.Cells[1, 1].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Section");
                acTable.Cells[1, 4].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Attachment efforts");
                acTable.Cells[1, 7].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Name or grade of material");
                acTable.Cells[1, 8].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Note");
                acTable.Cells[2, 1].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Figure");
                acTable.Cells[2, 2].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Pos.");
                acTable.Cells[2, 3].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Composition");
                acTable.Cells[2, 4].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "A, kN");
                acTable.Cells[2, 5].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "N, kN");
                acTable.Cells[2, 6].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "M, kNm");

                // The merges make the Prelim., material and note columns span rows 1–2, and make
                // the two group headings span three columns each.
                acTable.MergeCells(CellRange.Create(acTable, 1, 0, 2, 0));
                acTable.MergeCells(CellRange.Create(acTable, 1, 1, 1, 3));
                acTable.MergeCells(CellRange.Create(acTable, 1, 4, 1, 6));
                acTable.MergeCells(CellRange.Create(acTable, 1, 7, 2, 7));
                acTable.MergeCells(CellRange.Create(acTable, 1, 8, 2, 8));

                //Fill data
                for (int j = 0; j < rowsVP; j++)
                {
                    // Column mapping: grid column 1 goes to table column 0, the sketch name in
                    // column 2 to column 1, and grid columns 3–4 and 6–10 to table columns 2–8.
                    // Grid column 5 is the +/- marker and is not copied.
                    acTable.Cells[j + 3, 0].TextString = dataGridPrelim[1, j].Value?.ToString() ?? "";
                    try
                    {
                        // A sketch is read from ttn_sketchPath\<name>.dwg into a side database and
                        // inserted as a block of that name. That block is placed in the cell as
                        // block content.
                        string vedskBlock = dataGridPrelim[2, j].Value.ToString();
                        using (Database artDB = new Database(false, true))
                        {
                            artDB.ReadDwgFile(Titan.ttn_sketchPath + @"\" + vedskBlock + ".dwg", System.IO.FileShare.Read, true, "");
                            ObjectId blkObjectId = dwg.Insert(vedskBlock, artDB, true);
                            Cell cl = acTable.Cells[j + 3, 1];
                            cl.Contents.Add();

                            // AutoScale is turned on only in inch drawings.
                            cl.Contents[0].BlockTableRecordId = blkObjectId;
                            if (Titan.inchDrawUnit)
                                cl.Contents[0].IsAutoScale = true; // Таблица в битах не умешается
                            else
                                cl.Contents[0].IsAutoScale = false;
                        }
                    }
                    catch
                    {
                        // Any failure, including an empty name cell, a missing file or a read
                        // error, falls back to writing the name as plain text.
                        acTable.Cells[j + 3, 1].TextString = dataGridPrelim[2, j].Value?.ToString() ?? "";
                    }
                    acTable.Cells[j + 3, 2].TextString = dataGridPrelim[3, j].Value?.ToString() ?? "";
                    acTable.Cells[j + 3, 3].TextString = dataGridPrelim[4, j].Value?.ToString() ?? "";
                    acTable.Cells[j + 3, 4].TextString = dataGridPrelim[6, j].Value?.ToString() ?? "";
                    acTable.Cells[j + 3, 5].TextString = dataGridPrelim[7, j].Value?.ToString() ?? "";
                    acTable.Cells[j + 3, 6].TextString = dataGridPrelim[8, j].Value?.ToString() ?? "";
                    acTable.Cells[j + 3, 7].TextString = dataGridPrelim[9, j].Value?.ToString() ?? "";
                    acTable.Cells[j + 3, 8].TextString = dataGridPrelim[10, j].Value?.ToString() ?? "";
                    // Data rows take the detail text height, alignment and style. The three header
                    // rows get the header values in the loop below.
                    acTable.Rows[j + 3].TextHeight = Titan.ttn_fontHeightDet;
                    acTable.Rows[j + 3].Alignment = (CellAlignment)Titan.ttn_fontAlignDet;
                    acTable.Rows[j + 3].TextStyleId = acTextStyleTbl[Titan.as_textStyle];
                }

                // The figure column uses the header alignment rather than the detail alignment.
                acTable.Columns[1].Alignment = (CellAlignment)Titan.ttn_fontAlignHead;

                for (int j = 0; j < 3; j++)
                {
                    acTable.Rows[j].TextHeight = Titan.ttn_fontHeightHead;
                    acTable.Rows[j].Alignment = (CellAlignment)Titan.ttn_fontAlignHead;
                    acTable.Rows[j].Height = Titan.ttn_rowHeightHead;
                    acTable.Rows[j].TextStyleId = acTextStyleTbl[Titan.as_textStyle];
                }

                //Column merge by prelim num 
                for (int j = 1; j < rowsVP; j++)
                {
                    // A row with no prelim number continues the nearest numbered row above it.
                    // Columns 0, 1, 4, 5 and 6 are merged down to this row; position, composition,
                    // material and note stay separate per row.
                    if (acTable.Cells[j + 3, 0].TextString == "")
                    {
                        int k = j - 1;
                        // The search stops at k = 0, so if no row above has a number, the merge
                        // starts from the first data row. For prelims "1", "", "" the ranges
                        // requested are table rows 3–4 and then 3–5.
                        for (; k > 0; k--)
                        {
                            if (acTable.Cells[k + 3, 0].TextString != "") break;
                        }

                        acTable.MergeCells(CellRange.Create(acTable, k + 3, 0, j + 3, 0));
                        acTable.MergeCells(CellRange.Create(acTable, k + 3, 1, j + 3, 1));
                        acTable.MergeCells(CellRange.Create(acTable, k + 3, 4, j + 3, 4));
                        acTable.MergeCells(CellRange.Create(acTable, k + 3, 5, j + 3, 5));
                        acTable.MergeCells(CellRange.Create(acTable, k + 3, 6, j + 3, 6));
                    }
                }

                //Build table layout
                acTable.GenerateLayout();

                //Append the table to the model space 
                acBlkTblRec.AppendEntity(acTable);

                // The table must be added to model space and to the transaction before the commit
                // gives it a database-resident ObjectId.
                acTrans.AddNewlyCreatedDBObject(acTable, true);
                acTrans.Commit();
            }

            // Second stage – set up table style
            using (Transaction acTrans2 = doc.TransactionManager.StartTransaction())
            {
                // The table is opened for write in a new transaction, which is only possible after
                // the first transaction has committed the table.
                acTrans2.GetObject(acTable.ObjectId, OpenMode.ForWrite);
                TextStyleTable acTextStyleTbl;

                // Opens the text Style table for read
                acTextStyleTbl = acTrans2.GetObject(dwg.TextStyleTableId, OpenMode.ForRead) as TextStyleTable;

                // Styling is applied after the table already exists in the drawing, with its
                // content and merges in place.
                Titan.SetTableOptions(acTable, acTextStyleTbl);
                acTrans2.Commit();
            }
        }


    }
}
