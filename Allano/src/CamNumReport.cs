/*
 * Shows the cameras listed in Titan.CamNumReport in a grid, lets the user edit their descriptions
 * and writes those back into the model. The constructor fills the grid once from that list. A
 * click on a handle cell marks that object in the drawing, and a click on a description cell
 * enables Accept. Accept commits any pending edit, then sets each row's description on the camera
 * found by its handle, inside one locked transaction, and closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AdvanceSteel.DocumentManagement;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.ConstructionHelper;

namespace Allano
{
    public partial class CamNumReport : Form
    {
        /// <summary>
        /// Fills one row per Titan.CamNumReport tuple: handle, type key, description, style.
        /// </summary>
        public CamNumReport()
        {
            InitializeComponent();

            // Localize form
            CNRcolumn2.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Camera type");
            CNRcolumn3.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Description");
            CNRcolumn4.HeaderText = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Camera style");

            foreach (Tuple<String, String, String, String> item in Titan.CamNumReport)
            {
                // Cell order follows the column order. Only the type key is translated by camType;
                // the handle, description and style are shown as stored.
                dataGridCamRep.Rows.Add(
                        item.Item1,
                        camType(item.Item2),
                        item.Item3,
                        item.Item4
                        );
            }
            acceptButton.Text = Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Accept");
            // Stays disabled until the description column is clicked.
            acceptButton.Enabled = false;

            // Gray marks read-only columns 1 and 3.
            dataGridCamRep.Columns[1].DefaultCellStyle.BackColor = Color.LightGray;
            // Column 0, the handle, keeps the default color although it is not meant for editing
            // either.
            dataGridCamRep.Columns[3].DefaultCellStyle.BackColor = Color.LightGray;


        }

        private void dataGridCamRep_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int pointedRow = e.RowIndex;
            int pointedColm = e.ColumnIndex;
            // RowIndex is -1 for a header click.
            if (pointedColm == 0 && pointedRow >= 0)
            {
                // Column 0 holds the handle text, and only that one handle is sent to
                // MarkByHandles, as a one-item list.
                string pointedHandle = dataGridCamRep[0, pointedRow].Value.ToString();
                Titan.MarkByHandles(new List<string> { pointedHandle }, 3);
            }

            // Column 2 is the only editable one.
            if (pointedColm == 2 && pointedRow >= 0)
            {
                acceptButton.Enabled = true;
            }
        }

        private string camType(string camTypeName)
        {
            // The match is case-sensitive, so "anchor" falls through to the default.
            switch (camTypeName)
            {
                case "Anchor":
                    return Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Anchor plan");
                case "Intersection":
                    return Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Intersection");
                case "Node":
                    return Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Node");
                case "Overview":
                    return Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Overview");
                case "Roof":
                    return Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Roof plan");
                // Unknown keys show the literal "None" rather than an INI lookup.
                default:
                    return "None";

            }

        }

        private void acceptButton_Click(object sender, EventArgs e)
        {
            this.Validate();
            dataGridCamRep.Update();

            // Commits the cell still being edited, so the loop reads the typed text.
            dataGridCamRep.EndEdit();

            DocumentManager.LockCurrentDocument();
            Transaction ts = TransactionManager.StartTransaction();

            // The row count is read once, after EndEdit, so every row, including edited ones, is
            // covered.
            int rowCount = dataGridCamRep.RowCount;

            // The finally block commits and unlocks even if a row fails. Descriptions set before
            // the failure are kept, and Close is then skipped because the exception propagates.
            try
            {
                for (int j = 0; j < rowCount; j++)
                {
                    // A row's handle is read again from the grid, so the write goes to the object
                    // listed in that row.
                    string Camhandle = dataGridCamRep[0, j].Value.ToString();
                    // A cleared description cell gives an empty description.
                    string descr = Convert.ToString(dataGridCamRep[2, j].Value);
                    // Handles that don't resolve to a Camera are skipped.
                    Camera cam = FilerObject.GetFilerObjectByHandle(Camhandle) as Camera;
                    if(cam is not null)
                    {
                        // Every row is written back, changed or not.
                        cam.Description = descr;
                    }
                }
            }
            finally
            {
                ts.Commit();
                DocumentManager.UnlockCurrentDocument();
            }
            this.Close();
        }
    }
}
