/*
 * Handlers on the report form that act on the combined part and drawing data held in Titan's
 * static fields. They export grids to Excel, build a 1C workbook from Titan.UniteVybInfo, and let
 * the user reassign materials in the VYB grid and write them to model objects. They also write
 * drawing names into title blocks of separate DWG files, store efforts and positions in element
 * Denotation and Note, and run the construction-group check. Material editing rests on vybDocument
 * and on each row's Tag holding a Titan.SinglePartInfo. InitializeVybMaterialEditing sets both up
 * before any edit, and model writes are refused once another document becomes active.
 */
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.DocumentManagement;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Transaction = Autodesk.AdvanceSteel.CADAccess.Transaction;
using TransactionManager = Autodesk.AdvanceSteel.CADAccess.TransactionManager;
using DocumentManager = Autodesk.AdvanceSteel.DocumentManagement.DocumentManager;
using Database = Autodesk.AutoCAD.DatabaseServices.Database;

namespace Allano
{
    public partial class CombineInfoForm : Form
    {
        private void buttonCopyVM_Click(object sender, EventArgs e)
        {
            // Each copy button checks authorization with its own command key before anything is
            // exported.
            if (!TitanGlobalCondition.TryAuthorizeCommand("CombineInfoForm.Export.buttonCopyVM_Click", null)) return;
            Titan.ExportDataGridToExcel(dataGridVOM);
        }

        private void buttonCopyVYB_Click(object sender, EventArgs e)
        {
            if (!TitanGlobalCondition.TryAuthorizeCommand("CombineInfoForm.Export.buttonCopyVYB_Click", null)) return;
            Titan.ExportDataGridToExcel(dataGridVYB);
        }

        private void buttonCopyV4_Click(object sender, EventArgs e)
        {
            if (!TitanGlobalCondition.TryAuthorizeCommand("CombineInfoForm.Export.buttonCopyV4_Click", null)) return;
            // The grids are fixed per button: the V4 button sends dataGridDrawingsList and the TSM
            // button sends dataGridTCM. Check these pairings by the code, not by the button names.
            Titan.ExportDataGridToExcel(dataGridDrawingsList);
        }

        private void buttonCopyTSM_Click(object sender, EventArgs e)
        {
            if (!TitanGlobalCondition.TryAuthorizeCommand("CombineInfoForm.Export.buttonCopyTSM_Click", null)) return;
            Titan.ExportDataGridToExcel(dataGridTCM);
        }

        private void buttonCopyVE_Click(object sender, EventArgs e)
        {
            if (!TitanGlobalCondition.TryAuthorizeCommand("CombineInfoForm.Export.buttonCopyVE_Click", null)) return;
            Titan.ExportDataGridToExcel(dataGridPrelim);
        }

        private void ButtonCopySP_Click(object sender, EventArgs e)
        {
            if (!TitanGlobalCondition.TryAuthorizeCommand("CombineInfoForm.Export.ButtonCopySP_Click", null)) return;
            Titan.ExportDataGridToExcel(dataGridDet);
        }

        private void buttonVeskdCopy_Click(object sender, EventArgs e)
        {
            if (!TitanGlobalCondition.TryAuthorizeCommand("CombineInfoForm.Export.buttonVeskdCopy_Click", null)) return;
            Titan.ExportDataGridToExcel(dataGridVedEskd);
        }

        /// <summary>
        /// The English message text itself is the key, looked up in the "Dialogs" section of the
        /// translation INI. The strings passed to T are lookup keys as well as fallback wording.
        /// </summary>
        static string T(string key)
        {
            return Titan.ReadINI(Titan.ini_TransPath, "Dialogs", key);
        }

