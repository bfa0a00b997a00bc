using Autodesk.AutoCAD.PlottingServices;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Allano.Resources
{
    public partial class DBaseTab : Form
    {
        private string connectionString;
        private string sourceTableName;
        public DBaseTab(string _connectionString, string _sourceTableName)
        {
            InitializeComponent();

            // Button captions
            this.buttonRemoveRow.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Remove Row");
            this.buttonCopyXLS.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Copy XLS to clipboard");
            this.buttonPasteXLS.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Paste XLS from clipboard");
            this.buttonLoadTableToDB.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Load table to Data Base");

            this.connectionString = _connectionString;
            this.sourceTableName = _sourceTableName;
            // Any load error is only shown in a message box, and the grid stays empty.
            LoadData(connectionString, sourceTableName);
        }

        private void LoadData(string connectionString, string sourceTableName)
        {
            // SQL-запрос для получения всех данных из исходной таблицы
            string query = "SELECT * FROM " + sourceTableName;

            using (SqlConnection conn = new(connectionString))
            {
                try
                {
                    conn.Open();
                    SqlDataAdapter adapter = new SqlDataAdapter(query, conn);
                    DataTable dataTable = new DataTable();
                    adapter.Fill(dataTable);

                    // Привязка данных к DataGridView
                    this.dataGridDB.DataSource = dataTable;
                    this.dataGridDB.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("An error occurred: " + ex.Message);
                }
            }
        }

        private void buttonCopyXLS_Click(object sender, EventArgs e)
        {
            // With header text included, the first copied line holds the column headers.
            dataGridDB.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;

            // Select all data in the table
            dataGridDB.SelectAll();

            // Get the selected content as text
            string content = dataGridDB.GetClipboardContent()?.GetText();

            // Check if content is not null before copying
            if (content != null)
            {
                // Copy the text content to the clipboard
                Clipboard.SetDataObject(content);
            }

            // Clear the selection to avoid unwanted data being copied
            dataGridDB.ClearSelection();
        }

        private void buttonRemoveRow_Click(object sender, EventArgs e)
        {
            if (dataGridDB.SelectedCells.Count > 0)
            {
                // Собираем уникальные индексы выбранных строк
                HashSet<int> selectedRowIndexes = new HashSet<int>();
                // Several selected cells can share one row; the set keeps each row index once, so
                // three selected cells in row 4 remove row 4 once.
                foreach (DataGridViewCell cell in dataGridDB.SelectedCells)
                {
                    selectedRowIndexes.Add(cell.RowIndex);
                }

                // Удаляем строки в обратном порядке (чтобы не сбивать индексы)
                foreach (int rowIndex in selectedRowIndexes.OrderByDescending(i => i).ToList())
                {
                    // Проверка на последнюю строку, чтобы не удалить пустую строку для добавления
                    if (rowIndex < dataGridDB.Rows.Count - 1 || !dataGridDB.AllowUserToAddRows)
                    {
                        // Indexes are visited from highest to lowest, so each removal leaves the
                        // indexes still waiting in the list pointing at the same rows.
                        dataGridDB.Rows.RemoveAt(rowIndex);
                    }
                }
            }
            else
            {
                MessageBox.Show("Please select at least one cell to remove the corresponding row.", 
                    "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void buttonPasteXLS_Click(object sender, EventArgs e)
        {
            // Проверяем, есть ли данные в буфере обмена
            if (Clipboard.ContainsData(DataFormats.CommaSeparatedValue))
            {
                IDataObject dataObject = Clipboard.GetDataObject();
                // ContainsData was already true, but the data object is checked again before it is
                // read.
                if (dataObject != null && dataObject.GetDataPresent(DataFormats.CommaSeparatedValue))
                {
                    // Получаем данные в формате CSV
                    System.IO.Stream csvStream = (System.IO.Stream)dataObject.GetData(DataFormats.CommaSeparatedValue);
                    if (csvStream != null)
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            csvStream.CopyTo(ms);
                            // The bytes are kept so the encoding can be chosen from the leading
                            // bytes before any text is decoded.
                            byte[] buffer = ms.ToArray(); // Получаем байт-массив

                            // Определяем кодировку
                            Encoding encoding = DetectEncoding(buffer);

                            using (StreamReader reader = new StreamReader(new MemoryStream(buffer), encoding))
                            {
                                // Zero characters are stripped before parsing so they do not end
                                // up in cell values.
                                string csvContent = reader.ReadToEnd(); // содержимое буфера

                                // Удаляем все нулевые символы
                                csvContent = csvContent.Replace("\0", ""); // Удаляем символы с кодом 0

                                // Заполняем DataGridView данными из CSV
                                FillDataGridViewFromCSV(csvContent);
                            }
                        }
                    }
                }
                // Удаляем пустые строки
                RemoveEmptyRows(this.dataGridDB);
            }
            else
            {
                MessageBox.Show("Clipboard doesn't contain Excel data.", "Invalid Data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Picks the decoding from a byte-order mark. Without one it falls back to code page 1251,
        /// which on .NET needs CodePagesEncodingProvider registered or GetEncoding throws.
        /// </summary>
        private Encoding DetectEncoding(byte[] buffer)
        {
            if (buffer == null || buffer.Length < 2)
            {
                // Fewer than two bytes cannot hold a BOM. Encoding.Default is UTF-8 on .NET.
                return Encoding.Default;
            }

            // Проверяем наличие спецмаркеров в массиве байт (BOM)
            if (buffer[0] == 0xFF && buffer[1] == 0xFE)
            {
                return Encoding.Unicode; // UTF-16 LE
            }
            else if (buffer[0] == 0xFE && buffer[1] == 0xFF)
            {
                return Encoding.BigEndianUnicode; // UTF-16 BE
            }
            else if (buffer[0] == 0xEF && buffer[1] == 0xBB && buffer[2] == 0xBF) // UTF-8 BOM
            {
                return Encoding.UTF8; // UTF-8
            }

            // Если BOM не обнаружен, используем кодировку CP1251 (набор кириллических символов) 
            return Encoding.GetEncoding(1251); // CP1251
        }

        /// <summary>
        /// Replaces the grid's data source with a new table built only from the clipboard. The
        /// database rows loaded earlier are no longer shown.
        /// </summary>
        private void FillDataGridViewFromCSV(string csvContent)
        {
            StringReader sr = new StringReader(csvContent);

            // Предполагается, что первая строка содержит заголовки
            DataTable dataTable = new DataTable();
            // The first line supplies the column names. Fields are split on ';', not ','.
            string headerLine = sr.ReadLine();

            if (headerLine != null)
            {
                // Преобразуем заголовки
                string[] headers = headerLine.Split(';'); // Учитывая, что используете точку с запятой как разделитель
                foreach (string header in headers)
                {
                    dataTable.Columns.Add(header); // Добавляем столбцы в DataTable
                }

                // Читаем остальные строки
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    // Получаем строки и убираем пробелы
                    string[] values = line.Split(';').Select(cell => cell.Trim()).ToArray();

                    // A row with more fields than the header (a separator inside a cell) gets
                    // extra columns, so its text is shown rather than lost.
                    while (dataTable.Columns.Count < values.Length)
                    {
                        dataTable.Columns.Add();
                    }
                    dataTable.Rows.Add(values); // Добавляем строку в таблицу
                }

                // Устанавливаем источник данных для DataGridView
                dataGridDB.DataSource = dataTable;
            }
        }

        /// <summary>
        /// Walks from the last row back so a removal never shifts rows not yet checked. Cells that
        /// are null or whitespace count as empty, and the placeholder new row is kept.
        /// </summary>
        private void RemoveEmptyRows(DataGridView dataGrid)
        {
            // Пробегаем по всем строкам
            for (int rowIndex = dataGrid.Rows.Count - 1; rowIndex >= 0; rowIndex--)
            {
                bool isRowEmpty = true; // Предполагаем, что строка пустая

                // Проверяем каждую ячейку в строке
                foreach (DataGridViewCell cell in dataGrid.Rows[rowIndex].Cells)
                {
                    if (cell.Value != null && !string.IsNullOrWhiteSpace(cell.Value.ToString()))
                    {
                        isRowEmpty = false; // Если нашли непустую ячейку, выходим
                        break;
                    }
                }

                // Удаляем строку, если она пустая
                if (isRowEmpty && !dataGrid.Rows[rowIndex].IsNewRow)
                {
                    dataGrid.Rows.RemoveAt(rowIndex);
                }
            }
        }

        private void buttonLoadTableToDB_Click(object sender, EventArgs e)
        {
            using (SqlConnection conn = new SqlConnection(this.connectionString))
            {
                // A connection failure is reported like a failed save.
                try
                {
                    conn.Open();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("An error occurred while saving data: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // All inserts share one transaction, so a failure on any row undoes every row
                // inserted by this click.
                using (SqlTransaction transaction = conn.BeginTransaction()) // Начинаем транзакцию
                {
                    try
                    {
                        foreach (DataGridViewRow row in dataGridDB.Rows)
                        {
                            // The placeholder row for adding new entries has no data to save,
                            // and rows loaded from the table are already in it: only added rows
                            // (pasted or typed) are inserted.
                            if (!row.IsNewRow && row.DataBoundItem is DataRowView view && view.Row.RowState == DataRowState.Added) // Игнорируем последнюю строку для добавления
                            {
                                using (SqlCommand command = new SqlCommand())
                                {
                                    command.Connection = conn;
                                    command.Transaction = transaction;

                                    // Подготовим список для имен столбцов и параметров, соответствующих этим столбцам
                                    var insertColumns = new List<string>();
                                    var parametersList = new List<SqlParameter>();

                                    // Column names and values are paired by the same index, so the
                                    // INSERT column list and the VALUES list always line up.
                                    for (int col = 0; col < row.Cells.Count; col++)
                                    {
                                        string columnName = dataGridDB.Columns[col].Name;

                                        // Brackets quote the grid column name, and a ']' inside it
                                        // is doubled, so "a]b" becomes "[a]]b]".
                                        insertColumns.Add($"[{columnName.Replace("]", "]]")}]");

                                        // Names follow column position (@param0, @param1, ...),
                                        // and each row builds its own command, so they never
                                        // clash.
                                        string paramName = $"@param{col}"; // Уникальный идентификатор для каждого параметра

                                        // Если значение параметра это string, то нужно указать тип NVarChar явно.
                                        SqlParameter param = new SqlParameter(paramName, row.Cells[col].Value ?? System.DBNull.Value);
                                        // String values are sent as NVarChar so text keeps its
                                        // Unicode characters; other values keep the type inferred
                                        // from the value, and a null cell goes as DBNull.
                                        if (row.Cells[col].Value is string)
                                        {
                                            param.SqlDbType = SqlDbType.NVarChar; // Устанавливаем тип параметра для строковых значений
                                        }
                                        parametersList.Add(param);
                                    }

                                    // Строим SQL запрос с выбранными столбцами и параметрами
                                    string columns = string.Join(", ", insertColumns); // Список idтелефикаторов столбцов соответствует параметрам
                                    string paramsList = string.Join(", ", parametersList.Select(p => p.ParameterName));

                                    command.CommandText = $"INSERT INTO {sourceTableName} ({columns}) VALUES ({paramsList})";

                                    // Добавляем параметры к команде по циклу
                                    command.Parameters.AddRange(parametersList.ToArray());

                                    // Выполнение запроса
                                    command.ExecuteNonQuery();
                                }
                            }
                        }

                        transaction.Commit(); // Подтверждаем транзакцию, если сохранение прошло успешно
                        // The saved rows now stand in the table, so a second save does not insert them again.
                        (dataGridDB.DataSource as DataTable)?.AcceptChanges();
                        MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Data saved successfully!"), 
                            Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Success"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback(); // Отменяем все изменения при ошибке
                        MessageBox.Show("An error occurred while saving data: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
    }
}
