/*
 * Defines Advance Steel commands on the Titan class that act on the current model: an options
 * dialog, selecting every beam with the picked beam's profile or every plate with the picked
 * plate's thickness, setting material on picked parts or bolt patterns from a dialog, grouping
 * beams by role for an auto-trim form, building a hole table per single part, camera numbering,
 * and switching representation modes. Several commands lock the document, start an Advance Steel
 * transaction, read or change objects, then commit and unlock before any modeless form opens.
 * Three commands run only when CheckLicense passes, and one only when
 * TitanGlobalCondition.TryAuthorizeCommand does. Selections and groupings pass between members of
 * the partial class through fields such as SelectedObjectsASID, roleList and dictionaryBeams.
 */
using Autodesk.AdvanceSteel.CADAccess;
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.AutoCAD.Runtime;
using ASConnPlate = Autodesk.AdvanceSteel.Modelling.Plate;
using ASCS = Autodesk.AdvanceSteel.CADAccess.TransactionManager;
using ASObjectId = Autodesk.AdvanceSteel.CADLink.Database.ObjectId;
using Transaction = Autodesk.AdvanceSteel.CADAccess.Transaction;
using Point3d = Autodesk.AdvanceSteel.Geometry.Point3d;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Windows.Forms;
using Microsoft.Win32;
using Autodesk.AdvanceSteel.Runtime;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.BoundaryRepresentation;
using System.Data.SqlClient;
using System.IO.Packaging;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;
using Autodesk.AdvanceSteel.DocumentManagement;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.AdvanceSteel.ConstructionTypes;

namespace Allano
{
    public partial class Titan
    {
        //Переменные!
        public static ObjectId msId;
        /// <summary>
        /// Static, so its value is shared by every Titan instance and persists between command
        /// invocations in the session.
        /// </summary>
        public static string docName;
        public static CombineInfoForm combineInfoForm;
        public static CombineInfoForm combineInfoForm2;


        //Функции!
        [Autodesk.AdvanceSteel.Runtime.CommandMethod("TEST_GROUP", "TTNOPTIONS", "ТТНАСТР", Autodesk.AdvanceSteel.Runtime.CommandFlags.UsePickSet | Autodesk.AdvanceSteel.Runtime.CommandFlags.Redraw)]
        public void TitanOptions()
        {
            // The lock is taken before the transaction starts and released only after it commits.
            // The same order appears in the other commands that lock.
            Autodesk.AdvanceSteel.DocumentManagement.DocumentManager.LockCurrentDocument();
            Transaction t = Autodesk.AdvanceSteel.CADAccess.TransactionManager.StartTransaction();

            Editor edit = Application.DocumentManager.MdiActiveDocument.Editor;

            // The options dialog is modal, so the lock and the transaction stay held until it
            // closes, and the commit happens only after that.
            Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new titanOptions());

            t.Commit();
            Autodesk.AdvanceSteel.DocumentManagement.DocumentManager.UnlockCurrentDocument();
        }


