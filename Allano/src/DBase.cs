/*
 * Manages the profile tables in a LocalDB database file in one of two modes chosen by the
 * constructor. Mode 1 shows a combo of tables that can be copied, have their scheme copied, be
 * cleared, dropped or opened. Mode 2 lists the .qry script files in the oledb folder next to the
 * assembly so that they can be run against the database. Both modes start from
 * UpdateAsProfTableNames, which fills the static tableNames and the combo, and every action that
 * changes tables calls it again and then restores a selection. In mode 2, HighlightMatchingFiles
 * checks and protects each script whose base name is already a table, and the ItemCheck handler,
 * select-all and add-standards code all follow that protected set.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Allano
{
    public partial class DBase : System.Windows.Forms.Form
    {
        /// <summary>
        /// Tells DbTabName which button opened it: buttonCopy_Click passes Copy and
        /// buttonCopyScheme_Click passes Scheme, and what each mode does is decided inside
        /// DbTabName.
        /// </summary>
        public enum TabCopyMode
        {
            Copy,
            Scheme
        }

        /// <summary>
        /// The AstorProfiles table names that UpdateAsProfTableNames last loaded, which
        /// HighlightMatchingFiles matches the standards against.
        /// </summary>
        public static List<string> tableNames = new List<string>();
        /// <summary>
        /// Rebuilt by HighlightMatchingFiles to hold the list positions of scripts whose table
        /// already exists; the ItemCheck handler, buttonSelectAll_Click and buttonAddTabs_Click
        /// read it, so those items keep their check and their scripts are skipped.
        /// </summary>
        private List<int> protectedIndices = new List<int>(); // индексы защищённых файлов

        /// <summary>
        /// dialogMode 1 keeps only the table editing page and mode 2 keeps only the standards page;
        /// any other value keeps both pages with neither list filled.
        /// </summary>
        public DBase(int dialogMode)
        {

            InitializeComponent();

            // Each caption is looked up in the Dialogs section of the translation INI, keyed by
            // its English text.
            this.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Edit Data Bases");
            tabPage1.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Edit Profiles DB");
            tabPage2.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Add Standards");
            labelType.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Section type");
            labelTabs.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "AstorProfiles table");
            buttonCopy.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Copy Table");
            buttonCopyScheme.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Copy Scheme");
            buttonToXLS.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Open Table");
            buttonRemove.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Remove Table");
            buttonClear.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Clear Table");
            buttonSelectAll.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Select All");
            buttonAddTabs.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Add Standards");
            if (dialogMode == 1)
            {
                UpdateAsProfTableNames();
                if (comboDB.Items.Count > 0)
                {
                    comboDB.SelectedIndex = 0;
                    labelProfType.Text = GetProfileType(comboDB.Text);
                }
                tabControlDBase.TabPages.Remove(tabPage2);
            }
            else if (dialogMode == 2)
            {
                // The file names must be in the list before HighlightMatchingFiles runs, because
                // it only marks items that are already present.
                LoadFilesIntoCheckedListBox();
                // The existing tables decide which standards are already added.
                UpdateAsProfTableNames();
                HighlightMatchingFiles();
                // Обработка событий
                checkListBoxProfTabs.ItemCheck += CheckListBoxProfTabs_ItemCheck;
                tabControlDBase.TabPages.Remove(tabPage1);
            }
        }

        /// <summary>
        /// Setting NewValue back to CurrentValue cancels the pending change, so a protected item
        /// keeps its state whether the user or code such as SetItemChecked tried to change it.
        /// </summary>
        private void CheckListBoxProfTabs_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Если элемент защищён — сбрасываем изменения
            if (protectedIndices.Contains(e.Index))
            {
                e.NewValue = e.CurrentValue;
            }
        }

        /// <summary>
        /// Lists only the file names with their extension, such as Name.qry; buttonAddTabs_Click
        /// later rebuilds the full path from the same oledb folder.
        /// </summary>
        private void LoadFilesIntoCheckedListBox()
        {
            // Чтение файлов из директории
            string directoryPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "oledb") + Path.DirectorySeparatorChar;
            // A missing oledb folder makes Directory.GetFiles throw, and nothing here catches it,
            // so the constructor fails in mode 2.
            string[] files = Directory.GetFiles(directoryPath);

            foreach (string filePath in files)
            {
                // The extension test ignores case, so files ending in .QRY are listed too.
                if (filePath.EndsWith(".qry", StringComparison.OrdinalIgnoreCase))
                {
                    try
                    {
                        checkListBoxProfTabs.Items.Add(Path.GetFileName(filePath));
                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show("Error reading file " + filePath + ": " + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Checks and protects each listed script whose name without extension appears in
        /// tableNames, unchecks the rest, and sets labelStatus from the number of matches;
        /// buttonAddTabs_Click relies on that status text.
        /// </summary>
        private void HighlightMatchingFiles()
        {
            // Получаем список файлов из CheckedListBox
            List<string> fileNames = new List<string>();
            foreach (var item in checkListBoxProfTabs.Items)
            {
                fileNames.Add(item.ToString());
            }

            // Счётчик для совпадений
            int matchCount = 0;

            // Очищаем список защищённых файлов
            protectedIndices.Clear();

            // Устанавливаем отметки совпадающих файлов
            foreach (string fileName in fileNames)
            {
                var item = checkListBoxProfTabs.Items.IndexOf(fileName);
                // Matching is exact and case-sensitive, so Name.qry matches only a table called
                // Name; with the names UpdateAsProfTableNames loads, a script whose base name
                // lacks one of its prefixes is never shown as added.
                if (tableNames.Contains(Path.GetFileNameWithoutExtension(fileName)))
                {
                    checkListBoxProfTabs.SetItemCheckState(item, CheckState.Checked);  // Отмечаем
                    checkListBoxProfTabs.SetItemChecked(item, true);
                    matchCount++;
                    // The index is added only after the check is set, so the ItemCheck handler
                    // does not revert this check.
                    protectedIndices.Add(item);
                }
                else
                {
                    checkListBoxProfTabs.SetItemCheckState(item, CheckState.Unchecked);  // Сбрасываем
                    checkListBoxProfTabs.SetItemChecked(item, false);
                    for (int i = protectedIndices.Count - 1; i >= 0; i--)
                    {
                        if (protectedIndices[i] == item)
                        {
                            protectedIndices.RemoveAt(i);
                        }
                    }
                }
            }

            // Обновляем статус в зависимости от количества совпадений
            if (matchCount == checkListBoxProfTabs.Items.Count)
            {
                labelStatus.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "All standards have already been added");
            }
            else if (matchCount > 0)
            {
                labelStatus.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Some standards added");
            }
            else
            {
                labelStatus.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Add standards");
            }
        }

        /// <summary>
        /// Reads the names of all base tables in the attached database file, keeps those that start
        /// with an allowed prefix, sorts them and refills comboDB; it returns the static tableNames
        /// list itself.
        /// </summary>
        private List<string> UpdateAsProfTableNames()
        {
            // AttachDbFilename attaches the profiles database file to the LocalDB instance named
            // by Titan.localDBname, using Windows authentication; the same string is built in each
            // method here that opens a connection.
            string connectionString = "Data Source=(LocalDB)\\" + Titan.localDBname + "; AttachDbFilename=" + Titan.as_AstorProfilesBasePath + "; Integrated Security=True";

            // Запрос для получения имен всех таблиц базы
            string query = @"SELECT table_name FROM information_schema.tables WHERE table_type = 'BASE TABLE'";

            // Очищаем список, чтобы не дублировать имена
            tableNames.Clear();
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();

                    SqlCommand command = new SqlCommand(query, connection);
                    SqlDataReader reader = command.ExecuteReader();

                    // StartsWith here compares case-sensitively with the current culture, which is
                    // why both zzz and ZZZ are listed; a table such as ProfileMasterTable is left
                    // out.
                    string[] allowedPrefixes = new string[] { "INT_", "EXT_", "USR_", "z_", "zzz", "ZZZ" };
                    while (reader.Read())
                    {
                        string tableName = reader.GetString(0);

                        // Перевіряємо префікс таблиці
                        if (allowedPrefixes.Any(prefix => tableName.StartsWith(prefix)))
                        {
                            tableNames.Add(reader.GetString(0)); // Добавляем имена таблиц в список
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // On failure the list stays empty or keeps the names read before the error, and
                // the combo is still rebuilt from it below.
                MessageBox.Show("An error occurred: " + ex.Message);
            }
            tableNames.Sort();  // Сортируем список
            // Обновляем список в comboDB
            comboDB.Items.Clear();
            // The combo items are replaced, so any selection is lost; callers that need one set it
            // again after this call.
            comboDB.Items.AddRange(tableNames.ToArray());

            return tableNames;
        }

        /// <summary>
        /// Opens DbTabName to copy the selected table, reloads the names whatever the dialog did,
        /// then selects the new table when DestinationTableName was set, or the source table again
        /// otherwise.
        /// </summary>
        private void buttonCopy_Click(object sender, EventArgs e)
        {
            if (!TitanGlobalCondition.TryAuthorizeCommand("DBase.buttonCopy_Click", null)) return;
            if (comboDB.SelectedItem == null) return;
            string SourceTableName = comboDB.SelectedItem.ToString();
            var form = new DbTabName(SourceTableName, TabCopyMode.Copy);
            form.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Copy table") + " " + SourceTableName;

            Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(form);

            UpdateAsProfTableNames(); // для обновления имен таблиц со старыми или с теми, которые созданы

            if (!string.IsNullOrEmpty(form.DestinationTableName))
            {
                comboDB.SelectedItem = form.DestinationTableName; // выбираем новую таблицу в comboDB
                labelProfType.Text = GetProfileType(comboDB.Text); // обновляем текущий тип таблицы
            }
            else
            {
                comboDB.SelectedItem = SourceTableName;
            }

        }

        /// <summary>
        /// Same flow as buttonCopy_Click, but passes TabCopyMode.Scheme and uses a different dialog
        /// title.
        /// </summary>
        private void buttonCopyScheme_Click(object sender, EventArgs e)
        {
            if (!TitanGlobalCondition.TryAuthorizeCommand("DBase.buttonCopyScheme_Click", null)) return;
            if (comboDB.SelectedItem == null) return;
            string SourceTableName = comboDB.SelectedItem.ToString();
            var form = new DbTabName(SourceTableName, TabCopyMode.Scheme);
            form.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Copy table scheme") + " " + SourceTableName;

            // Открываем форму для ввода нового имени
            Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(form);

            UpdateAsProfTableNames(); // для обновления имен таблиц со старыми или с теми, которые созданы

            if (!string.IsNullOrEmpty(form.DestinationTableName))
            {
                comboDB.SelectedItem = form.DestinationTableName; // выбираем новую таблицу в comboDB
                labelProfType.Text = GetProfileType(comboDB.Text); // обновляем текущий тип таблицы
            }
            else
            {
                comboDB.SelectedItem = SourceTableName;
            }

        }
        /// <summary>
        /// Empties the selected table with TRUNCATE TABLE, keeping its columns, then reloads the
        /// names and selects it again, even when the statement failed.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            if (!TitanGlobalCondition.TryAuthorizeCommand("DBase.buttonClear_Click", null)) return;
            if (comboDB.SelectedItem == null) return;
            // Получаем имя выбранной таблицы из ComboBox
            string SourceTableName = comboDB.SelectedItem.ToString();

            if (!string.IsNullOrEmpty(SourceTableName))
            {
                try
                {
                    string connectionString = "Data Source=(LocalDB)\\" + Titan.localDBname + "; AttachDbFilename=" + Titan.as_AstorProfilesBasePath + "; Integrated Security=True";
                    // The name goes into the SQL text as a bracketed identifier with each ]
                    // doubled, so a]b becomes [a]]b], because SQL Server does not accept table
                    // names as parameters.
                    string clearQuery = "TRUNCATE TABLE [" + SourceTableName.Replace("]", "]]") + "]";

                    using (SqlConnection connection = new SqlConnection(connectionString))
                    {
                        connection.Open();
                        using (SqlCommand clearCommand = new SqlCommand(clearQuery, connection))
                        {
                            clearCommand.ExecuteNonQuery();
                        }
                    }

                    // Сообщение об успешной очистке таблицы
                    MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Table") + " " + SourceTableName + " " + Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "has been cleared!"));
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show("An error occurred: " + ex.Message);
                }
                UpdateAsProfTableNames(); // обновление имен
                comboDB.SelectedItem = SourceTableName; // возвращаемся на таблицу, которую хотели очистить
            }
        }

        /// <summary>
        /// Asks for confirmation, drops the selected table, then reloads and selects the first
        /// remaining table, since the dropped name is no longer in the list.
        /// </summary>
        private void buttonRemove_Click(object sender, EventArgs e)
        {
            if (!TitanGlobalCondition.TryAuthorizeCommand("DBase.buttonRemove_Click", null)) return;
            if (comboDB.SelectedItem == null) return;

            string SourceTableName = comboDB.SelectedItem.ToString();

            // Спрашиваем пользователя, уверен ли он, что хочет удалить таблицу
            DialogResult result = MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Are you sure you want to delete the") + " " + SourceTableName + " " + Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "table?"), Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Confirmation"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            // Если пользователь выбрал "Да"
            if (result == DialogResult.Yes)
            {
                if (!string.IsNullOrEmpty(SourceTableName))
                {
                    try
                    {
                        string connectionString = "Data Source=(LocalDB)\\" + Titan.localDBname + "; AttachDbFilename=" + Titan.as_AstorProfilesBasePath + "; Integrated Security=True";
                        // Same identifier quoting as in buttonClear_Click.
                        string deleteQuery = "DROP TABLE [" + SourceTableName.Replace("]", "]]") + "]";

                        using (SqlConnection connection = new SqlConnection(connectionString))
                        {
                            connection.Open();
                            using (SqlCommand deleteCommand = new SqlCommand(deleteQuery, connection))
                            {
                                deleteCommand.ExecuteNonQuery();
                            }
                        }

                        // Сообщение об успешном удалении таблицы
                        MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Table") + " " + SourceTableName + " " + Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "has been deleted!"));
                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show("An error occurred: " + ex.Message);
                    }
                    UpdateAsProfTableNames(); // обновление имен
                    // After the last table is dropped the combo is empty and nothing is selected.
                    if (comboDB.Items.Count > 0)
                    {
                        comboDB.SelectedIndex = 0; // возвращаемся к первой таблице в списке
                    }
                }
            }
            // Если пользователь выбрал "Нет", ничего не делаем
        }


        /// <summary>
        /// Opens the selected table in a DBaseTab window with the same connection string; the
        /// window is modeless, so this dialog stays usable and several tables can be open at once.
        /// </summary>
        private void buttonToXLS_Click(object sender, EventArgs e)
        {
            if (!TitanGlobalCondition.TryAuthorizeCommand("DBase.buttonToXLS_Click", null)) return;
            if (comboDB.SelectedItem == null) return;

            string connectionString = "Data Source=(LocalDB)\\" + Titan.localDBname + "; AttachDbFilename=" + Titan.as_AstorProfilesBasePath + "; Integrated Security=True";
            string tableName = comboDB.SelectedItem.ToString();

            // Создаем экземпляр формы и передаем строку подключения, имя таблицы и заголовок
            var tabForm = new Resources.DBaseTab(connectionString, tableName)
            {
                Text = tableName
            };

            // Показываем форму
            Autodesk.AutoCAD.ApplicationServices.Application.ShowModelessDialog(tabForm);
        }

        /// <summary>
        /// Finds the row for tabName in ProfileMasterTable, takes its sixth column as a type key,
        /// and turns that key into a display name from the SectionESKD section of the names INI.
        /// </summary>
        private string GetProfileType(string tabName)
        {
            string connectionString = "Data Source=(LocalDB)\\" + Titan.localDBname + "; AttachDbFilename=" + Titan.as_AstorProfilesBasePath + "; Integrated Security=True";
            string query = "SELECT * FROM ProfileMasterTable WHERE [TableName] = @tabName";
            // When no row matches, this translated Unknown text is the key looked up at the end.
            string profileType = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Unknown"); // по умолчанию неизвестно
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    // выполняем запрос
                    SqlCommand command = new SqlCommand(query, connection);
                    // A null name is sent as an empty string, which matches no row unless some
                    // TableName is empty.
                    command.Parameters.AddWithValue("@tabName", tabName ?? string.Empty);

                    SqlDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        // Index 5 depends on the column order of ProfileMasterTable, because the
                        // query selects every column; when several rows match, the last one read
                        // wins.
                        profileType = reader.GetValue(5).ToString();
                    }
                }
            }
            catch
            {
                // Произошла ошибка — возвращаем тип "Error"
                profileType = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Error");
            }
            // The Unknown and Error fallbacks are translated texts that are used as keys here too,
            // so the names INI decides what is finally shown for them.
            return Titan.ReadINI(Titan.ini_NamesPath, "SectionESKD", profileType);
        }

        /// <summary>
        /// Uses comboDB.Text, which holds the selected table name after a selection change.
        /// </summary>
        private void comboDB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // При выборе другой таблицы обновляем описание типа профиля
            labelProfType.Text = GetProfileType(comboDB.Text);
        }

        /// <summary>
        /// If every item is already checked, which includes an empty list, only a warning is shown;
        /// otherwise each unprotected item is checked, and the protected ones are already checked
        /// by HighlightMatchingFiles.
        /// </summary>
        private void buttonSelectAll_Click(object sender, EventArgs e)
        {
            // Проверяем, выбраны ли все элементы
            bool allChecked = true;

            for (int i = 0; i < checkListBoxProfTabs.Items.Count; i++)
            {
                if (!checkListBoxProfTabs.GetItemChecked(i))
                {
                    allChecked = false;
                    break;
                }
            }

            if (allChecked)
            {
                MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "All elements are already selected"), Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Warning!"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                for (int i = 0; i < checkListBoxProfTabs.Items.Count; i++)
                {
                    if (!protectedIndices.Contains(i))
                    {
                        checkListBoxProfTabs.SetItemChecked(i, true);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the scripts of the checked, unprotected items against the database and reports each
        /// file as added or added with warnings.
        /// </summary>
        private void buttonAddTabs_Click(object sender, EventArgs e)
        {
            // The guard compares the translated status text that HighlightMatchingFiles set, so it
            // holds only while both lookups of that key return the same string.
            if (labelStatus.Text == Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "All standards have already been added"))
            {
                MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "All elements have already been added"), Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Warning!"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string connectionString = "Data Source=(LocalDB)\\" + Titan.localDBname + "; AttachDbFilename=" + Titan.as_AstorProfilesBasePath + "; Integrated Security=True";
            List<string> resultList = new List<string>();

            string recordingResult = "";

            string directoryPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "oledb") + Path.DirectorySeparatorChar;                    // Путь к папке с файлами

            foreach (var item in checkListBoxProfTabs.CheckedItems)
            {
                string filePath = Path.Combine(directoryPath, item.ToString());                                                     //путь каждого из выделенного файла

                // Protected items are checked but skipped, so the scripts for tables that already
                // exist are not run again.
                if (!protectedIndices.Contains(checkListBoxProfTabs.Items.IndexOf(item)))                                           //проверяем наличие файла среди уже добавленных
                {
                    bool exceptionHappens = false;

                    if (filePath.EndsWith(".qry", StringComparison.OrdinalIgnoreCase))
                    {
                        // The file is read as UTF-16 text, and each line is run as one complete
                        // SQL statement, so a statement cannot span lines.
                        string[] queriesFromFile = File.ReadAllLines(filePath, System.Text.Encoding.Unicode);                       //читаем каждую строчку из файла .qry

                        foreach (string query in queriesFromFile)                                                                   //для каждой строчки запроса в файле .qry
                        {
                            try
                            {
                                // Each line opens its own connection, so a failing statement does
                                // not stop the lines after it, and nothing rolls back the lines
                                // that already ran; a blank line has no command text, so running
                                // it throws and marks the file with warnings.
                                using (SqlConnection connection = new SqlConnection(connectionString))                              //выполняем эту строку в SQL DB
                                {
                                    connection.Open();

                                    SqlCommand command = new SqlCommand(query, connection);
                                    SqlDataReader reader = command.ExecuteReader();
                                }
                            }

                            catch (System.Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                                exceptionHappens = true;
                            }
                        }
                    }

                    // Removing the folder path leaves only the file name, so .../oledb/Name.qry
                    // gives Name.qry.
                    recordingResult += filePath.Replace(directoryPath, "");
                    if (!exceptionHappens)
                    {
                        recordingResult += " - " + Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "added") + "\n";
                    }
                    else
                    {
                        recordingResult += " - " + Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "added with warnings") + "\n";
                    }
                }

            }

            // If nothing was run, recordingResult is empty and the message box shows no text.
            MessageBox.Show(recordingResult, Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "DB recording results"));

            // The reload protects the tables just created, so they are not run again.
            UpdateAsProfTableNames(); // чтобы имена таблиц перезагрузились
            HighlightMatchingFiles();
        }

        /// <summary>
        /// Re-highlights on entering the standards page against whatever the static tableNames
        /// holds at that moment, which any DBase instance may have reloaded.
        /// </summary>
        private void tabControlDBase_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControlDBase.SelectedTab == tabPage2)
            {
                HighlightMatchingFiles();
            }
        }
    }


}
