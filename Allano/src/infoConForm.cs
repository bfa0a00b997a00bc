/*
 * Shows the fasteners and welds held in Titan's shared lists in a two-tab window, where the user
 * can filter and group them, draw a list as an AutoCAD table or send a grid to Excel. UpdateGrid
 * reads Titan.boltsInfo and Titan.screwInfo, merges matching items, and fills dataGridBlt; it also
 * fills dataGridWld from Titan.WeldSchedule. Each bolt filter box clears the bolt grid and calls
 * UpdateGrid again, so the grid follows the current filter. CreateListOfBolts draws from the bolt
 * grid's rows. CreateWeldList reads Titan.WeldSchedule directly, and first removes entries with
 * zero reduced length from that shared list. Both drawing methods work inside one transaction
 * under a document lock, and they take units, captions and rounding from Titan settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;

namespace Allano
{
    public partial class infoConForm : Form
    {

        /// <summary>
        /// Builds the controls, switches scaling, fills both grids, then replaces the designer
        /// captions with text looked up through Titan.ReadINI in the translation file.
        /// </summary>
        public infoConForm()
        {
            InitializeComponent();
            // Set after InitializeComponent, which assigned AutoScaleMode.Font, so DPI scaling is
            // the mode that stays in effect.
            this.AutoScaleMode = AutoScaleMode.Dpi;

            // Runs with the designer defaults, where all four filter boxes and both note boxes are
            // checked, so the first fill admits every location the filter covers.
            UpdateGrid();

            //Перевод на другие языки
            this.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Model connection elements");

            // The captions use the same Dialogs keys ("On site", "On shop", "Site drill") that
            // UpdateGrid compares bltLocation against, so each box is labelled with the exact
            // location text it filters on. The anchor box is the exception: it filters on the
            // SystemValues "Anchor" value.
            checkBox1.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "On site");
            checkBox2.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "On shop");
            checkBox3.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Site drill");
            checkBox4.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Anchors");
            checkBoxNote.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Note");
            buttonCreateListOfBolts.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Create BOM");

            tabPage1.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Bill of bolts");
            tabPage2.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Bill of weld lines");

            // Weld grid headers that do not depend on units; the headers that carry a unit
            // (Column6, Column7, Column14) are set in the branch below.
            Column5.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Assembly"); //Марка
            Column16.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Quantity, pcs."); //Кол-во
            Column15.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weld type");
            Column8.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Standard");

            // The bolt grid's column order is Column9, Column11, Column3, Column12, Column2,
            // Column4, Column10, Column13, Column1, Column17, which gives indices 0 to 9.
            // CreateListOfBolts reads cells by these indices, so reordering the columns in the
            // designer changes what it draws.
            Column9.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Type"); //Тип
            Column2.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "pcs"); //Кол-во
            Column10.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Standard"); //Стандарт
            Column13.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Material"); //Класс прочности
            Column17.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Note"); //Примечание
            Column1.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Location"); //Расположение

            buttonCopyBLT.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Copy XLS");
            buttonCopyWLD.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Copy XLS");
            buttonCreateWLD.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Create BOM");
            groupBoxWeld.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Weld grouping");
            radioButtonTypeThick.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "By type and thickness");
            radioButtonThick.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "By thickness");
            groupBoxBoltFilter.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Filter");
            groupBoxNote.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Filter");
            groupBoxNote.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Note");
            checkBoxLocation.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Location");

            // Any ttn_units value other than "imperial" takes the metric branch. In imperial mode
            // the meters box is hidden, because the imperial paths in CreateWeldList never read it
            // and write inch text instead.
            if (Titan.ttn_units == "imperial")
            {//imperial
                Column11.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "D, inch"); //Диаметр
                Column3.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Package thickness, inch"); //Толщина пакета деталей
                Column12.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Length, inch"); //Длина пакета деталей
                Column4.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Total weight, lb"); //Общий вес
                Column6.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weld thickness, inch"); //Катет
                Column7.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weld length, inch"); //Длина
                Column14.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Fetch Weld, inch"); //Приведенная длина, мм
                checkBoxWldMeters.Visible = false;
            }
            else
            {//metric
                Column11.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "D, mm"); //Диаметр
                Column3.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Package thickness, mm"); //Толщина пакета деталей
                Column12.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Length, mm"); //Длина пакета деталей
                Column4.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Total weight, kg"); //Общий вес
                Column6.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weld thickness, mm"); //Катет
                Column7.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weld length, mm"); //Длина
                Column14.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Fetch Weld, mm"); //Приведенная длина, мм
                checkBoxWldMeters.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Length in meters");
            }

            // Restores the weld options that CreateWeldList stored in Titan on its last run, so
            // they carry over between openings of the form. These three controls have no
            // CheckedChanged handlers, so setting them does not refill the grids.
            checkBoxWldMeters.Checked = Titan.wldLengthInMeters;
            radioButtonTypeThick.Checked = Titan.wldByTypeAndThickness;
            // Both radio buttons are set explicitly, so exactly one is checked whatever the
            // designer default was.
            radioButtonThick.Checked = !Titan.wldByTypeAndThickness;
        }

        /// <summary>
        /// Each filter handler clears dataGridBlt before calling UpdateGrid, because UpdateGrid
        /// appends bolt rows without clearing. Without the clear, every toggle would duplicate the
        /// list. The weld grid is cleared inside UpdateGrid itself.
        /// </summary>
        private void CheckBox4_CheckedChanged(object sender, EventArgs e)
        {
            dataGridBlt.Rows.Clear();
            UpdateGrid();
        }

        /// <summary>
        /// Same clear-then-refill as CheckBox4_CheckedChanged, for the "Site drill" location.
        /// </summary>
        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            dataGridBlt.Rows.Clear();
            UpdateGrid();
        }

        /// <summary>
        /// Same clear-then-refill, for the "On shop" location.
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            dataGridBlt.Rows.Clear();
            UpdateGrid();
        }

        /// <summary>
        /// Same clear-then-refill, for the "On site" location.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            dataGridBlt.Rows.Clear();
            UpdateGrid();
        }

        /// <summary>
        /// This box changes the grouping as well as the column. When it is on, UpdateGrid keeps
        /// items of the same size at different locations as separate rows. When it is off, it
        /// merges them, and the merged row keeps the location of the first item added.
        /// </summary>
        private void checkBoxLocation_CheckedChanged(object sender, EventArgs e)
        {
            dataGridBlt.Rows.Clear();
            // Hiding Column1 only affects the display; CreateListOfBolts still reads grid index 8
            // when it builds the last table column.
            if (checkBoxLocation.Checked)
                Column1.Visible = true;
            else
                Column1.Visible = false;
            UpdateGrid();
        }


        /// <summary>
        /// Rebuilds both grids from Titan's shared lists. Bolts and anchors from Titan.boltsInfo,
        /// and everything in Titan.screwInfo, must pass the location filter. They then merge into
        /// working lists, whose entries are ShallowCopy results, and quantities are summed on those
        /// entries. All bolt rows are added before any screw rows. The weld grid is rebuilt from
        /// Titan.WeldSchedule at the end.
        /// </summary>
        public void UpdateGrid()
        {
            // listOfBolts holds one entry per standard, material, diameter and length, plus
            // location when checkBoxLocation is on. listOfScrews holds one entry per standard,
            // diameter and material, plus location.
            List<Titan.ConnectionInfo> listOfBolts = new List<Titan.ConnectionInfo>();
            List<Titan.ConnectionInfo> listOfScrews = new List<Titan.ConnectionInfo>();


            foreach (var item1 in Titan.boltsInfo)
            {//Все метизы

                // Only items whose type text equals the Bolt value pass this check, plus items
                // equal to the Anchor value while checkBox4 is on. Other types in boltsInfo are
                // not shown.
                if (item1.bltType == Titan.ReadINI(Titan.ini_TransPath, "SystemValues", "Bolt") ||
                    (checkBox4.Checked && item1.bltType == Titan.ReadINI(Titan.ini_TransPath, "SystemValues", "Anchor")))
                {//Если болт или анкер

                    // Location filter: each checked box admits one location value. Example: with
                    // only checkBox2 checked, an item whose bltLocation equals the "On shop" text
                    // passes and one at "On site" is skipped.
                    if (((checkBox1.Checked && item1.bltLocation == Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "On site")) ||
                    (checkBox2.Checked && item1.bltLocation == Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "On shop")) ||
                    (checkBox3.Checked && item1.bltLocation == Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Site drill")) ||
                    (checkBox4.Checked && item1.bltLocation == Titan.ReadINI(Titan.ini_TransPath, "SystemValues", "Anchor"))))
                    { //Если отображать только нужное

                        bool itemFound = false;

                        foreach (var item2 in listOfBolts)
                        {//Объединяем в один список

                            // The merge key is standard, material, diameter and length. bltBinding
                            // is not part of it, so the row shows the binding of the first item
                            // merged. Example: two matching items with quantities 4 and 6 and
                            // location grouping off give one row with quantity 10.
                            if (item1.bltStandard == item2.bltStandard &&
                                item1.bltMaterial == item2.bltMaterial &&
                                item1.bltDiameter == item2.bltDiameter &&
                                item1.bltLength == item2.bltLength)
                            {
                                if (checkBoxLocation.Checked)
                                {
                                    if (item1.bltLocation == item2.bltLocation)
                                    {
                                        item2.bltQty += item1.bltQty;
                                        // A later item's note is taken only while the merged entry
                                        // has none, so the first non-empty note wins.
                                        if (item1.bltNote.Length > 0 && item2.bltNote.Length == 0)
                                            item2.bltNote = item1.bltNote;
                                        itemFound = true;
                                    }
                                }
                                else
                                {
                                    item2.bltQty += item1.bltQty;
                                    if (item1.bltNote.Length > 0 && item2.bltNote.Length == 0)
                                        item2.bltNote = item1.bltNote;
                                    itemFound = true;
                                }
                            }
                        }

                        // With no match, the item starts a new entry as its ShallowCopy, and later
                        // matches add to that entry's bltQty.
                        if (!itemFound)
                        {//Если в списке по умолчанию нет создаем новый
                            listOfBolts.Add(item1.ShallowCopy());
                        }
                    }

                }

            }

            // Items from Titan.screwInfo skip the type check and go straight to the location
            // filter, so any type in that list can appear.
            foreach (var item1 in Titan.screwInfo)
            { //остальное, шайбы, гайки

                if (((checkBox1.Checked && item1.bltLocation == Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "On site")) ||
                (checkBox2.Checked && item1.bltLocation == Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "On shop")) ||
                (checkBox3.Checked && item1.bltLocation == Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Site drill")) ||
                (checkBox4.Checked && item1.bltLocation == Titan.ReadINI(Titan.ini_TransPath, "SystemValues", "Anchor"))))
                { //Если отображать только нужное

                    bool itemFound = false;

                    foreach (var item2 in listOfScrews)
                    {//Объединяем в один список

                        // There is no length in this key, and notes are not merged, so a screw row
                        // keeps the note of its first item.
                        if (item1.bltStandard == item2.bltStandard &&
                                item1.bltDiameter == item2.bltDiameter &&
                                item1.bltMaterial == item2.bltMaterial)
                        {
                            if (checkBoxLocation.Checked)
                            {
                                if (item1.bltLocation == item2.bltLocation)
                                {
                                    item2.bltQty += item1.bltQty;
                                    itemFound = true;
                                }
                            }
                            else
                            {
                                item2.bltQty += item1.bltQty;
                                itemFound = true;
                            }
                        }
                    }

                    if (!itemFound)
                    { //Если в списке по умолчанию нет создаем новый
                        listOfScrews.Add(item1.ShallowCopy());
                    }
                }
            }

            //Для болтов заполняем таблицу
            foreach (var bolt in listOfBolts)
            {

                // Imperial rows treat stored sizes as millimetres and weights as kilograms. They
                // divide sizes by 25.4 and the total weight by 0.45359237, then format sizes as
                // architectural text. Example: a 20 mm diameter becomes 20 / 25.4 ≈ 0.787 in
                // before formatting, and 4 items of 0.5 kg give 2 / 0.45359237 ≈ 4.41 lb.
                if (Titan.ttn_units == "imperial")
                {
                    dataGridBlt.Rows.Add(bolt.bltType, Converter.DistanceToString(bolt.bltDiameter / 25.4, DistanceUnitFormat.Architectural, Titan.ttn_roundThickness),
                       Converter.DistanceToString(bolt.bltBinding / 25.4, DistanceUnitFormat.Architectural, Titan.ttn_roundThickness),
                       Converter.DistanceToString(bolt.bltLength / 25.4, DistanceUnitFormat.Architectural, Titan.ttn_roundLenght),
                       bolt.bltQty, Math.Round(bolt.bltWeight * bolt.bltQty / 0.45359237, Titan.ttn_roundWeight),
                       Titan.ReadINI(Titan.ini_NamesPath, "BoltStandard", bolt.bltStandard), Titan.ReadINI(Titan.ini_NamesPath, "BoltMaterial", bolt.bltMaterial), bolt.bltLocation, bolt.bltNote);
                }
                else
                {
                    // Metric rows keep the stored values and only round them: diameter and binding
                    // to ttn_roundThickness places, length to ttn_roundLenght, and weight times
                    // quantity to ttn_roundWeight. The standard and material cells hold names
                    // looked up in ini_NamesPath by the item's keys, and CreateListOfBolts copies
                    // these display names.
                    dataGridBlt.Rows.Add(bolt.bltType, Math.Round(bolt.bltDiameter, Titan.ttn_roundThickness), Math.Round(bolt.bltBinding, Titan.ttn_roundThickness),
                       Math.Round(bolt.bltLength, Titan.ttn_roundLenght), bolt.bltQty, Math.Round(bolt.bltWeight * bolt.bltQty, Titan.ttn_roundWeight),
                       Titan.ReadINI(Titan.ini_NamesPath, "BoltStandard", bolt.bltStandard), Titan.ReadINI(Titan.ini_NamesPath, "BoltMaterial", bolt.bltMaterial), bolt.bltLocation, bolt.bltNote);
                }
            }
            //Для остального заполняем таблицу
            foreach (var bolt in listOfScrews)
            {

                // Screw rows leave package thickness and length empty, and CreateListOfBolts
                // copies those empty cells as they are.
                if (Titan.ttn_units == "imperial")
                {
                    dataGridBlt.Rows.Add(bolt.bltType, Converter.DistanceToString(bolt.bltDiameter / 25.4, DistanceUnitFormat.Architectural, Titan.ttn_roundThickness),
                          "", "", bolt.bltQty, Math.Round(bolt.bltWeight * bolt.bltQty / 0.45359237, Titan.ttn_roundWeight),
                          Titan.ReadINI(Titan.ini_NamesPath, "BoltStandard", bolt.bltStandard), Titan.ReadINI(Titan.ini_NamesPath, "BoltMaterial", bolt.bltMaterial), bolt.bltLocation, bolt.bltNote);
                }
                else
                {
                    dataGridBlt.Rows.Add(bolt.bltType, Math.Round(bolt.bltDiameter, Titan.ttn_roundThickness), "", "",
                          bolt.bltQty, Math.Round(bolt.bltWeight * bolt.bltQty, Titan.ttn_roundWeight),
                          Titan.ReadINI(Titan.ini_NamesPath, "BoltStandard", bolt.bltStandard), Titan.ReadINI(Titan.ini_NamesPath, "BoltMaterial", bolt.bltMaterial), bolt.bltLocation, bolt.bltNote);
                }
            }

            //Блокируем кнопки ведомости соединений при пустой таблице
            if (dataGridBlt.Rows.Count < 1)
            {
                // With an empty bolt grid, drawing and export are disabled, so the buttons cannot
                // produce a table that has only its title and header rows.
                buttonCreateListOfBolts.Enabled = false;
                buttonCopyBLT.Enabled = false;
            }
            else
            {
                // Re-enabled here so that a filter change which brings rows back makes the buttons
                // usable again.
                buttonCreateListOfBolts.Enabled = true;
                buttonCopyBLT.Enabled = true;
            }

            //Заполняем таблицу
            dataGridWld.Rows.Clear();
            // Shading alternates per part, not per row, because shadeRows flips once per part. j
            // counts every row added, so Rows[j] is always the row just written.
            bool shadeRows = false;
            var j = 0;
            // Each WeldSchedule entry gives one row per weld in wldMPstring. Only its first row
            // carries the part name, quantity and reduced length; later rows leave those cells
            // empty, so the part reads as a block. An entry with no welds adds no rows and does
            // not flip the shading.
            foreach (var WMP in Titan.WeldSchedule)
            {
                bool firstString = true;
                if (WMP.wldMPstring.Count() > 0)
                {
                    foreach (var weld in WMP.wldMPstring)
                    {
                        if (Titan.ttn_units == "imperial")
                        {
                            if (firstString)
                            {
                                dataGridWld.Rows.Add(WMP.wldMainPartName, WMP.wldMPQty, weld.WeldType, Converter.DistanceToString(weld.WeldThickness,
                                DistanceUnitFormat.Architectural, Titan.ttn_roundThickness), Converter.DistanceToString(weld.WeldLength,
                                DistanceUnitFormat.Architectural, Titan.ttn_roundLenght), weld.WeldStandard, Converter.DistanceToString(WMP.wldReduceLenght, DistanceUnitFormat.Architectural, Titan.ttn_roundLenght));
                            }
                            else
                            {
                                dataGridWld.Rows.Add("", "", weld.WeldType, Converter.DistanceToString(weld.WeldThickness,
                                DistanceUnitFormat.Architectural, Titan.ttn_roundThickness), Converter.DistanceToString(weld.WeldLength,
                                DistanceUnitFormat.Architectural, Titan.ttn_roundLenght), weld.WeldStandard, "");
                            }
                        }
                        else
                        {
                            if (firstString)
                            {
                                dataGridWld.Rows.Add(WMP.wldMainPartName, WMP.wldMPQty, weld.WeldType, Math.Round(weld.WeldThickness, Titan.ttn_roundThickness),
                             Math.Round(weld.WeldLength, Titan.ttn_roundLenght), weld.WeldStandard, Math.Round(WMP.wldReduceLenght, Titan.ttn_roundLenght));
                            }
                            else
                            {
                                dataGridWld.Rows.Add("", "", weld.WeldType, Math.Round(weld.WeldThickness, Titan.ttn_roundThickness),
                             Math.Round(weld.WeldLength, Titan.ttn_roundLenght), weld.WeldStandard, "");
                            }
                        }

                        firstString = false;
                        if (shadeRows)
                        {
                            dataGridWld.Rows[j].DefaultCellStyle.BackColor = Color.LightYellow;
                        }
                        j += 1;
                    }
                    // Example: parts A (2 welds), B (1 weld) and C (3 welds) leave A's two rows
                    // plain, shade B's row light yellow, and leave C's three rows plain again.
                    shadeRows = !shadeRows;
                }
            }

            //Блокируем кнопки ведомости швов при пустой таблице
            if (dataGridWld.Rows.Count < 1)
            {
                buttonCopyWLD.Enabled = false;
                buttonCreateWLD.Enabled = false;
            }
        }

        /// <summary>
        /// Draws only if TitanGlobalCondition.TryAuthorizeCommand returns true for this command
        /// name; otherwise the click does nothing.
        /// </summary>
        private void buttonCreateListOfBolts_Click(object sender, EventArgs e)
        {
            if (!TitanGlobalCondition.TryAuthorizeCommand("infoConForm.buttonCreateListOfBolts_Click"))
                return;
            CreateListOfBolts();
        }

        /// <summary>Draws the bolt bill from the grid's rows at the stored insertion point.</summary>
        internal void CreateListOfBolts()
        {
            // The document lock is a using declaration, so it is held until the method returns and
            // covers the whole transaction below.
            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            using DocumentLock docLock = doc.LockDocument();
            Database acCurDb = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase;
            using (Transaction tr = acCurDb.TransactionManager.StartTransaction())
            {
                // Called inside the transaction and before Titan.msId, the insertion coordinates
                // and Titan.as_textStyle are read, so whatever it prepares is in place when they
                // are used.
                Titan.CreateTextStyleAndGetCoordinates();

                // The record at Titan.msId is opened for write because the finished table is
                // appended to it at the end.
                BlockTableRecord acBlkTblRec = tr.GetObject(Titan.msId, OpenMode.ForWrite) as BlockTableRecord;

                Table acTable = new Table();
                TextStyleTable textStyleTable = tr.GetObject(acCurDb.TextStyleTableId, OpenMode.ForRead) as TextStyleTable;

                // The table has eight columns against the grid's ten, because the grid's location
                // and note columns fold into the last table column. There are two header rows plus
                // one row per grid row, so 5 grid rows give a 7 by 8 table.
                const int maxCol = 8;
                int maxRow = dataGridBlt.RowCount;
                acTable.SetSize(maxRow + 2, maxCol);
                Titan.SetTableTextMargin(acTable, maxCol, maxRow + 2);

                acTable.SetRowHeight(Titan.ttn_rowHeightDet);

                double[] columnWidth = new double[maxCol];
                // If any of the eight widths is missing or fails to parse, the catch replaces all
                // eight with the defaults, not just the failing one.
                try
                {
                    columnWidth[0] = double.Parse(Titan.ReadINI(Titan.iniOptionsPath, "TabColumnWidth", "BOBC0"));
                    columnWidth[1] = double.Parse(Titan.ReadINI(Titan.iniOptionsPath, "TabColumnWidth", "BOBC1"));
                    columnWidth[2] = double.Parse(Titan.ReadINI(Titan.iniOptionsPath, "TabColumnWidth", "BOBC2"));
                    columnWidth[3] = double.Parse(Titan.ReadINI(Titan.iniOptionsPath, "TabColumnWidth", "BOBC3"));
                    columnWidth[4] = double.Parse(Titan.ReadINI(Titan.iniOptionsPath, "TabColumnWidth", "BOBC4"));
                    columnWidth[5] = double.Parse(Titan.ReadINI(Titan.iniOptionsPath, "TabColumnWidth", "BOBC5"));
                    columnWidth[6] = double.Parse(Titan.ReadINI(Titan.iniOptionsPath, "TabColumnWidth", "BOBC6"));
                    columnWidth[7] = double.Parse(Titan.ReadINI(Titan.iniOptionsPath, "TabColumnWidth", "BOBC7"));
                }
                catch
                {
                    //Если не прочитали значения оставляем по умолчанию
                    columnWidth[0] = 30;
                    columnWidth[1] = 25;
                    columnWidth[2] = 20;
                    columnWidth[3] = 20;
                    columnWidth[4] = 20;
                    columnWidth[5] = 25;
                    columnWidth[6] = 20;
                    columnWidth[7] = 25;
                }

                double tabWidth = 0;
                // With inch drawing units each width is divided by 25.4, and tabWidth sums the
                // widths actually set. The default widths sum to 185, or about 7.28 in inch units.
                if (Titan.inchDrawUnit)
                {
                    for (int iii = 0; iii < maxCol; iii++)
                    {
                        acTable.Columns[iii].Width = columnWidth[iii] / 25.4;
                        tabWidth += columnWidth[iii] / 25.4;
                    }
                }
                else
                {
                    for (int iii = 0; iii < maxCol; iii++)
                    {
                        acTable.Columns[iii].Width = columnWidth[iii];
                        tabWidth += columnWidth[iii];
                    }
                }

                // Position is the table's top-left corner, so subtracting tabWidth puts the right
                // edge at as_XcoordinateSpec. Example: X = 500 with the default metric widths puts
                // the left edge at 315.
                acTable.Position = new Point3d(Titan.as_XcoordinateSpec - tabWidth, Titan.as_YcoordinateSpec, 0);

                //Заголовок
                acTable.Cells[0, 0].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Bill of bolts");
                // The column 0 header sits over the combined type and diameter text built for each
                // row below; column 3 holds quantity, column 5 the standard, column 6 the material
                // and column 7 the note.
                acTable.Cells[1, 0].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Name"); //Наименование
               
                acTable.Cells[1, 3].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Quantity, pcs."); //Кол-во
                acTable.Cells[1, 5].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Standard"); //Стандарт
                acTable.Cells[1, 6].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Material class"); //Класс прочности
                acTable.Cells[1, 7].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Note"); //Примечание

                if (Titan.ttn_units == "imperial")
                {//imperial
                    acTable.Cells[1, 1].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Package thickness, inch"); //Толщина пакета деталей
                    acTable.Cells[1, 2].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Length, inch"); //Длина пакета деталей
                    acTable.Cells[1, 4].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Total weight, lb"); //Общий вес
                }
                else
                {//metric
                    acTable.Cells[1, 1].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Package thickness, mm"); //Толщина пакета деталей
                    acTable.Cells[1, 2].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Length, mm"); //Длина пакета деталей
                    acTable.Cells[1, 4].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Total weight, kg."); //Общий вес
                }

                // Grid row i goes to table row i + 2, after the title and header rows. Rows are
                // read from dataGridBlt by index, so the table shows whatever the grid holds now,
                // with its current filter and grouping.
                for (int i = 0; i < maxRow; i++)
                {
                    // Rows other than washers join type and diameter with " D" in imperial or " M"
                    // in metric. Rows whose type equals the Washer text get a plain space.
                    // Example, metric: type T with diameter 20 becomes "T M20".
                    if (Titan.ttn_units == "imperial")
                    {//imperial
                        if (dataGridBlt[0, i].Value.ToString() != Titan.ReadINI(Titan.ini_TransPath, "SystemValues", "Washer"))
                        {
                            acTable.Cells[i + 2, 0].TextString = dataGridBlt[0, i].Value.ToString() + " D" + dataGridBlt[1, i].Value.ToString();
                        }
                        else
                        {
                            acTable.Cells[i + 2, 0].TextString = dataGridBlt[0, i].Value.ToString() + " " + dataGridBlt[1, i].Value.ToString();
                        }
                    }
                    else
                    {//metric
                        if (dataGridBlt[0, i].Value.ToString() != Titan.ReadINI(Titan.ini_TransPath, "SystemValues", "Washer"))
                        {
                            acTable.Cells[i + 2, 0].TextString = dataGridBlt[0, i].Value.ToString() + " M" + dataGridBlt[1, i].Value.ToString();
                        }
                        else
                        {
                            acTable.Cells[i + 2, 0].TextString = dataGridBlt[0, i].Value.ToString() + " " + dataGridBlt[1, i].Value.ToString();
                        }
                    }

                    // Grid columns 2 to 7 map one to one onto table columns 1 to 6: package
                    // thickness, length, quantity, total weight, standard and material.
                    acTable.Cells[i + 2, 1].TextString = dataGridBlt[2, i].Value.ToString();
                    acTable.Cells[i + 2, 2].TextString = dataGridBlt[3, i].Value.ToString();
                    acTable.Cells[i + 2, 3].TextString = dataGridBlt[4, i].Value.ToString();
                    acTable.Cells[i + 2, 4].TextString = dataGridBlt[5, i].Value.ToString();
                    acTable.Cells[i + 2, 5].TextString = dataGridBlt[6, i].Value.ToString();
                    acTable.Cells[i + 2, 6].TextString = dataGridBlt[7, i].Value.ToString();
                    // The last column combines the note (grid column 9) and the location (grid
                    // column 8) according to the two boxes. Example with both on: note N and
                    // location L give "N, L". An empty note gives just "L", and with both boxes
                    // off the cell stays empty.
                    string lastProp = "";
                    if (checkBoxNote.Checked)
                    {
                        lastProp = dataGridBlt[9, i].Value.ToString();
                    }
                    if (checkBoxLocation.Checked)
                    {
                        if (lastProp == "")
                            lastProp = dataGridBlt[8, i].Value.ToString();
                        else
                            lastProp = lastProp + ", " + dataGridBlt[8, i].Value.ToString();
                    }
                    acTable.Cells[i + 2, 7].TextString = lastProp;

                    // Data rows take the detail font height, alignment and text style; header rows
                    // are styled separately after the loop.
                    acTable.Rows[i + 2].TextHeight = Titan.ttn_fontHeightDet;
                    acTable.Rows[i + 2].Alignment = (CellAlignment)Titan.ttn_fontAlignDet;
                    acTable.Rows[i + 2].TextStyleId = textStyleTable[Titan.as_textStyle];
                }

                // The title cell spans all eight columns.
                acTable.MergeCells(CellRange.Create(acTable, 0, 0, 0, maxCol - 1));

                // Rows 0 and 1 get the header height and font, which replaces the detail row
                // height set by SetRowHeight for those two rows.
                for (int i = 0; i < 2; i++)
                {
                    acTable.Rows[i].TextHeight = Titan.ttn_fontHeightHead;
                    acTable.Rows[i].Alignment = (CellAlignment)Titan.ttn_fontAlignHead;
                    acTable.Rows[i].Height = Titan.ttn_rowHeightHead;
                    acTable.Rows[i].TextStyleId = textStyleTable[Titan.as_textStyle];
                }

                // Breaking with repeated top labels is set before GenerateLayout, which runs after
                // every cell write and merge.
                acTable.BreakOptions = TableBreakOptions.EnableBreaking; //разрыв на страницы
                acTable.BreakOptions |= TableBreakOptions.RepeatTopLabels; //повторение строки заголовка при разрыве страницы
                acTable.GenerateLayout();
                // The table is appended to the record and registered with the transaction. It
                // becomes permanent only at tr.Commit; leaving the using block without Commit
                // would discard it.
                acBlkTblRec.AppendEntity(acTable);
                tr.AddNewlyCreatedDBObject(acTable, true);

                // Сохраняем изменения
                tr.Commit();
            }
        }

        private void buttonCopyBLT_Click(object sender, EventArgs e)
        {
            // Exports only if TryAuthorizeCommand accepts this command name.
            if (!TitanGlobalCondition.TryAuthorizeCommand("infoConForm.buttonCopyBLT_Click"))
                return;

            //Выгружаем в Excel
            Titan.ExportDataGridToExcel(dataGridBlt);
        }

        private void ButtonCopyWLD_Click(object sender, EventArgs e)
        {
            // Exports the weld grid only if TryAuthorizeCommand accepts this command name.
            if (!TitanGlobalCondition.TryAuthorizeCommand("infoConForm.ButtonCopyWLD_Click"))
                return;

            //Выгружаем в Excel
            Titan.ExportDataGridToExcel(dataGridWld);
        }

        private void ButtonCreateWLD_Click(object sender, EventArgs e)
        {
            // Draws only if TryAuthorizeCommand accepts this command name.
            if (!TitanGlobalCondition.TryAuthorizeCommand("infoConForm.ButtonCreateWLD_Click"))
                return;
            CreateWeldList();
        }

        /// <summary>Draws the weld bill from Titan.WeldSchedule at the stored insertion point.</summary>
        internal void CreateWeldList()
        {
            // The options are written back to Titan first, so the constructor restores them the
            // next time the form opens.
            Titan.wldLengthInMeters = checkBoxWldMeters.Checked;
            Titan.wldByTypeAndThickness = radioButtonTypeThick.Checked;

            string symbolK = "T";
            if (Titan.ttn_language == "Lang_RU" || Titan.ttn_language == "Lang_UA")
            {
                if (Titan.ttn_font == "GOST Graitec" || Titan.ttn_font == "GOST Graitec Symbols" ||
                    Titan.ttn_font == "Autodesk I" || Titan.ttn_font == "Autodesk Symbols I" || Titan.ttn_font == "GOST Common")
                {
                    symbolK = "\uE71A";
                }
                else
                {
                    symbolK = "К";
                }
            }

            // The loop walks backwards, so a removal does not shift entries still to be visited.
            // Entries whose reduced length is exactly 0 are removed from Titan.WeldSchedule
            // itself, so the change lasts beyond this call and shows in any later read of that
            // list.
            for (int index = Titan.WeldSchedule.Count() - 1; index >= 0; index--)
            {//то удаляем эту деталь из спецификации - не нужна
                if (Titan.WeldSchedule[index].wldReduceLenght == 0)
                {
                    Titan.WeldSchedule.Remove(Titan.WeldSchedule[index]);
                }
            }

            //Для вывода в ведомость
            List<Tuple<string, string>> weldItems = new List<Tuple<string, string>>();
            // Collects the distinct column labels over all parts. The label text built here must
            // match, character for character, the text rebuilt in the fill loop below; otherwise
            // no cell in that column would be written.
            foreach (var WMP in Titan.WeldSchedule)
            {
                foreach (var weld in WMP.wldMPstring)
                {
                    string nodePart;
                    // Type-and-thickness mode builds labels as type + "-" + symbolK + thickness;
                    // thickness-only mode builds symbolK + thickness. Example, metric and
                    // thickness only: welds of 6 and 8 give labels T6 and T8 when symbolK is T.
                    if (radioButtonTypeThick.Checked)
                    {
                        if (Titan.ttn_units == "imperial")
                        {
                            nodePart = weld.WeldType + "-" + symbolK + Converter.DistanceToString(weld.WeldThickness, DistanceUnitFormat.Architectural, Titan.ttn_roundThickness);
                        }
                        else
                        {
                            nodePart = weld.WeldType + "-" + symbolK + weld.WeldThickness.ToString();
                        }
                    }
                    else
                    {
                        if (Titan.ttn_units == "imperial")
                        {
                            nodePart = symbolK + Converter.DistanceToString(weld.WeldThickness, DistanceUnitFormat.Architectural, Titan.ttn_roundThickness);
                        }
                        else
                        {
                            nodePart = symbolK + weld.WeldThickness.ToString();
                        }
                    }

                    // Item2 is the sort key produced by Titan.AddZerosToNum. Tuple equality
                    // compares both items, so a label already present is not added again.
                    Tuple<string, string> weldItem = new Tuple<string, string>(nodePart, Titan.AddZerosToNum(nodePart));
                    if (!weldItems.Contains(weldItem))
                    {
                        weldItems.Add(weldItem);
                    }
                }
            }
            // string.Compare uses the current culture and orders the columns by the derived key,
            // not by the raw label.
            weldItems.Sort((x, y) => string.Compare(x.Item2, y.Item2));



            //Выводим в ведомость
            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            using DocumentLock docLock = doc.LockDocument();
            Database acCurDb = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase;
            using (Transaction tr = acCurDb.TransactionManager.StartTransaction())
            {
                Titan.CreateTextStyleAndGetCoordinates();

                BlockTableRecord acBlkTblRec = tr.GetObject(Titan.msId, OpenMode.ForWrite) as BlockTableRecord;

                //Создаем таблицу
                Table acTable = new Table();
                TextStyleTable textStyleTable = tr.GetObject(acCurDb.TextStyleTableId, OpenMode.ForRead) as TextStyleTable;

                // Rows are title, header, sub-header, label row, one row per part and the totals
                // row, so 5 + parts. Columns are assembly and quantity, one per label, then
                // per-assembly and overall reduced length, so 4 + labels. Example: 3 parts and 2
                // labels give 8 rows and 6 columns.
                int maxRow = 5 + Titan.WeldSchedule.Count();
                int maxCol = 4 + weldItems.Count();

                double tabWidth = 0;


                acTable.SetSize(maxRow, maxCol);
                Titan.SetTableTextMargin(acTable, maxCol, maxRow);
                acTable.SetRowHeight(Titan.ttn_rowHeightDet);

                // There are five configured widths: 0 and 1 for the first two columns, 2 repeated
                // for every label column, and 3 and 4 for the two reduced-length columns. Any
                // parse failure resets all five to the defaults.
                double[] columnWidth = new double[5];
                try
                {
                    columnWidth[0] = double.Parse(Titan.ReadINI(Titan.iniOptionsPath, "TabColumnWidth", "BOWC0"));
                    columnWidth[1] = double.Parse(Titan.ReadINI(Titan.iniOptionsPath, "TabColumnWidth", "BOWC1"));
                    columnWidth[2] = double.Parse(Titan.ReadINI(Titan.iniOptionsPath, "TabColumnWidth", "BOWC2"));
                    columnWidth[3] = double.Parse(Titan.ReadINI(Titan.iniOptionsPath, "TabColumnWidth", "BOWC3"));
                    columnWidth[4] = double.Parse(Titan.ReadINI(Titan.iniOptionsPath, "TabColumnWidth", "BOWC4"));
                }
                catch
                {
                    //Если не прочитали значения оставляем по умолчанию
                    columnWidth[0] = 16;
                    columnWidth[1] = 16;
                    columnWidth[2] = 18;
                    columnWidth[3] = 25;
                    columnWidth[4] = 25;
                }

                // For i = 3 and 4 the width goes to column labels + i - 1, which is labels + 2 and
                // labels + 3. tabWidth = w0 + w1 + w2 × labels + w3 + w4. The defaults with 2
                // labels give 16 + 16 + 36 + 25 + 25 = 118, or about 4.65 when divided by 25.4 for
                // inch units.
                if (Titan.inchDrawUnit)
                {
                    //Первые две колонки
                    for (int i = 0; i < columnWidth.Count(); i++)
                    {
                        if (i < 2)
                            acTable.Columns[i].Width = columnWidth[i] / 25.4;

                        //Третья колонка
                        if (i == 2)
                            for (int j = 2; j < weldItems.Count() + 2; j++)
                                acTable.Columns[j].Width = columnWidth[i] / 25.4;

                        //остальные колонки
                        if (i > 2)
                            acTable.Columns[weldItems.Count() + i - 1].Width = columnWidth[i] / 25.4;

                        if (i != 2)
                            tabWidth += columnWidth[i] / 25.4;
                        if (i == 2)
                            tabWidth += columnWidth[i] / 25.4 * weldItems.Count();

                    }
                }
                else
                {
                    //Первые две колонки
                    for (int i = 0; i < columnWidth.Count(); i++)
                    {
                        if (i < 2)
                            acTable.Columns[i].Width = columnWidth[i];

                        //Третья колонка
                        if (i == 2)
                            for (int j = 2; j < weldItems.Count() + 2; j++)
                                acTable.Columns[j].Width = columnWidth[i];

                        //остальные колонки
                        if (i > 2)
                            acTable.Columns[weldItems.Count() + i - 1].Width = columnWidth[i];

                        if (i != 2)
                            tabWidth += columnWidth[i];
                        if (i == 2)
                            tabWidth += columnWidth[i] * weldItems.Count();
                    }
                }

                // As in CreateListOfBolts, subtracting tabWidth puts the table's right edge at
                // as_XcoordinateSpec.
                acTable.Position = new Point3d(Titan.as_XcoordinateSpec - tabWidth, Titan.as_YcoordinateSpec, 0);

                //Заголовок
                acTable.Cells[0, 0].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Bill of weld lines");
                acTable.Cells[1, 0].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Assembly"); //Марка детали
                acTable.Cells[1, 1].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Quantity, pcs."); //Кол-во
                if (Titan.ttn_units == "imperial")
                {
                    acTable.Cells[1, 2].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weld length, inch"); //Длина шва
                }
                else
                {
                    // The metric length header follows checkBoxWldMeters, the same flag that
                    // divides cell values by 1000 below.
                    if (checkBoxWldMeters.Checked)
                        acTable.Cells[1, 2].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weld length, m"); //Длина шва
                    else
                        acTable.Cells[1, 2].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Weld length, mm"); //Длина шва
                }

                // Row 2 names the two column groups: the weld labels and the reduced lengths. The
                // labels themselves go in row 3, which also holds the per-assembly and overall
                // headings.
                acTable.Cells[2, 2].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "By weld types"); //По катетам и типу
                acTable.Cells[2, 2 + weldItems.Count].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Fetch weld"); //Приведенный
                acTable.Cells[3, 2 + weldItems.Count].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "By assembly"); //На марку
                acTable.Cells[3, 3 + weldItems.Count].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "By all"); //Итого

                // The totals label goes in the first cell of the last row. Later it is merged
                // across every column except the last.
                acTable.Cells[maxRow - 1, 0].TextString = Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Total lenght:");

                //Записываем типы швов и катеты
                for (int j = 0; j < weldItems.Count; j++)
                {
                    acTable.Cells[3, j + 2].TextString = weldItems[j].Item1;
                }

                // These merges shape the header. Assembly and quantity span rows 1 to 3. Row 1
                // spans column 2 to the end. Row 2 splits into the label group (columns 2 to
                // labels + 1) and the reduced-length group (labels + 2 to labels + 3). Example
                // with 2 labels: the groups are columns 2 to 3 and 4 to 5.
                acTable.MergeCells(CellRange.Create(acTable, 1, 0, 3, 0));
                acTable.MergeCells(CellRange.Create(acTable, 1, 1, 3, 1));
                acTable.MergeCells(CellRange.Create(acTable, 1, 2, 1, weldItems.Count() + 3));
                acTable.MergeCells(CellRange.Create(acTable, 2, weldItems.Count() + 2, 2, weldItems.Count() + 3));
                acTable.MergeCells(CellRange.Create(acTable, 2, 2, 2, weldItems.Count() + 1));

                // Part x goes to table row x + 4. Every weld of the part is tested against each
                // label column, with the label rebuilt in the same format used when collecting.
                for (int x = 0; x < Titan.WeldSchedule.Count(); x++)
                {
                    acTable.Cells[x + 4, 0].TextString = Titan.WeldSchedule[x].wldMainPartName;
                    acTable.Cells[x + 4, 1].TextString = Titan.WeldSchedule[x].wldMPQty.ToString();
                    for (int y = 0; y < weldItems.Count; y++)
                    {
                        foreach (var weld in Titan.WeldSchedule[x].wldMPstring)
                        {
                            // In type-and-thickness mode a matching weld writes its length into
                            // the cell. In metric with checkBoxWldMeters on, the length is divided
                            // by 1000 and rounded to 2 places, so 1250 mm becomes 1.25.
                            if (radioButtonTypeThick.Checked)
                            {
                                if (Titan.ttn_units == "imperial")
                                {
                                    if (weld.WeldType + "-" + symbolK + Converter.DistanceToString(weld.WeldThickness, DistanceUnitFormat.Architectural, Titan.ttn_roundThickness) == weldItems[y].Item1)
                                    {
                                        acTable.Cells[x + 4, y + 2].TextString = Converter.DistanceToString(weld.WeldLength, DistanceUnitFormat.Architectural, Titan.ttn_roundLenght);
                                    }
                                }
                                else
                                {
                                    if (weld.WeldType + "-" + symbolK + weld.WeldThickness.ToString() == weldItems[y].Item1)
                                    {
                                        if (checkBoxWldMeters.Checked)
                                            acTable.Cells[x + 4, y + 2].TextString = Math.Round(weld.WeldLength / 1000, 2).ToString();
                                        else
                                            acTable.Cells[x + 4, y + 2].TextString = weld.WeldLength.ToString();
                                    }
                                }
                            }
                            else
                            {
                                if (Titan.ttn_units == "imperial")
                                {
                                    if (symbolK + Converter.DistanceToString(weld.WeldThickness, DistanceUnitFormat.Architectural, Titan.ttn_roundThickness) == weldItems[y].Item1)
                                    {
                                        // Lengths that share a label are summed, as in metric.
                                        string previous = acTable.Cells[x + 4, y + 2].TextString;
                                        // An empty cell starts the sum at 0. Otherwise the
                                        // architectural text written by the previous match is
                                        // parsed back to a number, so each further weld with this
                                        // label adds to it.
                                        double sum = string.IsNullOrEmpty(previous) ? 0 : Converter.StringToDistance(previous, DistanceUnitFormat.Architectural);
                                        acTable.Cells[x + 4, y + 2].TextString = Converter.DistanceToString(sum + weld.WeldLength, DistanceUnitFormat.Architectural, Titan.ttn_roundLenght);
                                    }
                                }
                                else
                                {
                                    // The sum goes through the cell text: TryParse fails on an
                                    // empty cell, so the first weld starts the value. In meters
                                    // the stored text is already rounded, so 300 and 450 mm give
                                    // 0.3 and then Math.Round(0.3 + 0.45, 2) = 0.75. In
                                    // millimetres they give 300, then 750. Parsing and printing
                                    // both use the current culture, so the round trip agrees.
                                    if (symbolK + weld.WeldThickness.ToString() == weldItems[y].Item1)
                                    {
                                        double previousLength;
                                        if (checkBoxWldMeters.Checked)
                                        {
                                            if (double.TryParse(acTable.Cells[x + 4, y + 2].TextString, out previousLength))
                                            {
                                                acTable.Cells[x + 4, y + 2].TextString = Math.Round(previousLength + weld.WeldLength / 1000, 2).ToString();
                                            }
                                            else
                                            {
                                                acTable.Cells[x + 4, y + 2].TextString = Math.Round(weld.WeldLength / 1000, 2).ToString();
                                            }
                                        }
                                        else
                                        {

                                            if (double.TryParse(acTable.Cells[x + 4, y + 2].TextString, out previousLength))
                                            {
                                                acTable.Cells[x + 4, y + 2].TextString = (previousLength + weld.WeldLength).ToString();
                                            }
                                            else
                                            {
                                                acTable.Cells[x + 4, y + 2].TextString = weld.WeldLength.ToString();
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }

                    // The per-assembly cell shows wldReduceLenght, and the overall cell multiplies
                    // it by wldMPQty. Example: 1200 mm with quantity 3 gives 1.2 and 3.6 in
                    // meters, or 1200 and 3600 in millimetres.
                    if (Titan.ttn_units == "imperial")
                    {
                        //по маркам
                        acTable.Cells[x + 4, weldItems.Count() + 2].TextString = Converter.DistanceToString(Titan.WeldSchedule[x].wldReduceLenght, DistanceUnitFormat.Architectural, Titan.ttn_roundLenght);
                        //По всем
                        acTable.Cells[x + 4, weldItems.Count() + 3].TextString = Converter.DistanceToString(Titan.WeldSchedule[x].wldReduceLenght * Titan.WeldSchedule[x].wldMPQty, DistanceUnitFormat.Architectural, Titan.ttn_roundLenght);
                    }
                    else
                    {
                        if (checkBoxWldMeters.Checked)
                        {
                            //по маркам
                            acTable.Cells[x + 4, weldItems.Count() + 2].TextString = Math.Round(Titan.WeldSchedule[x].wldReduceLenght / 1000, 2).ToString();
                            //По всем
                            acTable.Cells[x + 4, weldItems.Count() + 3].TextString = Math.Round(Titan.WeldSchedule[x].wldReduceLenght * Titan.WeldSchedule[x].wldMPQty / 1000, 2).ToString();
                        }
                        else
                        {
                            //по маркам
                            acTable.Cells[x + 4, weldItems.Count() + 2].TextString = Math.Round(Titan.WeldSchedule[x].wldReduceLenght, Titan.ttn_roundLenght).ToString();
                            //По всем
                            acTable.Cells[x + 4, weldItems.Count() + 3].TextString = Math.Round(Titan.WeldSchedule[x].wldReduceLenght * Titan.WeldSchedule[x].wldMPQty, Titan.ttn_roundLenght).ToString();
                        }
                    }


                    // Part rows take the detail font height, alignment and text style.
                    acTable.Rows[x + 4].TextHeight = Titan.ttn_fontHeightDet;
                    acTable.Rows[x + 4].Alignment = (CellAlignment)Titan.ttn_fontAlignDet;
                    acTable.Rows[x + 4].TextStyleId = textStyleTable[Titan.as_textStyle];
                }

                //Указываем итоги
                double totalWeldLength = 0;
                // The grand total repeats the per-row product over all parts before any rounding.
                // It can differ in the last digit from the sum of the rounded values shown in the
                // overall column.
                for (int j = 0; j < Titan.WeldSchedule.Count(); j++)
                {
                    totalWeldLength += Titan.WeldSchedule[j].wldReduceLenght * Titan.WeldSchedule[j].wldMPQty;
                }

                // The total goes in the bottom-right cell, below the overall column.
                if (Titan.ttn_units == "imperial")
                {
                    acTable.Cells[maxRow - 1, maxCol - 1].TextString = Converter.DistanceToString(totalWeldLength, DistanceUnitFormat.Architectural, Titan.ttn_roundLenght);
                }
                else
                {
                    if (checkBoxWldMeters.Checked)
                        acTable.Cells[maxRow - 1, maxCol - 1].TextString = Math.Round(totalWeldLength / 1000, 2).ToString();
                    else
                        acTable.Cells[maxRow - 1, maxCol - 1].TextString = Math.Round(totalWeldLength, Titan.ttn_roundLenght).ToString();
                }

                // The title spans every column, however many label columns were added.
                acTable.MergeCells(CellRange.Create(acTable, 0, 0, 0, maxCol - 1));

                // All four header rows (title, header, sub-header and label row) get the header
                // height and font.
                for (int i = 0; i < 4; i++)
                {
                    acTable.Rows[i].TextHeight = Titan.ttn_fontHeightHead;
                    acTable.Rows[i].Alignment = (CellAlignment)Titan.ttn_fontAlignHead;
                    acTable.Rows[i].Height = Titan.ttn_rowHeightHead;
                    acTable.Rows[i].TextStyleId = textStyleTable[Titan.as_textStyle];
                }

                // In the totals row, the label cell is right aligned and merged across every
                // column but the last, so it sits beside the value in column maxCol - 1.
                acTable.Cells[maxRow - 1, 0].Alignment = CellAlignment.MiddleRight;
                acTable.MergeCells(CellRange.Create(acTable, maxRow - 1, 0, maxRow - 1, maxCol - 2));
                acTable.Rows[maxRow - 1].TextHeight = Titan.ttn_fontHeightHead;
                acTable.Cells[maxRow - 1, maxCol - 1].Alignment = (CellAlignment)Titan.ttn_fontAlignDet;
                acTable.Rows[maxRow - 1].Height = Titan.ttn_rowHeightHead;
                acTable.Rows[maxRow - 1].TextStyleId = textStyleTable[Titan.as_textStyle];


                // Breaking with repeated top labels is set before GenerateLayout, as for the bolt
                // table.
                acTable.BreakOptions = TableBreakOptions.EnableBreaking; //разрыв на страницы
                acTable.BreakOptions |= TableBreakOptions.RepeatTopLabels; //повторение строки заголовка при разрыве страницы
                acTable.GenerateLayout();
                // The table is appended and registered, and it becomes permanent only when
                // tr.Commit runs.
                acBlkTblRec.AppendEntity(acTable);
                tr.AddNewlyCreatedDBObject(acTable, true);

                // Сохраняем изменения
                tr.Commit();
            }

        }
    }
}