        [Autodesk.AdvanceSteel.Runtime.CommandMethod("TEST_GROUP", "TTNLIKEA", "ТТНКАК", Autodesk.AdvanceSteel.Runtime.CommandFlags.UsePickSet | Autodesk.AdvanceSteel.Runtime.CommandFlags.Redraw)]
        public void FindSimilarObj()
        {
            //включаем блокировку документа
            Autodesk.AdvanceSteel.DocumentManagement.DocumentManager.LockCurrentDocument();
            // The transaction stays open for the whole command so the picked object and every
            // model object can be opened and compared in it.
            Transaction t = Autodesk.AdvanceSteel.CADAccess.TransactionManager.StartTransaction();

            // A single pick. Its id is opened below as a Beam and then as a Plate, and at most one
            // of those casts can succeed, so only one branch runs.
            ASObjectId idSel = Autodesk.AdvanceSteel.CADAccess.UserInteraction.SelectObject();
            // One filter serves both branches. Only the branch matching the picked object appends
            // a class to it, so it holds exactly one accepted base class when queried.
            ClassTypeFilter f = new ClassTypeFilter();
            Editor edit = Application.DocumentManager.MdiActiveDocument.Editor;

            // Stays empty when the pick is neither a beam nor a plate. MarkIt then gets an empty
            // list.
            List<ASObjectId> SelectedIDs = new List<ASObjectId>();
            List<Autodesk.AutoCAD.DatabaseServices.ObjectId> createdIds = new List<Autodesk.AutoCAD.DatabaseServices.ObjectId>();

            //Если это элемент - Beam
            Autodesk.AdvanceSteel.Modelling.Beam pickedBeam = (DatabaseManager.Open(idSel) as Autodesk.AdvanceSteel.Modelling.Beam);
            if (null != pickedBeam)
            {
                // Accepting the base class kBeam returns every beam kind in the model, so a
                // straight beam can match a curved one with the same section.
                f.AppendAcceptedBaseClass(FilerObject.eObjectType.kBeam);
                ASObjectId[] modelIds;

                // The picked beam is among the returned ids and always matches itself, so it ends
                // up in the result as well.
                DatabaseManager.GetModelObjectIds(out modelIds, f);
                foreach (ASObjectId id in modelIds)
                {
                    Autodesk.AdvanceSteel.Modelling.Beam beam = (DatabaseManager.Open(id) as Autodesk.AdvanceSteel.Modelling.Beam);

                    // Matching is by exact section-name string. For example, two beams whose
                    // ProfSectionName values differ only in spacing are treated as different.
                    if (pickedBeam.ProfSectionName == beam.ProfSectionName)
                    {
                        SelectedIDs.Add(id);
                    }
                }
            }
            //Если это элемент - Plate
            Autodesk.AdvanceSteel.Modelling.Plate pickedPlate = (DatabaseManager.Open(idSel) as Autodesk.AdvanceSteel.Modelling.Plate);
            if (null != pickedPlate)
            {
                // Accepts the plate base class, so every plate kind in the model is compared
                // against the picked plate.
                f.AppendAcceptedBaseClass(FilerObject.eObjectType.kPlate);
                ASObjectId[] modelIds;

                DatabaseManager.GetModelObjectIds(out modelIds, f);

                foreach (ASObjectId id in modelIds)
                {
                    Autodesk.AdvanceSteel.Modelling.Plate plate = (DatabaseManager.Open(id) as Autodesk.AdvanceSteel.Modelling.Plate);

                    // Thickness is compared with ==, so plates match only when their stored values
                    // are exactly equal, not merely close.
                    if (pickedPlate.Thickness == plate.Thickness)
                    {
                        SelectedIDs.Add(id);
                    }
                }
            }

            // The collected ids go to MarkIt while the transaction is still open, and the commit
            // follows.
            MarkIt(SelectedIDs);

            t.Commit();
            Autodesk.AdvanceSteel.DocumentManagement.DocumentManager.UnlockCurrentDocument();

        }



        //Разблокировка элементов
        [Autodesk.AdvanceSteel.Runtime.CommandMethod("TEST_GROUP", "TTNUNLCKMAT", "ТТНРАЗБЛМАТ", Autodesk.AdvanceSteel.Runtime.CommandFlags.UsePickSet | Autodesk.AdvanceSteel.Runtime.CommandFlags.Redraw)]
        public void UnlockMaterial()
        {
            // This command opens a transaction but takes no document lock of its own.
            Transaction t = Autodesk.AdvanceSteel.CADAccess.TransactionManager.StartTransaction();

            // Multiple selection. KillStrange receives the list next, before it is counted, so the
            // count reflects the list after that call.
            List<ASObjectId> idsSelected = Autodesk.AdvanceSteel.CADAccess.UserInteraction.SelectObjects();

            KillStrange(idsSelected);

            int count = idsSelected.Count();

            // Runs before SetMat is built, and matArr is then passed to SetMat as its material
            // source.
            ReadSQLMat(as_UserBasePath);

            SetMat matDlg = new SetMat(count, matArr);

            // With nothing selected, no dialog appears and the transaction is committed untouched.
            if (count > 0)
            {
                Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(matDlg);
            }
            else
            {
                t.Commit();
                return;
            }
            // A null pickMaterial after the dialog closes leaves every selected element unchanged.
            if (matDlg.pickMaterial != null)
            {
                foreach (ASObjectId id in idsSelected)
                {
                    // Each remaining id is opened as AtomicElement, and the chosen material is
                    // applied to all of them together.
                    AtomicElement atomElement = DatabaseManager.Open(id) as AtomicElement;
                    atomElement.Material = matDlg.pickMaterial;
                }
            }
            t.Commit();
        }

