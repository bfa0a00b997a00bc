/*
 * Registers TTNGRID, along with a Russian alias. For licensed users it opens the grid dialog,
 * filled with five GridOptions values read from the options INI file. The dialog runs while the
 * document is locked and an Advance Steel transaction is open.
 */
using System;
using System.Windows.Forms;
using Autodesk.AdvanceSteel.Runtime;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.ConstructionTypes.Advanced;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AdvanceSteel.Arrangement;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.AdvanceSteel.DocumentManagement;
using Autodesk.AdvanceSteel.CADLink.Database;
using Allano;
using System.Windows.Forms.VisualStyles;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace Allano
{
    class Ubergrid
    {

        [CommandMethod("TEST_GROUP", "TTNGRID", "ТТНОСИ", CommandFlags.UsePickSet | CommandFlags.Redraw)]
        public void Create()
        {

            // Unlicensed sessions only get the free-version notice and return before any lock or
            // transaction is started.
            if (!Titan.CheckLicense())
            {
                titanOptions.ShowFreeVersionNotice(null);
                return;
            }

            ShowGridForm();
        }

        /// <summary>TTNGRID behind the licence check: fills grdForm from [GridOptions] and shows it modal.</summary>
        internal void ShowGridForm()
        {
            // The lock is taken before the transaction starts, so the commit further down runs
            // while the document is still locked. Unlocking is the last step.
            DocumentManager.LockCurrentDocument();
            Transaction tr = TransactionManager.StartTransaction();
            try
            {
                grdForm dlg = new grdForm();
                // Values are copied as raw INI text without parsing, so the dialog shows exactly
                // what the file holds.
                dlg.txtBoxNumAx.Text = Titan.ReadINI(Titan.iniOptionsPath, "GridOptions", "numAxes");
                dlg.txtBoxLetAx.Text = Titan.ReadINI(Titan.iniOptionsPath, "GridOptions", "letAxes");
                dlg.txtBoxLvls.Text = Titan.ReadINI(Titan.iniOptionsPath, "GridOptions", "levels");
                dlg.txtBoxNumSym.Text = Titan.ReadINI(Titan.iniOptionsPath, "GridOptions", "numLabels");
                dlg.txtBoxLetSym.Text = Titan.ReadINI(Titan.iniOptionsPath, "GridOptions", "letLabels");
                // Blocks until the dialog closes. The transaction is committed and the document
                // unlocked only after it returns, or after an error has been shown.
                Application.ShowModalDialog(dlg);
            }
            catch (Exception ex)
            {
                // Only the message text is shown, and the exception is not rethrown.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            tr.Commit();
            DocumentManager.UnlockCurrentDocument();
        }
    }
}
