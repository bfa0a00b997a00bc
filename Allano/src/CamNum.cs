/*
 * Runs a dialog that numbers and describes the model's cameras. The constructor fills the controls
 * from INI settings under the "CamNumerator" section and from a style list read from a local
 * database. RunNumbering first saves those settings, because that save turns the combo-box text
 * into style numbers. It then collects grid lines from grids whose origin lies at elevation 0 and
 * reads every camera with its nearest grid lines. A second pass writes styles and descriptions
 * from per-type templates inside one transaction, and a report list is built from the results.
 */
namespace Allano
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.IO;
    using System.Linq;
using System.Windows.Forms;
    using Autodesk.AdvanceSteel.CADAccess;
    using Autodesk.AdvanceSteel.ConstructionHelper;
    using Autodesk.AdvanceSteel.DocumentManagement;
    using Autodesk.AdvanceSteel.Geometry;
    using Autodesk.AdvanceSteel.Modelling;
    using Autodesk.AutoCAD.Runtime;
    using Autodesk.AdvanceSteel.CADLink.Database;
    using Point3d = Autodesk.AdvanceSteel.Geometry.Point3d;
    using Vector3d = Autodesk.AdvanceSteel.Geometry.Vector3d;

    public class CamNum : Form
    {
        /// <summary>
        /// Detail style numbers (Item1 of tupStyles) for each camera type. The constructor loads
        /// them from the INI file and SaveCamNumSettings updates them from the combo text.
        /// RunNumbering copies them into its pattern.
        /// </summary>
        private int styleNode;
        private int styleIntersection;
        private int styleOverview;
        private int styleAnchor;
        private int styleRoof;

        private System.ComponentModel.IContainer components;
        private TextBox textBoxDesNode;
        private Label labelCamDes;
        private Label labelCamStyle;
        private TextBox textBoxDesIntersection;
        private TextBox textBoxDesOverview;
        private TextBox textBoxDesAnchor;
        private TextBox textBoxDesRoof;
        private CheckBox checkBoxDescript;
        private Button buttonRun;
        private Button buttonSave;
        private CheckBox checkBoxStyle;
        private CheckBox checkBoxAnchor;
        private CheckBox checkBoxIntersection;
        private CheckBox checkBoxNode;
        private CheckBox checkBoxOverview;
        private CheckBox checkBoxRoof;
        private Label labelNote;
        private Label labelNote2;
        private ComboBox comboBoxStyleNode;
        private ComboBox comboBoxStyleIntersection;
        private ComboBox comboBoxStyleOverview;
        private ComboBox comboBoxStyleAnchor;
        private ComboBox comboBoxStyleRoof;

        //Список с кортежами стиля и его номера
        Tuple<int, string>[] tupStyles = ReadSQLdetStyles();

        /// <summary>
        /// Fills the translated captions first, then restores the saved options, so the dialog
        /// reopens with the last saved state.
        /// </summary>
        public CamNum()
        {
            // Must come first: every control field is null until this call creates it.
            InitializeComponent();

            // Подставляем языковые переменные в форму
            labelCamDes.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Camera description:");
            // Each caption comes from the translation INI file under "Dialogs", with the English
            // text as the key.
            labelCamStyle.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Style:");
            checkBoxNode.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Node");
            checkBoxIntersection.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Intersection");
            checkBoxOverview.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Overview");
            checkBoxAnchor.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Anchor plan");
            checkBoxRoof.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Roof plan");
            checkBoxDescript.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Overwrite descriptions");
            checkBoxStyle.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Overwrite styles");
            labelNote.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Variables: %Num - node number, %Level - elevation value, %Grid - closest axis along X, %CrossGrid - closest axis across");

            buttonSave.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Save");
            buttonRun.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "RUN");

            // Считываем поля из INI файла
            textBoxDesAnchor.Text = Titan.ReadINI(Titan.iniOptionsPath, "CamNumerator", "CamAnchorDescript");
            // Templates may contain %Num, %Level, %Grid and %CrossGrid, which RunNumbering
            // replaces per camera.
            textBoxDesIntersection.Text = Titan.ReadINI(Titan.iniOptionsPath, "CamNumerator", "CamIntersectionDescript");
            textBoxDesNode.Text = Titan.ReadINI(Titan.iniOptionsPath, "CamNumerator", "CamNodeDescript");
            textBoxDesOverview.Text = Titan.ReadINI(Titan.iniOptionsPath, "CamNumerator", "CamOverviewDescript");
            textBoxDesRoof.Text = Titan.ReadINI(Titan.iniOptionsPath, "CamNumerator", "CamRoofDescript");

            // A stored value equal to its own key name is treated as unset and cleared, so the key
            // text never shows up as a template.
            if (textBoxDesAnchor.Text == "CamAnchorDescript") textBoxDesAnchor.Text = "";
            if (textBoxDesIntersection.Text == "CamIntersectionDescript") textBoxDesIntersection.Text = "";
            if (textBoxDesNode.Text == "CamNodeDescript") textBoxDesNode.Text = "";
            if (textBoxDesOverview.Text == "CamOverviewDescript") textBoxDesOverview.Text = "";
            if (textBoxDesRoof.Text == "CamRoofDescript") textBoxDesRoof.Text = "";

            // When parsing fails, the out value becomes 0, so a missing or non-numeric setting
            // selects style number 0. If no style has number 0, that combo stays unselected.
            int.TryParse(Titan.ReadINI(Titan.iniOptionsPath, "CamNumerator", "CamNodeStyle"), out styleNode);
            int.TryParse(Titan.ReadINI(Titan.iniOptionsPath, "CamNumerator", "CamIntersectionStyle"), out styleIntersection);
            int.TryParse(Titan.ReadINI(Titan.iniOptionsPath, "CamNumerator", "CamOverviewStyle"), out styleOverview);
            int.TryParse(Titan.ReadINI(Titan.iniOptionsPath, "CamNumerator", "CamAnchorStyle"), out styleAnchor);
            int.TryParse(Titan.ReadINI(Titan.iniOptionsPath, "CamNumerator", "CamRoofStyle"), out styleRoof);

            // Every style name goes into all five combos in tupStyles order, which is sorted by
            // name. A saved number is shown by finding its name exactly; if two styles share a
            // name, FindStringExact picks the first index.
            foreach (var tup in tupStyles)
            {
                comboBoxStyleNode.Items.Add(tup.Item2);
                comboBoxStyleIntersection.Items.Add(tup.Item2);
                comboBoxStyleOverview.Items.Add(tup.Item2);
                comboBoxStyleAnchor.Items.Add(tup.Item2);
                comboBoxStyleRoof.Items.Add(tup.Item2);
                if (styleNode == tup.Item1) comboBoxStyleNode.SelectedIndex = comboBoxStyleNode.FindStringExact(tup.Item2);
                if (styleIntersection == tup.Item1) comboBoxStyleIntersection.SelectedIndex = comboBoxStyleIntersection.FindStringExact(tup.Item2);
                if (styleOverview == tup.Item1) comboBoxStyleOverview.SelectedIndex = comboBoxStyleOverview.FindStringExact(tup.Item2);
                if (styleAnchor == tup.Item1) comboBoxStyleAnchor.SelectedIndex = comboBoxStyleAnchor.FindStringExact(tup.Item2);
                if (styleRoof == tup.Item1) comboBoxStyleRoof.SelectedIndex = comboBoxStyleRoof.FindStringExact(tup.Item2);
            }

            // Only the exact lowercase text "true" checks a box. Any other value, or a missing
            // key, leaves it unchecked.
            checkBoxNode.Checked = Titan.ReadINI(Titan.iniOptionsPath, "CamNumerator", "CamNode") == "true";
            checkBoxAnchor.Checked = Titan.ReadINI(Titan.iniOptionsPath, "CamNumerator", "CamAnchor") == "true";
            checkBoxIntersection.Checked = Titan.ReadINI(Titan.iniOptionsPath, "CamNumerator", "CamIntersection") == "true";
            checkBoxOverview.Checked = Titan.ReadINI(Titan.iniOptionsPath, "CamNumerator", "CamOverview") == "true";
            checkBoxRoof.Checked = Titan.ReadINI(Titan.iniOptionsPath, "CamNumerator", "CamRoof") == "true";

            checkBoxDescript.Checked = Titan.ReadINI(Titan.iniOptionsPath, "CamNumerator", "CamRewriteDescript") == "true";
            checkBoxStyle.Checked = Titan.ReadINI(Titan.iniOptionsPath, "CamNumerator", "CamRewriteStyle") == "true";

            // Setting Checked to true above already raised the CheckedChanged handler. A box left
            // unchecked raised nothing, so this pass is what disables its text box and combo.
            if (checkBoxNode.Checked) { textBoxDesNode.Enabled = true; comboBoxStyleNode.Enabled = true; }
            else { textBoxDesNode.Enabled = false; comboBoxStyleNode.Enabled = false; }
            if (checkBoxIntersection.Checked) { textBoxDesIntersection.Enabled = true; comboBoxStyleIntersection.Enabled = true; }
            else { textBoxDesIntersection.Enabled = false; comboBoxStyleIntersection.Enabled = false; }
            if (checkBoxOverview.Checked) { textBoxDesOverview.Enabled = true; comboBoxStyleOverview.Enabled = true; }
            else { textBoxDesOverview.Enabled = false; comboBoxStyleOverview.Enabled = false; }
            if (checkBoxAnchor.Checked) { textBoxDesAnchor.Enabled = true; comboBoxStyleAnchor.Enabled = true; }
            else { textBoxDesAnchor.Enabled = false; comboBoxStyleAnchor.Enabled = false; }
            if (checkBoxRoof.Checked) { textBoxDesRoof.Enabled = true; comboBoxStyleRoof.Enabled = true; }
            else { textBoxDesRoof.Enabled = false; comboBoxStyleRoof.Enabled = false; }
        }

        /// <summary>
        /// Snapshot of one camera from the first pass of RunNumbering, also updated by the second
        /// pass and read by the report. CamNum 0 means no short numeric description was found.
        /// CamGrid and CamCrossGrid stay null when no suitable grid line lies within 1500.
        /// </summary>
        private class CamInfo
        {
            public ObjectId CamID;
            public string CamType;
            public string CamDescription;
            public int CamStyle;
            public int CamNum;
            public double CamLevel;
            public string CamGrid;
            public string CamCrossGrid;
        }

        // Кнопка RUN
        private void buttonRun_Click(object sender, EventArgs e)
        {
            // Проверяем разрешение на выполнение команды
            if (!TitanGlobalCondition.TryAuthorizeCommand("CamNum.buttonRun_Click", null))
                return;
            // Reached only when the authorization check passes; a refused check leaves the dialog
            // open and the model untouched.
            RunNumbering();
        }

        /// <summary>
        /// RUN behind the licence check: saves the settings, numbers and describes the cameras by
        /// the templates and fills Titan.CamNumReport for the report.
        /// </summary>
        internal void RunNumbering()
        {
            // Сохраняем выбранные опции в ини
            SaveCamNumSettings();

            // Создаем кортеж обрабатываемых данных
            Tuple<string, string, int, bool>[] pattern = {
                Tuple.Create("Anchor", textBoxDesAnchor.Text, styleAnchor, checkBoxAnchor.Checked),
                Tuple.Create("Intersection", textBoxDesIntersection.Text, styleIntersection, checkBoxIntersection.Checked),
                Tuple.Create("Node", textBoxDesNode.Text, styleNode, checkBoxNode.Checked),
                Tuple.Create("Overview", textBoxDesOverview.Text, styleOverview, checkBoxOverview.Checked),
                Tuple.Create("Roof", textBoxDesRoof.Text, styleRoof, checkBoxRoof.Checked)
            };

            // Закрываем окно: OK opens the report on this run's list
            DialogResult = DialogResult.OK;

            // Список для сбора всех осей (поперек и вдоль)
            var gridList = new List<Tuple<string, Curve3d, Vector3d>>();

            // Список для всех камер
            var camList = new List<CamInfo>();
            // Numbers already taken by existing numeric descriptions, so automatic numbering skips
            // them while overwriting is off.
            var defCamNum = new List<int>();

            // The document lock and the transaction cover both passes. All camera changes are
            // committed together near the end.
            DocumentManager.LockCurrentDocument();
            Transaction trCd = TransactionManager.StartTransaction();

            // Создаем фильтр объектов
            ClassTypeFilter filterGrid = new ClassTypeFilter();

            // Добавляем в него только геометрию сетки
            filterGrid.AppendAcceptedBaseClass(FilerObject.eObjectType.kGridObject);

            // Получаем все ID сетки по этому фильтру
            DatabaseManager.GetModelObjectIds(out ObjectId[] objIdsGrid, filterGrid);

            // Проверяем были ли найдены оси на отметке 0
            int gridCheck = 0;

            // Получение всех пересекающих линий 
            foreach (ObjectId objIdGrid in objIdsGrid)
            {
                // Открываем сетку
                Grid curGrid = DatabaseManager.Open(objIdGrid) as Grid;
                // The as-cast yields null for any object that is not a Grid, and such objects are
                // skipped.
                if (curGrid != null)
                {
                    // Получаем систему координат сетки
                    curGrid.CS.GetCoordSystem(out Point3d gOrigin, out Vector3d gV1, out Vector3d gV2, out Vector3d gNormal);
                    // Only a grid whose origin z equals exactly 0 contributes lines; grids at any
                    // other elevation are ignored.
                    if (gOrigin.z == 0)
                    {
                        // Counts the qualifying grids, only for the warning below.
                        gridCheck += 1;
                        GridElement[] grElem = null;
                        // Fills grElem through the ref argument with every line of this grid.
                        curGrid.GetAllElements(ref grElem);
                        // Перебираем все линии сетки
                        foreach (GridElement gel in grElem)
                        {
                            // Получаем матрицу в которой расположена текущая сетка
                            Matrix3d transformationMatrix = curGrid.CS;

                            // Описываем кривую 
                            Curve3d gridCurve = null;

                            // Получаем текст осей
                            string gridText = gel.GetTextAt(GridElement.eLocation.kTop);

                            // Извлекаем предварительную кривую
                            gel.GetCurve(ref gridCurve, transformationMatrix);

                            // Stores each line's top label, its curve transformed by the grid's
                            // coordinate system into model space, and the grid's second axis gV2.
                            // Every line of one grid shares that vector, and the parallel test
                            // against the camera's X axis uses it.
                            Tuple<string, Curve3d, Vector3d> gridInfo = new Tuple<string, Curve3d, Vector3d>(gridText, gridCurve, gV2);
                            gridList.Add(gridInfo);

                            gridCurve.HasEndPoint(out Point3d p1);
                            gridCurve.HasStartPoint(out Point3d p0);
                            p0.z = 0; // Опускаем точки для получения корректной проекции
                            p1.z = 0; // Опускаем точки для получения корректной проекции

                            //Линия для проекции камер
                            Line3d cLine = new Line3d(p0, p1);
                        }
                    }
                }
            }
            // Предупреждаем если не найдены оси на отметке 0
            if (gridCheck < 1)
            {
                // Only a warning; the run goes on. With no grid lines, every camera keeps null
                // CamGrid and CamCrossGrid.
                MessageBox.Show("Для корректной работы нумератора камер, желательно создать сетку осей на отметке 0", "Titan");
            }

            // Создаем фильтр объектов
            ClassTypeFilter filterCamera = new ClassTypeFilter();

            // Добавляем в него только геометрию камер
            filterCamera.AppendAcceptedBaseClass(FilerObject.eObjectType.kCamera);

            // Получаем все ID по этому фильтру
            DatabaseManager.GetModelObjectIds(out ObjectId[] objIdsCamera, filterCamera);

            // Получение всех камер 
            foreach (ObjectId objIdCam in objIdsCamera)
            {
                // Открываем камеру
                Camera curCam = DatabaseManager.Open(objIdCam) as Camera;
                // Non-camera objects give null and are skipped.
                if (curCam != null)
                {
                    // Записываем матрицу, ориентацию и расположение камеы
                    curCam.CameraCS.GetCoordSystem(out Point3d camLoc, out Vector3d camX, out Vector3d camY, out Vector3d camZ);

                    // A null description becomes "". The second pass treats "" as an empty
                    // description to fill when overwriting is off. CamStyle -1 is treated later as
                    // no style set.
                    CamInfo camInfo = new CamInfo()
                    {
                        CamID = objIdCam,
                        CamType = curCam.CameraType,
                        CamDescription = curCam.Description ?? "",
                        CamStyle = curCam.DetailStyle,
                        CamLevel = camLoc.z,
                    };

                    // Per-camera list of grid label, plan distance and grid axis, rebuilt for each
                    // camera.
                    var gridCameraList = new List<Tuple<string, double, Vector3d>>();

                    // The camera position is dropped to z 0, so only its plan offset from the grid
                    // lines counts, not its height.
                    Point3d p2d = new Point3d(camLoc.x, camLoc.y, 0);

                    foreach (Tuple<string, Curve3d, Vector3d> gmin in gridList)
                    {
                        // Distance from the projected point to the closest point on the grid
                        // curve.
                        double distCurve = p2d.DistanceTo(gmin.Item2.GetClosestPointTo(p2d));

                        Tuple<string, double, Vector3d> gridCameraInfo = new Tuple<string, double, Vector3d>(gmin.Item1, distCurve, gmin.Item3);
                        gridCameraList.Add(gridCameraInfo);
                    }

                    // Сортируем по возрастанию расстояния
                    gridCameraList.Sort((x, y) => x.Item2.CompareTo(y.Item2));

                    // With no grid lines the list is empty, and both grid fields stay null.
                    if (gridCameraList.Count() > 0)
                    {
                        foreach (Tuple<string, double, Vector3d> gmin2 in gridCameraList)
                        {
                            // The lines are walked nearest first. The first line parallel to the
                            // camera's X axis within 1500 becomes CamGrid, and the first
                            // non-parallel one within 1500 becomes CamCrossGrid. Example: "A"
                            // parallel at 300, "3" crossing at 800 and "B" parallel at 1200 give
                            // CamGrid "A" and CamCrossGrid "3". The loop stops after "3".
                            if (camInfo.CamGrid == null && camX.IsParallelTo(gmin2.Item3) && gmin2.Item2 < 1500)
                            {
                                // Получаем ближайшую ось вдоль и записываем в список камер
                                camInfo.CamGrid = gmin2.Item1;
                            }
                            if (camInfo.CamCrossGrid == null && !camX.IsParallelTo(gmin2.Item3) && gmin2.Item2 < 1500)
                                camInfo.CamCrossGrid = gmin2.Item1;
                            // Stop once both are found; the remaining lines are farther away.
                            if (camInfo.CamGrid != null && camInfo.CamCrossGrid != null) break;
                        }
                    }

                    // Записываем номер, если описание состоит из чисел
                    if (curCam.Description != null && curCam.Description.Length < 3 && int.TryParse(curCam.Description, out int camNum))
                    {
                        // Only a description shorter than three characters that parses as an int
                        // counts. "7" or "12" is kept as the camera's number and reserved, while
                        // "123" or "A1" is not. "0" gives CamNum 0, the same as having no number.
                        camInfo.CamNum = camNum;
                        defCamNum.Add(camNum);
                    }

                    // Every camera is listed, whatever its type, so the report covers cameras
                    // whose type is disabled too.
                    camList.Add(camInfo);

                }
            }

            // Перебираем кортеж
            int camCounter = 0;
            // Second pass: each camera is tried against all five patterns. A pattern applies only
            // when its box was checked and its type name equals the camera's CamType.
            foreach (CamInfo ci in camList)
            {
                foreach (Tuple<string, string, int, bool> line in pattern)
                {
                    if (line.Item4 && ci.CamType == line.Item1)
                    {
                        // Reopened by ID inside the same transaction so its properties can be
                        // written.
                        var cam = DatabaseManager.Open(ci.CamID) as Camera;
                        if (cam != null)
                        {
                            // Проверяем включена опция обновления стиля. Если стиль не задан, то заменяем
                            if (checkBoxStyle.Checked || ci.CamStyle == -1)
                            {
                                // The style is written when overwriting styles is on, or when the
                                // camera had none (-1). DetailStyleLocation is set together with
                                // it.
                                cam.DetailStyle = line.Item3;
                                cam.DetailStyleLocation = 2;
                                // Kept in step with the model so the report shows the style just
                                // written.
                                ci.CamStyle = line.Item3;
                            }

                            // Обрабатываем описания, если присутствует номер - ищем первый свободный номер
                            if (line.Item2.Contains("%Num"))
                            {
                                // Если перезапись описаний выключена и номер не существует - находим свободный номер
                                if (!checkBoxDescript.Checked && ci.CamNum == 0)
                                {
                                    while (defCamNum.Contains(++camCounter)) ;
                                    // Overwrite off and no number yet: advance the shared counter
                                    // past reserved numbers. Example: with reserved {1, 2, 4}, the
                                    // first camera gets 3 and the next gets 5. Only %Num is
                                    // replaced on this path; any other variable in the template
                                    // stays as literal text.
                                    ci.CamNum = camCounter;
                                    ci.CamDescription = line.Item2.Replace("%Num", camCounter.ToString());
                                    cam.Description = ci.CamDescription;
                                }

                                // Если перезапись включена - перезаписываем
                                if (checkBoxDescript.Checked)
                                {
                                    // Overwrite on: numbers run 1, 2, 3… in camList order without
                                    // checking defCamNum. Every matching camera gets a new number,
                                    // even one that had a number before. The counter is shared
                                    // across types, so numbering runs on from one type to the
                                    // next.
                                    camCounter++;
                                    ci.CamNum = camCounter;
                                    ci.CamDescription = line.Item2.Replace("%Num", camCounter.ToString());
                                    cam.Description = ci.CamDescription;
                                }
                            }

                            // Берем прошлое описание, если опция перезаписи выключена, а описание было присвоено ранее
                            else if (checkBoxDescript.Checked || (ci.CamDescription == ""))
                            {
                                // Templates without %Num are applied when overwriting is on or the
                                // description was empty. A non-empty description stays unchanged
                                // otherwise.
                                ci.CamDescription = line.Item2;

                                // Меняем в строке вывода %Level на отметку
                                if (line.Item2.Contains("%Level"))
                                {
                                    string CamLevelStr;
                                    // Проверяем единицы чертежа, если они англ - игнорируем десятичные и проставляем простые дроби
                                    if (Titan.ttn_units == "imperial")
                                    {
                                        // Imperial units: the level is divided by 25.4 to turn
                                        // millimetres into inches and formatted as architectural
                                        // feet and inches, rounded by Titan.ttn_roundLenght.
                                        CamLevelStr = Converter.DistanceToString(ci.CamLevel / 25.4, DistanceUnitFormat.Architectural, Titan.ttn_roundLenght);
                                    }
                                    else
                                    {
                                        // Metric: the level is shown in metres with three
                                        // decimals, using the current culture's separators.
                                        // Non-negative values get a leading plus. Example: 3450
                                        // gives "+3.450", 0 gives "+0.000" and -1200 gives
                                        // "-1.200".
                                        CamLevelStr = string.Format("{0:N3}", Math.Round(ci.CamLevel / 1000, 3));
                                        if (ci.CamLevel >= 0)
                                        {
                                            CamLevelStr = "+" + CamLevelStr;
                                        }
                                    }

                                    ci.CamDescription = ci.CamDescription.Replace("%Level", CamLevelStr);
                                }

                                // Меняем в строке вывода %Grid на ось
                                if (line.Item2.Contains("%Grid"))
                                {
                                    // When no grid line was found CamGrid is null, and Replace
                                    // with a null value removes the token, leaving an empty spot
                                    // in the text.
                                    ci.CamDescription = ci.CamDescription.Replace("%Grid", ci.CamGrid);
                                }

                                // Меняем в строке вывода %CrossGrid на ось
                                if (line.Item2.Contains("%CrossGrid"))
                                {
                                    // Same rule as above: a null CamCrossGrid removes the token.
                                    ci.CamDescription = ci.CamDescription.Replace("%CrossGrid", ci.CamCrossGrid);
                                }
                                // Written only on this path. A camera whose description was kept
                                // keeps its model text.
                                cam.Description = ci.CamDescription;
                            }
                        }
                    }
                }
            }

            // Подтверждаем транзакцию
            trCd.Commit();

            // Разблокируем текущий документ
            DocumentManager.UnlockCurrentDocument();

            // Сортируем камеры
            camList = camList.OrderBy(x => x.CamDescription).OrderBy(x => x.CamType).ToList();

            // Формируем отчет
            Titan.CamNumReport.Clear();
            // camList is sorted by description and then again by type. OrderBy is stable, so the
            // list ends up grouped by type, with descriptions ascending within each type.
            foreach (CamInfo ci in camList)
            {
                // A style number missing from tupStyles shows as "-" in the report.
                string camStyle = "-";
                foreach (var tup in tupStyles)
                {
                    if (ci.CamStyle == tup.Item1)
                    {
                        camStyle = tup.Item2;
                        break;
                    }
                }
                // One report row per camera: handle text, type, final description and style name.
                // The previous run's rows were cleared just above.
                Titan.CamNumReport.Add(Tuple.Create(ci.CamID.Handle.ToString(), ci.CamType, ci.CamDescription, camStyle));
            }
        }

        /// <summary>
        /// Stores the current options without touching the model.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            SaveCamNumSettings();
        }
        // Консолидируем код записи INI изменённых данных, чтобы не дублировать его с буттонРан
        private void SaveCamNumSettings()
        {
            // Сохраняем выбранные опции в ини
            Titan.WriteINI(Titan.iniOptionsPath, "CamNumerator", "CamAnchorDescript", textBoxDesAnchor.Text);
            // Templates are stored as typed, including an empty string.
            Titan.WriteINI(Titan.iniOptionsPath, "CamNumerator", "CamIntersectionDescript", textBoxDesIntersection.Text);
            Titan.WriteINI(Titan.iniOptionsPath, "CamNumerator", "CamNodeDescript", textBoxDesNode.Text);
            Titan.WriteINI(Titan.iniOptionsPath, "CamNumerator", "CamOverviewDescript", textBoxDesOverview.Text);
            Titan.WriteINI(Titan.iniOptionsPath, "CamNumerator", "CamRoofDescript", textBoxDesRoof.Text);

            foreach (var tup in tupStyles)
            {
                // Maps combo text back to a style number by name. Text that matches no name keeps
                // the previous number. With duplicate names, the last match in sorted order wins.
                if (comboBoxStyleNode.Text == tup.Item2) styleNode = tup.Item1;
                if (comboBoxStyleIntersection.Text == tup.Item2) styleIntersection = tup.Item1;
                if (comboBoxStyleOverview.Text == tup.Item2) styleOverview = tup.Item1;
                if (comboBoxStyleAnchor.Text == tup.Item2) styleAnchor = tup.Item1;
                if (comboBoxStyleRoof.Text == tup.Item2) styleRoof = tup.Item1;
            }

            // Stored as integers, which the constructor parses back.
            Titan.WriteINI(Titan.iniOptionsPath, "CamNumerator", "CamNodeStyle", styleNode.ToString());
            Titan.WriteINI(Titan.iniOptionsPath, "CamNumerator", "CamIntersectionStyle", styleIntersection.ToString());
            Titan.WriteINI(Titan.iniOptionsPath, "CamNumerator", "CamOverviewStyle", styleOverview.ToString());
            Titan.WriteINI(Titan.iniOptionsPath, "CamNumerator", "CamAnchorStyle", styleAnchor.ToString());
            Titan.WriteINI(Titan.iniOptionsPath, "CamNumerator", "CamRoofStyle", styleRoof.ToString());

            // Stored as "true" or "false"; the constructor checks for "true" only.
            Titan.WriteINI(Titan.iniOptionsPath, "CamNumerator", "CamNode", checkBoxNode.Checked ? "true" : "false");
            Titan.WriteINI(Titan.iniOptionsPath, "CamNumerator", "CamAnchor", checkBoxAnchor.Checked ? "true" : "false");
            Titan.WriteINI(Titan.iniOptionsPath, "CamNumerator", "CamIntersection", checkBoxIntersection.Checked ? "true" : "false");
            Titan.WriteINI(Titan.iniOptionsPath, "CamNumerator", "CamOverview", checkBoxOverview.Checked ? "true" : "false");
            Titan.WriteINI(Titan.iniOptionsPath, "CamNumerator", "CamRoof", checkBoxRoof.Checked ? "true" : "false");

            Titan.WriteINI(Titan.iniOptionsPath, "CamNumerator", "CamRewriteDescript", checkBoxDescript.Checked ? "true" : "false");
            Titan.WriteINI(Titan.iniOptionsPath, "CamNumerator", "CamRewriteStyle", checkBoxStyle.Checked ? "true" : "false");
        }
        /// <summary>
        /// Builds the style list shared by the combos, the save step and the report. It is called
        /// from a field initializer, so it runs for each new form before the constructor body.
        /// </summary>
        public static Tuple<int, string>[] ReadSQLdetStyles()
        {
            // Создаем список данных
            List<Tuple<int, string>> styles = new List<Tuple<int, string>>();

            // The -1 entry gives cameras without a style the name "-" and lets the user choose no
            // style.
            styles.Add(Tuple.Create(-1, "-"));

            // Задаем путь к DataBase
            string conStr = @"Data Source=(LocalDB)\" + Titan.localDBname + "; AttachDbFilename=" + Titan.as_UserBasePath + "; Integrated Security=True";

            // Задаем SQL-запрос
            string sqQuery = "SELECT * FROM DetailStyle";
            // Any failure, whether connecting, querying or parsing a row, shows one message and
            // ends the read. Rows added before the failure stay, and "-" is always present.
            try
            {
                using (SqlConnection con = new SqlConnection(conStr))
                {
                    con.Open();
                    using (SqlCommand cmd = new SqlCommand(sqQuery, con))
                    using (SqlDataReader sqReader = cmd.ExecuteReader())
                    {
                        while (sqReader.Read())
                        {
                            // The first column is parsed as the style number and the second column
                            // taken as its name. A non-numeric first column throws, which the
                            // catch handles.
                            int num = int.Parse(sqReader.GetValue(0).ToString());
                            string name = sqReader.GetValue(1).ToString();

                            Tuple<int, string> tup = new Tuple<int, string>(num, name);
                            styles.Add(tup);
                        }
                    }
                }
            }
            catch
            {
                MessageBox.Show("Database wasn't found!\n");
            }

            // string.Compare sorts by name using the current culture. The "-" entry is sorted with
            // the rest, so its position depends on the names.
            styles.Sort((x, y) => string.Compare(x.Item2, y.Item2));

            // Every caller receives this same sorted order, which the combos and their indexes
            // rely on.
            return styles.ToArray();
        }
        /// <summary>
        /// Each type's checkbox enables or disables its template box and style combo. The
        /// constructor repeats this logic for the initial state.
        /// </summary>
        private void checkBoxNode_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxNode.Checked) { textBoxDesNode.Enabled = true; comboBoxStyleNode.Enabled = true; }
            else { textBoxDesNode.Enabled = false; comboBoxStyleNode.Enabled = false; }
        }

        private void checkBoxIntersection_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxIntersection.Checked) { textBoxDesIntersection.Enabled = true; comboBoxStyleIntersection.Enabled = true; }
            else { textBoxDesIntersection.Enabled = false; comboBoxStyleIntersection.Enabled = false; }
        }

        private void checkBoxOverview_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxOverview.Checked) { textBoxDesOverview.Enabled = true; comboBoxStyleOverview.Enabled = true; }
            else { textBoxDesOverview.Enabled = false; comboBoxStyleOverview.Enabled = false; }
        }

        private void checkBoxAnchor_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxAnchor.Checked) { textBoxDesAnchor.Enabled = true; comboBoxStyleAnchor.Enabled = true; }
            else { textBoxDesAnchor.Enabled = false; comboBoxStyleAnchor.Enabled = false; }
        }

        private void checkBoxRoof_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxRoof.Checked) { textBoxDesRoof.Enabled = true; comboBoxStyleRoof.Enabled = true; }
            else { textBoxDesRoof.Enabled = false; comboBoxStyleRoof.Enabled = false; }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when non-null, because nothing in InitializeComponent
            // assigns it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls and wires the click and CheckedChanged handlers. The
        /// constructor relies on that wiring when it sets the Checked values.
        /// </summary>
        private void InitializeComponent()
        {
            textBoxDesNode = new TextBox();
            labelCamDes = new Label();
            labelCamStyle = new Label();
            textBoxDesIntersection = new TextBox();
            textBoxDesOverview = new TextBox();
            textBoxDesAnchor = new TextBox();
            textBoxDesRoof = new TextBox();
            checkBoxDescript = new CheckBox();
            buttonRun = new Button();
            buttonSave = new Button();
            checkBoxStyle = new CheckBox();
            checkBoxAnchor = new CheckBox();
            checkBoxIntersection = new CheckBox();
            checkBoxNode = new CheckBox();
            checkBoxOverview = new CheckBox();
            checkBoxRoof = new CheckBox();
            labelNote = new Label();
            labelNote2 = new Label();
            comboBoxStyleNode = new ComboBox();
            comboBoxStyleIntersection = new ComboBox();
            comboBoxStyleOverview = new ComboBox();
            comboBoxStyleAnchor = new ComboBox();
            comboBoxStyleRoof = new ComboBox();
            SuspendLayout();
            // 
            // textBoxDesNode
            // 
            textBoxDesNode.Location = new Point(119, 29);
            textBoxDesNode.Name = "textBoxDesNode";
            textBoxDesNode.Size = new Size(327, 20);
            textBoxDesNode.TabIndex = 5;
            // 
            // labelCamDes
            // 
            labelCamDes.AutoSize = true;
            labelCamDes.Location = new Point(116, 9);
            labelCamDes.Name = "labelCamDes";
            labelCamDes.Size = new Size(103, 13);
            labelCamDes.TabIndex = 6;
            labelCamDes.Text = "Описание камеры:";
            // 
            // labelCamStyle
            // 
            labelCamStyle.AutoSize = true;
            labelCamStyle.Location = new Point(460, 9);
            labelCamStyle.Name = "labelCamStyle";
            labelCamStyle.Size = new Size(40, 13);
            labelCamStyle.TabIndex = 7;
            labelCamStyle.Text = "Стиль:";
            // 
            // textBoxDesIntersection
            // 
            textBoxDesIntersection.Location = new Point(119, 55);
            textBoxDesIntersection.Name = "textBoxDesIntersection";
            textBoxDesIntersection.Size = new Size(327, 20);
            textBoxDesIntersection.TabIndex = 8;
            // 
            // textBoxDesOverview
            // 
            textBoxDesOverview.Location = new Point(119, 81);
            textBoxDesOverview.Name = "textBoxDesOverview";
            textBoxDesOverview.Size = new Size(327, 20);
            textBoxDesOverview.TabIndex = 9;
            // 
            // textBoxDesAnchor
            // 
            textBoxDesAnchor.Location = new Point(119, 107);
            textBoxDesAnchor.Name = "textBoxDesAnchor";
            textBoxDesAnchor.Size = new Size(327, 20);
            textBoxDesAnchor.TabIndex = 10;
            // 
            // textBoxDesRoof
            // 
            textBoxDesRoof.Location = new Point(119, 133);
            textBoxDesRoof.Name = "textBoxDesRoof";
            textBoxDesRoof.Size = new Size(327, 20);
            textBoxDesRoof.TabIndex = 11;
            // 
            // checkBoxDescript
            // 
            checkBoxDescript.AutoSize = true;
            checkBoxDescript.Location = new Point(119, 159);
            checkBoxDescript.Name = "checkBoxDescript";
            checkBoxDescript.Size = new Size(164, 17);
            checkBoxDescript.TabIndex = 13;
            checkBoxDescript.Text = "Перезаписывать описание";
            checkBoxDescript.UseVisualStyleBackColor = true;
            // 
            // buttonRun
            // 
            buttonRun.Location = new Point(563, 206);
            buttonRun.Name = "buttonRun";
            buttonRun.Size = new Size(100, 23);
            buttonRun.TabIndex = 19;
            buttonRun.Text = "Запуск";
            buttonRun.UseVisualStyleBackColor = true;
            buttonRun.Click += buttonRun_Click;
            // 
            // buttonSave
            // 
            buttonSave.Location = new Point(463, 206);
            buttonSave.Name = "buttonSave";
            buttonSave.Size = new Size(94, 23);
            buttonSave.TabIndex = 20;
            buttonSave.Text = "Записать";
            buttonSave.UseVisualStyleBackColor = true;
            buttonSave.Click += buttonSave_Click;
            // 
            // checkBoxStyle
            // 
            checkBoxStyle.AutoSize = true;
            checkBoxStyle.Location = new Point(463, 159);
            checkBoxStyle.Name = "checkBoxStyle";
            checkBoxStyle.Size = new Size(145, 17);
            checkBoxStyle.TabIndex = 21;
            checkBoxStyle.Text = "Перезаписывать стили";
            checkBoxStyle.UseVisualStyleBackColor = true;
            // 
            // checkBoxAnchor
            // 
            checkBoxAnchor.AutoSize = true;
            checkBoxAnchor.Location = new Point(12, 109);
            checkBoxAnchor.Name = "checkBoxAnchor";
            checkBoxAnchor.Size = new Size(97, 17);
            checkBoxAnchor.TabIndex = 22;
            checkBoxAnchor.Text = "План анкеров";
            checkBoxAnchor.UseVisualStyleBackColor = true;
            checkBoxAnchor.CheckedChanged += checkBoxAnchor_CheckedChanged;
            // 
            // checkBoxIntersection
            // 
            checkBoxIntersection.AutoSize = true;
            checkBoxIntersection.Location = new Point(12, 57);
            checkBoxIntersection.Name = "checkBoxIntersection";
            checkBoxIntersection.Size = new Size(63, 17);
            checkBoxIntersection.TabIndex = 23;
            checkBoxIntersection.Text = "Разрез";
            checkBoxIntersection.UseVisualStyleBackColor = true;
            checkBoxIntersection.CheckedChanged += checkBoxIntersection_CheckedChanged;
            // 
            // checkBoxNode
            // 
            checkBoxNode.AutoSize = true;
            checkBoxNode.Location = new Point(12, 31);
            checkBoxNode.Name = "checkBoxNode";
            checkBoxNode.Size = new Size(52, 17);
            checkBoxNode.TabIndex = 24;
            checkBoxNode.Text = "Узел";
            checkBoxNode.UseVisualStyleBackColor = true;
            checkBoxNode.CheckedChanged += checkBoxNode_CheckedChanged;
            // 
            // checkBoxOverview
            // 
            checkBoxOverview.AutoSize = true;
            checkBoxOverview.Location = new Point(12, 83);
            checkBoxOverview.Name = "checkBoxOverview";
            checkBoxOverview.Size = new Size(45, 17);
            checkBoxOverview.TabIndex = 25;
            checkBoxOverview.Text = "Вид";
            checkBoxOverview.UseVisualStyleBackColor = true;
            checkBoxOverview.CheckedChanged += checkBoxOverview_CheckedChanged;
            // 
            // checkBoxRoof
            // 
            checkBoxRoof.AutoSize = true;
            checkBoxRoof.Location = new Point(12, 135);
            checkBoxRoof.Name = "checkBoxRoof";
            checkBoxRoof.Size = new Size(91, 17);
            checkBoxRoof.TabIndex = 26;
            checkBoxRoof.Text = "План кровли";
            checkBoxRoof.UseVisualStyleBackColor = true;
            checkBoxRoof.CheckedChanged += checkBoxRoof_CheckedChanged;
            // 
            // labelNote
            // 
            labelNote.AutoSize = true;
            labelNote.Location = new Point(9, 185);
            labelNote.Name = "labelNote";
            labelNote.Size = new Size(623, 13);
            labelNote.TabIndex = 27;
            labelNote.Text = "Переменные: %Num - номер узла, %Level - отметка, %Grid - ближайшая ось вдоль X, %CrossGrid - ближайшая ось поперек";
            // 
            // labelNote2
            // 
            labelNote2.AutoSize = true;
            labelNote2.Location = new Point(9, 216);
            labelNote2.Name = "labelNote2";
            labelNote2.Size = new Size(0, 13);
            labelNote2.TabIndex = 28;
            // 
            // comboBoxStyleNode
            // 
            comboBoxStyleNode.FormattingEnabled = true;
            comboBoxStyleNode.Location = new Point(463, 29);
            comboBoxStyleNode.Name = "comboBoxStyleNode";
            comboBoxStyleNode.Size = new Size(200, 21);
            comboBoxStyleNode.TabIndex = 29;
            // 
            // comboBoxStyleIntersection
            // 
            comboBoxStyleIntersection.FormattingEnabled = true;
            comboBoxStyleIntersection.Location = new Point(463, 55);
            comboBoxStyleIntersection.Name = "comboBoxStyleIntersection";
            comboBoxStyleIntersection.Size = new Size(200, 21);
            comboBoxStyleIntersection.TabIndex = 30;
            // 
            // comboBoxStyleOverview
            // 
            comboBoxStyleOverview.FormattingEnabled = true;
            comboBoxStyleOverview.Location = new Point(463, 81);
            comboBoxStyleOverview.Name = "comboBoxStyleOverview";
            comboBoxStyleOverview.Size = new Size(200, 21);
            comboBoxStyleOverview.TabIndex = 31;
            // 
            // comboBoxStyleAnchor
            // 
            comboBoxStyleAnchor.FormattingEnabled = true;
            comboBoxStyleAnchor.Location = new Point(463, 107);
            comboBoxStyleAnchor.Name = "comboBoxStyleAnchor";
            comboBoxStyleAnchor.Size = new Size(200, 21);
            comboBoxStyleAnchor.TabIndex = 32;
            // 
            // comboBoxStyleRoof
            // 
            comboBoxStyleRoof.FormattingEnabled = true;
            comboBoxStyleRoof.Location = new Point(463, 133);
            comboBoxStyleRoof.Name = "comboBoxStyleRoof";
            comboBoxStyleRoof.Size = new Size(200, 21);
            comboBoxStyleRoof.TabIndex = 33;
            // 
            // CamNum
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(674, 238);
            Controls.Add(comboBoxStyleRoof);
            Controls.Add(comboBoxStyleAnchor);
            Controls.Add(comboBoxStyleOverview);
            Controls.Add(comboBoxStyleIntersection);
            Controls.Add(comboBoxStyleNode);
            Controls.Add(labelNote2);
            Controls.Add(labelNote);
            Controls.Add(checkBoxRoof);
            Controls.Add(checkBoxOverview);
            Controls.Add(checkBoxNode);
            Controls.Add(checkBoxIntersection);
            Controls.Add(checkBoxAnchor);
            Controls.Add(checkBoxStyle);
            Controls.Add(buttonSave);
            Controls.Add(buttonRun);
            Controls.Add(checkBoxDescript);
            Controls.Add(textBoxDesRoof);
            Controls.Add(textBoxDesAnchor);
            Controls.Add(textBoxDesOverview);
            Controls.Add(textBoxDesIntersection);
            Controls.Add(labelCamStyle);
            Controls.Add(labelCamDes);
            Controls.Add(textBoxDesNode);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CamNum";
            Text = "Нумератор камер";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
