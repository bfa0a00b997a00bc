/*
 * Builds a bill of quantities (ВОР) workbook from the grouped TSM list and keeps the single-part
 * note column in step with the note checkboxes. The button handler checks authorization and then
 * calls ExportBop. ExportBop needs a non-empty grouped list and a saved DWG model. It places any
 * missing settings files in the project directory and reads the titles INI and coatings XML from
 * there. It fills %tokens in the header cells with Advance Steel project data, which
 * LoadBopProjectData reads under a document lock. It maps each TSM entry to a BopItem, exports
 * through a template on disk or an embedded copy, and opens the result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.DocumentManagement;
using Autodesk.AdvanceSteel.Modelling;

namespace Allano
{
    public partial class CombineInfoForm : Form
    {
        private bool isUpdating;
        private IContainer components;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        public DataGridView dataGridVOM;
        public DataGridView dataGridVYB;
        private DataGridViewButtonColumn Column9;
        private DataGridViewTextBoxColumn Column10;
        private DataGridViewComboBoxColumn Column11;
        private DataGridViewTextBoxColumn Column12;
        private DataGridViewTextBoxColumn Column13;
        private TabPage tabPage3;
        private Label lblCheckStatus;
        private Button buttonTCMgenerate;
        public DataGridView dataGridTCM;
        private ToolTip toolTip1;
        private Button buttonCreateVM;
        private Button buttonCreateVOM;
        private Button buttonCreateSVOM;
        private Button buttonCreateTI;
        private Button buttonCreateTCM;
        private TabPage tabPage4;
        public DataGridView dataGridPrelim;
        private Button buttonCreateVE;
        private TabPage tabPage5;
        public DataGridView dataGridDrawingsList;
        private Button buttonCreateV4;
        private TabPage tabPage6;
        public DataGridView dataGridVTM;
        private Button buttonCreateVTM;
        private TabPage tabPage7;
        public DataGridView dataGridTCMerr;
        private Button buttonTCMcheck;
        private Label labelTCMcheck;
        private Button buttonCopyVM;
        private Button buttonCopyVYB;
        private Button buttonCopyV4;
        private Button buttonCopyTSM;
        private Button buttonCopyVE;
        private TabPage tabPage8;
        public DataGridView dataGridDet;
        private Button buttonCopySP;
        private Button buttonCreateSP;
        private CheckBox checkBoxAssAff;
        private CheckBox checkBoxNote;
        private Button buttonMarkAll;
        private CheckBox checkBoxUnMark;
        private CheckBox checkBoxUnMarkSP;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private DataGridViewTextBoxColumn dataGridDrawingColumn5;
        private DataGridViewTextBoxColumn dataGridDrawingColumn4;
        private DataGridViewTextBoxColumn dataGridDrawingColumn3;
        private DataGridViewTextBoxColumn Column18;
        private DataGridViewButtonColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridTsmGrColumn1;
        private DataGridViewTextBoxColumn dataGridTsmGrColumn2;
        private DataGridViewTextBoxColumn dataGridTsmGrColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridTsmGrColumn4;
        private DataGridViewTextBoxColumn dataGridTsmColumn1;
        private DataGridViewTextBoxColumn dataGridTsmColumn2;
        private DataGridViewTextBoxColumn dataGridTsmColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private DataGridViewTextBoxColumn dataGridTsmColumn4;
        private TabPage tabPage9;
        public DataGridView dataGridVedEskd;
        private Button buttonVeskdCopy;
        private Button buttonVeskdCreate;
        private GroupBox groupBoxTWeight;
        private RadioButton radioButtonTWeight;
        private RadioButton radioButtonNote;
        private Button buttonSelect;
        private Button buttonSelectMP;
        private DataGridViewButtonColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewTextBoxColumn Column09;
        private DataGridViewButtonColumn dataGridViewTextBoxColumn29;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn30;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn31;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn32;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn33;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn34;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn35;
        private DataGridViewButtonColumn dataGridViewTextBoxColumn20;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn21;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn22;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn23;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn24;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn25;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn26;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn27;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn28;
        private Button buttonSelectESKD;
        private CheckBox checkBoxUnMarkESKD;
        private DataGridViewButtonColumn dataGridDrawingColumn01;
        private DataGridViewTextBoxColumn dataGridDrawingColumn02;
        private DataGridViewTextBoxColumn dataGridDrawingColumn03;
        private DataGridViewTextBoxColumn dataGridDrawingColumn04;
        private DataGridViewTextBoxColumn dataGridDrawingColumn05;
        private DataGridViewCheckBoxColumn dataGridDrawingColumn06;
        private Button buttonSetDrawNames;
        private Button buttonMSPerm;
        private Button buttonSaveEfforts;
        private DataGridViewTextBoxColumn dataGridPrelimColumn0;
        private DataGridViewTextBoxColumn dataGridPrelimColumn1;
        private DataGridViewComboBoxColumn dataGridPrelimColumn2;
        private DataGridViewTextBoxColumn dataGridPrelimColumn3;
        private DataGridViewTextBoxColumn dataGridPrelimColumn4;
        private DataGridViewButtonColumn dataGridKBColumn106;
        private DataGridViewTextBoxColumn dataGridPrelimColumn5;
        private DataGridViewTextBoxColumn dataGridPrelimColumn6;
        private DataGridViewTextBoxColumn dataGridPrelimColumn7;
        private DataGridViewTextBoxColumn dataGridPrelimColumn8;
        private DataGridViewTextBoxColumn dataGridPrelimColumn9;
        private Button buttonBOP;
        private CheckBox checkBoxSheet;
        private Button buttonSetMat;
        private Autodesk.AutoCAD.ApplicationServices.Document vybDocument;

        private void buttonBOP_Click(object sender, EventArgs e)
        {
            // When the command is not authorized the handler returns at once, with no export and
            // no message from this method.
            if (!TitanGlobalCondition.TryAuthorizeCommand(
                "CombineInfoForm.Bop.buttonBOP_Click"))
            {
                return;
            }
            ExportBop();
        }

        /// <summary>
        /// Writes the bill of quantities of the TSM list grouped by building-structure group to
        /// Export_ВОР beside the model, with the project's settings files.
        /// </summary>
        internal void ExportBop()
        {

            // Every failure in the export, including the InvalidOperationExceptions thrown below,
            // reaches the outer catch. Their Russian message texts are what the user sees in the
            // error box, so they are written as user-facing text.
            try
            {
                // The template is first looked for beside the plugin assembly. Only when that file
                // is absent does the embedded resource further down get copied out.
                string pluginDirectory = Path.GetDirectoryName(
                    typeof(CombineInfoForm).Assembly.Location);
                string templatePath = Path.Combine(pluginDirectory, "Template_BOP.xlsx");
                // This check comes before anything touches the model or the disk, so an empty
                // grouped list stops the export with no side effects.
                if (Titan.ingroupTCMinfo.Count == 0)
                    throw new InvalidOperationException(
                        "Сначала сформируйте список ТСМ с группами.");

                // MdiActiveDocument can be null, and that yields a null path, which the first test
                // below rejects.
                string modelPath = Autodesk.AutoCAD.ApplicationServices.Core
                    .Application.DocumentManager.MdiActiveDocument?.Database.Filename;
                // The project directory and the settings files are derived from this path. So a
                // blank name, a relative path, a non-.dwg extension or a file that is not on disk
                // each stop the export with the same request to save the model.
                if (string.IsNullOrWhiteSpace(modelPath)
                    || !Path.IsPathFullyQualified(modelPath)
                    || !string.Equals(Path.GetExtension(modelPath), ".dwg",
                        StringComparison.OrdinalIgnoreCase)
                    || !File.Exists(modelPath))
                {
                    throw new InvalidOperationException(
                        "Перед экспортом сохраните модель в DWG-файл.");
                }

                // EnsureModelFiles returns the project directory and adds to this list the name of
                // each settings file it had to place there. An empty list means every file was
                // already present, so no notice is shown.
                List<string> deployedFiles = new List<string>();
                string projectDirectory = BopConfiguration.EnsureModelFiles(
                    modelPath, deployedFiles);
                // The dialog text is looked up by its English key in the translation INI. {0}
                // receives the placed file names joined with ", " and {1} receives the project
                // directory.
                if (deployedFiles.Count > 0)
                    MessageBox.Show(this,
                        string.Format(Titan.ReadINI(Titan.ini_TransPath, "Dialogs",
                            "Bill of quantities settings files {0} have been placed in the project directory {1}."),
                            string.Join(", ", deployedFiles),
                            projectDirectory),
                        Titan.ReadINI(Titan.ini_TransPath, "Dialogs",
                            "Titan - bill of quantities"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);

                // Titles and constants come from the project directory, so each model folder can
                // carry its own values.
                string iniPath = Path.Combine(projectDirectory, "TTN_BOP_Titles.ini");
                Titan.INIManager ini = new Titan.INIManager(iniPath);
                // Project data is read before the options are built. The lock and the transaction
                // it takes are released before the INI values below are read.
                var projectData = LoadBopProjectData();
                // A missing, non-numeric, zero or negative StartChapter falls back to 1 with a
                // logged warning. For example "0" gives 1, while "3" stays 3.
                if (!int.TryParse(ini.ReadINI("Constants", "StartChapter"),
                    out int startChapter) || startChapter < 1)
                {
                    startChapter = 1;
                    TitanLog.Warning("BOP StartChapter is missing or invalid; using 1.");
                }

                // ProjectCells maps template cell addresses to raw INI text. The %tokens in that
                // text are replaced only after the loop further down, so the values here are not
                // final.
                BopOptions options = new BopOptions
                {
                    Document = ini.ReadINI("Project", "Doc"),
                    Version = ini.ReadINI("Project", "Ver"),
                    ProjectCells = new Dictionary<string, string>
                    {
                        ["D4"] = ini.ReadINI("Project", "NameSite"),
                        ["D5"] = ini.ReadINI("Project", "NameObj"),
                        ["D6"] = ini.ReadINI("Project", "Number"),
                        ["D7"] = ini.ReadINI("Project", "Reason"),
                        ["D8"] = ini.ReadINI("Project", "Date"),
                        ["D11"] = ini.ReadINI("Project", "Jtitle1"),
                        ["D10"] = ini.ReadINI("Project", "Jname1"),
                        ["D13"] = ini.ReadINI("Project", "Jtitle2"),
                        ["D12"] = ini.ReadINI("Project", "Jname2")
                    },
                    ChapterTitle = ini.ReadINI("Constants", "ChapterTitle"),
                    RoundWeight = Titan.ttn_roundWeight,
                    RoundPaint = Titan.ttn_roundPaint,
                    StartChapter = startChapter,
                    Formula = ini.ReadINI("Constants", "Formula"),
                    Link = ini.ReadINI("Constants", "Link"),
                    File = ini.ReadINI("Constants", "File"),
                    SheetNumber = ini.ReadINI("Constants", "SheetNum"),
                    FormulaCoat = ini.ReadINI("Constants", "FormulaCoat"),
                    LinkCoat = ini.ReadINI("Constants", "LinkCoat"),
                    SheetNumberCoat = ini.ReadINI("Constants", "SheetNumCoat"),
                    Coatings = BopConfiguration.LoadCoatings(Path.Combine(
                        projectDirectory, "TTN_BOP_Coatings.xml"))
                };

                // CreateDirectory does nothing when the folder already exists. The timestamp goes
                // down to milliseconds, so repeated exports normally land in separate files
                // instead of overwriting one another.
                string outputDirectory = Path.Combine(projectDirectory, "Export_ВОР");
                Directory.CreateDirectory(outputDirectory);
                string outputPath = Path.Combine(
                    outputDirectory,
                    "Export_ВОР_" + DateTime.Now.ToString("yyyy.MM.dd_HH-mm-ss-fff") + ".xlsx");

                // This names INI supplies the SectionNames lookup used when each section name is
                // mapped.
                Titan.INIManager names = new Titan.INIManager(Titan.ini_NamesPath);
                // The project cells hold %tokens of the project data.
                foreach (string cell in options.ProjectCells.Keys.ToList())
                    options.ProjectCells[cell] = BopConfiguration.Resolve(options.ProjectCells[cell], projectData);
                // SectionName receives a delegate that reads the SectionNames entry for a given
                // prefix. The material name goes through MaterialName, while group, standard,
                // weight and paint pass through unchanged.
                BopItem CreateBopItem(Titan.TSMInfo tsm) => new BopItem(tsm.tsmGroupName,
                    BopConfiguration.SectionName(tsm.tsmSectionName, prefix => names.ReadINI("SectionNames", prefix)),
                    tsm.tsmStandardShortName, BopConfiguration.MaterialName(tsm.tsmMaterialLongName), tsm.tsmWeight, tsm.tsmPaint);
                // Items keep the order of Titan.ingroupTCMinfo.
                List<BopItem> items = Titan.ingroupTCMinfo.Select(CreateBopItem).ToList();
                // This stays null while the on-disk template is used. The finally block deletes a
                // file only when an embedded copy was written here.
                string temporaryTemplate = null;
                try
                {
                    if (!File.Exists(templatePath))
                    {
                        // A missing manifest resource gives a null stream, which the ?? turns into
                        // a user-facing exception before any temporary file is created.
                        using (Stream source = typeof(CombineInfoForm).Assembly
                            .GetManifestResourceStream("Titan.Defaults.Template_BOP.xlsx")
                            ?? throw new InvalidOperationException(
                                "Встроенный шаблон ВОР не найден."))
                        {
                            // The GUID in "N" format makes the name unique. FileMode.CreateNew
                            // throws instead of overwriting if such a file already exists.
                            temporaryTemplate = Path.Combine(Path.GetTempPath(),
                                "Titan-BOP-" + Guid.NewGuid().ToString("N") + ".xlsx");
                            using (var destination = new FileStream(
                                temporaryTemplate, FileMode.CreateNew,
                                FileAccess.Write))
                                source.CopyTo(destination);
                            // From here on the export reads the temporary copy instead of the
                            // missing disk template.
                            templatePath = temporaryTemplate;
                            TitanLog.Info("BOP export uses the embedded template.");
                        }
                    }
                    // Titan.ttn_tsmInTonns is passed separately from the options, along with the
                    // rounding settings already placed in them.
                    BopExporter.Export(templatePath, outputPath, items, options,
                        Titan.ttn_tsmInTonns);
                }
                finally
                {
                    // The delete runs even when Export throws, and that exception still travels on
                    // to the outer catch. A failed delete is only logged, so it never hides the
                    // export's own outcome.
                    if (temporaryTemplate != null)
                    {
                        try { File.Delete(temporaryTemplate); }
                        catch (Exception cleanupException)
                        {
                            TitanLog.Error("Temporary BOP template cleanup failed.",
                                cleanupException);
                        }
                    }
                }

                try
                {
                    // UseShellExecute is set so the .xlsx opens in the application associated with
                    // that file type instead of being started as an executable.
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = outputPath,
                        UseShellExecute = true
                    });
                }
                catch (Exception openException)
                {
                    // At this point the workbook is already written. A failure to open it is
                    // therefore reported as information with the file path, not as a failed
                    // export.
                    TitanLog.Error(
                        "BOP export saved, but could not be opened. File=" + outputPath,
                        openException);
                    MessageBox.Show(
                        "Файл сохранён, но не удалось открыть его автоматически:\n" + outputPath,
                        "Titan", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception exception)
            {
                // The error is logged with its full exception, and the user sees only its message.
                TitanLog.Error("BOP export failed.", exception);
                MessageBox.Show(exception.Message, "Titan — экспорт ВОР",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns the fifteen %token keys mapped to Advance Steel project fields, for
        /// BopConfiguration.Resolve to fill the header cells. The lock is taken before the
        /// transaction and released in finally, so the document is unlocked even when reading a
        /// field throws.
        /// </summary>
        private static Dictionary<string, string> LoadBopProjectData()
        {
            DocumentManager.LockCurrentDocument();
            try
            {
                using (var transaction = Autodesk.AdvanceSteel.CADAccess.TransactionManager.StartTransaction())
                {
                    ProjectData projectData = ProjectDataManager.GetProjectData();
                    // StringComparer.Ordinal makes token matching case-sensitive: "%project" would
                    // not find the "%Project" entry.
                    var result = new Dictionary<string, string>(StringComparer.Ordinal)
                    {
                        ["%Project"] = projectData.GetData(ProjectData.eID.PROJECT),
                        ["%Project_Nr"] = projectData.GetData(ProjectData.eID.NUMBER),
                        ["%Client"] = projectData.GetData(ProjectData.eID.CLIENT),
                        ["%Building"] = projectData.GetData(ProjectData.eID.STRUCTURE),
                        ["%Building_place"] = projectData.GetData(ProjectData.eID.SUBSTRUCTURE),
                        ["%Contractor"] = projectData.GetData(ProjectData.eID.CONTRACTOR),
                        ["%Tech_designer"] = projectData.GetData(ProjectData.eID.TECH_MANUFACTURER),
                        ["%Drawer"] = projectData.GetData(ProjectData.eID.DRAWER),
                        ["%Construction_date"] = projectData.GetData(ProjectData.eID.DATE),
                        ["%Order_date"] = projectData.GetData(ProjectData.eID.ORDER),
                        ["%UserAttr1"] = projectData.GetData(ProjectData.eID.UDET1),
                        ["%UserAttr2"] = projectData.GetData(ProjectData.eID.UDET2),
                        ["%UserAttr3"] = projectData.GetData(ProjectData.eID.UDET3),
                        ["%UserAttr4"] = projectData.GetData(ProjectData.eID.UDET4),
                        ["%UserAttr5"] = projectData.GetData(ProjectData.eID.UDET5)
                    };
                    // The transaction only reads data. It is committed before returning so it is
                    // closed normally instead of being rolled back on dispose.
                    transaction.Commit();
                    // The dictionary is built from fifteen fixed keys, so the logged count is
                    // always 15.
                    TitanLog.Info(
                        "BOP project attributes loaded. Count="
                        + result.Count);
                    return result;
                }
            }
            finally
            {
                DocumentManager.UnlockCurrentDocument();
            }
        }

        /// <summary>
        /// Builds the text for the note column of a single part from the current checkbox states.
        /// For example, with both boxes checked, Note "paint" and MPnumber "M12" give "paint; M12".
        /// With the note box unchecked the same item gives "M12". A null Note counts as empty.
        /// </summary>
        private string GetSinglePartNote(Titan.SinglePartInfo item)
        {
            string note = checkBoxNote.Checked ? item.Note ?? "" : "";
            if (checkBoxAssAff.Checked && !string.IsNullOrEmpty(item.MPnumber))
                note += (note.Length > 0 ? "; " : "") + item.MPnumber;
            // The sheet reference is added last, after the note and the MP number.
            return AppendSinglePartSheet(note, item);
        }

        /// <summary>
        /// Appends the sheet reference when checkBoxSheet is checked and the item has a non-blank
        /// SheetNumber. It uses ", " as the separator only when text already precedes it. For
        /// example, "paint; M12" with sheet "3" becomes "paint; M12, " plus the translated prefix
        /// plus "3". An empty note gets just the prefix and the number.
        /// </summary>
        private string AppendSinglePartSheet(string note, Titan.SinglePartInfo item)
        {
            // The method accepts a null note, which is treated as empty so the Length check below
            // cannot fail.
            note ??= "";
            if (checkBoxSheet.Checked && !string.IsNullOrWhiteSpace(item.SheetNumber))
                note += (note.Length > 0 ? ", " : "")
                    + Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "s.")
                    + item.SheetNumber;
            return note;
        }

        /// <summary>
        /// Recomputes the note cell of every detail row from the checkbox states, so the column
        /// reflects the options without rebuilding the grid.
        /// </summary>
        private void SinglePartNoteOptions_CheckedChanged(object sender, EventArgs e)
        {
            // Only rows whose Tag holds a SinglePartInfo are rewritten. The new-row placeholder
            // and rows without such a tag are left as they are. Index 8 must stay the note column
            // if the grid's columns are rearranged.
            foreach (DataGridViewRow row in dataGridDet.Rows)
                if (!row.IsNewRow
                    && row.Tag is Titan.SinglePartInfo item)
                    row.Cells[8].Value = GetSinglePartNote(item);
        }
    }
}