        /// <summary>
        /// Validates the model and the part list, copies the embedded template to a temp file, and
        /// fills its "Ввод" sheet with one row per part. It then saves the workbook next to the
        /// model and opens it. Any failure before the open is reported in one error box. The temp
        /// copy is removed in finally on every path.
        /// </summary>
        private void buttonMSPerm_Click(object sender, EventArgs e)
        {
            // Both are declared outside the try so that catch can log the intended output path and
            // finally can delete the temp copy. Null means the file was never created, so nothing
            // is deleted.
            string templateCopy = null;
            string output = null;
            try
            {
                // Logged before validation. The ?? 0 keeps the message valid when UniteVybInfo is
                // null.
                TitanLog.Info("1C export started. Items=" + (Titan.UniteVybInfo?.Count ?? 0) + "; Units=" + Titan.ttn_units);
                if (Titan.UniteVybInfo == null || Titan.UniteVybInfo.Count == 0)
                    throw new InvalidOperationException(T("There are no items to export."));
                // With no active document this is null and is rejected just below.
                string model = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument?.Database.Filename;
                // The export folder is derived from the model path, so the model must already
                // exist on disk as a fully qualified .dwg file. An unsaved or relative path stops
                // the export here.
                if (string.IsNullOrWhiteSpace(model) || !System.IO.Path.IsPathFullyQualified(model) ||
                    !string.Equals(System.IO.Path.GetExtension(model), ".dwg", StringComparison.OrdinalIgnoreCase) ||
                    !System.IO.File.Exists(model))
                    throw new InvalidOperationException(T("Save the model as a DWG file before exporting."));

                // A snapshot array, so later changes to UniteVybInfo do not alter what is logged
                // and written. An Excel sheet holds 1,048,576 rows and data starts at row 2, so at
                // most 1,048,575 items fit. A null item or a NaN, infinite or negative weight
                // rejects the whole export before any file is written.
                var parts = Titan.UniteVybInfo.ToArray();
                if (parts.Length > 1048575 || parts.Any(item =>
                        item == null ||
                        !double.IsFinite(item.QtyWeight) ||
                        item.QtyWeight < 0d))
                    throw new InvalidOperationException(T("The export data contains invalid weights or too many rows."));

                var modelName = System.IO.Path.GetFileNameWithoutExtension(model);
                var modelFolder = System.IO.Path.GetDirectoryName(model);
                // For example, C:\P\Frame.dwg gives the folder C:\P\Frame\Export_1C.
                // CreateDirectory does nothing if that folder already exists.
                var exportFolder = System.IO.Path.Combine(modelFolder, modelName, "Export_1C");
                System.IO.Directory.CreateDirectory(exportFolder);
                // The millisecond timestamp gives each export its own file name, so earlier
                // exports in the same folder are kept.
                output = System.IO.Path.Combine(exportFolder, "Export_1C_" + System.DateTime.Now.ToString("yyyy.MM.dd_HH-mm-ss-fff") + ".xlsx");

                const string templateResource = "Titan.Defaults.Template_1C.xlsx";
                // The ?? throw turns a missing manifest resource into the normal error path
                // instead of a null stream.
                using (Stream source = typeof(CombineInfoForm).Assembly.GetManifestResourceStream(templateResource) ??
                    throw new InvalidOperationException(T("The embedded 1C template was not found.")))
                {
                    // ExcelTemplateWriter works from a file path, so the resource is first copied
                    // to disk. A Guid name with FileMode.CreateNew never overwrites an existing
                    // file; a clash throws instead.
                    templateCopy = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Titan-1C-" + Guid.NewGuid().ToString("N") + ".xlsx");
                    using var destination = new FileStream(templateCopy, FileMode.CreateNew, FileAccess.Write);
                    source.CopyTo(destination);
                }

                TitanLog.Info("1C export prepared. Model=" + model + "; Template=" + templateResource +
                                        "; Sheet=Ввод; Rows=" + parts.Length + "; Output=" + output);
                // Row 1 of the template is left as is, and each part fills columns 2, 3, 6 and 7
                // from row 2 downward, in snapshot order.
                ExcelTemplateWriter.Export(templateCopy, output, "Ввод", sheet =>
                {
                    int row = 2;
                    foreach (var item in parts)
                    {
                        sheet.Set(row, 2, item.SectionNickName + " " + item.Material);
                        sheet.Set(row, 3, item.Standard ?? "");
                        sheet.Set(row, 6, "т");
                        // In imperial mode QtyWeight is converted from pounds at 0.45359237 kg per
                        // pound. The result is then given in tonnes to three decimals. For
                        // example, 2204.62 lb gives about 999.9998 kg, written as 1.0; in metric
                        // mode 1234 kg is written as 1.234.
                        double weightKg = Titan.ttn_units == "imperial" ? item.QtyWeight * 0.45359237 : item.QtyWeight;
                        sheet.Set(row, 7, Math.Round(weightKg / 1000.0, 3));
                        row++;
                    }
                });
                TitanLog.Info("1C export completed. File=" + output + "; Rows=" + parts.Length + "; WeightUnit=tonnes");
                // Opening is tried separately, so a saved file that no shell handler can open is
                // reported as saved rather than as a failed export.
                try
                {
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                    {
                        FileName = output,
                        UseShellExecute = true
                    });
                }
                catch (Exception openException)
                {
                    TitanLog.Error("1C export saved, but could not be opened. File=" + output, openException);
                    MessageBox.Show(this, string.Format(T("The file was saved, but could not be opened automatically: {0}"), output),
                        T("Titan - 1C export"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception exception)
            {
                TitanLog.Error("1C export failed. Output=" + output, exception);
                MessageBox.Show(this, T("Could not export to 1C:") + "\r\n" + exception.Message, T("Titan - 1C export"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs after success and after failure. A delete error is only logged, so it never
                // hides the export's own message.
                if (templateCopy != null)
                {
                    try { System.IO.File.Delete(templateCopy); }
                    catch (Exception cleanupException)
                    {
                        TitanLog.Error("1C temporary template cleanup failed.", cleanupException);
                    }
                }
            }
        }

        /// <summary>
        /// Captures the active document as vybDocument and loads the material database into
        /// Titan.matArr, keeping non-blank names in vybMaterials. It then makes only Column11
        /// editable and wires the grid and button events. The material column stays read-only when
        /// the database yields no names. The apply button is shown disabled until a row differs
        /// from its part's material.
        /// </summary>
        private void InitializeVybMaterialEditing()
        {
            vybDocument = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Titan.ReadSQLMat(Titan.as_UserBasePath);
            foreach (var material in Titan.matArr.Where(m => !string.IsNullOrWhiteSpace(m)))
                vybMaterials.Add(material);
            // The dropdown lists the database materials plus the materials the parts already
            // carry, deduplicated and sorted. A combo cell whose current value is missing from its
            // Items raises a DataError, so existing values must be listed even when they are not
            // in the database.
            Column11.Items.AddRange(vybMaterials.Concat(Titan.UniteVybInfo.Select(p => p.Material ?? "")).Distinct()
                .OrderBy(m => m).Cast<object>().ToArray());
            dataGridVYB.ReadOnly = false;
            foreach (DataGridViewColumn column in dataGridVYB.Columns) column.ReadOnly = column != Column11;
            Column11.ReadOnly = vybMaterials.Count == 0;
            buttonSetMat.Visible = true;
            buttonSetMat.Enabled = false;
            dataGridVYB.CellContentClick += VybCellContentClick;
            dataGridVYB.CurrentCellDirtyStateChanged += VybCurrentCellDirtyStateChanged;
            // RowIndex >= 0 skips the header row; edits in other columns do not affect the button.
            dataGridVYB.CellValueChanged += (s,e) => { if (e.RowIndex >= 0 && e.ColumnIndex == Column11.Index) UpdateVybMaterialButton(); };
            buttonSetMat.Click += ApplyVybMaterials;
        }

        /// <summary>
        /// A row counts as changed when its Tag is a SinglePartInfo and the cell text differs from
        /// that part's Material, compared ordinally with null taken as "". Rows without such a Tag,
        /// such as the new-row placeholder, are never included.
        /// </summary>
        private System.Collections.Generic.List<DataGridViewRow> ChangedVybRows()
        {
            return dataGridVYB.Rows.Cast<DataGridViewRow>().Where(row =>
                row.Tag is Titan.SinglePartInfo item &&
                !string.Equals(
                    Convert.ToString(row.Cells[Column11.Index].Value),
                    item.Material ?? "",
                    StringComparison.Ordinal)).ToList();
        }

        private void UpdateVybMaterialButton()
        {
            buttonSetMat.Enabled = ChangedVybRows().Count > 0;
        }

        /// <summary>
        /// A content click in column 0 passes the group's handles to Titan.MarkByHandles. This only
        /// happens while the document captured at initialization is still active, because the
        /// handles belong to that model.
        /// </summary>
        private void VybCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != 0 || e.RowIndex < 0 ||
                !(dataGridVYB.Rows[e.RowIndex].Tag is Titan.SinglePartInfo item) ||
                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument != vybDocument) return;
            Titan.MarkByHandles(item.HandleList, 3);
        }

        /// <summary>
        /// EndEdit first commits an edit still open in the cell, so ChangedVybRows sees the value
        /// just picked. Every check runs before the document is locked: the material must be in the
        /// database list, the group must have handles, and a handle may not receive two different
        /// materials. On failure no part's Material is updated, so the rows stay marked changed and
        /// the button stays enabled.
        /// </summary>
        private void ApplyVybMaterials(object sender, EventArgs e)
        {
            dataGridVYB.EndEdit();
            var changed = ChangedVybRows();
            if (changed.Count == 0) { UpdateVybMaterialButton(); return; }
            try
            {
                if (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument != vybDocument)
                    throw new InvalidOperationException("The active model has changed. Reopen the report.");
                // Handles are keys compared without case, so one object reached through two groups
                // is merged into a single update.
                var updates = new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
                foreach (var row in changed)
                {
                    var item = (Titan.SinglePartInfo)row.Tag;
                    string material = Convert.ToString(row.Cells[Column11.Index].Value);
                    if (!vybMaterials.Contains(material)) throw new InvalidOperationException("Select a material from the database: " + material);
                    if (item.HandleList.Count == 0) throw new InvalidOperationException("The group has no model object handles.");
                    foreach (var handle in item.HandleList)
                    {
                        // For example, handle 2F1 in one group set to S245 and in another set to
                        // S355 throws. The same handle with the same material in both groups is
                        // accepted.
                        if (updates.TryGetValue(handle, out var other) && other != material)
                            throw new InvalidOperationException("Conflicting materials for model object: " + handle);
                        updates[handle] = material;
                    }
                }
                // The lock is released in finally, whether the lookups or the commit succeed or
                // fail.
                DocumentManager.LockCurrentDocument();
                try
                {
                    using (var scope = TransactionManager.StartTransaction())
                    {
                        // ToList resolves every handle before any Material is assigned. A missing
                        // object or one that is not an AtomicElement therefore throws before the
                        // first write, and Commit is skipped.
                        foreach (var update in updates.Select(pair => new
                        {
                            Element = FilerObject.GetFilerObjectByHandle(pair.Key) as AtomicElement ??
                                      throw new InvalidOperationException("Model object was not found: " + pair.Key),
                            Material = pair.Value
                        }).ToList())
                            update.Element.Material = update.Material;
                        scope.Commit();
                    }
                }
                finally { DocumentManager.UnlockCurrentDocument(); }
                // Only after the commit do the row Tags take the new materials. ChangedVybRows
                // then returns nothing, and the button turns off.
                foreach (var row in changed)
                    ((Titan.SinglePartInfo)row.Tag).Material = Convert.ToString(row.Cells[Column11.Index].Value);
                UpdateVybMaterialButton();
                TitanLog.Info($"VYB materials updated. Groups={changed.Count}; Objects={updates.Count}");
                MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Materials have been assigned. The model needs to be numbered.") + "\n" +
                                Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "After numbering, reopen the schedules to update the data."),
                                "Titan", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                TitanLog.Error("VYB material update failed.", ex);
                MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Failed to assign materials.") + "\n" + ex.Message,
                    "Titan", MessageBoxButtons.OK, MessageBoxIcon.Error);
                UpdateVybMaterialButton();
            }
        }

