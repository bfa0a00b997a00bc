/*
 * Builds a tabbed report dialog from lists that Titan has already gathered, and translates every
 * tab, button, checkbox and column caption through Titan.ReadINI. The constructor then shapes the
 * dialog by dialogMode. Mode 1 fills the assembly, metal, drawing, type-assembly and parts grids
 * from Titan.Assemblylist, UniteVybInfo, ListOfDrawings, TypeAssemblylist and SPgroupedInfo. Mode
 * 2 fills the preliminary grid from Titan.prelimList and the MTS grids through runCheckGridTSM and
 * runTableGridTSM. Many rows keep their source object in Tag for later handlers. After filling, a
 * failed license check and then empty grids each disable the create and copy buttons that depend
 * on them.
 */
using Autodesk.AutoCAD.Runtime;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Windows;
using System.Reflection;

namespace Allano
{
    public partial class CombineInfoForm : Form
    {
        /// <summary>
        /// Strings here compare ordinally, so two materials that differ only in letter case count
        /// as distinct entries.
        /// </summary>
        private readonly HashSet<string> vybMaterials = new HashSet<string>(StringComparer.Ordinal);

        /// <summary>
        /// dialogMode decides which tabs stay and which grids get rows. Values 1 and 2 each have a
        /// branch below. Any other value leaves every tab in place, with translated captions and no
        /// rows.
        /// </summary>
        public CombineInfoForm(int dialogMode)
        {
            InitializeComponent();
            // The button is shown only in mode 1; in every other mode it stays hidden.
            buttonMSPerm.Visible = dialogMode == 1;
            // The three note-option checkboxes share one handler, wired before any grid is filled.
            // In mode 1 without a license they are later forced to unchecked, and that raises this
            // handler for any box that was checked.
            checkBoxSheet.CheckedChanged += SinglePartNoteOptions_CheckedChanged;
            checkBoxNote.CheckedChanged += SinglePartNoteOptions_CheckedChanged;
            checkBoxAssAff.CheckedChanged += SinglePartNoteOptions_CheckedChanged;

            // Scaling now follows the screen DPI instead of the font size.
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            // Each caption is looked up in the translation file: the INI section comes first, then
            // the English text as the key. What appears on screen depends entirely on that file's
            // entry for the key.
            tabPage1.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Assemblies list");
            tabPage2.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Metal list");
            tabPage3.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "MTS");
            tabPage4.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Bill of sections");
            tabPage5.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Bill of drawings");
            tabPage7.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Groups");
            tabPage8.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "SP List");
            tabPage9.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Assemblies ESKD");
            // This button reuses the "Assemblies list" key of tabPage1, so the button and the tab
            // always show the same text.
            buttonCreateVOM.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Assemblies list");
            buttonCreateSVOM.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Assemblies area list");
            buttonCreateTI.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Required to produce");
            buttonCreateVM.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Create metal list");
            buttonCreateVE.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Create sections table");
            buttonCreateV4.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Create drawings table");
            buttonCreateTCM.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Create MTS");
            // The MTS update button and buttonTCMcheck below read the same "Update" key, as the
            // six copy buttons share "Copy XLS".
            buttonTCMgenerate.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Update");
            buttonCreateSP.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Create SP table");
            buttonTCMcheck.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Update");
            buttonCopyVM.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Copy XLS");
            buttonCopyV4.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Copy XLS");
            buttonCopyVYB.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Copy XLS");
            buttonCopyVE.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Copy XLS");
            buttonCopyTSM.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Copy XLS");
            buttonCopySP.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Copy XLS");
            checkBoxUnMark.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Remove marking");
            checkBoxUnMarkSP.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Remove marking");
            buttonMarkAll.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Mark All");
            buttonSelect.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Mark Selected");
            buttonSelectMP.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Mark Selected");
            buttonSelectESKD.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Mark Selected");
            checkBoxUnMarkESKD.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Remove marking");
            buttonSetDrawNames.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Transfer drawing names to the title");
            buttonSaveEfforts.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Save Efforts");
            // These two columns get indexes 9 and 10 after the nine designer columns. The caltaro
            // rows added below must pass eleven values in this order. DisplayIndex shows the
            // columns right after the role column.
            if (Titan.ttn_mode == "caltaro") {
                dataGridVOM.Columns.Add("ColumnA10", Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Name"));
                dataGridVOM.Columns.Add("ColumnA11", Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Weight per meter, kg/m"));
                // DisplayIndex changes only the order on screen. Rows.Add still fills cells by
                // column index, so the name goes to index 9 and the weight per metre to index 10.
                dataGridVOM.Columns[9].DisplayIndex = 3;
                dataGridVOM.Columns[10].DisplayIndex = 4;
            }
            // Column headers come from the "ACADtables" section, and dialog controls from
            // "Dialogs". The same English key can therefore translate differently in the two
            // sections.
            Column1.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Assem. name");
            Column2.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Qty, pcs.");
            Column3.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Model role");
            Column8.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Drawing No");
            Column09.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Note");
            Column9.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Section");
            Column11.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Material");
            Column12.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Standard");
            Column13.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Note");
            dataGridPrelimColumn1.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Prelim.");
            dataGridPrelimColumn2.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Figure");
            dataGridPrelimColumn3.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Pos.");
            dataGridPrelimColumn4.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Composition");
            dataGridPrelimColumn5.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "A, kN");
            dataGridPrelimColumn6.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "N, kN");
            dataGridPrelimColumn7.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "M, kNm");
            dataGridPrelimColumn8.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Steel");
            dataGridPrelimColumn9.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Note");
            dataGridDrawingColumn01.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Drawing No");
            dataGridDrawingColumn02.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Drawing Name");
            dataGridDrawingColumn03.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Status");
            dataGridDrawingColumn04.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "File Name");
            dataGridDrawingColumn05.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Prototype");
            dataGridDrawingColumn06.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Att");
            dataGridTsmColumn1.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Standard");
            dataGridTsmColumn2.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Material");
            dataGridTsmColumn3.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Section");
            dataGridTsmColumn4.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Group");
            dataGridTsmGrColumn1.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Standard");
            dataGridTsmGrColumn2.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Section");
            dataGridTsmGrColumn3.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Material");
            dataGridTsmGrColumn4.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Group");
            // The added column takes index 9 in dataGridDet. Only the caltaro branch in the parts
            // loop supplies a tenth value for it.
            if (Titan.ttn_mode == "caltaro") {
                dataGridDet.Columns.Add("ColumnA29", Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Weight per meter, kg/m"));
                // The weight-per-metre column shows in seventh place on screen, while Rows.Add
                // still fills it at index 9.
                dataGridDet.Columns[9].DisplayIndex = 6;
            }
            dataGridViewTextBoxColumn20.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "SP");
            dataGridViewTextBoxColumn21.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Qty");
            dataGridViewTextBoxColumn22.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Section");
            dataGridViewTextBoxColumn26.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Material");
            dataGridViewTextBoxColumn27.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Standard");
            dataGridViewTextBoxColumn28.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Note");
            checkBoxAssAff.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Assembly affiliation");
            checkBoxNote.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Note");
            checkBoxSheet.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Sheet");
            buttonSetMat.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Set material");
            dataGridViewTextBoxColumn29.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "SP");
            dataGridViewTextBoxColumn30.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Identification");
            dataGridViewTextBoxColumn31.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Name");
            dataGridViewTextBoxColumn32.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Qty");
            dataGridViewTextBoxColumn33.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, pcs kg");
            dataGridViewTextBoxColumn34.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Note");
            // Only the exact value "imperial" switches the headers to lb, ft² and inch. Any other
            // units value, empty included, gets the metric headers.
            if (Titan.ttn_units == "imperial") {
                Column4.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, pcs lb");
                Column5.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, all lb");
                Column6.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Area, pcs ft²");
                Column7.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Area, all ft²");
                Column10.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, lb");
                dataGridViewTextBoxColumn11.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, lb");
                dataGridViewTextBoxColumn5.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, lb");
                dataGridViewTextBoxColumn23.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Length, inch");
                dataGridViewTextBoxColumn24.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, pcs lb");
                dataGridViewTextBoxColumn25.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, all lb");
            } else {
                Column4.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, pcs kg");
                Column5.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, all kg");
                Column6.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Area, pcs sq.m");
                Column7.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Area, all sq.m");
                Column10.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, kg");
                
                // Tonnes apply to this one MTS weight header and only in metric. Imperial always
                // shows lb here.
                if (!Titan.ttn_tsmInTonns) {
                    dataGridViewTextBoxColumn11.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, kg");
                } else {
                    dataGridViewTextBoxColumn11.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, t");
                }
                dataGridViewTextBoxColumn5.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, kg");
                dataGridViewTextBoxColumn23.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Length, mm");
                dataGridViewTextBoxColumn24.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, pcs kg");
                dataGridViewTextBoxColumn25.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, all kg");
            }
            // The mode 1 branch removes the section-oriented tabs, then fills the assembly, metal,
            // drawing, type-assembly and parts grids.
            if (dialogMode == 1) {
                tabControl1.TabPages.Remove(tabPage3);
                tabControl1.TabPages.Remove(tabPage4);
                tabControl1.TabPages.Remove(tabPage7);
                // The ESKD tab stays only for the four language codes tested here. Any other
                // language loses it.
                if (Titan.ttn_language != "Lang_RU" && Titan.ttn_language != "Lang_UA" && Titan.ttn_language != "Lang_KZ" && Titan.ttn_language != "Lang_AZ") {
                    tabControl1.TabPages.Remove(tabPage9);
                }
                // In mode 1 tabPage6 stays only in ElraZo mode. Mode 2 always removes it.
                if (Titan.ttn_mode != "ElraZo") {
                    tabControl1.TabPages.Remove(tabPage6);
                }
                // All three "Remove marking" boxes start from the single shared Titan.tableUnMark
                // flag.
                checkBoxUnMark.Checked = Titan.tableUnMark;
                checkBoxUnMarkSP.Checked = Titan.tableUnMark;
                checkBoxUnMarkESKD.Checked = Titan.tableUnMark;
                // ttn_noteeskd sets the pair of radio buttons and the last ESKD column header
                // together, so the header matches the chosen radio before updateEskdGrid fills
                // that grid.
                if (Titan.ttn_noteeskd) {
                    radioButtonNote.Checked = true;
                    radioButtonTWeight.Checked = false;
                    dataGridViewTextBoxColumn34.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Note");
                }
                else {
                    radioButtonNote.Checked = false;
                    radioButtonTWeight.Checked = true;
                    dataGridViewTextBoxColumn34.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weight, all kg");
                }

                // The caltaro rows carry eleven values. The plain rows below carry nine, which
                // matches the grid's columns in each mode.
                if (Titan.ttn_mode == "caltaro") {
                    foreach (Titan.MainPartInfo mainPartInfo in Titan.Assemblylist) {
                        // Weight per metre is rounded to the same number of digits as the unit
                        // weight.
                        double weightPerMeter = Math.Round(mainPartInfo.mpiMPinfo.WeightPerMeter, Titan.ttn_roundWeight);
                        // Each total is rounded from the unrounded product, not from the rounded
                        // unit value. For example, with qty 3, weight 12.3456, ttn_roundWeight 2
                        // and ttn_roundFinalWeight 1, the unit shows 12.35 and the total shows
                        // 37.0 (from 37.0368), not 37.05.
                        dataGridVOM.Rows.Add(
                            mainPartInfo.mpiMainPartName,
                            mainPartInfo.mpiQty,
                            mainPartInfo.mpiRole,
                            Math.Round(mainPartInfo.mpiWeight, Titan.ttn_roundWeight),
                            Math.Round(mainPartInfo.mpiQty * mainPartInfo.mpiWeight, Titan.ttn_roundFinalWeight),
                            Math.Round(mainPartInfo.mpiPaint, Titan.ttn_roundPaint),
                            Math.Round(mainPartInfo.mpiQty * mainPartInfo.mpiPaint, Titan.ttn_roundFinalPaint),
                            mainPartInfo.mpiDraw,
                            mainPartInfo.mpiNote,
                            mainPartInfo.mpiMPinfo.SectionNickName,
                            weightPerMeter
                        );
                    }
                }
                else {
                    // This is the same row as in the caltaro branch, without the name and
                    // weight-per-metre values.
                    foreach (Titan.MainPartInfo mainPartInfo in Titan.Assemblylist) {
                        dataGridVOM.Rows.Add(
                            mainPartInfo.mpiMainPartName,
                            mainPartInfo.mpiQty,
                            mainPartInfo.mpiRole,
                            Math.Round(mainPartInfo.mpiWeight, Titan.ttn_roundWeight),
                            Math.Round(mainPartInfo.mpiQty * mainPartInfo.mpiWeight, Titan.ttn_roundFinalWeight), 
                            Math.Round(mainPartInfo.mpiPaint, Titan.ttn_roundPaint),
                            Math.Round(mainPartInfo.mpiQty * mainPartInfo.mpiPaint, Titan.ttn_roundFinalPaint), 
                            mainPartInfo.mpiDraw, 
                            mainPartInfo.mpiNote
                        );
                    }
                }

                // The ESKD grid is filled after the radio buttons and the header have been set
                // from ttn_noteeskd.
                updateEskdGrid();

                // Material editing is set up before any metal-list row exists. Each row is then
                // handed, with its source part, to BindVybRow.
                InitializeVybMaterialEditing();
                foreach (Titan.SinglePartInfo singlePartInfo in Titan.UniteVybInfo) {
                    // Rows.Add returns the new row's index. The index is used at once to fetch
                    // that row for binding. The weight shown is QtyWeight, rounded with the
                    // final-weight precision.
                    int rowIndex = dataGridVYB.Rows.Add(
                        singlePartInfo.SectionNickName,
                        Math.Round(singlePartInfo.QtyWeight, Titan.ttn_roundFinalWeight),
                        singlePartInfo.Material,
                        singlePartInfo.Standard,
                        singlePartInfo.Note
                    );
                    BindVybRow(dataGridVYB.Rows[rowIndex], singlePartInfo);
                }
                // With MultiSelect off, at most one drawing row can be selected at a time.
                dataGridDrawingsList.MultiSelect = false;
                foreach (Titan.DetailInfo detailInfo in Titan.ListOfDrawings) {
                    string drawingName;
                    // An empty stored drawing name falls back to GetDrawingName for this sheet.
                    if (detailInfo.diDrawName != "") {
                        drawingName = detailInfo.diDrawName;
                    }
                    else {
                        drawingName = GetDrawingName(detailInfo);
                    }
                    string fileName = System.IO.Path.GetFileName(detailInfo.diDrawPath);
                    // diDrawStatus is a key in the "SystemValues" section, so the grid shows its
                    // translation rather than the raw status.
                    string status = Titan.ReadINI(Titan.ini_TransPath, "SystemValues", detailInfo.diDrawStatus);
                    // The row keeps its sheet, so a click opens it however the list is sorted.
                    dataGridDrawingsList.Rows[dataGridDrawingsList.Rows.Add(detailInfo.diDrawNum, drawingName, status, fileName, detailInfo.diPrototype, detailInfo.diHasAttr)].Tag = detailInfo;
                }
                // Type assemblies whose sub name is in this list are reported per metre of length
                // instead of per piece. List.Contains matches the exact, case-sensitive text.
                List<string> perMetreAssemblies = new List<string>
                {
                    "Ограждение ОПБГ-12",
                    "Ограждение ОПБГ-11",
                    "Ограждение ОПБГ-10"
                };

                foreach (Titan.MainPartInfo mainPartInfo in Titan.TypeAssemblylist) {
                    if(perMetreAssemblies.Contains(mainPartInfo.mpiSubName.ToString())) {
                        // In a per-metre row, length becomes metres and weight becomes weight per
                        // metre, and the last column gets a fixed unit text instead of the note.
                        // For example, a length of 2500 and a weight of 50 give 2.5 and 50 × 1000
                        // / 2500 = 20. The length is rounded before it is divided by 1000.
                        dataGridVTM.Rows.Add(
                            mainPartInfo.mpiMainPartName,
                            mainPartInfo.mpiSubLink,
                            mainPartInfo.mpiSubName,
                            Math.Round(mainPartInfo.mpiMPlenght, Titan.ttn_roundLenght) / 1000d,
                            Math.Round(mainPartInfo.mpiWeight * 1000d / mainPartInfo.mpiMPlenght, Titan.ttn_roundWeight),
                            "пог. м."
                        );
                    } else {
                        // In a per-piece row, the weight column is mpiWeight divided by mpiQty.
                        // For example, 120 over a qty of 4 shows 30, rounded with the final-weight
                        // precision.
                        dataGridVTM.Rows.Add(
                            mainPartInfo.mpiMainPartName,
                            mainPartInfo.mpiSubLink,
                            mainPartInfo.mpiSubName,
                            mainPartInfo.mpiQty,
                            Math.Round(mainPartInfo.mpiWeight / mainPartInfo.mpiQty, Titan.ttn_roundFinalWeight),
                            mainPartInfo.mpiNote
                        );
                    }
                }

                // The note is built once per part, before the row layout is chosen, so all three
                // layouts show the same note text.
                foreach (Titan.SinglePartInfo singlePartInfo in Titan.SPgroupedInfo) {
                    string note = GetSinglePartNote(singlePartInfo);
                    int index;
                    // Imperial is tested before caltaro. In that combination the row has nine
                    // values, the weight-per-metre column stays empty, and length is shown as an
                    // architectural string instead of a number.
                    if (Titan.ttn_units == "imperial") {
                        index = dataGridDet.Rows.Add(
                            singlePartInfo.SPnumber,
                            singlePartInfo.Quantity,
                            singlePartInfo.SectionFullName,
                            Converter.DistanceToString(singlePartInfo.Length, DistanceUnitFormat.Architectural, Titan.ttn_roundLenght),
                            Math.Round(singlePartInfo.Weight, Titan.ttn_roundWeight),
                            Math.Round(singlePartInfo.Quantity * singlePartInfo.Weight, Titan.ttn_roundFinalWeight),
                            singlePartInfo.Material,
                            singlePartInfo.Standard,
                            note
                        );
                    }
                    else if (Titan.ttn_mode == "caltaro") {
                        // In caltaro mode the length goes in unrounded, as in the default branch.
                        // Only the weights are rounded.
                        double weightPerMeter = Math.Round(singlePartInfo.WeightPerMeter, Titan.ttn_roundWeight);

                        index = dataGridDet.Rows.Add(
                            singlePartInfo.SPnumber,
                            singlePartInfo.Quantity,
                            singlePartInfo.SectionFullName, 
                            singlePartInfo.Length,
                            Math.Round(singlePartInfo.Weight, Titan.ttn_roundWeight), 
                            Math.Round(singlePartInfo.Quantity * singlePartInfo.Weight, Titan.ttn_roundFinalWeight),
                            singlePartInfo.Material, 
                            singlePartInfo.Standard, 
                            note, 
                            weightPerMeter
                        );
                    }
                    else {
                        // This is the default metric layout: nine values, with the raw length and
                        // no weight-per-metre value.
                        index = dataGridDet.Rows.Add(
                            singlePartInfo.SPnumber,
                            singlePartInfo.Quantity,
                            singlePartInfo.SectionFullName,
                            singlePartInfo.Length,
                            Math.Round(singlePartInfo.Weight, Titan.ttn_roundWeight),
                            Math.Round(singlePartInfo.Quantity * singlePartInfo.Weight, Titan.ttn_roundFinalWeight),
                            singlePartInfo.Material,
                            singlePartInfo.Standard,
                            note
                        );
                    }
                    // The part is kept on its row, so handlers reach the right SinglePartInfo
                    // however the grid is sorted.
                    dataGridDet.Rows[index].Tag = singlePartInfo;
                }

                // Without a license, clipboard copy is switched off on all five mode-1 grids, and
                // the copy, area-list, required-to-produce, ESKD and drawing buttons are disabled.
                // The three note options are cleared and locked.
                if (!Titan.CheckLicense()) {
                    dataGridVOM.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
                    dataGridDet.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
                    dataGridVYB.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
                    dataGridDrawingsList.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
                    dataGridVedEskd.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
                    buttonCopyVM.Enabled = false;
                    buttonCopySP.Enabled = false;
                    buttonCopyVYB.Enabled = false;
                    buttonCopyV4.Enabled = false;
                    buttonVeskdCopy.Enabled = false;
                    buttonCreateTI.Enabled = false;
                    buttonCreateSVOM.Enabled = false;
                    buttonVeskdCreate.Enabled = false;
                    buttonCreateV4.Enabled = false;
                    buttonSetDrawNames.Enabled = false;
                    checkBoxAssAff.Checked = false;
                    checkBoxAssAff.Enabled = false;
                    checkBoxNote.Checked = false;
                    checkBoxNote.Enabled = false;
                    checkBoxSheet.Checked = false;
                    checkBoxSheet.Enabled = false;
                    // Even unlicensed, the assembly, parts and metal create buttons stay enabled
                    // for these four languages. The checks for empty grids below can still disable
                    // them.
                    if(Titan.ttn_language == "Lang_RU" || Titan.ttn_language == "Lang_KZ" || Titan.ttn_language == "Lang_UA" || Titan.ttn_language == "Lang_AZ") {
                        buttonCreateVOM.Enabled = true;
                        buttonCreateSP.Enabled = true;
                        buttonCreateVM.Enabled = true;
                    } else {
                        buttonCreateVOM.Enabled = false;
                        buttonCreateSP.Enabled = false;
                        buttonCreateVM.Enabled = false;
                    }
                }
                // The empty-grid checks run after the license block, so they only ever disable
                // buttons. An empty assembly grid turns off its create, area-list,
                // required-to-produce and copy buttons, with or without a license.
                if (dataGridVOM.RowCount == 0) {
                    buttonCreateVOM.Enabled = false;
                    buttonCreateSVOM.Enabled = false;
                    buttonCreateTI.Enabled = false;
                    buttonCopyVM.Enabled = false;
                }
                if (dataGridDet.RowCount == 0) {
                    buttonCreateSP.Enabled = false;
                    buttonCopySP.Enabled = false;
                }
                if (dataGridVYB.RowCount == 0) {
                    buttonCreateVM.Enabled = false;
                    buttonCopyVYB.Enabled = false;
                }
                if (dataGridDrawingsList.RowCount == 0) {
                    buttonCreateV4.Enabled = false;
                    buttonCopyV4.Enabled = false;
                    buttonSetDrawNames.Enabled = false;
                }
            }
            // The mode 2 branch keeps only the section, MTS and groups tabs, then fills the
            // preliminary and MTS grids.
            if (dialogMode == 2) {
                tabControl1.TabPages.Remove(tabPage1);
                tabControl1.TabPages.Remove(tabPage2);
                tabControl1.TabPages.Remove(tabPage5);
                tabControl1.TabPages.Remove(tabPage6);
                tabControl1.TabPages.Remove(tabPage8);
                tabControl1.TabPages.Remove(tabPage9);

                // The figure choices are the base names of the .dwg files in ttn_sketchPath.
                // Directory.GetFiles throws if that folder does not exist, and the constructor
                // then fails.
                string[] sections = Directory.GetFiles(Titan.ttn_sketchPath, "*.dwg").Select(x => Path.GetFileNameWithoutExtension(x)).ToArray();

                dataGridPrelimColumn2.Items.AddRange(sections);

                // The translated "Complex" entry is always appended after the sketch names.
                dataGridPrelimColumn2.Items.Add(Titan.ReadINI(Titan.ini_TransPath, "SystemValues", "Complex"));

                foreach (Titan.PreliminaryPartInfo preliminaryPartInfo in Titan.prelimList)
                {
                    // The symbol defaults to the translation of the section type. A role overrides
                    // it only when the role translates to a non-empty text that differs from the
                    // role key itself.
                    string symbolName = Titan.ReadINI(Titan.ini_NamesPath, "SectionKMtype", preliminaryPartInfo.PrelimSectionType);
                    if (!string.IsNullOrEmpty(preliminaryPartInfo.PrelimRole))
                    {
                        string roleTranslation = Titan.ReadINI(Titan.ini_NamesPath, "SectionKMtype", preliminaryPartInfo.PrelimRole);
                        if (!string.IsNullOrEmpty(roleTranslation) && roleTranslation != preliminaryPartInfo.PrelimRole)
                        {
                            symbolName = roleTranslation;
                        }
                    }
                    // A combo cell whose value is not in Items raises the grid's DataError, so the
                    // symbol is added first. The case-insensitive test keeps entries that differ
                    // only in case from being added twice; such a symbol takes the listed entry.
                    string listedName = dataGridPrelimColumn2.Items.Cast<string>().FirstOrDefault(x => x.Equals(symbolName, StringComparison.OrdinalIgnoreCase));
                    if (listedName == null)
                    {
                        dataGridPrelimColumn2.Items.Add(symbolName);
                    }
                    else
                    {
                        symbolName = listedName;
                    }
                    // A parent row takes eleven values. Column 5 holds "+" as a marker, and the
                    // last two values are material and note, at indexes 9 and 10.
                    int index = dataGridPrelim.Rows.Add(preliminaryPartInfo.PrelimHandle,
                        preliminaryPartInfo.PrelimPartNum, symbolName, preliminaryPartInfo.PrelimPos,
                        preliminaryPartInfo.PrelimSectionName, "+",
                        preliminaryPartInfo.PrelimA,
                        preliminaryPartInfo.PrelimN, preliminaryPartInfo.PrelimM,
                        preliminaryPartInfo.PrelimMaterial, preliminaryPartInfo.PrelimNote);
                    // A part with no attached parts has its marker cell swapped for a plain text
                    // cell, then emptied and locked.
                    if (preliminaryPartInfo.PrelimAttachedParts.Count() == 0)
                    {
                        dataGridPrelim.ReplaceCell(5, index, new DataGridViewTextBoxCell());
                        dataGridPrelim[5, index].Value = "";
                        dataGridPrelim[5, index].ReadOnly = true;
                    }
                    // Saved positions become grey sub-rows appended right after their parent row,
                    // so the order of rows in the grid ties each sub-row to the part above it.
                    // Each tuple supplies the position, the section and the material at index 9.
                    // Column 5 holds "-".
                    if (preliminaryPartInfo.PrelimSavedPos != null && preliminaryPartInfo.PrelimSavedPos.Count > 0)
                    {
                        foreach (Tuple<int, string, string> savedPos in preliminaryPartInfo.PrelimSavedPos)
                        {
                            int subRowIndex = dataGridPrelim.Rows.Add("", "", "",
                                savedPos.Item1.ToString(), savedPos.Item2, "-", 
                                "", "", "",
                                savedPos.Item3);

                            dataGridPrelim
                                .Rows[subRowIndex]
                                .DefaultCellStyle
                                .BackColor = Color.LightGray;

                            // The figure cell on a sub-row becomes a plain locked text cell, so
                            // its empty value does not have to be a combo item. The A, N, M and
                            // note cells are locked too.
                            dataGridPrelim.ReplaceCell(2, subRowIndex, new DataGridViewTextBoxCell());
                            dataGridPrelim[2, subRowIndex].ReadOnly = true;
                            dataGridPrelim[6, subRowIndex].ReadOnly = true;
                            dataGridPrelim[7, subRowIndex].ReadOnly = true;
                            dataGridPrelim[8, subRowIndex].ReadOnly = true;
                            dataGridPrelim[10, subRowIndex].ReadOnly = true;
                        }
                    }
                }
                // The MTS data is sorted before either MTS grid is built.
                Titan.SortTSM();
                // When trouble objects exist, the check grid is built before the table. Otherwise
                // only the table is built, and the groups tab, the update button and the check
                // status label are removed or hidden.
                if(Titan.troubleObjsTCMinfo.Count()>0) {
                    runCheckGridTSM();
                    runTableGridTSM();
                } else {
                    runTableGridTSM();
                    tabControl1.TabPages.Remove(tabPage7);
                    buttonTCMgenerate.Visible = false;
                    lblCheckStatus.Visible = false;
                }
                // Without a license, mode 2 turns off clipboard copy on the preliminary and MTS
                // grids and disables their create and copy buttons, along with buttonBOP.
                if (!Titan.CheckLicense()) {
                    dataGridPrelim.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
                    dataGridTCM.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
                    buttonCreateVE.Enabled = false;
                    buttonCreateTCM.Enabled = false;
                    buttonCopyVE.Enabled = false;
                    buttonCopyTSM.Enabled = false;
                    buttonBOP.Enabled = false;
                }
                // As in mode 1, the empty-grid checks come last and only disable the buttons tied
                // to each grid.
                if (dataGridTCM.RowCount == 0) {
                    buttonCreateTCM.Enabled = false;
                    buttonCopyTSM.Enabled = false;
                }
                if (dataGridPrelim.RowCount == 0) {
                    buttonCreateVE.Enabled = false;
                    buttonCopyVE.Enabled = false;
                }
            }
        }
    }
}