        [Autodesk.AdvanceSteel.Runtime.CommandMethod("TEST_GROUP", "TTNUNLCKBLT", "ТТНРАЗБЛБЛТ", Autodesk.AdvanceSteel.Runtime.CommandFlags.UsePickSet | Autodesk.AdvanceSteel.Runtime.CommandFlags.Redraw)]
        public void UnlockBoltMaterial()
        {
            Transaction t = Autodesk.AdvanceSteel.CADAccess.TransactionManager.StartTransaction();

            List<ASObjectId> idsSelected = Autodesk.AdvanceSteel.CADAccess.UserInteraction.SelectObjects();

            // Exact runtime class names of the bolt pattern kinds. They are compared with
            // GetType().Name below, so any other subclass name is excluded.
            List<string> BoltTypes = new List<string> { "ScrewBoltPattern", "CircleScrewBoltPattern", "CountableScrewBoltPattern", "FinitRectScrewBoltPattern", "InfinitRectScrewBoltPattern", "InfinitMidScrewBoltPattern" };

            // Each id is opened twice: once to test for AtomicElement and once to read its type
            // name. Ids that are not atomic elements are dropped.
            List<ASObjectId> boltIds = idsSelected.Where(x => (DatabaseManager.Open(x) as AtomicElement) != null && BoltTypes.Contains((DatabaseManager.Open(x) as AtomicElement).GetType().Name)).ToList();

            // Distinct bolt standards among the picked patterns, in first-seen order. Example:
            // three patterns with standards A, B, A give [A, B].
            List<string> standartList = new List<string>();

            foreach (ASObjectId id in boltIds)
            {
                // The id is cast to ScrewBoltPattern to read Standard. A pattern that fails the
                // cast adds no standard but stays in boltIds.
                ScrewBoltPattern boltP = DatabaseManager.Open(id) as Autodesk.AdvanceSteel.Modelling.ScrewBoltPattern;

                if (boltP != null && !standartList.Contains(boltP.Standard))
                {
                    standartList.Add(boltP.Standard);

                }
            }

            // Gets the distinct standards along with as_AstorMainBasePath, and matArr is then
            // passed to the dialog built next.
            ReadSQLBolt(as_AstorMainBasePath, standartList);


            // The dialog is told how many bolt patterns will be changed.
            SetMat matDlg = new SetMat(boltIds.Count(), matArr);

            Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(matDlg);

            // When a material was chosen, it is written to every filtered pattern through its
            // BoltPattern base type.
            if (matDlg.pickMaterial != null)
            {
                foreach (ASObjectId id in boltIds)
                {
                    (DatabaseManager.Open(id) as BoltPattern).Material = matDlg.pickMaterial;
                }
            }
            t.Commit();
        }

        [Autodesk.AdvanceSteel.Runtime.CommandMethod("TEST_GROUP", "TTNAUTOTRIM", "ТТНАВТОВЫР", Autodesk.AdvanceSteel.Runtime.CommandFlags.UsePickSet | Autodesk.AdvanceSteel.Runtime.CommandFlags.Redraw)]
        public void AutoJoin()
        {

            // Without a valid licence, the notice is shown and no document lock or transaction is
            // started.
            if (!CheckLicense())
            {
                titanOptions.ShowFreeVersionNotice();
                return;
            }
            ShowAutoConnectionForm();
        }