        private void buttonSetDrawNames_Click(object sender, EventArgs e)
        {
            if (!TitanGlobalCondition.TryAuthorizeCommand("CombineInfoForm.ModelEditing.buttonSetDrawNames_Click", null)) return;
            TransferDrawingNames();
        }

        /// <summary>
        /// Writes the names of the ticked drawings into their sheets' title blocks (behind the licence check).
        /// </summary>
        internal void TransferDrawingNames()
        {
            // Counts successful SetBlockAttributeValue calls, not grid rows. One row can add more
            // than one when several drawings share its sheet number.
            int m = 0;

            foreach (DataGridViewRow row in dataGridDrawingsList.Rows)
            {
                if (row.IsNewRow)
                    continue;

                // Only rows whose column-5 cell holds boxed true are processed; null or false are
                // skipped.
                if (!(row.Cells[5].Value is bool v && v))
                    continue;

                string sheetNumber = row.Cells[0].Value?.ToString() ?? "";
                string drawingName = row.Cells[1].Value?.ToString() ?? "";
                if (string.IsNullOrEmpty(sheetNumber) || string.IsNullOrEmpty(drawingName))
                    continue;

                // The sheet number is matched by exact string equality against every entry, and
                // every match is written, not just the first.
                foreach (var drawItem in Titan.ListOfDrawings)
                {
                    if (drawItem.diDrawNum != sheetNumber)
                        continue;

                    if (SetBlockAttributeValue(drawItem, "HYPERSTEELPAGEHEADER", Titan.ttn_attDrawName, drawingName))
                    {
                        m++;
                    }
                }
            }

            // When no title block was updated, no summary is shown; errors from individual files
            // have already been shown by SetBlockAttributeValue.
            if (m > 0)
            {
                MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Drawing names updated:") + " " + m + " " + Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "pcs"), "Titan for Advance Steel");
            }
        }

