/*
 * A borderless dialog that lists attached positions by name, each with a checkbox. When OK is
 * pressed, it inserts one row for each checked item into the prelim grid of the shared combine
 * form, below the row passed to the constructor. Names come from Item1 of each tuple, and Item2
 * goes into the tenth grid column of the new row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.AdvanceSteel.Modelling;
using IO = System.IO;
using AIS = Autodesk.AdvanceSteel.ConstructionTypes.Advanced;
using Path = System.IO.Path;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.ConstructionTypes.Rules;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Point3dCollection = Autodesk.AutoCAD.Geometry.Point3dCollection;

namespace Allano
{
    public partial class VEaddPos : Form
    {
        private int _rowNum;
        /// <summary>
        /// The order of this list must match the order of the checkedPos items, because checked
        /// indices are used to index into it.
        /// </summary>
        private List<Tuple<string, string>> _attachedPos;

        public VEaddPos(List<Tuple<string, string>> attachedPos, int rowNum)
        {
            InitializeComponent();
            // The button caption is taken from the Dialogs section of the translation INI file.
            buttonOK.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Add Pos");

            foreach (Tuple<string, string> pos in attachedPos)
            {
                checkedPos.Items.Add(pos.Item1, false);
            }

            _rowNum = rowNum; // select row # above gwhich insert new part, first is 0
            _attachedPos = attachedPos;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            //add positions from attached to the table
            int ind = 0;
            foreach (var elem in checkedPos.CheckedItems)
            {
                // Incrementing first puts each new row right after the previous one. For example,
                // with rowNum 2 and two checked items, the rows are inserted at 3 and 4.
                _rowNum += 1;

                // ind advances through CheckedIndices in step with CheckedItems, so Item2 comes
                // from the same tuple as the name that is shown.
                Titan.combineInfoForm2.dataGridPrelim.Rows.Insert(_rowNum, "", "", "", "", elem, "-", "", "", "", _attachedPos[checkedPos.CheckedIndices[ind]].Item2, "");
                Titan.combineInfoForm2.dataGridPrelim.ReplaceCell(1, _rowNum, new DataGridViewTextBoxCell()); //  new Position in hidden column
                // The gray background marks rows that were added from attachments.
                Titan.combineInfoForm2.dataGridPrelim.Rows[_rowNum].DefaultCellStyle.BackColor = Color.LightGray;
                Titan.combineInfoForm2.dataGridPrelim[2, _rowNum].ReadOnly = true; //              READ ONLY !!!
                Titan.combineInfoForm2.dataGridPrelim[6, _rowNum].ReadOnly = true;//               READ ONLY !!!
                Titan.combineInfoForm2.dataGridPrelim[7, _rowNum].ReadOnly = true;//               READ ONLY !!!
                Titan.combineInfoForm2.dataGridPrelim[8, _rowNum].ReadOnly = true;//how many              READ ONLY !!!
                Titan.combineInfoForm2.dataGridPrelim[10, _rowNum].ReadOnly = true;//linked to              READ ONLY !!!

                ind++;

            }

            // The dialog closes after one press of OK. If nothing is checked, it closes without
            // inserting any rows.
            this.Close();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