        /// <summary>
        /// TTNAUTOTRIM behind the licence check: groups the picked beams (or the model's) by role
        /// and opens AutoConnectionForm on them.
        /// </summary>
        internal void ShowAutoConnectionForm()
        {
            // Both collections are cleared first so beams from an earlier run of the command do
            // not carry into this grouping.
            roleList.Clear();
            dictionaryBeams.Clear();

            Autodesk.AdvanceSteel.DocumentManagement.DocumentManager.LockCurrentDocument();
            Transaction t = Autodesk.AdvanceSteel.CADAccess.TransactionManager.StartTransaction();

            //Выбор всех нужных объектов
            if (GetObjectiveElementsID())
            {
                t.Commit();
                Autodesk.AdvanceSteel.DocumentManagement.DocumentManager.UnlockCurrentDocument();
                return;
            }

            //Поиск геометрии
            foreach (ASObjectId SelectedObjID in SelectedObjectsASID)
            {
                Autodesk.AdvanceSteel.Modelling.Beam beam = DatabaseManager.Open(SelectedObjID) as Autodesk.AdvanceSteel.Modelling.Beam;
                if (null != beam)
                {
                    // roleList keeps each role once, and dictionaryBeams maps each role to its
                    // beam ids. Example: beams with roles Column, Brace, Column give roleList
                    // [Brace, Column] after sorting, with Column mapped to two ids and Brace to
                    // one.
                    if (!roleList.Contains(beam.RoleDescription))
                    {
                        roleList.Add(beam.RoleDescription);
                    }

                    if (dictionaryBeams.ContainsKey(beam.RoleDescription))
                    {
                        dictionaryBeams[beam.RoleDescription].Add(SelectedObjID);
                    }
                    else
                    {
                        dictionaryBeams.Add(beam.RoleDescription, new List<ASObjectId>() { SelectedObjID });
                    }
                }
            }

            // Sorting is ordinal-or-culture default string order on the role texts, applied after
            // all beams are grouped.
            roleList.Sort();

            // No beams among the selection means no roles, so the user gets the translated warning
            // and the form is not opened.
            if (dictionaryBeams.Count() < 1)
            {
                _ = MessageBox.Show(ReadINI(ini_TransPath, "Dialogs", "Model doesn't contains beams or roles are not defined!"), ReadINI(ini_TransPath, "Dialogs", "Warning!"));
                t.Commit();
                Autodesk.AdvanceSteel.DocumentManagement.DocumentManager.UnlockCurrentDocument();
                return;
            }

            // The transaction is committed and the document unlocked before the modeless form
            // opens, so the form starts outside both.
            t.Commit();
            Autodesk.AdvanceSteel.DocumentManagement.DocumentManager.UnlockCurrentDocument();

            AutoConnectionForm aForm = new AutoConnectionForm();
            // The window title comes from the translation INI through ReadINI, with the English
            // text given as the key.
            aForm.Text = ReadINI(ini_TransPath, "Dialogs", "Auto trim");
            Autodesk.AutoCAD.ApplicationServices.Application.ShowModelessDialog(aForm);
        }




        [Autodesk.AdvanceSteel.Runtime.CommandMethod("TEST_GROUP", "TTNGETHOLES", "TTNGETHOLES", Autodesk.AdvanceSteel.Runtime.CommandFlags.UsePickSet | Autodesk.AdvanceSteel.Runtime.CommandFlags.Redraw)]
        public void GetHolesInfo()
        {
            // Same licence gate as TTNAUTOTRIM: without a licence, only the free-version notice is
            // shown.
            if (!CheckLicense())
            {
                titanOptions.ShowFreeVersionNotice();
                return;
            }
            ShowHolesList();
        }