        /// <summary>
        /// Opens the drawing file at diDrawPath as a separate database, not the editor document,
        /// and sets the attribute with the given tag on every paper-space reference to the named
        /// block. It then saves the file back to the same path. It returns true when at least one
        /// attribute was set. An error is shown in a message box instead of being thrown.
        /// </summary>
        public static bool SetBlockAttributeValue(Titan.DetailInfo drawItem, string blockName, string attributeTag, string newValue)
        {
            bool result = false;

            using (Database db = new Database(false, true))
            {
                try
                {
                    // NoShare open mode fails while another process holds the file.
                    // CloseInput(true) reads it in fully and releases the file, so SaveAs can
                    // write to the same path.
                    db.ReadDwgFile(drawItem.diDrawPath, FileOpenMode.OpenForReadAndWriteNoShare, true, "");
                    db.CloseInput(true);

                    using (Autodesk.AutoCAD.DatabaseServices.Transaction tr = db.TransactionManager.StartTransaction())
                    {
                        // Получаем таблицу блоков
                        BlockTable bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);

                        // Получаем пространство листа (PaperSpace)
                        BlockTableRecord ms = (BlockTableRecord)tr.GetObject(
                            bt[BlockTableRecord.PaperSpace],
                            OpenMode.ForRead);

                        // BlockTableRecord.PaperSpace is the paper space of the current layout
                        // only; blocks on other layouts are not visited. Entities that are not
                        // block references come back null from the cast and are skipped.
                        foreach (ObjectId entId in ms)
                        {
                            // Forced open: an entity or title block on a locked layer does not stop the write.
                            BlockReference br = tr.GetObject(entId, OpenMode.ForWrite, false, true) as BlockReference;
                            if (br != null)
                            {
                                // Проверяем имя блока
                                BlockTableRecord btr = (BlockTableRecord)tr.GetObject(br.BlockTableRecord, OpenMode.ForRead);
                                // The block definition name is compared without case against
                                // blockName.
                                if (!btr.Name.Equals(blockName, StringComparison.OrdinalIgnoreCase))
                                    continue;

                                // Проходим по атрибутам блока
                                var attCol = br.AttributeCollection;
                                if (attCol.Count == 0) continue;

                                foreach (ObjectId attId in attCol)
                                {
                                    AttributeReference att = tr.GetObject(attId, OpenMode.ForWrite, false, true) as AttributeReference;
                                    if (att != null && att.Tag.Equals(attributeTag, StringComparison.OrdinalIgnoreCase))
                                    {
                                        // Устанавливаем новое значение
                                        att.TextString = newValue;
                                        // AdjustAlignment recomputes the position of aligned or
                                        // justified text for the new string. The database is
                                        // passed in because this database is not the working one.
                                        att.AdjustAlignment(db);
                                        br.RecordGraphicsModified(true);
                                        result = true;
                                        // Only the first attribute with the tag on a reference is
                                        // set; other references to the same block are still
                                        // processed.
                                        break;
                                    }
                                }
                            }
                        }

                        tr.Commit();
                    }

                    // Сохраняем файл
                    db.SaveAs(drawItem.diDrawPath, DwgVersion.Current);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Error") + ": " + ex.Message, Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Warning!"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return result;
        }

        /// <summary>
        /// Walks dataGridPrelim under one document lock and one transaction. A row with a mark and
        /// a handle is an assembly row, and the rows below it without a handle are its part rows.
        /// Each assembly's efforts, own data and part list are written to the element's Denotation,
        /// and column 10 to its Note. Handles that fail are collected and listed. The transaction
        /// is committed even when some rows failed.
        /// </summary>
        private void buttonSaveEfforts_Click(object sender, EventArgs e)
        {
            DocumentManager.LockCurrentDocument();
            var tr = TransactionManager.StartTransaction();
            var errors = new System.Collections.Generic.List<string>();

            for (int i = 0; i < dataGridPrelim.Rows.Count; i++)
            {
                DataGridViewRow row = dataGridPrelim.Rows[i];
                if (row.IsNewRow)
                    continue;

                // The assembly mark only decides which rows are processed; it is not written to
                // the element.
                string assemblyMark = row.Cells[1].Value?.ToString()?.Trim() ?? "";

                if (!string.IsNullOrEmpty(assemblyMark))
                {
                    string handle = row.Cells[0].Value?.ToString()?.Trim() ?? "";
                    string sectionType = row.Cells[2].Value?.ToString()?.Trim() ?? "";
                    string position = row.Cells[3].Value?.ToString()?.Trim() ?? "";
                    string sectionName = row.Cells[4].Value?.ToString()?.Trim() ?? "";
                    string effortA = row.Cells[6].Value?.ToString()?.Trim() ?? "";
                    string effortN = row.Cells[7].Value?.ToString()?.Trim() ?? "";
                    string effortM = row.Cells[8].Value?.ToString()?.Trim() ?? "";
                    string material = row.Cells[9].Value?.ToString()?.Trim() ?? "";
                    string note = row.Cells[10].Value?.ToString()?.Trim() ?? "";

                    // Пропускаем строки без основного обозначения или Handle
                    if (!string.IsNullOrEmpty(handle))
                    {
                        try
                        {
                            if (FilerObject.GetFilerObjectByHandle(handle) is AtomicElement element)
                            {
                                // Собираем теги прочности и повторяемости в начало строки
                                string efforts = "";
                                // The separators belong to N and M, so an empty A with N=5 gives
                                // ";N=5". With all three empty, the Denotation starts directly
                                // with "#|#".
                                if (!string.IsNullOrEmpty(effortA))
                                    efforts += "A=" + effortA;
                                if (!string.IsNullOrEmpty(effortN))
                                    efforts += ";N=" + effortN;
                                if (!string.IsNullOrEmpty(effortM))
                                    efforts += ";M=" + effortM;

                                // The saved Denotation has the form
                                // "efforts#|#position:section:material:figure#|#position:section:material;...".
                                // For example, A=12, M=4, position 1, section I20, material S245,
                                // figure B1 and one part row 2:I20:S245 give
                                // "A=12;M=4#|#1:I20:S245:B1#|#2:I20:S245".
                                string assemblyText = $"{position}:{sectionName}:{material}:{sectionType}";

                                // Бежим в цикле по следующим строкам вниз, чтобы собрать все детали этой сборки
                                var detailsList = new System.Collections.Generic.List<string>();
                                // Part rows are collected from the row just below the assembly row
                                // until the grid ends, the new-row placeholder is reached, or a
                                // row with a handle starts the next assembly.
                                int nextRow = i + 1;

                                while (nextRow < dataGridPrelim.Rows.Count)
                                {
                                    DataGridViewRow childRow = dataGridPrelim.Rows[nextRow];
                                    if (childRow.IsNewRow)
                                        break;

                                    string childHandle = childRow.Cells[0].Value?.ToString()?.Trim() ?? "";

                                    // Если мы наткнулись на новую сборку (у которой есть Handle), выходим из цикла собора деталей
                                    if (!string.IsNullOrEmpty(childHandle))
                                        break;

                                    // Если это деталь (Handle нет, значит строка принадлежит предыдущей сборке)
                                    string childPosition = childRow.Cells[3].Value?.ToString()?.Trim() ?? "";
                                    string childSection = childRow.Cells[4].Value?.ToString()?.Trim() ?? "";
                                    string childMaterial = childRow.Cells[9].Value?.ToString()?.Trim() ?? "";

                                    // A part row with an empty position is consumed but adds
                                    // nothing to the list.
                                    if (!string.IsNullOrEmpty(childPosition)) {
                                        // Формируем подстроку в формате Позиция:Сечение:Материал
                                        detailsList.Add($"{childPosition}:{childSection}:{childMaterial}");
                                    }

                                    nextRow++;
                                }

                                // ---> ФОРМАТИРУЕМ: СБОРКА #|# ДЕТАЛЬ1;ДЕТАЛЬ2;ДЕТАЛЬ3
                                string combinedString = efforts + "#|#" + assemblyText;

                                // Without part rows, the Denotation ends after the assembly
                                // segment and has no trailing "#|#".
                                if (detailsList.Any())
                                {
                                    combinedString += "#|#" + string.Join(";", detailsList);
                                }

                                // Both properties are replaced entirely; an empty note cell clears
                                // any Note already on the element.
                                element.Denotation = combinedString;
                                element.Note = note;

                                // Смещаем переменную цикла i на количество обработанных деталей, чтобы не обрабатывать их повторно
                                i = nextRow - 1;
                            }
                            else
                            {
                                // A handle that resolves to nothing, or to an object that is not
                                // an AtomicElement, is listed. The loop then also visits that
                                // assembly's part rows, which have no handle and are skipped.
                                errors.Add(handle);
                            }
                        }
                        catch
                        {
                            // Any exception during lookup or writing is reduced to its handle in
                            // the final list; the message is dropped.
                            errors.Add(handle);
                        }
                    }
                }
            }

            tr.Commit();
            DocumentManager.UnlockCurrentDocument();

            if (errors.Count > 0)
            {
                MessageBox.Show(
                    "Failed to write data for the following elements:\n" + string.Join(", ", errors),
                    "Warning!",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
            }
            else
            {
                MessageBox.Show("Efforts and positions saved successfully.", "Done", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        /// <summary>
        /// Builds a title from the item's lists using translated labels. Assembly marks come first.
        /// Part positions are used only when there are no assemblies, and "and detailing" is added
        /// when both exist. For example, assemblies A1 and A2 with part P1 give "Assembly A1, A2,
        /// and detailing". With neither list, view names are used instead.
        /// </summary>
        private string GetDrawingName(Titan.DetailInfo item)
        {
            var parts = new System.Collections.Generic.List<string>();

            if (item.diMPName.Count > 0)
                parts.Add(Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Assembly") + " " + string.Join(", ", item.diMPName));

            if (item.diSPName.Count > 0 && item.diMPName.Count == 0)
                parts.Add(Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Pos.") + " " + string.Join(", ", item.diSPName));

            if (item.diSPName.Count > 0 && item.diMPName.Count > 0)
                parts.Add(Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "and detailing"));

            if (item.diMPName.Count == 0 && item.diSPName.Count == 0)
            {
                System.Collections.Generic.List<string> viewParts = new System.Collections.Generic.List<string>();
                foreach (string vp in item.diViewsName)
                {
                    string displayName = vp;
                    // Text from the first '(' onward is cut, so "Section 1-1 (1:10)" becomes
                    // "Section 1-1". A name that starts with '(' has pIndex 0 and is kept whole.
                    int pIndex = displayName.IndexOf('(');
                    if (pIndex > 0) displayName = displayName.Substring(0, pIndex).Trim();
                    viewParts.Add(displayName);
                }
                parts.Add(string.Join(", ", viewParts));
            }

            return string.Join(", ", parts);
        }

        /// <summary>
        /// Runs only while the active document's name equals Titan.docName; otherwise it just
        /// warns. After Titan.SortTSM, the error grid is cleared and refilled from
        /// troubleObjsTCMinfo. When that list is empty, a status message is shown and
        /// buttonCreateTCM is enabled instead.
        /// </summary>
        private void buttonTCMcheck_Click(object sender, EventArgs e)
        {
            if (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Name != Titan.docName)
            {
                MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "For further correct operation, return to the file window") + " " + Titan.docName, Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Warning!"));
            }
            else
            {
                Titan.SortTSM();
                dataGridTCMerr.Rows.Clear();
                if (Titan.troubleObjsTCMinfo.Count() > 0) //-- Если конструктивные группы найдены
                {
                    runCheckGridTSM(); //запускаем соответствующую таблицу
                }
                else
                {
                    lblCheckStatus.Visible = true;
                    buttonCreateTCM.Enabled = true;
                    lblCheckStatus.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Issues of construction") + "\n" + Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "groups not found");
                }
            }
        }

        private void runCheckGridTSM()
        {
            labelTCMcheck.Visible = true;
            // The label shows the issue count directly followed by the translated "pcs" text.
            labelTCMcheck.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Issues of construction groups has been found:") + "\n" + Titan.troubleObjsTCMinfo.Count().ToString() + Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "pcs");


            foreach (var i in Titan.troubleObjsTCMinfo)
            {
                // Each row holds the object's handle, standard, section, material, weight rounded
                // to Titan.ttn_roundWeight digits, and group name.
                dataGridTCMerr.Rows.Add(new object[] { i.tsmObjId.Handle, i.tsmStandardShortName, i.tsmSectionName, i.tsmMaterialLongName, Math.Round(i.tsmWeight, Titan.ttn_roundWeight), i.tsmGroupName });
            }
        }

        /// <summary>
        /// Uses the same document-name check as the check button. Found issues only produce a
        /// warning on the status label; runTableGridTSM is called either way.
        /// </summary>
        private void buttonTCMgenerate_Click(object sender, EventArgs e)
        {
            if (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Name != Titan.docName)
            {
                MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "For further correct operation, return to the file window") + " " + Titan.docName, Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Warning!"));
            }
            else
            {
                Titan.SortTSM();

                if (Titan.troubleObjsTCMinfo.Count() > 0) //-- Если конструктивные группы найдены
                {
                    lblCheckStatus.Visible = true;
                    lblCheckStatus.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "There are objects not in a group or") + "\n" + Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "objects in several groups");
                }
                runTableGridTSM();
            }
        }

    }
}
