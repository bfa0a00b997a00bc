/*
 * Turns the dialog's text entries into Advance Steel levels, grids and, when asked, one model view
 * per axis, then saves the entries through Titan.WriteINI and closes. OK_Click checks
 * TitanGlobalCondition.TryAuthorizeCommand and then calls CreateGrid. CreateGrid parses both span
 * entries into (count, size) pairs, builds the running axis positions, pads the axis labels to the
 * axis count, and then creates a level, and sometimes two grids, for each level entry. Units,
 * language and the Advance Steel version come from Titan's static fields, and they change both the
 * parsing and what gets built. The two Auto check boxes switch the label text boxes between locked
 * defaults and manual entry, and LetArrayCorrection fills in any letter labels that are missing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.AdvanceSteel.BuildingStructure;
using Autodesk.AdvanceSteel.DotNetRoots.Units;

namespace Allano
{
    public partial class grdForm : Form
    {

        /// <summary>
        /// The constructor replaces the designer's Russian captions with the strings Titan.ReadINI
        /// returns for English keys from the translation file.
        /// </summary>
        public grdForm()
        {
            // This call must come first, because the label and check box fields are only created
            // inside it.
            InitializeComponent();

            this.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Create levels and grids");
            label1.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "1. Spans quantity and size along numerical axes");
            label2.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "2. Spans quantity and size along letter axes");
            label3.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "3. Workplane levels");
            label4.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "4. Lengthwise axes names");
            label5.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "5. Transverse axes names");
            label6.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "6. Create views by axes");
            label7.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "7. Letter axes direction");

            chBxAutoNum.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Auto");
            chBxAutoLet.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Auto");
        }

        private void grdForm_Load(object sender, EventArgs e)
        {

        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// An unchecked Auto box unlocks txtBoxLetSym for manual labels with a normal background. A
        /// checked one locks it again with the same InactiveCaption color the designer gives it at
        /// start.
        /// </summary>
        private void chBxAutoLet_CheckedChanged(object sender, EventArgs e)
        {
            if (!chBxAutoLet.Checked)
            {
                txtBoxLetSym.Enabled = true;
                txtBoxLetSym.BackColor = SystemColors.Window;
            }

            else
            {
                txtBoxLetSym.Enabled = false;
                txtBoxLetSym.BackColor = SystemColors.InactiveCaption;
            }
        }

        /// <summary>
        /// This mirrors chBxAutoLet_CheckedChanged for the numeric labels box.
        /// </summary>
        private void chBxAutoNum_CheckedChanged(object sender, EventArgs e)
        {
            if (!chBxAutoNum.Checked)
            {
                txtBoxNumSym.Enabled = true;
                txtBoxNumSym.BackColor = SystemColors.Window;
            }

            else
            {
                txtBoxNumSym.Enabled = false;
                txtBoxNumSym.BackColor = SystemColors.InactiveCaption;
            }
        }

        /// <summary>
        /// If authorization fails, nothing is built and the dialog stays open.
        /// </summary>
        private void OK_Click(object sender, EventArgs e)
        {
            if (!TitanGlobalCondition.TryAuthorizeCommand(
                "grdForm.OK_Click")) return;
            CreateGrid();
        }

        /// <summary>
        /// Creates the levels, the grids and, when asked, the views that the dialog describes,
        /// saves the entries and closes; a bad entry shows the input rules and keeps it open.
        /// </summary>
        internal void CreateGrid()
        {
            // All levels, grids and views below are created in this manager's current building
            // structure object.
            Autodesk.AdvanceSteel.BuildingStructure.BuildingStructureManager bsmanager = Autodesk.AdvanceSteel.BuildingStructure.BuildingStructureManager.getBuildingStructureManager();
            string numAxesText = this.txtBoxNumAx.Text;
            string letAxesText = this.txtBoxLetAx.Text;
            string[] NumSymbols = { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" };
            string[] LetSymbols = { "A", "B", "C", "D", "E", "G", "H", "I", "J", "K", "L", "M" };
            string[] LetSymbolsRu = { "А", "Б", "В", "Г", "Д", "Е", "Ж", "И", "К", "Л", "М", "Н" };
            
            // The language choice runs first, so manual labels on the next two lines override both
            // the Latin and the Cyrillic defaults.
            if (Titan.ttn_language == "Lang_RU" || Titan.ttn_language == "Lang_UA") {LetSymbols = LetSymbolsRu;}
            // When Auto is off the box text is split on spaces. An empty box gives an empty array,
            // which LetArrayCorrection later fills entirely with generated letters.
            if (chBxAutoLet.Checked == false) {LetSymbols = txtBoxLetSym.Text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);}
            if (chBxAutoNum.Checked == false) {NumSymbols = txtBoxNumSym.Text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);}

            try
            {
                //продольные оси
                List<Tuple<int, double>> spanListNum = new List<Tuple<int, double>>();
                //поперечные оси
                List<Tuple<int, double>> spanListLet = new List<Tuple<int, double>>();

                // Both position lists start with the origin, so each direction ends with one more
                // axis than it has spans.
                List<double> AxisLetLocations = new List<double>() { 0 };
                List<double> AxisNumLocations = new List<double>() { 0 };

                double spanNumProj = 0;
                double spanLetProj = 0;

                string[] strArrayNum;
                // Imperial entries are split on '_' instead of spaces, because an architectural
                // distance can itself contain spaces.
                if (Titan.ttn_units == "imperial")
                {
                    strArrayNum = numAxesText.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                }
                else
                {
                    strArrayNum = numAxesText.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                }

                // Each token is either "count*size" or a single size, which counts as one span.
                // For example, "2*2000 6*6000 3000" gives (2,2000), (6,6000) and (1,3000).
                for (int ind = 0; ind < strArrayNum.Count(); ind++)
                {
                    if (strArrayNum[ind].Contains('*'))
                    {
                        // A count that is not an integer makes int.Parse throw, and the catch
                        // block then shows the input rules.
                        string strCount = strArrayNum[ind].Substring(0, strArrayNum[ind].IndexOf('*'));

                        // A group of more than 50 spans stops the command with a warning before
                        // anything has been created, and the dialog stays open.
                        if (int.Parse(strCount) > 50)
                        {
                            MessageBox.Show(
                                Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Check the text box, spans quantity are too large."),
                                Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Warning!"));

                            return;
                        }

                        // The size is the text after '*'. A token such as "3*" leaves an empty
                        // string, which fails to parse and goes to the catch block.
                        string strSpan = strArrayNum[ind].Substring(strArrayNum[ind].IndexOf('*') + 1);
                        double spanSize;

                        if (Titan.ttn_units == "imperial")
                        {
                            // StringToDistance reads feet-and-inches text as inches, and the 25.4
                            // factor turns that into millimetres.
                            spanSize = 25.4 * Autodesk.AutoCAD.Runtime.Converter.StringToDistance(
                                                strSpan, Autodesk.AutoCAD.Runtime.DistanceUnitFormat.Architectural);
                        }
                        else
                        {
                            spanSize = double.Parse(strSpan);

                        }

                        spanListNum.Add(
                            new Tuple<int, double>(int.Parse(strCount),spanSize));

                    }
                    else
                    {
                        double spanSize;

                        if (Titan.ttn_units == "imperial")
                        {
                            spanSize = 25.4 * Autodesk.AutoCAD.Runtime.Converter.StringToDistance(
                                strArrayNum[ind], Autodesk.AutoCAD.Runtime.DistanceUnitFormat.Architectural);
                        }

                        else
                        {
                            spanSize = double.Parse(strArrayNum[ind]);

                        }

                        spanListNum.Add(new Tuple<int, double>(1, spanSize));

                    }
                }

                // The total length and the axis positions grow together. For the example above,
                // spanNumProj = 4000 + 36000 + 3000 = 43000, and the positions are 0, 2000, 4000,
                // 10000, …, 40000, 43000, which makes 10 axes.
                foreach (Tuple<int, double> span in spanListNum)
                {
                    spanNumProj += span.Item1 * span.Item2;

                    for (int i = 1; i <= span.Item1; i++)
                    {
                        AxisNumLocations.Add(AxisNumLocations.Last() + span.Item2);
                    }
                }

                string[] strArrayLet;
                if (Titan.ttn_units == "imperial")
                {
                    strArrayLet = letAxesText.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                }
                else
                {
                    strArrayLet = letAxesText.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                }

                // This parses the letter-axis entry with the same token rules as the numeric one.
                for (int ind = 0; ind < strArrayLet.Count(); ind++)
                {
                    if (strArrayLet[ind].Contains('*'))
                    {
                        string strCount = strArrayLet[ind].Substring(0, strArrayLet[ind].IndexOf('*'));

                        if (int.Parse(strCount) > 50) {
                            MessageBox.Show(
                                Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Check the text box, spans quantity are too large."),
                                Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Warning!"));

                            return;
                        }

                        string strSpan = strArrayLet[ind].Substring(strArrayLet[ind].IndexOf('*') + 1);
                        double spanSize;

                        if (Titan.ttn_units == "imperial")
                        {
                            spanSize = 25.4 * Autodesk.AutoCAD.Runtime.Converter.StringToDistance(
                                                strSpan, Autodesk.AutoCAD.Runtime.DistanceUnitFormat.Architectural);
                        }
                        else
                        {
                            spanSize = double.Parse(strSpan);

                        }
                        spanListLet.Add(
                            new Tuple<int, double>(int.Parse(strCount), spanSize));

                    }
                    else
                    {
                        double spanSize;

                        if (Titan.ttn_units == "imperial")
                        {
                            spanSize = 25.4 * Autodesk.AutoCAD.Runtime.Converter.StringToDistance(
                                strArrayLet[ind], Autodesk.AutoCAD.Runtime.DistanceUnitFormat.Architectural);
                        }

                        else
                        {
                            spanSize = double.Parse(strArrayLet[ind]);

                        }

                        spanListLet.Add(new Tuple<int, double>(1, spanSize));
                    }
                }

                // The letter spans build spanLetProj and AxisLetLocations, which become the grid
                // width and the view positions.
                foreach (Tuple<int, double> span in spanListLet)
                {

                    spanLetProj += span.Item1 * span.Item2;

                    for (int i = 1; i <= span.Item1; i++)
                    {
                        AxisLetLocations.Add(AxisLetLocations.Last() + span.Item2);
                    }
                }


                // Locations include the origin, so there are spans + 1 axes. The padding also
                // covers the letter view names, which index LetSymbols by axis.
                if (LetSymbols.Count() < AxisLetLocations.Count())
                {
                    LetSymbols = LetArrayCorrection(AxisLetLocations.Count(), LetSymbols);
                }


                // Numeric labels are padded with position numbers that continue from the current
                // label count. Manual labels "A B" with 4 axes become "A B 3 4".
                if (NumSymbols.Count() < AxisNumLocations.Count())
                {
                    List<string> numAxisLabels = NumSymbols.ToList();

                    for (int i = NumSymbols.Count() + 1; i <= AxisNumLocations.Count(); i++)
                    {
                        numAxisLabels.Add(i.ToString());
                    }

                    NumSymbols = numAxisLabels.ToArray();
                }

                // Levels are split with the same unit-dependent separator as the spans.
                string[] strArrayLvls;
                if (Titan.ttn_units == "imperial")
                {
                    strArrayLvls = this.txtBoxLvls.Text.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                }
                else
                {
                    strArrayLvls = this.txtBoxLvls.Text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                }
                double[] Levels = new double[strArrayLvls.Count()];

                for (int ind = 0; ind < strArrayLvls.Count(); ind++)
                {
                    if (Titan.ttn_units == "imperial")
                    {
                        Levels[ind] = 25.4 * Autodesk.AutoCAD.Runtime.Converter.StringToDistance(
                        strArrayLvls[ind], Autodesk.AutoCAD.Runtime.DistanceUnitFormat.Architectural);
                    }
                    else
                    { 
                        Levels[ind] = Convert.ToDouble(strArrayLvls[ind]); 
                    }

                    // The level name uses the raw text token, so imperial levels keep their typed
                    // feet-and-inches form in the name.
                    string levelName = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Level") + " " + strArrayLvls[ind];
                    // A level is created for every entry, even when the version check below skips
                    // the grids.
                    LevelObject.Create(bsmanager.CurrentBSO.LevelTreeObject, levelName, Levels[ind], null, null);

                    // If Titan.asVer does not parse, asVerNum stays 0, so grids are built on every
                    // level.
                    int asVerNum;
                    int.TryParse(Titan.asVer, out asVerNum);

                    // On version 2023 and later, grids are only built on the level at exactly 0.
                    if (asVerNum < 2023 || Levels[ind] == 0)   //На 2023 версии крашится
                    {
                        // The numeric grid starts at the origin, raised to the level's height. It
                        // is given the first group's total length, the full letter-direction
                        // extent and the first group's count plus one axes.
                        Grid1D gr1 = new Grid1D(Matrix3d.GetTranslation(new Vector3d(0, 0, Levels[ind])),
                                                    spanListNum[0].Item1 * spanListNum[0].Item2, spanLetProj, spanListNum[0].Item1 + 1);
                        // Every group after the first is appended as a further sequence of equal
                        // spans.
                        if (spanListNum.Count() > 1)
                        {
                            for (int i = 1; i < spanListNum.Count(); i++)
                            {
                                gr1.AddSequence(spanListNum[i].Item1, spanListNum[i].Item2);
                            }
                        }

                        gr1.WriteToDb();

                        // The level-0 grid gets ReprMode 2, and grids on other levels get ReprMode
                        // 0.
                        if (Levels[ind] != 0)
                        {
                            gr1.ReprMode = 0;
                        }
                        else
                        {
                            gr1.ReprMode = 2;
                        }

                        // Manual labels are passed as explicit symbols, while Auto uses a numbered
                        // series that starts at "1".
                        if (!(chBxAutoNum.Checked))
                        {
                            gr1.NumberingType = Grid.eNumberingType.cSYMBOLS;
                            gr1.setNumberingValues(NumSymbols);
                        }
                        else
                        {
                            gr1.NumberingType = Grid.eNumberingType.cSERIES;
                            gr1.NumberingStart = "1";
                        }

                        gr1.AxisFrame = true;

                        Matrix3d matrixGr2 = new Matrix3d();
                        // The letter grid's origin is at the far numeric end (spanNumProj, 0). Its
                        // local X runs along world +Y and its local Y runs along world −X, so its
                        // axes cross the whole numeric width.
                        matrixGr2.SetCoordSystem(
                                new Point3d(spanNumProj, 0, Levels[ind]), new Vector3d(0, 1, 0), new Vector3d(-1, 0, 0), new Vector3d(0, 0, 1));
                        Grid1D gr2 = new Grid1D(matrixGr2,
                                                    spanListLet[0].Item1 * spanListLet[0].Item2, spanNumProj, spanListLet[0].Item1 + 1);
                        if (spanListLet.Count() > 1)
                        {
                            for (int i = 1; i < spanListLet.Count(); i++)
                            {
                                gr2.AddSequence(spanListLet[i].Item1, spanListLet[i].Item2);
                            }
                        }

                        gr2.WriteToDb();

                        if (Levels[ind] != 0)
                        {
                            gr2.ReprMode = 0;
                        }
                        else
                        {
                            gr2.ReprMode = 2;
                        }

                        // Letter axes always use explicit symbols, so LetSymbols needs an entry
                        // for every axis, which the padding earlier provides.
                        gr2.NumberingType = Grid.eNumberingType.cSYMBOLS;
                        gr2.setNumberingValues(LetSymbols);
                        gr2.AxisFrame = true;
                    }
                }

                // Views are made only after every level has been processed, and they are all
                // placed at Z = 0.
                if (chckBoxAutoView.Checked == true)
                {
                    Vector3d viewNumDir = new Vector3d(0, -1, 0);
                    Vector3d upNumDir = new Vector3d(0, 0, 1);
                    Vector3d normalNumDir = new Vector3d(-1, 0, 0);

                    Vector3d viewLetDir = new Vector3d(1, 0, 0);
                    Vector3d upLetDir = new Vector3d(0, 0, 1);
                    Vector3d normalLetDir = new Vector3d(0, -1, 0);

                    int nrIn = 1;
                    int nlIn = 1;
                    // Only an INI value of exactly -1 reverses the view direction. A missing
                    // value, one that does not parse, or any other value keeps the default.
                    if (int.TryParse(Titan.ReadINI(Titan.iniOptionsPath, "GridOptions", "viewNumDirection"), out nrIn) && nrIn == -1)
                    { viewNumDir = new Vector3d(0, 1, 0); upNumDir = new Vector3d(0, 0, 1); normalNumDir = new Vector3d(1, 0, 0); }
                    if (int.TryParse(Titan.ReadINI(Titan.iniOptionsPath, "GridOptions", "viewLetDirection"), out nlIn) && nlIn == -1)
                    { viewLetDir = new Vector3d(-1, 0, 0); upLetDir = new Vector3d(0, 0, 1); normalLetDir = new Vector3d(0, 1, 0); }

                    // There is one view per numeric axis, placed at the axis position and halfway
                    // along the letter direction. These views are named by their position (1, 2,
                    // …), not by NumSymbols.
                    for (int i = 0; i < AxisNumLocations.Count(); i++)
                    {
                        Matrix3d matrixViewNum = new Matrix3d();
                        matrixViewNum.SetCoordSystem(
                                new Point3d(AxisNumLocations[i], spanLetProj / 2, 0),
                                viewNumDir,
                                upNumDir,
                                normalNumDir
                                );

                        ModelViewObject newViewNum = ModelViewObject.create(bsmanager.CurrentBSO.ModelViewsTreeObject,
                                                           Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Axis") + " " + (i + 1).ToString(), matrixViewNum,
                                                            (spanLetProj + 1000), 0, 1000, true, true, false,
                                                            false, true, true);

                        newViewNum.ModelViewBoxVisibility = 0;

                    }

                    // Letter views are named from LetSymbols[i], which the earlier padding keeps
                    // long enough for every axis.
                    for (int i = 0; i < AxisLetLocations.Count(); i++)
                    {
                        Matrix3d matrixViewLet = new Matrix3d();
                        matrixViewLet.SetCoordSystem(
                                new Point3d(spanNumProj / 2, AxisLetLocations[i], 0),
                                viewLetDir,
                                upLetDir,
                                normalLetDir
                                );

                        ModelViewObject newViewLet = ModelViewObject.create(bsmanager.CurrentBSO.ModelViewsTreeObject,
                                                   Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Axis") + " " + LetSymbols[i], matrixViewLet,
                                                    (spanNumProj + 1000), 0, 1000, true, true, false,
                                                    false, true, true);

                        newViewLet.ModelViewBoxVisibility = 0;

                    }
                }

                // The entries are saved only after every step above has succeeded, so a failed run
                // leaves the stored values as they were.
                Titan.WriteINI(Titan.iniOptionsPath, "GridOptions", "numAxes", this.txtBoxNumAx.Text);
                Titan.WriteINI(Titan.iniOptionsPath, "GridOptions", "letAxes", this.txtBoxLetAx.Text);
                // When Titan.asVer is exactly "2023", the levels entry is not saved. The text box
                // is set to "0" instead.
                if (Titan.asVer == "2023") {this.txtBoxLvls.Text = "0";}
                else {Titan.WriteINI(Titan.iniOptionsPath, "GridOptions", "levels", this.txtBoxLvls.Text);}
                Titan.WriteINI(Titan.iniOptionsPath, "GridOptions", "numLabels", this.txtBoxNumSym.Text);
                Titan.WriteINI(Titan.iniOptionsPath, "GridOptions", "letLabels", this.txtBoxLetSym.Text);

            }

            catch (Exception ex) 
            {
                // Any parse or creation exception lands here. The message shows the input rules
                // for the current units, followed by the exception text.
                if (Titan.ttn_units == "imperial")
                {
                    MessageBox.Show(
                        Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Check entered values.") + " "
                        + Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Input rule for spans: [Number of spans]*[Size of span (ft'-inch'')][ _ ].")
                        + " " + Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Input rule for levels: [Level (ft'-inch'')][ _ ].") + "\r\n" + ex,
                    Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Warning!"));
                }
                else
                {
                    MessageBox.Show(
                        Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Check entered values.") + " "
                        + Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Input rule for spans: [Number of spans]*[Size of span][space].")
                        + " " + Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Input rule for levels: [Level][space].") + "\r\n" + ex,
                    Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Warning!"));
                }

                // Returning here skips Close, so the user can correct the entries.
                return;
            }

            this.Close();
        }




        /// <summary>
        /// Returns letter labels for letAxisCount + 1 positions. Any supplied labels are kept at
        /// the front, and generated letters fill the positions after them.
        /// </summary>
        public static string[] LetArrayCorrection (int letAxisCount, string[] letSymbols)
        {
            List<string> symbolList = new List<string>();
            List<string> finalList = new List<string>();

            // The Cyrillic list runs from 'А' to 'Я' in code-point order and drops the 10 listed
            // letters, which leaves 22. 'Ё' lies outside this range, so it never appears.
            if (Titan.ttn_language == "Lang_RU" || Titan.ttn_language == "Lang_UA")
            {
                char[] rusExcSymbols = new char[] { 'З', 'О', 'Й', 'Ы', 'Ъ', 'Ь', 'Х', 'Ц', 'Ч', 'Щ' };

                for (char i = 'А'; i <= 'Я';  i++)
                {
                    if (!rusExcSymbols.Contains(i)) { symbolList.Add(i.ToString()); }
                }
            }

            else
            {
                // F is left out, as in the default Latin labels, so the padding goes on after M
                // with N.
                for (char i = 'A'; i <= 'Z'; i++)
                {
                    if (i != 'F') { symbolList.Add(i.ToString()); }
                }
            }

            // The loop runs while i ≤ letAxisCount, so it yields one entry more than the count.
            // Two-letter labels work while i / count − 1 is a valid index, which means i below 650
            // for Latin and below 506 for Cyrillic.
            for (int i = 0; i <= letAxisCount; i++)
            {
                if (i < symbolList.Count()) 
                {
                finalList.Add(symbolList[i]);
                }

                else
                {
                    // Past the single letters the labels take a prefix from the same list: with
                    // the 25 Latin letters, i = 25 gives "A" + "A" = "AA" and i = 50 gives "BA".
                    finalList.Add(symbolList[i / symbolList.Count() - 1] + symbolList[i % symbolList.Count()]);
                }
            }

            // Supplied labels keep their places, and only the positions after them are filled from
            // the generated list. "X Y" with a count of 5 gives X Y C D E G.
            if (letSymbols.Count() > 0)
            {
                List<string> newList = letSymbols.ToList();

                for (int i = letSymbols.Count(); i < finalList.Count(); i++)
                {
                    newList.Add(finalList[i]);
                }

                return newList.ToArray();
            }

            else { return finalList.ToArray(); }
        }
    }
    
}