        /// <summary>
        /// TTNGETHOLES behind the licence check: collects the holes of the picked parts (or the
        /// model's) and opens techForm on them.
        /// </summary>
        internal void ShowHolesList()
        {
            Autodesk.AdvanceSteel.DocumentManagement.DocumentManager.LockCurrentDocument();
            Transaction t = Autodesk.AdvanceSteel.CADAccess.TransactionManager.StartTransaction();

            //Выбор всех нужных объектов
            if (GetObjectiveElementsID())
            {
                t.Commit();
                Autodesk.AdvanceSteel.DocumentManagement.DocumentManager.UnlockCurrentDocument();
                return;
            }

            // The final table has one row per single-part number, hole diameter and hole type. It
            // is built in two steps: per element in tempResultList, then merged across elements.
            List<SinglePartHolesInfo> resultList = new List<SinglePartHolesInfo>();

            // Set when any processed part carries the translated "Not defined" number. It triggers
            // the confirmation prompt before the table opens.
            bool unNumberedElements = false;

            foreach (ASObjectId currentSelectedObjID in SelectedObjectsASID)
            {
                AtomicElement element = DatabaseManager.Open(currentSelectedObjID) as AtomicElement;
                if (null != element)
                {
                    // Parts whose number is the translated "Not defined" text count as
                    // unnumbered. They are still added to the table, and the only effect is the
                    // warning further down.
                    if (element.SinglePartNumber == ReadINI(ini_TransPath, "SystemValues", "Not defined"))
                    {
                        unNumberedElements = true;
                    }

                    List<SinglePartHolesInfo> tempResultList = new List<SinglePartHolesInfo>();

                    // All features of the element are fetched. Each one is tried below as a plate
                    // hole and as a beam hole, and other feature kinds add nothing.
                    List<ASObjectId> featIds = element.GetFeatures(true);
                    foreach (ASObjectId featId in featIds)
                    {
                        // Reset for every feature. It records whether the feature merged into an
                        // existing per-element row.
                        bool alreadyCounted = false;

                        //Если это фича - Отверстие в пластине 
                        ConnectionHolePlate currentFeature = DatabaseManager.Open(featId) as ConnectionHolePlate;
                        if (null != currentFeature)
                        {
                            SinglePartHolesInfo holeInfo = new SinglePartHolesInfo();

                            Point3d[] points = null;
                            // GetElementOrigins fills points with one origin per hole in the
                            // pattern, so its count becomes the hole quantity of this feature.
                            currentFeature.GetElementOrigins(ref points);

                            holeInfo.ttnSPnum = element.GetSinglePartPositionNumber();
                            holeInfo.ttnSPnumSort = AddZerosToNum(element.GetSinglePartPositionNumber());
                            holeInfo.ttnSPqty = element.ExplicitQuantity;
                            holeInfo.ttnHoleDiameter = currentFeature.Hole.Diameter;
                            // Example: a plate hole pattern with six origins gives ttnHoleQty 6.
                            holeInfo.ttnHoleQty = points.Count();
                            // The hole type's enum name serves as the note and, together with
                            // diameter, as the merge key.
                            holeInfo.ttnNote = currentFeature.Hole.Type.ToString();

                            foreach (SinglePartHolesInfo item in tempResultList)
                            {
                                // Features on the same element with equal diameter and type are
                                // summed. Example: two patterns of diameter 18 and the same type,
                                // with 4 and 6 holes, give one row with ttnHoleQty 10.
                                if ((holeInfo.ttnHoleDiameter == item.ttnHoleDiameter) && (holeInfo.ttnNote == item.ttnNote))
                                {
                                    item.ttnHoleQty += holeInfo.ttnHoleQty;
                                    alreadyCounted = true;
                                }
                            }
                            // Only a feature that merged with no existing row becomes a new row.
                            if (!alreadyCounted)
                            {
                                tempResultList.Add(holeInfo);
                            }
                        }

                        //Если это фича - Отверстие в балке
                        ConnectionHoleBeam currentFeatureBeam = DatabaseManager.Open(featId) as ConnectionHoleBeam;
                        // The beam-hole branch builds rows exactly like the plate-hole branch
                        // above, into the same per-element list.
                        if (null != currentFeatureBeam)
                        {
                            SinglePartHolesInfo holeInfo = new SinglePartHolesInfo();

                            Point3d[] points = null;
                            currentFeatureBeam.GetElementOrigins(ref points);

                            holeInfo.ttnSPnum = element.GetSinglePartPositionNumber();
                            holeInfo.ttnSPnumSort = AddZerosToNum(element.GetSinglePartPositionNumber());
                            holeInfo.ttnSPqty = element.ExplicitQuantity;
                            holeInfo.ttnHoleDiameter = currentFeatureBeam.Hole.Diameter;
                            holeInfo.ttnHoleQty = points.Count();
                            holeInfo.ttnNote = currentFeatureBeam.Hole.Type.ToString();

                            foreach (SinglePartHolesInfo item in tempResultList)
                            {
                                if ((holeInfo.ttnHoleDiameter == item.ttnHoleDiameter) && (holeInfo.ttnNote == item.ttnNote))
                                {
                                    item.ttnHoleQty += holeInfo.ttnHoleQty;
                                    alreadyCounted = true;
                                }
                            }
                            if (!alreadyCounted)
                            {
                                tempResultList.Add(holeInfo);
                            }
                        }
                    }

                    //Добавляем информацию об отверстиях каждого элемента в общую таблицу
                    if (tempResultList.Count() != 0)
                    {
                        foreach (SinglePartHolesInfo item1 in tempResultList)
                        {
                            bool alreadyListed = false;
                            foreach (SinglePartHolesInfo item2 in resultList)
                            {
                                // Rows from different elements merge when part number, diameter
                                // and type all match. Only the part quantity is added, and the
                                // hole count is kept as-is. Example: two elements numbered 12,
                                // each with ExplicitQuantity 1 and one row of diameter 22, become
                                // one row with ttnSPqty 2.
                                if ((item1.ttnSPnum == item2.ttnSPnum) && (item1.ttnHoleDiameter == item2.ttnHoleDiameter) && (item1.ttnNote == item2.ttnNote))
                                {
                                    item2.ttnSPqty += item1.ttnSPqty;
                                    alreadyListed = true;
                                }
                            }
                            // An unmatched row object is added to resultList itself, so later
                            // merges change that same object.
                            if (!alreadyListed)
                            {
                                resultList.Add(item1);
                            }
                        }
                    }
                }
            }

            // The warning comes only after the whole table is built. Cancel discards the table,
            // and OK continues with it unchanged.
            if (unNumberedElements)
            {
                if (MessageBox.Show(ReadINI(ini_TransPath, "Dialogs", "Unnumbered single parts or assemblies were found.") + " " + ReadINI(ini_TransPath, "Dialogs", "Correct calculation of some lists requires full numbering. Continue?"), ReadINI(ini_TransPath, "Dialogs", "Warning!"), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    t.Commit();
                    Autodesk.AdvanceSteel.DocumentManagement.DocumentManager.UnlockCurrentDocument();
                    return;
                }
            }

            // As in the auto-trim command, commit and unlock happen before the modeless form
            // opens.
            t.Commit();
            Autodesk.AdvanceSteel.DocumentManagement.DocumentManager.UnlockCurrentDocument();

            // The hole table goes to techForm, which is shown modeless.
            Autodesk.AutoCAD.ApplicationServices.Application.ShowModelessDialog(new techForm(resultList));

        }


        [Autodesk.AdvanceSteel.Runtime.CommandMethod("TEST_GROUP", "TTNCAMNUM", "TTNCAMNUM", Autodesk.AdvanceSteel.Runtime.CommandFlags.UsePickSet | Autodesk.AdvanceSteel.Runtime.CommandFlags.Redraw)]
        public void TitanCamNum()
        {
            if (!CheckLicense())
            {
                titanOptions.ShowFreeVersionNotice();
                return;
            }

            // CamNum opens modal with a translated title. The report form is created and shown
            // modeless only when the dialog returns OK.
            CamNum camNum = new CamNum();
            camNum.Text = ReadINI(ini_TransPath, "Dialogs", "Camera Numbering");

            if (Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(camNum) == DialogResult.OK)
            {
                CamNumReport camNumReport = new CamNumReport();
                camNumReport.Text = ReadINI(ini_TransPath, "Dialogs", "Camera Numbering Report");

                Autodesk.AutoCAD.ApplicationServices.Application.ShowModelessDialog(camNumReport);
            }
        }

        [Autodesk.AdvanceSteel.Runtime.CommandMethod("TEST_GROUP", "TTNBOOST", "ТТНУСКОР", Autodesk.AdvanceSteel.Runtime.CommandFlags.UsePickSet | Autodesk.AdvanceSteel.Runtime.CommandFlags.Redraw)]
        public void TurboBoost()
        {
            // Gated by TitanGlobalCondition.TryAuthorizeCommand with a command key, not by
            // CheckLicense. A false result ends the command silently.
            if (!TitanGlobalCondition.TryAuthorizeCommand("Titan.Commands.TurboBoost"))
            {
                return;
            }
            SetRepresentationModes();
        }

        /// <summary>
        /// TTNBOOST behind the licence check: sets the representation modes of the model's objects.
        /// </summary>
        internal void SetRepresentationModes()
        {
            // The lock and a single transaction cover all four passes over the model: beams,
            // plates, bolts and welds.
            Autodesk.AdvanceSteel.DocumentManagement.DocumentManager.LockCurrentDocument();
            Transaction t = Autodesk.AdvanceSteel.CADAccess.TransactionManager.StartTransaction();

            // One filter is reused for every pass. Reset before each pass clears the classes
            // accepted by the previous one.
            ClassTypeFilter f = new ClassTypeFilter();

            try
            {
                //БАЛКИ = 2
                #region BEAM
                f.Reset();
                // Several non-beam classes are accepted here too. Ids that do not open as Beam are
                // skipped below, so only beams get mode 2.
                f.AppendAcceptedClass(FilerObject.eObjectType.kStraightBeam);
                f.AppendAcceptedClass(FilerObject.eObjectType.kClosedPolyline);
                f.AppendAcceptedClass(FilerObject.eObjectType.kArcAlongSurface);
                f.AppendAcceptedClass(FilerObject.eObjectType.kRectTubeBeamHoleFeature);
                f.AppendAcceptedClass(FilerObject.eObjectType.kRoundTubeBeamHoleFeature);

                // Filled by GetModelObjectIds with every model object of the accepted classes.
                ASObjectId[] beamIds;
                DatabaseManager.GetModelObjectIds(out beamIds, f);

                foreach (ASObjectId id in beamIds)
                {

                    //Находим и переключаем ОБЪЕКТЫ С ТИПОМ БАЛКА
                    Autodesk.AdvanceSteel.Modelling.Beam beam = DatabaseManager.Open(id) as Autodesk.AdvanceSteel.Modelling.Beam;
                    if (null != beam)
                    {
                        // Each beam gets mode 2, and each of its features is then set to mode 0 in
                        // the loop below.
                        beam.ReprMode = 2;

                        foreach (ASObjectId feat in beam.GetFeatures(true))
                        {
                            //Отверстиям возвращаем обычный распознаватель
                            Autodesk.AdvanceSteel.ConstructionTypes.FeatureObject feature = DatabaseManager.Open(feat) as Autodesk.AdvanceSteel.ConstructionTypes.FeatureObject;
                            if (null != feature)
                            {
                                feature.ReprMode = 0;
                            }
                        }

                    }

                }
                #endregion
                //ПЛАСТИНЫ = 4
                #region PLATE
                f.Reset();
                // Plates, gusset plates and base plates are gathered, and any that open as Plate
                // are set to mode 2 just like beams.
                f.AppendAcceptedClass(FilerObject.eObjectType.kPlate);
                f.AppendAcceptedClass(FilerObject.eObjectType.kGussetPlateConnectionElement);
                f.AppendAcceptedClass(FilerObject.eObjectType.kBasePlate);

                ASObjectId[] plateIds;
                DatabaseManager.GetModelObjectIds(out plateIds, f);

                foreach (ASObjectId id in plateIds)
                {
                    //Находим и переключаем ОБЪЕКТЫ С ТИПОМ ПЛАСТИНА
                    Autodesk.AdvanceSteel.Modelling.Plate plate = DatabaseManager.Open(id) as Autodesk.AdvanceSteel.Modelling.Plate;
                    if (null != plate)
                    {
                        plate.ReprMode = 2;

                        // Features of each plate, such as holes, are set back to mode 0, the same
                        // as beam features.
                        foreach (ASObjectId feat in plate.GetFeatures(true))
                        {
                            //Отверстиям возвращаем обычный распознаватель
                            Autodesk.AdvanceSteel.ConstructionTypes.FeatureObject feature = DatabaseManager.Open(feat) as Autodesk.AdvanceSteel.ConstructionTypes.FeatureObject;
                            if (null != feature)
                            {
                                feature.ReprMode = 0;
                            }
                        }
                    }
                }

                #endregion
                #region BOLT
                //ОСТАЛЬНЫЕ ЭЛЕМЕНТЫ = 1
                f.Reset();
                // Six screw-bolt pattern classes are collected here. Each id that opens as an
                // AtomicElement gets mode 1.
                f.AppendAcceptedClass(FilerObject.eObjectType.kScrewBoltPattern);
                f.AppendAcceptedClass(FilerObject.eObjectType.kCircleScrewBoltPattern);
                f.AppendAcceptedClass(FilerObject.eObjectType.kCountableScrewBoltPattern);
                f.AppendAcceptedClass(FilerObject.eObjectType.kFinitRectScrewBoltPattern);
                f.AppendAcceptedClass(FilerObject.eObjectType.kInfinitRectScrewBoltPattern);
                f.AppendAcceptedClass(FilerObject.eObjectType.kInfinitMidScrewBoltPattern);

                ASObjectId[] boltIds;
                DatabaseManager.GetModelObjectIds(out boltIds, f);

                foreach (ASObjectId id in boltIds)
                {
                    //Находим и переключаем ВСЕ ОСТАЛЬНЫЕ ОБЪЕКТЫ
                    AtomicElement stElem = DatabaseManager.Open(id) as AtomicElement;
                    if (null != stElem)
                    {
                        //Всем остальным возвращаем обычный распознаватель
                        stElem.ReprMode = 1;
                    }
                }
                #endregion
                #region WELD
                f.Reset();
                // Chamfer, fillet and MarkIt entities are gathered as well, but only weld points
                // and weld lines are changed, to mode 0.
                f.AppendAcceptedClass(FilerObject.eObjectType.kWeldPoint);
                f.AppendAcceptedClass(FilerObject.eObjectType.kWeldLine);
                f.AppendAcceptedClass(FilerObject.eObjectType.kChamferLineFeature);
                f.AppendAcceptedClass(FilerObject.eObjectType.kFilletBrepFeature);
                f.AppendAcceptedClass(FilerObject.eObjectType.kMarkItEntity);

                ASObjectId[] welds;
                DatabaseManager.GetModelObjectIds(out welds, f);
                foreach (ASObjectId id in welds)
                {
                    // Each id is opened once per test. A weld point never reaches the weld-line
                    // test because of else-if.
                    if (DatabaseManager.Open(id) is Autodesk.AdvanceSteel.Modelling.WeldPoint point)
                    {
                        //Возвращаем возможность смотреть в сварке
                        point.ReprMode = 0;
                    }
                    else if (DatabaseManager.Open(id) is Autodesk.AdvanceSteel.Modelling.WeldLine Wline)
                    {
                        //Возвращаем возможность смотреть в сварке
                        Wline.ReprMode = 0;
                    }
                }
                #endregion
            }
            catch (System.Exception ex)
            {
                // The first exception stops the remaining passes and shows its message. The commit
                // below still runs, so changes made before the failure are kept.
                MessageBox.Show(ReadINI(ini_TransPath, "Dialogs", "Error") + ": " + ex.Message, ReadINI(ini_TransPath, "Dialogs", "Warning!"));
            }

            t.Commit();
            Autodesk.AdvanceSteel.DocumentManagement.DocumentManager.UnlockCurrentDocument();

            // Only for languages other than Lang_RU and Lang_UA does the viewport's visual style
            // get switched after the model changes.
            if ((ttn_language != "Lang_RU") && (ttn_language != "Lang_UA"))
            {
                Document doc = Application.DocumentManager.MdiActiveDocument;

                // открываем внутренние объекты AutoCAD, которые мы хотим использовать
                using (DocumentLock docLock = doc.LockDocument())
                {
                    // This AutoCAD transaction only wraps the queued command and commits without
                    // changing anything itself.
                    using (Autodesk.AutoCAD.DatabaseServices.Transaction tr = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
                    {
                        // The visual style name is read from the translation INI so that it
                        // matches the localized name vscurrent expects.
                        string shadeMode = ReadINI(ini_TransPath, "SystemValues", "Shaded");
                        // The command string is queued rather than run at once, so it executes
                        // after the current command ends. The trailing newline submits it, and
                        // echo is on.
                        doc.SendStringToExecute("._vscurrent " + shadeMode + "\n", false, false, true);

                        tr.Commit();
                    } // конец использования
                } // конец использования
            }
        }

    }
}
