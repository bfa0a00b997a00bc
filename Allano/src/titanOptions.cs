/*
 * Shows the add-in's options dialog inside AutoCAD and saves what the user picks back to the
 * options INI file. The constructor asks Titan.ReadOptions for the stored values, copies the
 * Titan.ttn_* and sort_* values into the controls, replaces every caption with its translation,
 * and builds the License and Info text. Accept_Click reads the controls back and turns rounding
 * captions, alignment captions and imperial distances into stored codes or millimetres. It writes
 * each value through Titan.WriteINI, then calls Titan.ReadOptions again and closes. The sort grids
 * carry their INI key in a hidden first column, so AddRow and UpdateSortOptionsFromDataGrid make a
 * round trip. Static helpers show license notices and a request dialog that copies or e-mails the
 * request text.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace Allano
{
    /// <summary>
    /// Options dialog. The constructor loads the stored options into the controls. Accept writes
    /// them back to the options INI file and reloads them. Every caption is looked up by its
    /// English key in the "Dialogs" section of the translation file, so renaming a key string here
    /// breaks that caption.
    /// </summary>
    public class titanOptions : Form
    {
        /// <summary>
        /// Designer component container. Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private GroupBox groupBoxGeneral;
        /// <summary>
        /// Saved as weightTSM "1" or "0". In imperial units the constructor clears and disables it,
        /// so Accept then writes "0".
        /// </summary>
        private CheckBox checkBoxTSMweigthTonn;
        /// <summary>
        /// Stands for weightType 3. The constructor hides it outside the four listed language
        /// codes, but it can still be checked from a stored value.
        /// </summary>
        private RadioButton radioButtonRuleWeigth;
        /// <summary>
        /// Stands for weightType 1.
        /// </summary>
        private RadioButton radioButtonRoundWeigth;
        /// <summary>
        /// Stands for weightType 2.
        /// </summary>
        private RadioButton radioButtonExactWeigth;
        /// <summary>
        /// Its Click runs Accept_Click, the only path in this form that writes the options INI.
        /// </summary>
        private Button Accept;
        /// <summary>
        /// The designer adds the Region page first, so with SelectedIndex 0 the dialog opens on
        /// Region rather than Weight.
        /// </summary>
        private TabControl tabControlOptions;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private GroupBox groupBoxDB;
        /// <summary>
        /// Checked when ttn_MDFread is anything other than the exact string "true". Saved as
        /// readFromMDF "false".
        /// </summary>
        private RadioButton radioButtonINI;
        /// <summary>
        /// Checked only when ttn_MDFread equals "true". Saved as readFromMDF "true".
        /// </summary>
        private RadioButton radioButtonDB;
        private Label label7;
        /// <summary>
        /// Shown with ToString and checked with double.TryParse, both in the current culture, so
        /// the stored text round-trips on the same machine.
        /// </summary>
        private TextBox textBoxWeldPercent;
        /// <summary>
        /// Disabled when Titan.CheckLicense fails. Otherwise it opens the DBase editor in mode 1
        /// after an authorisation check.
        /// </summary>
        private Button buttonEditDBProf;
        private GroupBox groupBoxUnits;
        /// <summary>
        /// Read only when Accept writes the units key. The conversions in Accept follow
        /// Titan.ttn_units instead.
        /// </summary>
        private RadioButton radioButtonImperial;
        private RadioButton radioButtonMetric;
        private Label labelDBfolder;
        /// <summary>
        /// A drop-down list of the keys of Titan.databaseFolders. It is hidden, and then never
        /// saved, when there is at most one folder.
        /// </summary>
        private ComboBox comboBoxDBfolder;
        /// <summary>
        /// Saved as flatAsPlate "true" or "false".
        /// </summary>
        private CheckBox checkBoxFlPlate;
        private Label labelLang;
        private TabPage tabPage3;
        private GroupBox groupBoxRound;
        private Label labelRound6;
        /// <summary>
        /// Thickness rounding. It holds decimal captions in metric units and fraction captions in
        /// imperial units.
        /// </summary>
        private ComboBox comboBoxRound6;
        private Label labelRound5;
        /// <summary>
        /// Length rounding. It uses the same two sets of captions as the thickness combo.
        /// </summary>
        private ComboBox comboBoxRound5;
        private Label labelRound4;
        private Label labelRound3;
        private ComboBox comboBoxRound4;
        /// <summary>
        /// Rounding for area, saved as roundPaint.
        /// </summary>
        private ComboBox comboBoxRound3;
        /// <summary>
        /// Rounding for total weight, saved as roundFinalWeight.
        /// </summary>
        private ComboBox comboBoxRound2;
        /// <summary>
        /// Rounding for weight, saved as roundWeight.
        /// </summary>
        private ComboBox comboBoxRound1;
        private Label labelRound1;
        private Label labelRound2;
        private TabPage tabPage4;
        private GroupBox groupBoxFont;
        private Label label4;
        /// <summary>
        /// Text margin. It is shown in millimetres, or in architectural inches in imperial units.
        /// </summary>
        private TextBox textBoxMargin;
        private GroupBox groupBoxDet;
        private Label label6;
        /// <summary>
        /// Alignment of the table rows. Its items are the three translated captions.
        /// </summary>
        private ComboBox comboBoxAlignDet;
        /// <summary>
        /// Font height of the rows. It uses the same unit handling as the header fields.
        /// </summary>
        private TextBox textBoxFontHeightDet;
        private Label label1;
        private Label label2;
        /// <summary>
        /// Row height of the rows. It uses the same unit handling as the header fields.
        /// </summary>
        private TextBox textBoxRowHeightDet;
        private GroupBox groupBoxHead;
        private Label label5;
        /// <summary>
        /// Alignment of the headers. Its items are the same three captions as the row alignment
        /// combo.
        /// </summary>
        private ComboBox comboBoxAlign;
        private TextBox textBoxFontHeight;
        private Label labelRowHeigth;
        private Label labelFontHeigth;
        private TextBox textBoxRowHeight;
        private Label label3;
        private Label labelFont;
        /// <summary>
        /// Font compression. It is saved as typed, once it parses as a double.
        /// </summary>
        private TextBox textBoxFontCompression;
        /// <summary>
        /// A drop-down list, so it can only select names that the constructor added from the
        /// installed fonts.
        /// </summary>
        private ComboBox comboBoxFont;
        private TabPage tabPage5;
        private TabPage tabPage6;
        /// <summary>
        /// Filled from file names in the add-in folder. Its text becomes both the language key and
        /// the names file key on Accept.
        /// </summary>
        private ComboBox comboBoxLang;
        /// <summary>
        /// Its image is loaded from the form's resources in InitializeComponent.
        /// </summary>
        private PictureBox pictureBox1;
        /// <summary>
        /// Filled with RTF that contains HYPERLINK fields. Link clicks go to
        /// richInfoTextBox_LinkClicked.
        /// </summary>
        private RichTextBox richInfoTextBox;
        /// <summary>
        /// Plain text lines joined with CR LF: license status, license, subscription, then the
        /// service details.
        /// </summary>
        private RichTextBox licTextBox;
        /// <summary>
        /// These three captions are the alignment combo items and also the values StringToIntAlign
        /// compares against. Both must come from the same translation lookup or saved alignments
        /// fall back to centre.
        /// </summary>
        private string comboLeft = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Left");
        /// <summary>
        /// As field initialisers, these lookups run before the constructor body and before
        /// InitializeComponent, so Titan.ini_TransPath must already be set when the form is
        /// created.
        /// </summary>
        private string comboCenter = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Center");
        private string comboRight = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Right");
        private Label labelDrawAttr;
        /// <summary>
        /// Saved as attDrawName exactly as typed, without any check.
        /// </summary>
        private TextBox textBoxAttDrawName;
        private TabPage tabPage7;
        private GroupBox groupBoxSortSpec;
        /// <summary>
        /// Public, as are the other two sort grids. Each has four designer columns: key, check box,
        /// description and direction.
        /// </summary>
        public DataGridView dataGridSortSpec;
        private GroupBox groupBoxSortTSM;
        public DataGridView dataGridSortTSM;
        private GroupBox groupBoxSortVyb;
        public DataGridView dataGridSortVyb;
        /// <summary>
        /// A hidden column that holds the Sort section key for its row.
        /// </summary>
        private DataGridViewTextBoxColumn dataGridSortSpecColumn0;
        /// <summary>
        /// A check box column. An unchecked row turns that sort key off when it is saved.
        /// </summary>
        private DataGridViewCheckBoxColumn dataGridSortSpecColumn1;
        private DataGridViewTextBoxColumn dataGridSortSpecColumn2;
        /// <summary>
        /// A combo box column that the constructor fills with the up and down arrows.
        /// </summary>
        private DataGridViewComboBoxColumn dataGridSortSpecColumn3;
        private DataGridViewTextBoxColumn dataGridSortTSMColumn0;
        private DataGridViewCheckBoxColumn dataGridSortTSMColumn1;
        private DataGridViewTextBoxColumn dataGridSortTSMColumn2;
        private DataGridViewComboBoxColumn dataGridSortTSMColumn3;
        private DataGridViewTextBoxColumn dataGridSortVybColumn0;
        private DataGridViewCheckBoxColumn dataGridSortVybColumn1;
        private DataGridViewTextBoxColumn dataGridSortVybColumn2;
        private DataGridViewComboBoxColumn dataGridSortVybColumn3;
        /// <summary>
        /// Opens the DBase editor in mode 2. The constructor makes it visible for every language.
        /// </summary>
        private Button buttonAddStandards;
        /// <summary>
        /// Its click is wired to RequestLicense in InitializeLicenseControls. RefreshLicenseStatus
        /// sets its text and colour.
        /// </summary>
        private Button buttonLicReq;
        /// <summary>
        /// Shows the text from TitanLicenseStatus. It turns red when the status reports an expiring
        /// license.
        /// </summary>
        private Label labelLicStatus;
        /// <summary>
        /// The button colour from the designer, kept so RefreshLicenseStatus can restore it once
        /// the license has 30 or more days left.
        /// </summary>
        private System.Drawing.Color licenseButtonDefaultColor;
        /// <summary>
        /// The order matters. ReadOptions must run before any Titan.ttn_* value is copied into a
        /// control, or the dialog shows stale values.
        /// </summary>
        public titanOptions()
        {
            // All the controls are created here. Every line below dereferences them, so this call
            // must come first.
            InitializeComponent();
            // Must follow InitializeComponent, because it reads buttonLicReq's colour and sets its
            // text.
            InitializeLicenseControls(); 
            // This overrides the Font scaling set in InitializeComponent, so the layout scales
            // with the monitor DPI.
            AutoScaleMode = AutoScaleMode.Dpi;
            Titan.ReadOptions();
            // The add-in assembly version. It appears in the window title and again in the service
            // details on the License tab.
            string titanVer = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Titan options") + " " + titanVer;
            // From here on, each designer caption is replaced with its translation. A key missing
            // from the file gives whatever ReadINI returns for it.
            groupBoxGeneral.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Mass calculation method");
            radioButtonRoundWeigth.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Mass with waste weight");
            radioButtonExactWeigth.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Exact mass without waste weight");
            radioButtonRuleWeigth.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Weight according to the Russian instruction rules");
            checkBoxTSMweigthTonn.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Weight in MTS in tons");
            groupBoxRound.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Rounding");            
            labelRound1.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Weight rounding");
            labelRound2.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Total weight rounding");           
            labelRound3.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Area rounding");
            labelRound4.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Total area rounding");
            labelRound5.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Length rounding");
            labelRound6.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Thickness rounding");
            groupBoxFont.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "BOMs formatting");
            labelFont.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Font");
            label3.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Compression");
            label4.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Margin");
            groupBoxHead.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Headers");
            groupBoxDet.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Rows");
            labelFontHeigth.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Font height");
            labelRowHeigth.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Row height");
            label5.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Alignment");
            label2.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Font height");
            label1.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Row height");
            label6.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Alignment");
            labelDrawAttr.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Attribute draw name");
            label7.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Percent for weld");
            Accept.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Accept");
            // Tab captions. The tab order itself comes from the designer.
            tabPage1.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Weight");
            tabPage2.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Region");
            tabPage3.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Rounding");
            tabPage4.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Visual");
            tabPage5.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "License");
            tabPage6.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Info");
            tabPage7.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Sort");
            groupBoxSortSpec.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Structured Assembly List Sorting");
            groupBoxSortVyb.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Material Takeoff Sorting");
            groupBoxSortTSM.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Technical Specification Sorting");
            labelLang.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Language");
            groupBoxDB.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Standards");
            radioButtonDB.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Read from MDF");
            radioButtonINI.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Read from INI");
            groupBoxUnits.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Units");
            radioButtonMetric.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Metric");
            radioButtonImperial.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Imperial");
            labelDBfolder.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Database folder");
            checkBoxFlPlate.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Consider a flat as a plate");
            buttonEditDBProf.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Edit Data Bases");
            buttonAddStandards.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Add Standards");
            // The instruction-based weight method is offered only for these four language codes.
            // The Add Standards button is shown in both branches.
            if ((Titan.ttn_language == "Lang_RU") || (Titan.ttn_language == "Lang_UA") || (Titan.ttn_language == "Lang_KZ") || (Titan.ttn_language == "Lang_AZ"))
            {
                // РУС
                radioButtonRuleWeigth.Visible = true;
                // Both branches show the Add Standards button. Only the instruction-rule radio
                // button depends on the language.
                buttonAddStandards.Visible = true;
            }
            else
            {
                // ИНТ
                radioButtonRuleWeigth.Visible = false;
                buttonAddStandards.Visible = true;
            }
            // Without a valid license the database editor button stays disabled. Its click handler
            // also checks authorisation separately.
            if (!Titan.CheckLicense())
            {
                // Only Enabled is changed here. The button stays visible, and AddDBContent_Click
                // checks authorisation again.
                buttonEditDBProf.Enabled = false;
            }
            // One array goes into both alignment combos, so their items are exactly the strings
            // that IntToStringAlign returns and StringToIntAlign compares. The items must be added
            // before the alignment texts are set further down.
            string[] alignArr = { comboLeft, comboCenter, comboRight };
            comboBoxAlign.Items.AddRange(alignArr);
            comboBoxAlignDet.Items.AddRange(alignArr);
            // Folder names are listed alphabetically. The picker and its label show only when
            // there is more than one folder to choose from.
            comboBoxDBfolder.Items.AddRange(Titan.databaseFolders.Keys.OrderBy(name => name).ToArray());
            comboBoxDBfolder.Text = Titan.ttn_ASDBfolder;
            bool folderSelectionVisible = Titan.databaseFolders.Count > 1;
            comboBoxDBfolder.Visible = folderSelectionVisible;
            labelDBfolder.Visible = folderSelectionVisible;

            // weightType maps 1 to "with waste", 2 to "exact" and 3 to "by the instruction rules".
            // Any other value leaves all three unchecked. In that case Accept writes no
            // weightType.
            if (Titan.ttn_weightType == 1)
            {
                radioButtonRoundWeigth.Checked = true;
            }
            else if (Titan.ttn_weightType == 2)
            {
                radioButtonExactWeigth.Checked = true;
            }
            else if (Titan.ttn_weightType == 3)
            {
                radioButtonRuleWeigth.Checked = true;
            }

            // Formatted with the current culture, which matches the double.TryParse check in
            // Accept.
            textBoxWeldPercent.Text = Titan.ttn_weldPercent.ToString();

            if (Titan.ttn_tsmInTonns)
            {
                // The checked state follows the stored flag. In imperial units it is forced off
                // further down.
                checkBoxTSMweigthTonn.Checked = true;
            }
            else
            {
                checkBoxTSMweigthTonn.Checked = false;
            }

            if (Titan.ttn_unitePlateFlatFold)
            {
                checkBoxFlPlate.Checked = true;
            }
            else
            {
                checkBoxFlPlate.Checked = false;
            }

            // Rounding is stored as a count of decimals from 0 to 5. For example, 3 is shown as
            // "0.000".
            comboBoxRound1.Text = IntToStringRound(Titan.ttn_roundWeight);
            // Total weight and the two area combos use only the decimal captions, whatever the
            // units.
            comboBoxRound2.Text = IntToStringRound(Titan.ttn_roundFinalWeight);
            comboBoxRound3.Text = IntToStringRound(Titan.ttn_roundPaint);            
            comboBoxRound4.Text = IntToStringRound(Titan.ttn_roundFinalPaint);
            // In imperial units these two fields are reloaded below with fraction items, replacing
            // the text set here.
            comboBoxRound5.Text = IntToStringRound(Titan.ttn_roundLenght);
            comboBoxRound6.Text = IntToStringRound(Titan.ttn_roundThickness);

            // Formatted with the current culture, like the weld percent.
            textBoxFontCompression.Text = Titan.ttn_fontCompression.ToString();
            textBoxAttDrawName.Text = Titan.ttn_attDrawName.ToString();

            // Sizes are stored in millimetres. In imperial units they are shown as architectural
            // inches, so 25.4 mm shows as one inch. Accept multiplies by 25.4 again.
            if (Titan.ttn_units == "imperial")
            {                
                // For example, a stored 304.8 mm gives 12 inches, which is shown in architectural
                // feet-and-inches form. The last argument is the display precision passed to the
                // AutoCAD converter.
                textBoxFontHeight.Text = Converter.DistanceToString((Titan.ttn_fontHeightHead / 25.4), DistanceUnitFormat.Architectural, 6); 
                textBoxRowHeight.Text = Converter.DistanceToString((Titan.ttn_rowHeightHead / 25.4), DistanceUnitFormat.Architectural, 6);     
                textBoxFontHeightDet.Text = Converter.DistanceToString((Titan.ttn_fontHeightDet / 25.4), DistanceUnitFormat.Architectural, 6);  
                textBoxRowHeightDet.Text = Converter.DistanceToString((Titan.ttn_rowHeightDet / 25.4), DistanceUnitFormat.Architectural, 6);
                textBoxMargin.Text = Converter.DistanceToString((Titan.ttn_textMargin / 25.4), DistanceUnitFormat.Architectural, 6);
            }
            else
            {               
                // In metric units the stored millimetres are shown as plain numbers, in the
                // current culture.
                textBoxFontHeight.Text = Titan.ttn_fontHeightHead.ToString();
                textBoxRowHeight.Text = Titan.ttn_rowHeightHead.ToString();
                textBoxFontHeightDet.Text = Titan.ttn_fontHeightDet.ToString();
                textBoxRowHeightDet.Text = Titan.ttn_rowHeightDet.ToString();
                textBoxMargin.Text = Titan.ttn_textMargin.ToString();
            }

            // An unknown code shows centre, so saving without touching this combo stores "5".
            comboBoxAlign.Text = IntToStringAlign(Titan.ttn_fontAlignHead);
            comboBoxAlignDet.Text = IntToStringAlign(Titan.ttn_fontAlignDet);
            
            // Only fonts with a non-empty family name are offered. A stored font not installed on
            // this machine cannot be selected in the drop-down list.
            using InstalledFontCollection installedFontCollection = new InstalledFontCollection();

            // Every installed family is listed once, in the order the collection returns.
            foreach (System.Drawing.FontFamily font in installedFontCollection.Families)
            {
                if (!string.IsNullOrEmpty(font.Name))
                {
                    comboBoxFont.Items.Add(font.Name);
                }
            }

            // Selects the stored font name when it is among the installed names.
            comboBoxFont.Text = Titan.ttn_font;

            //читать из индификатора
            if (Titan.ttn_MDFread == "true")
            {
                radioButtonDB.Checked = true;
            }
            else
            {
                radioButtonINI.Checked = true;
            }


            //Единицы
            if (Titan.ttn_units == "imperial")                     
            {               
                radioButtonImperial.Checked = true;
                // Tonnes in the technical specification apply only to metric units, so the check
                // box is turned off and locked.
                checkBoxTSMweigthTonn.Enabled = false;
                checkBoxTSMweigthTonn.Checked = false;
                // The decimal items are dropped so that the six fraction captions line up with the
                // precision indices 0 to 5.
                comboBoxRound5.Items.Clear();
                string[] roundArrImperial = { "0", "0 1/2", "0 1/4", "0 1/8", "0 1/16", "0 1/32" };
                comboBoxRound5.Items.AddRange (roundArrImperial);
                comboBoxRound5.Text = IntToStringImperialPrec(Titan.ttn_roundLenght);
                comboBoxRound6.Items.Clear();
                comboBoxRound6.Items.AddRange(roundArrImperial);
                comboBoxRound6.Text = IntToStringImperialPrec(Titan.ttn_roundThickness);
            }
            else
            {              
                radioButtonMetric.Checked = true;
            }         


            //Lang
            // Перечень языков
            DirectoryInfo dir = new DirectoryInfo(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            // Массив с именами .ini файлов интерфейса
            List<string> langArray = new List<string>();
            // Выбираем в массив только ini локализации         
            foreach (FileInfo f in dir.GetFiles())
            {
                // Any file in the add-in folder whose name contains "Lang_" counts as a language.
                // "Lang_" and ".ini" are stripped, so "Lang_EN.ini" is listed as "EN".
                if (f.Name.Contains("Lang_"))
                {
                    // Replace removes every occurrence, so "Lang_RU.ini" becomes "RU".
                    string lang = f.Name.Replace("Lang_", "");
                    lang = lang.Replace(".ini", "");
                    langArray.Add(lang);
                }
            }
            // Заполняем комбобокс
            comboBoxLang.Items.Clear();
            foreach (string language in langArray)
            {
                comboBoxLang.Items.Add(language);
            }
            // Выбираем текущий язык
            comboBoxLang.SelectedIndex = comboBoxLang.FindStringExact((Titan.ttn_language).Replace("Lang_", ""));

            // activity is the status line. license and support stay empty when no key file exists.
            string activity = "Unknown";
            string license = "";
            string support = "";
            string etc = "Unknown";
            // The same key file is checked twice. Once it is checked for a license tied to this
            // Advance Steel version, and once for the version-independent subscription.
            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\key.lic";
            if (File.Exists(path))
            {
                // Both license objects read the same file with the lowercased Windows user name.
                // Only the product name differs: one carries the Advance Steel version, the other
                // covers all versions.
                EvvarixToolLic.License productLicense = new EvvarixToolLic.License("TitanPro" + Titan.asVer, System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\key.lic", Environment.UserName.ToLower());
                EvvarixToolLic.License supportLicense = new EvvarixToolLic.License("TitanProAll", System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\key.lic", Environment.UserName.ToLower());
                // The version license takes precedence over the subscription for the status line.
                if (productLicense.IsLicensed)
                {
                    // For example, with asVer 2024 the status reads the translated "License"
                    // followed by " 2024".
                    activity = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "License") + " " + Titan.asVer;
                }
                else if (supportLicense.IsLicensed)
                {
                    // Month names in this date format follow the current culture.
                    activity = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Subscription to") + " " + supportLicense.LicenseDate.ToString("d MMMM yyyy");
                }
                else
                {
                    // LicenseDate.Year > 1 rules out an unset date, which is year 1. So a missing
                    // or unreadable date is reported as a file error, not as expired.
                    activity = (supportLicense.LicenseDate < DateTime.Now) && (supportLicense.LicenseDate.Year > 1)
                        ? Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "The license has expired.")
                        : Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "License file error.");
                }
                // The license line is made of all exception messages followed by the date. A key
                // error collapses it to "-", and a read error collapses it to the translated
                // file-error text.
                foreach (string item in productLicense.ExceptionMessages)
                {
                    // Each message is followed by a space, so the date appended next is separated
                    // from them.
                    license += item + " ";
                }
                // The date is appended even when there are no messages, so a clean license shows
                // just its date.
                license += productLicense.LicenseDate.ToString("d MMMM yyyy");
                // The check runs on the whole joined string, so the error text can appear anywhere
                // among the messages.
                if(license.Contains("Invalid key"))
                {
                    license = "-";
                } 
                else if(license.Contains("License file read error"))
                {
                    license = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "License file error.");
                }
                foreach (string item in supportLicense.ExceptionMessages)
                {
                    support += item + " ";
                }
                // The subscription line is built and collapsed in the same way as the license
                // line.
                support += supportLicense.LicenseDate.ToString("d MMMM yyyy");
                if (support.Contains("Invalid key"))
                {
                    support = "-";
                }
                else if (support.Contains("License file read error"))
                {
                    support = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "License file error.");
                }
            }
            else
            {
                // Without a key file, the license and subscription lines stay empty and only the
                // status explains why.
                activity = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "License file not found.");
            }
            // These service details go to the License tab so users can quote them when asking for
            // support.
            etc
                = "\r\n" + Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Service Info:") + " "
                + "\r\n" + Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Date:") + " " + DateTime.Now.ToString("d MMMM yyyy")
                + "\r\n" + Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "User Name:") + " " + Environment.UserDomainName.ToLower() + "\\" + Environment.UserName.ToLower()
                + "\r\n" + Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Advance Steel version:") + " " + Titan.asVer
                + "\r\n" + Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Titan version:") + " " + titanVer
                + "\r\n" + Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Language code:") + " " + Titan.acadLang.ToString()
                + "\r\n" + Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "User Base path:") + " " + Titan.as_UserBasePath;
            // The status line comes first, then the license and subscription lines, then the
            // service details.
            licTextBox.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "License status:") + " " + activity +
            "\r\n" + Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "License:") + " " + license +
            "\r\n" + Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Subscription:") + " " + support
                + etc;

            // The Russian text is fixed for RU and KZ only. Every other language builds the Info
            // text from translated labels.
            if ((Titan.ttn_language == "Lang_RU") || (Titan.ttn_language == "Lang_KZ")) 
            {
                // Each HYPERLINK field becomes a clickable link, which richInfoTextBox_LinkClicked
                // opens.
                richInfoTextBox.Rtf = @"{\rtf1\ansi
Правообладатель: ООО Пример +7(000)000-00-00\line
Автор: Иванов Иван\line
Консультант: Петров Пётр\line
Купить Titan: {\field{\*\fldinst HYPERLINK ""https://reseller.example/produkty/titan-dlya-advance-steel/""}
{\fldrslt reseller.example}}\line
Консалтинг и обучение Advance Steel: {\field{\*\fldinst HYPERLINK ""https://reseller.example/edu/""}
{\fldrslt Учебный центр}}\line
Видео о функционале: {\field{\*\fldinst HYPERLINK ""https://youtube.com/playlist?list=EXAMPLE_PLAYLIST_RU""}
{\fldrslt Смотреть на YouTube}}\line
Поддержка: titan@reseller.example\line
Telegram чат: {\field{\*\fldinst HYPERLINK ""https://t.me/example_chat""}{\fldrslt Присоединиться}}\line
Telegram канал автора: {\field{\*\fldinst HYPERLINK ""https://t.me/example_channel""}{\fldrslt Читать новости}}\line
Сайт автора: {\field{\*\fldinst HYPERLINK ""https://vendor.example/""}{\fldrslt vendor.example}}\line}"
;
            }
            else
            {
                // Builds RTF of the same shape as the fixed text. Each translated label is
                // inserted as is, and \line breaks the lines.
                System.Text.StringBuilder rtfBuilder = new System.Text.StringBuilder();
                // Opens the RTF group that the closing brace appended at the end closes.
                rtfBuilder.Append(@"{\rtf1\ansi ");
                rtfBuilder.Append(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Copyright:") + @" Example Vendor LTD +0 000 000 00 00\line ");
                rtfBuilder.Append(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Creator:") + @" Ivan Ivanov\line ");
                rtfBuilder.Append(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Advisor:") + @" Petr Petrov\line ");
                rtfBuilder.Append(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Purchasing:") + @" {\field{\*\fldinst HYPERLINK ""https://vendor.example/titan-for-advance-steel/""}{\fldrslt Buy Titan}}\line ");
                rtfBuilder.Append(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Consulting & Trainings:") + @" {\field{\*\fldinst HYPERLINK ""https://vendor.example/bim-support/""}{\fldrslt Vendor consulting}}\line ");
                rtfBuilder.Append(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Overview Video:") + @" {\field{\*\fldinst HYPERLINK ""https://youtube.com/playlist?list=EXAMPLE_PLAYLIST_INT""}{\fldrslt YouTube playlist}}\line ");
                rtfBuilder.Append(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Feedback & Support:") + @" author@vendor.example\line ");
                rtfBuilder.Append(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Plugin development:") + @" {\field{\*\fldinst HYPERLINK ""https://vendor.example/dev-c-sharp/""}{\fldrslt Vendor DEV}}\line ");
                rtfBuilder.Append(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Templates & Settings:") + @" {\field{\*\fldinst HYPERLINK ""https://vendor.example/content-for-advance-steel/""}{\fldrslt Vendor BIM content}}\line ");
                rtfBuilder.Append(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "BIM Modeling:") + @" {\field{\*\fldinst HYPERLINK ""https://vendor.example/advance-steel-modeling/""}{\fldrslt Vendor ASmodeling}}\line ");
                rtfBuilder.Append(@"LinkedIn: {\field{\*\fldinst HYPERLINK ""https://www.linkedin.com/in/example-author/""}{\fldrslt LinkedIn account}}\line ");
                rtfBuilder.Append("}");
                // Assigning Rtf parses the built string, so the HYPERLINK fields become clickable
                // links.
                richInfoTextBox.Rtf = rtfBuilder.ToString();
            }

            // Only the visible columns get translated headers. The hidden key column keeps its
            // designer header.
            dataGridSortSpecColumn1.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "✓");
            dataGridSortSpecColumn2.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Sort");
            dataGridSortSpecColumn3.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Direction");

            dataGridSortVybColumn1.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "✓");
            dataGridSortVybColumn2.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Sort");
            dataGridSortVybColumn3.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Direction");

            dataGridSortTSMColumn1.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "✓");
            dataGridSortTSMColumn2.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Sort");
            dataGridSortTSMColumn3.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Direction");

            // Добавляем стрелочки для столбца Direction
            dataGridSortSpecColumn3.Items.Add("↑");
            // These arrows must be exactly the strings that AddRow writes and
            // UpdateSortOptionsFromDataGrid compares.
            dataGridSortSpecColumn3.Items.Add("↓");
            dataGridSortVybColumn3.Items.Add("↑");
            dataGridSortVybColumn3.Items.Add("↓");
            dataGridSortTSMColumn3.Items.Add("↑");
            dataGridSortTSMColumn3.Items.Add("↓");

            // Rows are cleared first so the grid holds only the fixed rows added below, one per
            // sort key.
            dataGridSortSpec.Rows.Clear(); // Очищаем данные перед загрузкой

            // Добавляем строки с сортировкой
            AddRow(dataGridSortSpec, Titan.sort_spec_sectiontype, Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "By Section Type"), "sort_spec_sectiontype");
            // The last argument is written back as the key in the Sort section, so it must keep
            // this spelling.
            AddRow(dataGridSortSpec, Titan.sort_spec_sectionname, Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "By Section Name"), "sort_spec_sectionname");
            AddRow(dataGridSortSpec, Titan.sort_spec_posnum, Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "By Pos. Number"), "sort_spec_posnum");
            AddRow(dataGridSortSpec, Titan.sort_spec_weigth, Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "By Pos. Weight"), "sort_spec_weigth");
            AddRow(dataGridSortSpec, Titan.sort_spec_lenght, Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "By Pos. Length"), "sort_spec_lenght");

            // The Material Takeoff grid gets four rows, filled from the sort_vyb_* values.
            AddRow(dataGridSortVyb, Titan.sort_vyb_sectiontype, Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "By Section Type"), "sort_vyb_sectiontype");
            AddRow(dataGridSortVyb, Titan.sort_vyb_sectionname, Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "By Section Name"), "sort_vyb_sectionname");
            AddRow(dataGridSortVyb, Titan.sort_vyb_material, Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "By Material"), "sort_vyb_material");
            AddRow(dataGridSortVyb, Titan.sort_vyb_weigth, Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "By Weight"), "sort_vyb_weigth");

            // The Technical Specification grid gets four rows, filled from the sort_TSM_* values.
            AddRow(dataGridSortTSM, Titan.sort_TSM_sectiontype, Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "By Section Type"), "sort_TSM_sectiontype");
            AddRow(dataGridSortTSM, Titan.sort_TSM_standard, Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "By Standard"), "sort_TSM_standard");
            AddRow(dataGridSortTSM, Titan.sort_TSM_material, Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "By Material"), "sort_TSM_material");
            AddRow(dataGridSortTSM, Titan.sort_TSM_sectionname, Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "By Section Name"), "sort_TSM_sectionname");

        }

        /// <summary>
        /// Maps a stored sort value to a grid row. 0 gives an unchecked row with ↑, -1 gives a
        /// checked row with ↓, and any positive value gives a checked row with ↑. Other negative
        /// values give a checked row with an empty direction.
        /// </summary>
        private void AddRow(DataGridView dataGrid, int value, string description, string key)
        {
            bool isChecked = value != 0;
            // For example, value 2 gives "↑", -1 gives "↓", and 0 gives "↑" on an unchecked row.
            string direction = value == -1 ? "↓" : value >= 0 ? "↑" : "";

            // The arguments follow the column order: hidden key, check box, read-only description,
            // direction.
            dataGrid.Rows.Add(key, isChecked, description, direction);
        }


        /// <summary>
        /// Turns a decimal count into its combo text. Values outside 0 to 5 fall back to two
        /// decimals, "0.00".
        /// </summary>
        public string IntToStringRound(int value)
        {
            // Returns the same six strings that the designer puts into each rounding combo.
            switch (value)
            {
                case 0: return "0";
                case 1: return "0.0";
                case 2: return "0.00";
                case 3: return "0.000";
                case 4: return "0.0000";
                case 5: return "0.00000";
                default: return "0.00";
            }
        }

        /// <summary>
        /// Alignment codes: 4 is left, 5 is centre and 6 is right. Any other code is shown as
        /// centre.
        /// </summary>
        public string IntToStringAlign(int value)
        {
            // Returns the translated captions, so the text matches the combo items in any
            // language.
            switch (value)
            {
                case 4: return comboLeft;
                case 5: return comboCenter;
                case 6: return comboRight;
                default: return comboCenter;
            }
        }

        // Парсинг из текста в int
        public string StringToIntRound(string value)
        {
            // Returns a string because the result goes straight into WriteINI. For example,
            // "0.000" gives "3", and empty or unknown text gives "2".
            switch (value)
            {
                case "0": return "0";
                case "0.0": return "1";
                case "0.00": return "2";
                case "0.000": return "3";
                case "0.0000": return "4";
                case "0.00000": return "5";
                default: return "2";
            }
        }

        /// <summary>
        /// Compares against the translated captions. Text that matches none of them is saved as
        /// centre, "5".
        /// </summary>
        public string StringToIntAlign(string value)
        {
            // Plain string equality, which is ordinal and case-sensitive.
            if (value == comboLeft) return "4";
            if (value == comboCenter) return "5";
            if (value == comboRight) return "6";
            return "5";
        }

        /// <summary>
        /// Imperial precision index. 0 is whole units and each step halves the fraction, so 3 is "0
        /// 1/8". Unknown values fall back to 1/8.
        /// </summary>
        public string IntToStringImperialPrec(int value)
        {
            // Returns the same six strings that the constructor puts into the imperial length and
            // thickness combos.
            switch (value)
            {
                case 0: return "0";
                case 1: return "0 1/2";
                case 2: return "0 1/4";
                case 3: return "0 1/8";
                case 4: return "0 1/16";
                case 5: return "0 1/32";
                default: return "0 1/8";
            }
        }

        /// <summary>
        /// Inverse of IntToStringImperialPrec. Unknown text is saved as "3", which is 1/8.
        /// </summary>
        public string StringToIntImperialPrec(string value)
        {
            // For example, "0 1/16" gives "4". An empty selection is also saved as "3".
            switch (value)
            {
                case "0": return "0";
                case "0 1/2": return "1";
                case "0 1/4": return "2";
                case "0 1/8": return "3";
                case "0 1/16": return "4";
                case "0 1/32": return "5";
                default: return "3";
            }
        }

        /// <summary>
        /// Кнопка применить
        /// </summary>
        private void Accept_Click(object sender, EventArgs e)
        {
            // Only the checked radio button writes weightType. With none checked, the previous
            // value stays.
            if (radioButtonRoundWeigth.Checked)
            {
                // The three branches are independent checks. Radio buttons in one group allow at
                // most one to be checked.
                Titan.WriteINI(Titan.iniOptionsPath, "Options", "weightType", "1");
            }
            if (radioButtonExactWeigth.Checked)
            {
                Titan.WriteINI(Titan.iniOptionsPath, "Options", "weightType", "2");
            }
            if (radioButtonRuleWeigth.Checked)
            {
                Titan.WriteINI(Titan.iniOptionsPath, "Options", "weightType", "3");
            }

            // weightTSM is always written, "1" or "0".
            if (checkBoxTSMweigthTonn.Checked)
            {
                Titan.WriteINI(Titan.iniOptionsPath, "Options", "weightTSM", "1");
            }
            else
            {
                Titan.WriteINI(Titan.iniOptionsPath, "Options", "weightTSM", "0");
            }

            // These four always use the decimal captions. Text outside the list is saved as two
            // decimals.
            Titan.WriteINI(Titan.iniOptionsPath, "Options", "roundWeight", StringToIntRound(comboBoxRound1.Text));
            Titan.WriteINI(Titan.iniOptionsPath, "Options", "roundFinalWeight", StringToIntRound(comboBoxRound2.Text));
            Titan.WriteINI(Titan.iniOptionsPath, "Options", "roundPaint", StringToIntRound(comboBoxRound3.Text));
            Titan.WriteINI(Titan.iniOptionsPath, "Options", "roundFinalPaint", StringToIntRound(comboBoxRound4.Text));
            // Length and thickness are decoded with the units active when the dialog opened, not
            // the radio selection. Their combo items were filled for those units.
            if (Titan.ttn_units == "imperial")
            {
                Titan.WriteINI(Titan.iniOptionsPath, "Options", "roundLenght", StringToIntImperialPrec(comboBoxRound5.Text));
            }
            else
            {
                Titan.WriteINI(Titan.iniOptionsPath, "Options", "roundLenght", StringToIntRound(comboBoxRound5.Text));
            }
            if (Titan.ttn_units == "imperial")
            {
                Titan.WriteINI(Titan.iniOptionsPath, "Options", "roundThickness", StringToIntImperialPrec(comboBoxRound6.Text));
            }
            else
            {
                Titan.WriteINI(Titan.iniOptionsPath, "Options", "roundThickness", StringToIntRound(comboBoxRound6.Text));
            }
            // The text of the drop-down list is the selected font name.
            Titan.WriteINI(Titan.iniOptionsPath, "Options", "fontName", comboBoxFont.Text);
            Titan.WriteINI(Titan.iniOptionsPath, "Options", "attDrawName", textBoxAttDrawName.Text);

            // Stored as the words "true" or "false", not as 1 or 0.
            if (checkBoxFlPlate.Checked)
            {
                Titan.WriteINI(Titan.iniOptionsPath, "Options", "flatAsPlate", "true");
            }
            else
            {
                Titan.WriteINI(Titan.iniOptionsPath, "Options", "flatAsPlate", "false");
            }

            // A value that does not parse is not written, so the previous stored value stays. The
            // other fields are still saved and the dialog still closes.
            if (double.TryParse(textBoxWeldPercent.Text, out _))
            {
                // The text is written exactly as typed, for example "12,5" in a culture that uses
                // a comma.
                Titan.WriteINI(Titan.iniOptionsPath, "Options", "weldPercent", textBoxWeldPercent.Text);
            }
            else
            {
                MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "An incorrect value has been entered in <Percent for weld> field!"));
            }


            // Handled like the weld percent, with its own message.
            if (double.TryParse(textBoxFontCompression.Text, out _))
            {
                Titan.WriteINI(Titan.iniOptionsPath, "Options", "fontCompression", textBoxFontCompression.Text);
            }
            else
            {
                MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "An incorrect value has been entered in <Compression> field!"));
            }

            // The size fields were filled in the units active at open, so they are parsed in those
            // units. Imperial text is converted back to millimetres before storing. A "1'" entry
            // is stored as 304.8.
            if (Titan.ttn_units == "imperial")
            {
                // Reused for each of the five conversions in turn.
                double tempValue = 0;
                try
                {
                    // Converted in this order: header row height, header font height, margin, row
                    // font height, row height. Any exception from the converter lands in the catch
                    // below.
                    tempValue = Converter.StringToDistance(textBoxRowHeight.Text, DistanceUnitFormat.Architectural) * 25.4;
                    // Written in millimetres with current-culture ToString, so the metric branch
                    // and ReadOptions see the same form.
                    Titan.WriteINI(Titan.iniOptionsPath, "Options", "rowHeightHead", tempValue.ToString());
                    tempValue = Converter.StringToDistance(textBoxFontHeight.Text, DistanceUnitFormat.Architectural) * 25.4;
                    Titan.WriteINI(Titan.iniOptionsPath, "Options", "fontHeightHead", tempValue.ToString());
                    tempValue = Converter.StringToDistance(textBoxMargin.Text, DistanceUnitFormat.Architectural) * 25.4;
                    Titan.WriteINI(Titan.iniOptionsPath, "Options", "textMargin", tempValue.ToString());
                    tempValue = Converter.StringToDistance(textBoxFontHeightDet.Text, DistanceUnitFormat.Architectural) * 25.4;
                    Titan.WriteINI(Titan.iniOptionsPath, "Options", "fontHeightDet", tempValue.ToString());
                    tempValue = Converter.StringToDistance(textBoxRowHeightDet.Text, DistanceUnitFormat.Architectural) * 25.4;
                    Titan.WriteINI(Titan.iniOptionsPath, "Options", "rowHeightDet", tempValue.ToString());
                }
                catch (System.Exception exc)
                {
                    // The first unparsable field stops the rest. Fields written before it keep
                    // their new values.
                    MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "An incorrect value has been entered, use Architectural format for dimensions!") + "\n" + exc.ToString());
                }

                               
            }
            else
            {
                // Each metric field is checked on its own, so one bad entry skips only that key
                // and shows its own message.
                if (double.TryParse(textBoxRowHeight.Text, out _))
                {
                    Titan.WriteINI(Titan.iniOptionsPath, "Options", "rowHeightHead", textBoxRowHeight.Text);
                }
                else
                {
                    MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "An incorrect value has been entered in <Row height> field!"));
                }
                if (double.TryParse(textBoxFontHeight.Text, out _))
                {
                    Titan.WriteINI(Titan.iniOptionsPath, "Options", "fontHeightHead", textBoxFontHeight.Text);
                }
                else
                {
                    MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "An incorrect value has been entered in <Font height> field!"));
                }
                if (double.TryParse(textBoxMargin.Text, out _))
                {
                    Titan.WriteINI(Titan.iniOptionsPath, "Options", "textMargin", textBoxMargin.Text);
                }
                else
                {
                    MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "An incorrect value has been entered in <Margin> field!"));
                }
                if (double.TryParse(textBoxFontHeightDet.Text, out _))
                {
                    Titan.WriteINI(Titan.iniOptionsPath, "Options", "fontHeightDet", textBoxFontHeightDet.Text);
                }
                else
                {
                    MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "An incorrect value has been entered in <Font height> field!"));
                }
                if (double.TryParse(textBoxRowHeightDet.Text, out _))
                {
                    Titan.WriteINI(Titan.iniOptionsPath, "Options", "rowHeightDet", textBoxRowHeightDet.Text);
                }
                else
                {
                    MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "An incorrect value has been entered in <Row height> field!"));
                }

            }
            

            // An unmatched caption is saved as centre.
            Titan.WriteINI(Titan.iniOptionsPath, "Options", "fontAlignHead", StringToIntAlign(comboBoxAlign.Text));
            Titan.WriteINI(Titan.iniOptionsPath, "Options", "fontAlignDet", StringToIntAlign(comboBoxAlignDet.Text));
            // Written as the string "true" or "false", matching the exact check the constructor
            // makes.
            if (radioButtonDB.Checked)
            {
                Titan.WriteINI(Titan.iniOptionsPath, "Options", "readFromMDF", "true");
            }
            else
            {
                Titan.WriteINI(Titan.iniOptionsPath, "Options", "readFromMDF", "false");
            }
            // The only place the units radio buttons are read. Everything above used
            // Titan.ttn_units from when the dialog opened.
            if (radioButtonImperial.Checked)
            {
                Titan.WriteINI(Titan.iniOptionsPath, "Options", "units", "imperial");
            }
            else
            {
                Titan.WriteINI(Titan.iniOptionsPath, "Options", "units", "metric");
            }
            // The language and the names file both come from the selected language code, so "EN"
            // stores "Lang_EN" and "TTN_Names_EN".
            Titan.WriteINI(Titan.iniOptionsPath, "Options", "language", "Lang_" + comboBoxLang.Text);
            // For example, "EN" stores "TTN_Names_EN".
            Titan.WriteINI(Titan.iniOptionsPath, "Options", "titanNames", "TTN_Names_" + comboBoxLang.Text);
            // Also set in memory, so this value is current even before ReadOptions runs below.
            Titan.ttn_language = "Lang_" + comboBoxLang.Text;
            // Only RU and UA use the "sections" sketch folder. Every other language uses
            // "sections_INT".
            if (comboBoxLang.Text == "RU" || comboBoxLang.Text == "UA")
            {
                Titan.WriteINI(Titan.iniOptionsPath, "Options", "sketchPath", "sections");
            }
            else
            {
                Titan.WriteINI(Titan.iniOptionsPath, "Options", "sketchPath", "sections_INT");
            }
            // The folder is saved only when the picker is shown, a name is chosen, and it differs
            // from the current folder ignoring case.
            if (comboBoxDBfolder.Visible && !string.IsNullOrWhiteSpace(comboBoxDBfolder.Text)
                && !string.Equals(comboBoxDBfolder.Text, Titan.ttn_ASDBfolder, StringComparison.OrdinalIgnoreCase))
            {
                // The stored folder changes only through this call. The dialog does not write a
                // folder key itself.
                Titan.SaveDatabaseFolderSelection(comboBoxDBfolder.Text);
            }

            // Each grid writes one Sort entry per row under that row's hidden key.
            UpdateSortOptionsFromDataGrid(dataGridSortSpec); // Обновить настройки сортировки
            UpdateSortOptionsFromDataGrid(dataGridSortVyb); // Обновить настройки сортировки
            UpdateSortOptionsFromDataGrid(dataGridSortTSM); // Обновить настройки сортировки

            // Reloads everything just written so the rest of the add-in sees the new options at
            // once.
            Titan.ReadOptions();
            // Validation messages above do not stop the method, so the dialog closes even after
            // one was shown.
            Close();
        }

        /// <summary>
        /// A row that is not checked stores "0", which turns that sort key off. A checked row
        /// stores 1 for ↑ and -1 for ↓. A checked row with no direction also stores 0.
        /// </summary>
        private void UpdateSortOptionsFromDataGrid(DataGridView dgv)
        {
            foreach (DataGridViewRow row in dgv.Rows)
            {
                // The grids do not allow user-added rows, so this skips only a placeholder row if
                // one ever exists.
                if (row.IsNewRow) continue;

                // Column 0 is the hidden INI key that AddRow placed there.
                string key = row.Cells[0].Value.ToString();
                // Convert.ToBoolean gives false for a null cell value, so an unset check box
                // counts as unchecked.
                bool isChecked = Convert.ToBoolean(row.Cells[1].Value);

                if (!isChecked)
                {
                    Titan.WriteINI(Titan.iniOptionsPath, "Sort", key, "0");
                    continue;
                }

                string direction = row.Cells[3].Value.ToString();
                // For example, a checked row showing "↓" stores "-1", and an empty direction
                // stores "0".
                int sortDirectionValue = direction == "↑" ? 1 : direction == "↓" ? -1 : 0;

                Titan.WriteINI(Titan.iniOptionsPath, "Sort", key, sortDirectionValue.ToString());
            }
        }
        /// <summary>
        /// Opens the database editor in mode 1 as a modeless AutoCAD dialog. The options dialog
        /// stays open alongside it.
        /// </summary>
        private void AddDBContent_Click(object sender, EventArgs e)
        {
            // Returns without opening the editor when the command is not authorised.
            if (!TitanGlobalCondition.TryAuthorizeCommand("TitanOptions.AddDBContent_Click", null))
            {
                return;
            }

            // ShowModelessDialog returns at once, so the new form is not waited for.
            Application.ShowModelessDialog(new DBase(1));
        }
        /// <summary>
        /// Opens the target of a clicked HYPERLINK field in the Info text.
        /// </summary>
        private void richInfoTextBox_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            try
            {
                // Открываем ссылку в браузере
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                {
                    FileName = e.LinkText,
                    UseShellExecute = true
                });
            }
            catch (System.Exception ex)
            {
                // Обрабатываем ошибки при открытии ссылки
                MessageBox.Show("Can't open the link: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Opens the database editor in mode 2 as a modeless AutoCAD dialog.
        /// </summary>
        private void buttonAddStandards_Click(object sender, EventArgs e)
        {
            Application.ShowModelessDialog(new DBase(2));
        }

        /// <summary>
        /// The standard form disposal. The designer container is released only when disposing is
        /// true.
        /// </summary>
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
        /// Creates and lays out every control with Russian default captions, which the constructor
        /// then replaces. It sets AutoScaleMode.Font, which the constructor overrides with Dpi. It
        /// wires Accept, the database editor button, the Add Standards button and the Info link
        /// click. The sort grids are set to allow no added or deleted rows, each with a hidden key
        /// column. Tabs are added in the order Region, Weight, Visual, Rounding, Sort, License,
        /// Info.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(titanOptions));
            this.groupBoxGeneral = new System.Windows.Forms.GroupBox();
            this.radioButtonRuleWeigth = new System.Windows.Forms.RadioButton();
            this.radioButtonRoundWeigth = new System.Windows.Forms.RadioButton();
            this.radioButtonExactWeigth = new System.Windows.Forms.RadioButton();
            this.checkBoxFlPlate = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxWeldPercent = new System.Windows.Forms.TextBox();
            this.checkBoxTSMweigthTonn = new System.Windows.Forms.CheckBox();
            this.Accept = new System.Windows.Forms.Button();
            this.tabControlOptions = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.comboBoxLang = new System.Windows.Forms.ComboBox();
            this.labelLang = new System.Windows.Forms.Label();
            this.groupBoxUnits = new System.Windows.Forms.GroupBox();
            this.radioButtonImperial = new System.Windows.Forms.RadioButton();
            this.radioButtonMetric = new System.Windows.Forms.RadioButton();
            this.groupBoxDB = new System.Windows.Forms.GroupBox();
            this.comboBoxDBfolder = new System.Windows.Forms.ComboBox();
            this.radioButtonINI = new System.Windows.Forms.RadioButton();
            this.labelDBfolder = new System.Windows.Forms.Label();
            this.radioButtonDB = new System.Windows.Forms.RadioButton();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.groupBoxFont = new System.Windows.Forms.GroupBox();
            this.labelDrawAttr = new System.Windows.Forms.Label();
            this.textBoxAttDrawName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBoxDet = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxAlignDet = new System.Windows.Forms.ComboBox();
            this.textBoxFontHeightDet = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxRowHeightDet = new System.Windows.Forms.TextBox();
            this.textBoxMargin = new System.Windows.Forms.TextBox();
            this.groupBoxHead = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxAlign = new System.Windows.Forms.ComboBox();
            this.textBoxFontHeight = new System.Windows.Forms.TextBox();
            this.labelRowHeigth = new System.Windows.Forms.Label();
            this.labelFontHeigth = new System.Windows.Forms.Label();
            this.textBoxRowHeight = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.labelFont = new System.Windows.Forms.Label();
            this.textBoxFontCompression = new System.Windows.Forms.TextBox();
            this.comboBoxFont = new System.Windows.Forms.ComboBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBoxRound = new System.Windows.Forms.GroupBox();
            this.labelRound6 = new System.Windows.Forms.Label();
            this.comboBoxRound6 = new System.Windows.Forms.ComboBox();
            this.labelRound5 = new System.Windows.Forms.Label();
            this.comboBoxRound5 = new System.Windows.Forms.ComboBox();
            this.labelRound4 = new System.Windows.Forms.Label();
            this.labelRound3 = new System.Windows.Forms.Label();
            this.comboBoxRound4 = new System.Windows.Forms.ComboBox();
            this.comboBoxRound3 = new System.Windows.Forms.ComboBox();
            this.comboBoxRound2 = new System.Windows.Forms.ComboBox();
            this.comboBoxRound1 = new System.Windows.Forms.ComboBox();
            this.labelRound1 = new System.Windows.Forms.Label();
            this.labelRound2 = new System.Windows.Forms.Label();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.groupBoxSortTSM = new System.Windows.Forms.GroupBox();
            this.dataGridSortTSM = new System.Windows.Forms.DataGridView();
            this.dataGridSortTSMColumn0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridSortTSMColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridSortTSMColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridSortTSMColumn3 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.groupBoxSortVyb = new System.Windows.Forms.GroupBox();
            this.dataGridSortVyb = new System.Windows.Forms.DataGridView();
            this.dataGridSortVybColumn0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridSortVybColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridSortVybColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridSortVybColumn3 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.groupBoxSortSpec = new System.Windows.Forms.GroupBox();
            this.dataGridSortSpec = new System.Windows.Forms.DataGridView();
            this.dataGridSortSpecColumn0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridSortSpecColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridSortSpecColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridSortSpecColumn3 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.licTextBox = new System.Windows.Forms.RichTextBox();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.richInfoTextBox = new System.Windows.Forms.RichTextBox();
            this.buttonEditDBProf = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.buttonAddStandards = new System.Windows.Forms.Button();
            this.buttonLicReq = new System.Windows.Forms.Button();
            this.labelLicStatus = new System.Windows.Forms.Label();
            this.groupBoxGeneral.SuspendLayout();
            this.tabControlOptions.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBoxUnits.SuspendLayout();
            this.groupBoxDB.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.groupBoxFont.SuspendLayout();
            this.groupBoxDet.SuspendLayout();
            this.groupBoxHead.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBoxRound.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.groupBoxSortTSM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridSortTSM)).BeginInit();
            this.groupBoxSortVyb.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridSortVyb)).BeginInit();
            this.groupBoxSortSpec.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridSortSpec)).BeginInit();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxGeneral
            // 
            this.groupBoxGeneral.Controls.Add(this.radioButtonRuleWeigth);
            this.groupBoxGeneral.Controls.Add(this.radioButtonRoundWeigth);
            this.groupBoxGeneral.Controls.Add(this.radioButtonExactWeigth);
            this.groupBoxGeneral.Location = new System.Drawing.Point(4, 7);
            this.groupBoxGeneral.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxGeneral.Name = "groupBoxGeneral";
            this.groupBoxGeneral.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxGeneral.Size = new System.Drawing.Size(514, 112);
            this.groupBoxGeneral.TabIndex = 0;
            this.groupBoxGeneral.TabStop = false;
            this.groupBoxGeneral.Text = "Способ подсчета массы";
            // 
            // radioButtonRuleWeigth
            // 
            this.radioButtonRuleWeigth.AutoSize = true;
            this.radioButtonRuleWeigth.Location = new System.Drawing.Point(7, 76);
            this.radioButtonRuleWeigth.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButtonRuleWeigth.Name = "radioButtonRuleWeigth";
            this.radioButtonRuleWeigth.Size = new System.Drawing.Size(271, 19);
            this.radioButtonRuleWeigth.TabIndex = 2;
            this.radioButtonRuleWeigth.Text = "Масса по правилам временной инструкции ";
            this.radioButtonRuleWeigth.UseVisualStyleBackColor = true;
            // 
            // radioButtonRoundWeigth
            // 
            this.radioButtonRoundWeigth.AutoSize = true;
            this.radioButtonRoundWeigth.Location = new System.Drawing.Point(7, 22);
            this.radioButtonRoundWeigth.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButtonRoundWeigth.Name = "radioButtonRoundWeigth";
            this.radioButtonRoundWeigth.Size = new System.Drawing.Size(158, 19);
            this.radioButtonRoundWeigth.TabIndex = 1;
            this.radioButtonRoundWeigth.Text = "Масса с учетом отходов";
            this.radioButtonRoundWeigth.UseVisualStyleBackColor = true;
            // 
            // radioButtonExactWeigth
            // 
            this.radioButtonExactWeigth.AutoSize = true;
            this.radioButtonExactWeigth.Location = new System.Drawing.Point(7, 50);
            this.radioButtonExactWeigth.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButtonExactWeigth.Name = "radioButtonExactWeigth";
            this.radioButtonExactWeigth.Size = new System.Drawing.Size(201, 19);
            this.radioButtonExactWeigth.TabIndex = 0;
            this.radioButtonExactWeigth.Text = "Точная масса без учета отходов";
            this.radioButtonExactWeigth.UseVisualStyleBackColor = true;
            // 
            // checkBoxFlPlate
            // 
            this.checkBoxFlPlate.AutoSize = true;
            this.checkBoxFlPlate.Location = new System.Drawing.Point(10, 152);
            this.checkBoxFlPlate.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxFlPlate.Name = "checkBoxFlPlate";
            this.checkBoxFlPlate.Size = new System.Drawing.Size(272, 19);
            this.checkBoxFlPlate.TabIndex = 14;
            this.checkBoxFlPlate.Text = "Считать полосу и гнутое сечение пластиной";
            this.checkBoxFlPlate.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(112, 182);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(111, 15);
            this.label7.TabIndex = 13;
            this.label7.Text = "Процент на сварку";
            // 
            // textBoxWeldPercent
            // 
            this.textBoxWeldPercent.Location = new System.Drawing.Point(10, 179);
            this.textBoxWeldPercent.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textBoxWeldPercent.Name = "textBoxWeldPercent";
            this.textBoxWeldPercent.Size = new System.Drawing.Size(93, 23);
            this.textBoxWeldPercent.TabIndex = 12;
            // 
            // checkBoxTSMweigthTonn
            // 
            this.checkBoxTSMweigthTonn.AutoSize = true;
            this.checkBoxTSMweigthTonn.Location = new System.Drawing.Point(10, 126);
            this.checkBoxTSMweigthTonn.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxTSMweigthTonn.Name = "checkBoxTSMweigthTonn";
            this.checkBoxTSMweigthTonn.Size = new System.Drawing.Size(148, 19);
            this.checkBoxTSMweigthTonn.TabIndex = 3;
            this.checkBoxTSMweigthTonn.Text = "Масса в ТСМ в тоннах";
            this.checkBoxTSMweigthTonn.UseVisualStyleBackColor = true;
            // 
            // Accept
            // 
            this.Accept.Location = new System.Drawing.Point(661, 358);
            this.Accept.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Accept.Name = "Accept";
            this.Accept.Size = new System.Drawing.Size(120, 27);
            this.Accept.TabIndex = 3;
            this.Accept.Text = "Принять";
            this.Accept.UseVisualStyleBackColor = true;
            this.Accept.Click += new System.EventHandler(this.Accept_Click);
            // 
            // tabControlOptions
            // 
            this.tabControlOptions.Controls.Add(this.tabPage2);
            this.tabControlOptions.Controls.Add(this.tabPage1);
            this.tabControlOptions.Controls.Add(this.tabPage4);
            this.tabControlOptions.Controls.Add(this.tabPage3);
            this.tabControlOptions.Controls.Add(this.tabPage7);
            this.tabControlOptions.Controls.Add(this.tabPage5);
            this.tabControlOptions.Controls.Add(this.tabPage6);
            this.tabControlOptions.Location = new System.Drawing.Point(251, 1);
            this.tabControlOptions.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabControlOptions.Name = "tabControlOptions";
            this.tabControlOptions.SelectedIndex = 0;
            this.tabControlOptions.Size = new System.Drawing.Size(534, 353);
            this.tabControlOptions.TabIndex = 4;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.comboBoxLang);
            this.tabPage2.Controls.Add(this.labelLang);
            this.tabPage2.Controls.Add(this.groupBoxUnits);
            this.tabPage2.Controls.Add(this.groupBoxDB);
            this.tabPage2.Location = new System.Drawing.Point(4, 24);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPage2.Size = new System.Drawing.Size(526, 325);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Region";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // comboBoxLang
            // 
            this.comboBoxLang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLang.FormattingEnabled = true;
            this.comboBoxLang.Location = new System.Drawing.Point(15, 7);
            this.comboBoxLang.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboBoxLang.Name = "comboBoxLang";
            this.comboBoxLang.Size = new System.Drawing.Size(174, 23);
            this.comboBoxLang.TabIndex = 11;
            // 
            // labelLang
            // 
            this.labelLang.AutoSize = true;
            this.labelLang.Location = new System.Drawing.Point(197, 10);
            this.labelLang.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelLang.Name = "labelLang";
            this.labelLang.Size = new System.Drawing.Size(34, 15);
            this.labelLang.TabIndex = 10;
            this.labelLang.Text = "Язык";
            // 
            // groupBoxUnits
            // 
            this.groupBoxUnits.Controls.Add(this.radioButtonImperial);
            this.groupBoxUnits.Controls.Add(this.radioButtonMetric);
            this.groupBoxUnits.Location = new System.Drawing.Point(6, 153);
            this.groupBoxUnits.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxUnits.Name = "groupBoxUnits";
            this.groupBoxUnits.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxUnits.Size = new System.Drawing.Size(511, 76);
            this.groupBoxUnits.TabIndex = 9;
            this.groupBoxUnits.TabStop = false;
            this.groupBoxUnits.Text = "Единицы";
            // 
            // radioButtonImperial
            // 
            this.radioButtonImperial.AutoSize = true;
            this.radioButtonImperial.Location = new System.Drawing.Point(9, 48);
            this.radioButtonImperial.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButtonImperial.Name = "radioButtonImperial";
            this.radioButtonImperial.Size = new System.Drawing.Size(93, 19);
            this.radioButtonImperial.TabIndex = 1;
            this.radioButtonImperial.TabStop = true;
            this.radioButtonImperial.Text = "Imperial (US)";
            this.radioButtonImperial.UseVisualStyleBackColor = true;
            // 
            // radioButtonMetric
            // 
            this.radioButtonMetric.AutoSize = true;
            this.radioButtonMetric.Location = new System.Drawing.Point(9, 23);
            this.radioButtonMetric.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButtonMetric.Name = "radioButtonMetric";
            this.radioButtonMetric.Size = new System.Drawing.Size(99, 19);
            this.radioButtonMetric.TabIndex = 0;
            this.radioButtonMetric.TabStop = true;
            this.radioButtonMetric.Text = "Метрические";
            this.radioButtonMetric.UseVisualStyleBackColor = true;
            // 
            // groupBoxDB
            // 
            this.groupBoxDB.Controls.Add(this.comboBoxDBfolder);
            this.groupBoxDB.Controls.Add(this.radioButtonINI);
            this.groupBoxDB.Controls.Add(this.labelDBfolder);
            this.groupBoxDB.Controls.Add(this.radioButtonDB);
            this.groupBoxDB.Location = new System.Drawing.Point(6, 38);
            this.groupBoxDB.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxDB.Name = "groupBoxDB";
            this.groupBoxDB.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxDB.Size = new System.Drawing.Size(512, 109);
            this.groupBoxDB.TabIndex = 6;
            this.groupBoxDB.TabStop = false;
            this.groupBoxDB.Text = "Стандарты";
            // 
            // comboBoxDBfolder
            // 
            this.comboBoxDBfolder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDBfolder.FormattingEnabled = true;
            this.comboBoxDBfolder.Location = new System.Drawing.Point(9, 76);
            this.comboBoxDBfolder.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboBoxDBfolder.Name = "comboBoxDBfolder";
            this.comboBoxDBfolder.Size = new System.Drawing.Size(174, 23);
            this.comboBoxDBfolder.TabIndex = 2;
            // 
            // radioButtonINI
            // 
            this.radioButtonINI.AutoSize = true;
            this.radioButtonINI.Location = new System.Drawing.Point(9, 23);
            this.radioButtonINI.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButtonINI.Name = "radioButtonINI";
            this.radioButtonINI.Size = new System.Drawing.Size(97, 19);
            this.radioButtonINI.TabIndex = 1;
            this.radioButtonINI.TabStop = true;
            this.radioButtonINI.Text = "Чтение из INI";
            this.radioButtonINI.UseVisualStyleBackColor = true;
            // 
            // labelDBfolder
            // 
            this.labelDBfolder.AutoSize = true;
            this.labelDBfolder.Location = new System.Drawing.Point(191, 80);
            this.labelDBfolder.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDBfolder.Name = "labelDBfolder";
            this.labelDBfolder.Size = new System.Drawing.Size(91, 15);
            this.labelDBfolder.TabIndex = 3;
            this.labelDBfolder.Text = "Директория БД";
            // 
            // radioButtonDB
            // 
            this.radioButtonDB.AutoSize = true;
            this.radioButtonDB.Location = new System.Drawing.Point(9, 50);
            this.radioButtonDB.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButtonDB.Name = "radioButtonDB";
            this.radioButtonDB.Size = new System.Drawing.Size(107, 19);
            this.radioButtonDB.TabIndex = 0;
            this.radioButtonDB.TabStop = true;
            this.radioButtonDB.Text = "Чтение из MDF";
            this.radioButtonDB.UseVisualStyleBackColor = true;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.checkBoxFlPlate);
            this.tabPage1.Controls.Add(this.textBoxWeldPercent);
            this.tabPage1.Controls.Add(this.groupBoxGeneral);
            this.tabPage1.Controls.Add(this.checkBoxTSMweigthTonn);
            this.tabPage1.Location = new System.Drawing.Point(4, 24);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPage1.Size = new System.Drawing.Size(526, 325);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Weight";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.groupBoxFont);
            this.tabPage4.Location = new System.Drawing.Point(4, 24);
            this.tabPage4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(526, 325);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Visual";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // groupBoxFont
            // 
            this.groupBoxFont.Controls.Add(this.labelDrawAttr);
            this.groupBoxFont.Controls.Add(this.textBoxAttDrawName);
            this.groupBoxFont.Controls.Add(this.label4);
            this.groupBoxFont.Controls.Add(this.groupBoxDet);
            this.groupBoxFont.Controls.Add(this.textBoxMargin);
            this.groupBoxFont.Controls.Add(this.groupBoxHead);
            this.groupBoxFont.Controls.Add(this.label3);
            this.groupBoxFont.Controls.Add(this.labelFont);
            this.groupBoxFont.Controls.Add(this.textBoxFontCompression);
            this.groupBoxFont.Controls.Add(this.comboBoxFont);
            this.groupBoxFont.Location = new System.Drawing.Point(6, 3);
            this.groupBoxFont.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxFont.Name = "groupBoxFont";
            this.groupBoxFont.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxFont.Size = new System.Drawing.Size(514, 267);
            this.groupBoxFont.TabIndex = 3;
            this.groupBoxFont.TabStop = false;
            this.groupBoxFont.Text = "Оформление ведомостей";
            // 
            // labelDrawAttr
            // 
            this.labelDrawAttr.AutoSize = true;
            this.labelDrawAttr.Location = new System.Drawing.Point(269, 57);
            this.labelDrawAttr.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDrawAttr.Name = "labelDrawAttr";
            this.labelDrawAttr.Size = new System.Drawing.Size(108, 15);
            this.labelDrawAttr.TabIndex = 16;
            this.labelDrawAttr.Text = "Атрибут имя черт.";
            // 
            // textBoxAttDrawName
            // 
            this.textBoxAttDrawName.Location = new System.Drawing.Point(18, 54);
            this.textBoxAttDrawName.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textBoxAttDrawName.Name = "textBoxAttDrawName";
            this.textBoxAttDrawName.Size = new System.Drawing.Size(234, 23);
            this.textBoxAttDrawName.TabIndex = 15;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(142, 239);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 15);
            this.label4.TabIndex = 14;
            this.label4.Text = "Отступ";
            // 
            // groupBoxDet
            // 
            this.groupBoxDet.Controls.Add(this.label6);
            this.groupBoxDet.Controls.Add(this.comboBoxAlignDet);
            this.groupBoxDet.Controls.Add(this.textBoxFontHeightDet);
            this.groupBoxDet.Controls.Add(this.label1);
            this.groupBoxDet.Controls.Add(this.label2);
            this.groupBoxDet.Controls.Add(this.textBoxRowHeightDet);
            this.groupBoxDet.Location = new System.Drawing.Point(259, 83);
            this.groupBoxDet.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxDet.Name = "groupBoxDet";
            this.groupBoxDet.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxDet.Size = new System.Drawing.Size(244, 117);
            this.groupBoxDet.TabIndex = 12;
            this.groupBoxDet.TabStop = false;
            this.groupBoxDet.Text = "Строки";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(134, 85);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 15);
            this.label6.TabIndex = 16;
            this.label6.Text = "Выравнивание";
            // 
            // comboBoxAlignDet
            // 
            this.comboBoxAlignDet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAlignDet.FormattingEnabled = true;
            this.comboBoxAlignDet.Location = new System.Drawing.Point(10, 82);
            this.comboBoxAlignDet.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboBoxAlignDet.Name = "comboBoxAlignDet";
            this.comboBoxAlignDet.Size = new System.Drawing.Size(116, 23);
            this.comboBoxAlignDet.TabIndex = 15;
            // 
            // textBoxFontHeightDet
            // 
            this.textBoxFontHeightDet.Location = new System.Drawing.Point(10, 22);
            this.textBoxFontHeightDet.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textBoxFontHeightDet.Name = "textBoxFontHeightDet";
            this.textBoxFontHeightDet.Size = new System.Drawing.Size(116, 23);
            this.textBoxFontHeightDet.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(134, 55);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 15);
            this.label1.TabIndex = 10;
            this.label1.Text = "Высота строк";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(134, 25);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 15);
            this.label2.TabIndex = 7;
            this.label2.Text = "Высота шрифта";
            // 
            // textBoxRowHeightDet
            // 
            this.textBoxRowHeightDet.Location = new System.Drawing.Point(10, 52);
            this.textBoxRowHeightDet.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textBoxRowHeightDet.Name = "textBoxRowHeightDet";
            this.textBoxRowHeightDet.Size = new System.Drawing.Size(116, 23);
            this.textBoxRowHeightDet.TabIndex = 9;
            // 
            // textBoxMargin
            // 
            this.textBoxMargin.Location = new System.Drawing.Point(19, 235);
            this.textBoxMargin.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textBoxMargin.Name = "textBoxMargin";
            this.textBoxMargin.Size = new System.Drawing.Size(116, 23);
            this.textBoxMargin.TabIndex = 13;
            // 
            // groupBoxHead
            // 
            this.groupBoxHead.Controls.Add(this.label5);
            this.groupBoxHead.Controls.Add(this.comboBoxAlign);
            this.groupBoxHead.Controls.Add(this.textBoxFontHeight);
            this.groupBoxHead.Controls.Add(this.labelRowHeigth);
            this.groupBoxHead.Controls.Add(this.labelFontHeigth);
            this.groupBoxHead.Controls.Add(this.textBoxRowHeight);
            this.groupBoxHead.Location = new System.Drawing.Point(8, 83);
            this.groupBoxHead.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxHead.Name = "groupBoxHead";
            this.groupBoxHead.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxHead.Size = new System.Drawing.Size(244, 117);
            this.groupBoxHead.TabIndex = 11;
            this.groupBoxHead.TabStop = false;
            this.groupBoxHead.Text = "Заголовки";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(134, 85);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(88, 15);
            this.label5.TabIndex = 14;
            this.label5.Text = "Выравнивание";
            // 
            // comboBoxAlign
            // 
            this.comboBoxAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAlign.FormattingEnabled = true;
            this.comboBoxAlign.Location = new System.Drawing.Point(10, 82);
            this.comboBoxAlign.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboBoxAlign.Name = "comboBoxAlign";
            this.comboBoxAlign.Size = new System.Drawing.Size(116, 23);
            this.comboBoxAlign.TabIndex = 13;
            // 
            // textBoxFontHeight
            // 
            this.textBoxFontHeight.Location = new System.Drawing.Point(10, 22);
            this.textBoxFontHeight.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textBoxFontHeight.Name = "textBoxFontHeight";
            this.textBoxFontHeight.Size = new System.Drawing.Size(116, 23);
            this.textBoxFontHeight.TabIndex = 8;
            // 
            // labelRowHeigth
            // 
            this.labelRowHeigth.AutoSize = true;
            this.labelRowHeigth.Location = new System.Drawing.Point(134, 55);
            this.labelRowHeigth.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelRowHeigth.Name = "labelRowHeigth";
            this.labelRowHeigth.Size = new System.Drawing.Size(81, 15);
            this.labelRowHeigth.TabIndex = 10;
            this.labelRowHeigth.Text = "Высота строк";
            // 
            // labelFontHeigth
            // 
            this.labelFontHeigth.AutoSize = true;
            this.labelFontHeigth.Location = new System.Drawing.Point(134, 25);
            this.labelFontHeigth.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelFontHeigth.Name = "labelFontHeigth";
            this.labelFontHeigth.Size = new System.Drawing.Size(95, 15);
            this.labelFontHeigth.TabIndex = 7;
            this.labelFontHeigth.Text = "Высота шрифта";
            // 
            // textBoxRowHeight
            // 
            this.textBoxRowHeight.Location = new System.Drawing.Point(10, 52);
            this.textBoxRowHeight.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textBoxRowHeight.Name = "textBoxRowHeight";
            this.textBoxRowHeight.Size = new System.Drawing.Size(116, 23);
            this.textBoxRowHeight.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(142, 210);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(96, 15);
            this.label3.TabIndex = 12;
            this.label3.Text = "Сжатие шрифта";
            // 
            // labelFont
            // 
            this.labelFont.AutoSize = true;
            this.labelFont.Location = new System.Drawing.Point(269, 25);
            this.labelFont.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelFont.Name = "labelFont";
            this.labelFont.Size = new System.Drawing.Size(46, 15);
            this.labelFont.TabIndex = 5;
            this.labelFont.Text = "Шрифт";
            // 
            // textBoxFontCompression
            // 
            this.textBoxFontCompression.Location = new System.Drawing.Point(19, 206);
            this.textBoxFontCompression.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textBoxFontCompression.Name = "textBoxFontCompression";
            this.textBoxFontCompression.Size = new System.Drawing.Size(116, 23);
            this.textBoxFontCompression.TabIndex = 11;
            // 
            // comboBoxFont
            // 
            this.comboBoxFont.AutoCompleteCustomSource.AddRange(new string[] {
            "25656"});
            this.comboBoxFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFont.FormattingEnabled = true;
            this.comboBoxFont.Location = new System.Drawing.Point(19, 22);
            this.comboBoxFont.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboBoxFont.Name = "comboBoxFont";
            this.comboBoxFont.Size = new System.Drawing.Size(233, 23);
            this.comboBoxFont.TabIndex = 4;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupBoxRound);
            this.tabPage3.Location = new System.Drawing.Point(4, 24);
            this.tabPage3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(526, 325);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Rounding";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // groupBoxRound
            // 
            this.groupBoxRound.Controls.Add(this.labelRound6);
            this.groupBoxRound.Controls.Add(this.comboBoxRound6);
            this.groupBoxRound.Controls.Add(this.labelRound5);
            this.groupBoxRound.Controls.Add(this.comboBoxRound5);
            this.groupBoxRound.Controls.Add(this.labelRound4);
            this.groupBoxRound.Controls.Add(this.labelRound3);
            this.groupBoxRound.Controls.Add(this.comboBoxRound4);
            this.groupBoxRound.Controls.Add(this.comboBoxRound3);
            this.groupBoxRound.Controls.Add(this.comboBoxRound2);
            this.groupBoxRound.Controls.Add(this.comboBoxRound1);
            this.groupBoxRound.Controls.Add(this.labelRound1);
            this.groupBoxRound.Controls.Add(this.labelRound2);
            this.groupBoxRound.Location = new System.Drawing.Point(6, 3);
            this.groupBoxRound.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxRound.Name = "groupBoxRound";
            this.groupBoxRound.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxRound.Size = new System.Drawing.Size(511, 212);
            this.groupBoxRound.TabIndex = 2;
            this.groupBoxRound.TabStop = false;
            this.groupBoxRound.Text = "Округление";
            // 
            // labelRound6
            // 
            this.labelRound6.AutoSize = true;
            this.labelRound6.Location = new System.Drawing.Point(156, 181);
            this.labelRound6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelRound6.Name = "labelRound6";
            this.labelRound6.Size = new System.Drawing.Size(129, 15);
            this.labelRound6.TabIndex = 12;
            this.labelRound6.Text = "Округление толщины";
            // 
            // comboBoxRound6
            // 
            this.comboBoxRound6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRound6.FormattingEnabled = true;
            this.comboBoxRound6.Items.AddRange(new object[] {
            "0",
            "0.0",
            "0.00",
            "0.000",
            "0.0000",
            "0.00000"});
            this.comboBoxRound6.Location = new System.Drawing.Point(8, 178);
            this.comboBoxRound6.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboBoxRound6.Name = "comboBoxRound6";
            this.comboBoxRound6.Size = new System.Drawing.Size(140, 23);
            this.comboBoxRound6.TabIndex = 11;
            // 
            // labelRound5
            // 
            this.labelRound5.AutoSize = true;
            this.labelRound5.Location = new System.Drawing.Point(156, 150);
            this.labelRound5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelRound5.Name = "labelRound5";
            this.labelRound5.Size = new System.Drawing.Size(112, 15);
            this.labelRound5.TabIndex = 10;
            this.labelRound5.Text = "Округление длины";
            // 
            // comboBoxRound5
            // 
            this.comboBoxRound5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRound5.FormattingEnabled = true;
            this.comboBoxRound5.Items.AddRange(new object[] {
            "0",
            "0.0",
            "0.00",
            "0.000",
            "0.0000",
            "0.00000"});
            this.comboBoxRound5.Location = new System.Drawing.Point(8, 147);
            this.comboBoxRound5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboBoxRound5.Name = "comboBoxRound5";
            this.comboBoxRound5.Size = new System.Drawing.Size(140, 23);
            this.comboBoxRound5.TabIndex = 9;
            // 
            // labelRound4
            // 
            this.labelRound4.AutoSize = true;
            this.labelRound4.Location = new System.Drawing.Point(156, 119);
            this.labelRound4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelRound4.Name = "labelRound4";
            this.labelRound4.Size = new System.Drawing.Size(181, 15);
            this.labelRound4.TabIndex = 8;
            this.labelRound4.Text = "Округление итоговой площади";
            // 
            // labelRound3
            // 
            this.labelRound3.AutoSize = true;
            this.labelRound3.Location = new System.Drawing.Point(156, 87);
            this.labelRound3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelRound3.Name = "labelRound3";
            this.labelRound3.Size = new System.Drawing.Size(127, 15);
            this.labelRound3.TabIndex = 7;
            this.labelRound3.Text = "Округление площади";
            // 
            // comboBoxRound4
            // 
            this.comboBoxRound4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRound4.FormattingEnabled = true;
            this.comboBoxRound4.Items.AddRange(new object[] {
            "0",
            "0.0",
            "0.00",
            "0.000",
            "0.0000",
            "0.00000"});
            this.comboBoxRound4.Location = new System.Drawing.Point(8, 115);
            this.comboBoxRound4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboBoxRound4.Name = "comboBoxRound4";
            this.comboBoxRound4.Size = new System.Drawing.Size(140, 23);
            this.comboBoxRound4.TabIndex = 6;
            // 
            // comboBoxRound3
            // 
            this.comboBoxRound3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRound3.FormattingEnabled = true;
            this.comboBoxRound3.Items.AddRange(new object[] {
            "0",
            "0.0",
            "0.00",
            "0.000",
            "0.0000",
            "0.00000"});
            this.comboBoxRound3.Location = new System.Drawing.Point(8, 83);
            this.comboBoxRound3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboBoxRound3.Name = "comboBoxRound3";
            this.comboBoxRound3.Size = new System.Drawing.Size(140, 23);
            this.comboBoxRound3.TabIndex = 5;
            // 
            // comboBoxRound2
            // 
            this.comboBoxRound2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRound2.FormattingEnabled = true;
            this.comboBoxRound2.Items.AddRange(new object[] {
            "0",
            "0.0",
            "0.00",
            "0.000",
            "0.0000",
            "0.00000"});
            this.comboBoxRound2.Location = new System.Drawing.Point(8, 51);
            this.comboBoxRound2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboBoxRound2.Name = "comboBoxRound2";
            this.comboBoxRound2.Size = new System.Drawing.Size(140, 23);
            this.comboBoxRound2.TabIndex = 4;
            // 
            // comboBoxRound1
            // 
            this.comboBoxRound1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRound1.FormattingEnabled = true;
            this.comboBoxRound1.Items.AddRange(new object[] {
            "0",
            "0.0",
            "0.00",
            "0.000",
            "0.0000",
            "0.00000"});
            this.comboBoxRound1.Location = new System.Drawing.Point(8, 18);
            this.comboBoxRound1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboBoxRound1.Name = "comboBoxRound1";
            this.comboBoxRound1.Size = new System.Drawing.Size(140, 23);
            this.comboBoxRound1.TabIndex = 3;
            // 
            // labelRound1
            // 
            this.labelRound1.AutoSize = true;
            this.labelRound1.Location = new System.Drawing.Point(156, 22);
            this.labelRound1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelRound1.Name = "labelRound1";
            this.labelRound1.Size = new System.Drawing.Size(112, 15);
            this.labelRound1.TabIndex = 2;
            this.labelRound1.Text = "Округление массы";
            // 
            // labelRound2
            // 
            this.labelRound2.AutoSize = true;
            this.labelRound2.Location = new System.Drawing.Point(156, 54);
            this.labelRound2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelRound2.Name = "labelRound2";
            this.labelRound2.Size = new System.Drawing.Size(166, 15);
            this.labelRound2.TabIndex = 1;
            this.labelRound2.Text = "Округление итоговой массы";
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.groupBoxSortTSM);
            this.tabPage7.Controls.Add(this.groupBoxSortVyb);
            this.tabPage7.Controls.Add(this.groupBoxSortSpec);
            this.tabPage7.Location = new System.Drawing.Point(4, 24);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Size = new System.Drawing.Size(526, 325);
            this.tabPage7.TabIndex = 6;
            this.tabPage7.Text = "Sort";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // groupBoxSortTSM
            // 
            this.groupBoxSortTSM.Controls.Add(this.dataGridSortTSM);
            this.groupBoxSortTSM.Location = new System.Drawing.Point(265, 3);
            this.groupBoxSortTSM.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxSortTSM.Name = "groupBoxSortTSM";
            this.groupBoxSortTSM.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxSortTSM.Size = new System.Drawing.Size(255, 156);
            this.groupBoxSortTSM.TabIndex = 5;
            this.groupBoxSortTSM.TabStop = false;
            this.groupBoxSortTSM.Text = "Сортировка ТСМ";
            // 
            // dataGridSortTSM
            // 
            this.dataGridSortTSM.AllowUserToAddRows = false;
            this.dataGridSortTSM.AllowUserToDeleteRows = false;
            this.dataGridSortTSM.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridSortTSM.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridSortTSM.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridSortTSM.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridSortTSMColumn0,
            this.dataGridSortTSMColumn1,
            this.dataGridSortTSMColumn2,
            this.dataGridSortTSMColumn3});
            this.dataGridSortTSM.Location = new System.Drawing.Point(8, 16);
            this.dataGridSortTSM.Margin = new System.Windows.Forms.Padding(4);
            this.dataGridSortTSM.Name = "dataGridSortTSM";
            this.dataGridSortTSM.RowHeadersVisible = false;
            this.dataGridSortTSM.Size = new System.Drawing.Size(239, 131);
            this.dataGridSortTSM.TabIndex = 4;
            // 
            // dataGridSortTSMColumn0
            // 
            this.dataGridSortTSMColumn0.HeaderText = "Key";
            this.dataGridSortTSMColumn0.Name = "dataGridSortTSMColumn0";
            this.dataGridSortTSMColumn0.Visible = false;
            // 
            // dataGridSortTSMColumn1
            // 
            this.dataGridSortTSMColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridSortTSMColumn1.FillWeight = 35F;
            this.dataGridSortTSMColumn1.HeaderText = "V";
            this.dataGridSortTSMColumn1.Name = "dataGridSortTSMColumn1";
            this.dataGridSortTSMColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridSortTSMColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridSortTSMColumn2
            // 
            this.dataGridSortTSMColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridSortTSMColumn2.FillWeight = 120F;
            this.dataGridSortTSMColumn2.HeaderText = "Sort";
            this.dataGridSortTSMColumn2.Name = "dataGridSortTSMColumn2";
            this.dataGridSortTSMColumn2.ReadOnly = true;
            // 
            // dataGridSortTSMColumn3
            // 
            this.dataGridSortTSMColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridSortTSMColumn3.FillWeight = 60F;
            this.dataGridSortTSMColumn3.HeaderText = "Direction";
            this.dataGridSortTSMColumn3.Name = "dataGridSortTSMColumn3";
            this.dataGridSortTSMColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridSortTSMColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // groupBoxSortVyb
            // 
            this.groupBoxSortVyb.Controls.Add(this.dataGridSortVyb);
            this.groupBoxSortVyb.Location = new System.Drawing.Point(265, 165);
            this.groupBoxSortVyb.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxSortVyb.Name = "groupBoxSortVyb";
            this.groupBoxSortVyb.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxSortVyb.Size = new System.Drawing.Size(255, 156);
            this.groupBoxSortVyb.TabIndex = 4;
            this.groupBoxSortVyb.TabStop = false;
            this.groupBoxSortVyb.Text = "Сортировка выборки";
            // 
            // dataGridSortVyb
            // 
            this.dataGridSortVyb.AllowUserToAddRows = false;
            this.dataGridSortVyb.AllowUserToDeleteRows = false;
            this.dataGridSortVyb.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridSortVyb.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridSortVyb.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridSortVyb.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridSortVybColumn0,
            this.dataGridSortVybColumn1,
            this.dataGridSortVybColumn2,
            this.dataGridSortVybColumn3});
            this.dataGridSortVyb.Location = new System.Drawing.Point(8, 16);
            this.dataGridSortVyb.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.dataGridSortVyb.Name = "dataGridSortVyb";
            this.dataGridSortVyb.RowHeadersVisible = false;
            this.dataGridSortVyb.Size = new System.Drawing.Size(239, 131);
            this.dataGridSortVyb.TabIndex = 4;
            // 
            // dataGridSortVybColumn0
            // 
            this.dataGridSortVybColumn0.HeaderText = "Key";
            this.dataGridSortVybColumn0.Name = "dataGridSortVybColumn0";
            this.dataGridSortVybColumn0.Visible = false;
            // 
            // dataGridSortVybColumn1
            // 
            this.dataGridSortVybColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridSortVybColumn1.FillWeight = 35F;
            this.dataGridSortVybColumn1.HeaderText = "V";
            this.dataGridSortVybColumn1.Name = "dataGridSortVybColumn1";
            this.dataGridSortVybColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridSortVybColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridSortVybColumn2
            // 
            this.dataGridSortVybColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridSortVybColumn2.FillWeight = 120F;
            this.dataGridSortVybColumn2.HeaderText = "Sort";
            this.dataGridSortVybColumn2.Name = "dataGridSortVybColumn2";
            this.dataGridSortVybColumn2.ReadOnly = true;
            // 
            // dataGridSortVybColumn3
            // 
            this.dataGridSortVybColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridSortVybColumn3.FillWeight = 60F;
            this.dataGridSortVybColumn3.HeaderText = "Direction";
            this.dataGridSortVybColumn3.Name = "dataGridSortVybColumn3";
            this.dataGridSortVybColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridSortVybColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // groupBoxSortSpec
            // 
            this.groupBoxSortSpec.Controls.Add(this.dataGridSortSpec);
            this.groupBoxSortSpec.Location = new System.Drawing.Point(4, 3);
            this.groupBoxSortSpec.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxSortSpec.Name = "groupBoxSortSpec";
            this.groupBoxSortSpec.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxSortSpec.Size = new System.Drawing.Size(255, 319);
            this.groupBoxSortSpec.TabIndex = 3;
            this.groupBoxSortSpec.TabStop = false;
            this.groupBoxSortSpec.Text = "Сортировка спецификации";
            // 
            // dataGridSortSpec
            // 
            this.dataGridSortSpec.AllowUserToAddRows = false;
            this.dataGridSortSpec.AllowUserToDeleteRows = false;
            this.dataGridSortSpec.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridSortSpec.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridSortSpec.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridSortSpec.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridSortSpecColumn0,
            this.dataGridSortSpecColumn1,
            this.dataGridSortSpecColumn2,
            this.dataGridSortSpecColumn3});
            this.dataGridSortSpec.Location = new System.Drawing.Point(8, 16);
            this.dataGridSortSpec.Margin = new System.Windows.Forms.Padding(4);
            this.dataGridSortSpec.Name = "dataGridSortSpec";
            this.dataGridSortSpec.RowHeadersVisible = false;
            this.dataGridSortSpec.Size = new System.Drawing.Size(239, 294);
            this.dataGridSortSpec.TabIndex = 4;
            // 
            // dataGridSortSpecColumn0
            // 
            this.dataGridSortSpecColumn0.HeaderText = "Key";
            this.dataGridSortSpecColumn0.Name = "dataGridSortSpecColumn0";
            this.dataGridSortSpecColumn0.Visible = false;
            // 
            // dataGridSortSpecColumn1
            // 
            this.dataGridSortSpecColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridSortSpecColumn1.FillWeight = 35F;
            this.dataGridSortSpecColumn1.HeaderText = "V";
            this.dataGridSortSpecColumn1.Name = "dataGridSortSpecColumn1";
            this.dataGridSortSpecColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridSortSpecColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridSortSpecColumn2
            // 
            this.dataGridSortSpecColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridSortSpecColumn2.FillWeight = 120F;
            this.dataGridSortSpecColumn2.HeaderText = "Sort";
            this.dataGridSortSpecColumn2.Name = "dataGridSortSpecColumn2";
            this.dataGridSortSpecColumn2.ReadOnly = true;
            // 
            // dataGridSortSpecColumn3
            // 
            this.dataGridSortSpecColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridSortSpecColumn3.FillWeight = 60F;
            this.dataGridSortSpecColumn3.HeaderText = "Direction";
            this.dataGridSortSpecColumn3.Name = "dataGridSortSpecColumn3";
            this.dataGridSortSpecColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridSortSpecColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.licTextBox);
            this.tabPage5.Location = new System.Drawing.Point(4, 24);
            this.tabPage5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(526, 325);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "License";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // licTextBox
            // 
            this.licTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.licTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.licTextBox.Location = new System.Drawing.Point(4, 3);
            this.licTextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.licTextBox.Name = "licTextBox";
            this.licTextBox.Size = new System.Drawing.Size(518, 319);
            this.licTextBox.TabIndex = 0;
            this.licTextBox.Text = "";
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.richInfoTextBox);
            this.tabPage6.Location = new System.Drawing.Point(4, 24);
            this.tabPage6.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(526, 325);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "Info";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // richInfoTextBox
            // 
            this.richInfoTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richInfoTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.richInfoTextBox.Location = new System.Drawing.Point(4, 3);
            this.richInfoTextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.richInfoTextBox.Name = "richInfoTextBox";
            this.richInfoTextBox.Size = new System.Drawing.Size(514, 319);
            this.richInfoTextBox.TabIndex = 0;
            this.richInfoTextBox.Text = "";
            this.richInfoTextBox.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.richInfoTextBox_LinkClicked);
            // 
            // buttonEditDBProf
            // 
            this.buttonEditDBProf.Location = new System.Drawing.Point(8, 325);
            this.buttonEditDBProf.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonEditDBProf.Name = "buttonEditDBProf";
            this.buttonEditDBProf.Size = new System.Drawing.Size(235, 27);
            this.buttonEditDBProf.TabIndex = 8;
            this.buttonEditDBProf.Text = "Редактирование баз данных";
            this.buttonEditDBProf.UseVisualStyleBackColor = true;
            this.buttonEditDBProf.Click += new System.EventHandler(this.AddDBContent_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(8, 35);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(235, 251);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            // 
            // buttonAddStandards
            // 
            this.buttonAddStandards.Location = new System.Drawing.Point(8, 292);
            this.buttonAddStandards.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonAddStandards.Name = "buttonAddStandards";
            this.buttonAddStandards.Size = new System.Drawing.Size(235, 27);
            this.buttonAddStandards.TabIndex = 10;
            this.buttonAddStandards.Text = "Добавить стандарты";
            this.buttonAddStandards.UseVisualStyleBackColor = true;
            this.buttonAddStandards.Click += new System.EventHandler(this.buttonAddStandards_Click);
            // 
            // buttonLicReq
            // 
            this.buttonLicReq.BackColor = System.Drawing.SystemColors.Control;
            this.buttonLicReq.Location = new System.Drawing.Point(8, 2);
            this.buttonLicReq.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonLicReq.Name = "buttonLicReq";
            this.buttonLicReq.Size = new System.Drawing.Size(235, 27);
            this.buttonLicReq.TabIndex = 12;
            this.buttonLicReq.Text = "buttonLicReq";
            this.buttonLicReq.UseVisualStyleBackColor = false;
            // 
            // labelLicStatus
            // 
            this.labelLicStatus.AutoSize = true;
            this.labelLicStatus.Location = new System.Drawing.Point(8, 364);
            this.labelLicStatus.Name = "labelLicStatus";
            this.labelLicStatus.Size = new System.Drawing.Size(79, 15);
            this.labelLicStatus.TabIndex = 13;
            this.labelLicStatus.Text = "labelLicStatus";
            // 
            // titanOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(788, 392);
            this.Controls.Add(this.labelLicStatus);
            this.Controls.Add(this.buttonLicReq);
            this.Controls.Add(this.buttonAddStandards);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.tabControlOptions);
            this.Controls.Add(this.Accept);
            this.Controls.Add(this.buttonEditDBProf);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "titanOptions";
            this.Text = "Titan настройки";
            this.groupBoxGeneral.ResumeLayout(false);
            this.groupBoxGeneral.PerformLayout();
            this.tabControlOptions.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBoxUnits.ResumeLayout(false);
            this.groupBoxUnits.PerformLayout();
            this.groupBoxDB.ResumeLayout(false);
            this.groupBoxDB.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.groupBoxFont.ResumeLayout(false);
            this.groupBoxFont.PerformLayout();
            this.groupBoxDet.ResumeLayout(false);
            this.groupBoxDet.PerformLayout();
            this.groupBoxHead.ResumeLayout(false);
            this.groupBoxHead.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.groupBoxRound.ResumeLayout(false);
            this.groupBoxRound.PerformLayout();
            this.tabPage7.ResumeLayout(false);
            this.groupBoxSortTSM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridSortTSM)).EndInit();
            this.groupBoxSortVyb.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridSortVyb)).EndInit();
            this.groupBoxSortSpec.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridSortSpec)).EndInit();
            this.tabPage5.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        /// <summary>
        /// The default button color must be captured before RefreshLicenseStatus recolors the
        /// button, so that a healthy license can restore it.
        /// </summary>
        private void InitializeLicenseControls()
        {
            licenseButtonDefaultColor = buttonLicReq.BackColor;
            // Subscribed once, because the constructor calls this method once.
            buttonLicReq.Click += RequestLicense;
            // Run before the dialog is shown, so the label and button are correct at first
            // display.
            RefreshLicenseStatus();
            // The status is re-read each time the dialog regains focus, so a license renewed while
            // it was open shows without reopening.
            Activated += (sender, args) => RefreshLicenseStatus();
        }
        /// <summary>
        /// Reads the license status again on every call, then sets the label text and colour and
        /// the button caption and colour.
        /// </summary>
        private void RefreshLicenseStatus()
        {
            TitanLicenseStatus state = TitanLicenseStatus.Read();
            labelLicStatus.Text = state.Text;
            // Red text is used whenever the status reports that the license is expiring.
            labelLicStatus.ForeColor = state.Expiring ? System.Drawing.Color.Red : System.Drawing.SystemColors.ControlText;
            // The button asks to renew when a license exists and to order one when it does not.
            buttonLicReq.Text = state.HasLicense ? Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Renew license") : Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Order license");
            // For example, an expiry 20 days ahead gives gold. Under 14 days, a past date or no
            // license at all gives coral. 30 days or more keeps the default color.
            int daysLeft = (state.LicenseExpiry - DateTime.Today).Days;
            buttonLicReq.BackColor = !state.HasLicense || daysLeft < 14
                ? System.Drawing.Color.Coral
                : (daysLeft < 30 ? System.Drawing.Color.Gold : licenseButtonDefaultColor);
        }
        private void RequestLicense(object sender, EventArgs args)
        {
            // Passing this form as owner makes the request dialog modal to the options dialog
            // instead of to AutoCAD.
            ShowLicenseRequest(this);
        }
        /// <summary>
        /// Shown when a command runs in the free version. Choosing the request button continues to
        /// the license request dialog.
        /// </summary>
        internal static void ShowFreeVersionNotice(IWin32Window owner = null)
        {
            // With no owner, the notice is shown through AutoCAD's modal dialog helper.
            ShowLicenseNotice(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Free version"), Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "The functionality of this command is partially or completely limited."), Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Order license"), owner);
        }
        internal static void ShowSuspiciousUseNotice(IWin32Window owner = null)
        {
            // Uses the same title and button as the free version notice. Only the message differs.
            ShowLicenseNotice(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Free version"), Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Suspected unauthorized use"), Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Order license"), owner);
        }
        /// <summary>
        /// This has no owner, so it is shown through AutoCAD as a modal dialog.
        /// </summary>
        internal static void ShowLicenseExpiryNotice(string message)
        {
            // Uses the renew caption on its button, where the other notices use the order caption.
            ShowLicenseNotice(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Titan - subscription expiry"), message, Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Renew license"));
        }

        /// <summary>
        /// Shared two-button notice. OK, from the request button or Enter, opens the request
        /// dialog. Cancel, from the continue button or Esc, just closes the notice.
        /// </summary>
        private static void ShowLicenseNotice(string title, string messageText, string requestText, IWin32Window owner = null)
        {
            // A form shown with ShowDialog is not disposed when it closes, so using disposes it
            // here.
            using (Form dialog = new Form())
            {
                dialog.Text = title;
                dialog.ClientSize = new System.Drawing.Size(360, 140);
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.MinimizeBox = false;
                dialog.MaximizeBox = false;
                dialog.AutoScaleMode = AutoScaleMode.Dpi;
                // A Label created in code does not auto-size, so long text wraps inside this 336
                // by 64 box.
                Label message = new Label
                {
                    Left = 12,
                    Top = 16,
                    Width = 336,
                    Height = 64,
                    Text = messageText
                };
                // DialogResult OK closes the notice, and the result check below then opens the
                // request dialog.
                Button request = new Button
                {
                    Left = 12,
                    Top = 96,
                    Width = 164,
                    Height = 30,
                    Text = requestText,
                    DialogResult = DialogResult.OK
                };
                // DialogResult Cancel closes the notice without any further step.
                Button dismiss = new Button
                {
                    Left = 184,
                    Top = 96,
                    Width = 164,
                    Height = 30,
                    Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Continue"),
                    DialogResult = DialogResult.Cancel
                };
                dialog.Controls.AddRange(new Control[] { message, request, dismiss });
                dialog.AcceptButton = request;
                dialog.CancelButton = dismiss;
                // Without an owner, AutoCAD's ShowModalDialog parents the notice to the AutoCAD
                // window.
                if ((owner != null
                    ? dialog.ShowDialog(owner)
                    : Application.ShowModalDialog(dialog)) == DialogResult.OK)
                {
                    // The same owner, possibly null, is passed on, so the request dialog gets the
                    // same parent as the notice.
                    ShowLicenseRequest(owner);
                }
            }
        }
        /// <summary>
        /// Builds a plain-text order or renewal request. The title depends on whether a license
        /// already exists.
        /// </summary>
        internal static void ShowLicenseRequest(IWin32Window owner = null)
        {
            // Read again here, so the request reflects the status at the moment it is built.
            TitanLicenseStatus status = TitanLicenseStatus.Read();
            string requestTitle = status.HasLicense
                ? Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Titan - license renewal")
                : Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Titan - new license order");
            string requestBody;
            string expiryText;
            // Computed in whole days between the expiry date and today.
            int daysLeft = (status.Expiry - DateTime.Today).Days;
            // A MinValue expiry means no subscription date. Otherwise, for example, an expiry
            // three days ago gives daysLeft -3, which reads as "Expired 3 days ago".
            if (status.Expiry == DateTime.MinValue) expiryText = LocalText("Absent");
            else if (daysLeft < 0) expiryText = string.Format(LocalText("Expired {0} days ago"), -daysLeft);
            else expiryText = string.Format(LocalText("Expires in {0} days"), daysLeft);
            // The request carries everything needed to issue a key: both versions, the
            // subscription state, and the lowercase domain and user name.
            requestBody = requestTitle + "\r\n" + LocalText("Advance Steel version:") + " " + Titan.asVer
                + "\r\n" + LocalText("Titan version:") + " " + typeof(titanOptions).Assembly.GetName().Version?.ToString()
                + "\r\n" + LocalText("Subscription status:") + " " + expiryText
                + "\r\n" + LocalText("Domain:") + " " + Environment.UserDomainName.ToLower()
                + "\r\n" + LocalText("User name:") + " " + Environment.UserName.ToLower();
            // Disposed when it closes, for the same reason as the notice.
            using (Form requestDialog = new Form())
            {
                requestDialog.Text = requestTitle;
                requestDialog.ClientSize = new System.Drawing.Size(324, 230);
                requestDialog.StartPosition = FormStartPosition.CenterParent;
                requestDialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                requestDialog.MinimizeBox = false;
                requestDialog.MaximizeBox = false;
                requestDialog.AutoScaleMode = AutoScaleMode.Dpi;
                requestDialog.AutoScroll = false;
                // Shows the recipient address above the request text.
                Label recipient = new Label
                {
                    Left = 10,
                    Top = 10,
                    Width = 304,
                    Height = 20,
                    Text = LocalText("Recipient:") + " titan@reseller.example"
                };
                // The body is read-only, so the request reaches the vendor unchanged. It can still
                // be selected and copied by hand if the clipboard fails.
                TextBox body = new TextBox
                {
                    Left = 10,
                    Top = 34,
                    Width = 304,
                    Height = 146,
                    Multiline = true,
                    ReadOnly = true,
                    ScrollBars = ScrollBars.None,
                    Text = requestBody
                };
                // Copies the recipient, the subject and the body to the clipboard.
                Button copy = new Button
                {
                    Left = 166,
                    Top = 190,
                    Width = 148,
                    Height = 30,
                    Text = LocalText("Copy text")
                };
                // Opens the default mail client with the subject and body filled in.
                Button email = new Button
                {
                    Left = 10,
                    Top = 190,
                    Width = 148,
                    Height = 30,
                    Text = LocalText("Send email")
                };
                // A local function shared by both button handlers. Its message box is owned by the
                // request dialog.
                void showDispatchMessage()
                {
                    MessageBox.Show(requestDialog, LocalText("To request a license, send this email to titan@reseller.example."), requestTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // The dispatch hint is shown even when copying fails, because the text can still
                // be copied manually.
                copy.Click += (copySender, copyArgs) =>
                {
                    try
                    {
                        // The clipboard text starts with the recipient and subject lines so a
                        // pasted message is complete.
                        Clipboard.SetText(LocalText("Recipient:") + " titan@reseller.example\r\n" + LocalText("Subject:") + " " + requestTitle + "\r\n\r\n" + requestBody);
                    }
                    catch (System.Exception exception)
                    {
                        // The exception is logged before the user is told to copy by hand.
                        TitanLog.Error("License request clipboard copy failed.", exception);
                        MessageBox.Show(requestDialog, LocalText("Could not copy the text. Select it in the window and copy it manually."), requestTitle);
                    }
                    // The hint follows both a successful copy and a failed one.
                    showDispatchMessage();
                };
                email.Click += (emailSender, emailArgs) =>
                {
                    // The title and body are percent-encoded because they contain spaces and line
                    // breaks, which are not allowed raw in a mailto URL.
                    string address = "mailto:titan@reseller.example?subject=" + Uri.EscapeDataString(requestTitle)
                        + "&body=" + Uri.EscapeDataString(requestBody);
                    // Any launch failure is logged and turned into a message instead of escaping
                    // the click handler.
                    try
                    {
                        // UseShellExecute is needed so Windows hands the mailto URL to the default
                        // mail client.
                        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(address) { UseShellExecute = true });
                    }
                    catch (System.Exception exception)
                    {
                        TitanLog.Error("License request email client launch failed.", exception);
                        // Points the user to Copy text as the fallback route.
                        MessageBox.Show(requestDialog, LocalText("Could not open the email client. Click Copy text and send the email manually."), requestTitle);
                    }
                    showDispatchMessage();
                };
                // Only these four controls are added. No cancel button is added to the dialog.
                requestDialog.Controls.AddRange(new Control[] { recipient, body, email, copy });
                // Enter triggers Send email. There is no cancel button, so the dialog is closed
                // from its title bar.
                requestDialog.AcceptButton = email;
                // An owner makes the dialog modal to that window. Otherwise AutoCAD's modal helper
                // parents it, as for the notices.
                if (owner != null) requestDialog.ShowDialog(owner);
                else Application.ShowModalDialog(requestDialog);
            }
        }
        /// <summary>
        /// Looks up a key in the "Dialogs" section of the translation file. Format keys must keep
        /// their {0} placeholder.
        /// </summary>
        internal static string LocalText(string key) { return Titan.ReadINI(Titan.ini_TransPath, "Dialogs", key); }
    }
}
