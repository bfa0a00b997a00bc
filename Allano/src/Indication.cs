/*
 * Moves Advance Steel model objects onto AutoCAD layers grouped by a key, and saves and restores
 * each object's layer. The keys are object class and role, single-part position number, material,
 * coating, profile section or assembly mark. Each grouping command gathers atomic elements into
 * small holder classes keyed by a string and sorts them. It then creates one layer per key through
 * CreateLayer, with a color from a fixed ACI table or a given index, and calls SetLayer on every
 * object in the group. The static originalLayers list, filled by SaveOriginalLayers and read by
 * RestoreLayers, holds the saved state; most grouping commands refill it first when it is empty.
 * Default layer names and role-to-layer pairs come from LocalDB databases through ASLayerNames and
 * GetLayersByRolesSQL. Advance Steel work runs between LockCurrentDocument and
 * UnlockCurrentDocument around an Advance Steel transaction, while layer table edits use their own
 * AutoCAD transactions under a document lock.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.GraphicsSystem;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.AdvanceSteel.ModelAccess;
using Autodesk.AdvanceSteel.Connection;
using Autodesk.AdvanceSteel.Profiles;
using Autodesk.AdvanceSteel.DotNetRoots.Units;
using Autodesk.AdvanceSteel.Plugins.AdvanceConnection;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.DocumentManagement;
using ADacad = Autodesk.AutoCAD.ApplicationServices.Application;
using AcadApp = Autodesk.AutoCAD.ApplicationServices;
using AcadDb = Autodesk.AutoCAD.DatabaseServices;
using CmdFlags = Autodesk.AdvanceSteel.Runtime.CommandFlags;
using CmdMethod = Autodesk.AdvanceSteel.Runtime.CommandMethodAttribute;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;
using ObjectId = Autodesk.AdvanceSteel.CADLink.Database.ObjectId;
using Transaction = Autodesk.AdvanceSteel.CADAccess.Transaction;
using TransactionManager = Autodesk.AdvanceSteel.CADAccess.TransactionManager;
using static Allano.Titan;

namespace Allano
{
    /// <summary>
    /// Command host; its instance methods are commands, while the two static lists keep their
    /// contents between commands for as long as the class stays loaded.
    /// </summary>
    public class Indication
    {
        /// <summary>
        /// One entry per layer that was in the layer table when SaveOriginalLayers last ran, with
        /// that layer's ACI color and the IDs of the atomic elements then on it; RestoreLayers puts
        /// objects back using only this list.
        /// </summary>
        public static List<OriginalLayer> originalLayers = new List<OriginalLayer>();
        /// <summary>
        /// Rebuilt from the database by GetLayersByRolesSQL; each entry pairs one layer name with
        /// every role mapped to it, and FilterToLayers searches it in list order.
        /// </summary>
        public static List<LayerByRole> layersByRole = new List<LayerByRole>();

        /// <summary>
        /// UsePickSet lets the command see objects picked before it starts; the command works on
        /// every model object matching each filter, not only on the selection.
        /// </summary>
        [CmdMethod("TEST_GROUP", "TTNSTNDLAY", "ТТНСТАНДСЛ", CmdFlags.UsePickSet | CmdFlags.Redraw)]
        public void ElementsByLayers()
        {
            //get layers names
            string[] layerNames = ASLayerNames();
            // Without the nine default names (the settings database is unreachable, as its
            // messages have said) there are no layers to sort the objects onto.
            if (layerNames.Length < 9)
                return;

            // Nine ACI color indices, taken by position for the first nine layer names; the
            // numbers are used as given.
            short[] initColor = { 23, 24, 24, 25, 31, 30, 20, 25, 28 };    //initial colors
            int en = 0;

            //create layers with layerNames and initial colors
            foreach (string ln in layerNames)
            {
                // initColor[en] is a short, so this calls the CreateLayer overload that uses the
                // value directly as an ACI index rather than the one that looks up the fixed color
                // table.
                CreateLayer(ln, initColor[en]);
                en += 1;
                // Caps the loop at nine layers even when ASLayerNames returns more names, so en
                // never runs past the end of initColor.
                if (en > 8)
                    break;
            }

            // This lock is paired with the UnlockCurrentDocument after the commit; every
            // FilterToLayers call below also locks and unlocks on its own.
            DocumentManager.LockCurrentDocument();
            Transaction ASTransaction = TransactionManager.StartTransaction();

            // Must run before the FilterToLayers calls, since they read layersByRole to send
            // objects with a known role to that role's layer instead of the default one.
            GetLayersByRolesSQL();

            //********define the filters to use*********/
            ClassTypeFilter assyFilter = new ClassTypeFilter();
            // The filters run in sequence and each calls SetLayer on what it matches, so an object
            // matched by more than one filter ends up on the layer of the last matching call.
            assyFilter.AppendAcceptedBaseClass(FilerObject.eObjectType.kMtArrayElementComponent);
            FilterToLayers(assyFilter, layerNames[8]);

            // Reset clears the classes appended so far, so each filter starts empty and matches
            // only the classes added after it.
            assyFilter.Reset();
            assyFilter.AppendAcceptedBaseClass(FilerObject.eObjectType.kSteelFoundationBase);    //203
            assyFilter.AppendAcceptedBaseClass(FilerObject.eObjectType.kSteelProtectionBase);    //214
            assyFilter.AppendAcceptedBaseClass(FilerObject.eObjectType.kFitting);                //218
            assyFilter.AppendAcceptedBaseClass(FilerObject.eObjectType.kBeam);                   //217
            FilterToLayers(assyFilter, layerNames[7]);

            assyFilter.Reset();
            // These four plate classes are added with AppendAcceptedClass, while every other group
            // here uses AppendAcceptedBaseClass.
            assyFilter.AppendAcceptedClass(FilerObject.eObjectType.kPlateElement);           //300
            assyFilter.AppendAcceptedClass(FilerObject.eObjectType.kTrimmedPlate);           //314
            assyFilter.AppendAcceptedClass(FilerObject.eObjectType.kCutPlate);               //312
            assyFilter.AppendAcceptedClass(FilerObject.eObjectType.kTaperedPlate);           //313
            FilterToLayers(assyFilter, layerNames[6]);

            assyFilter.Reset();
            assyFilter.AppendAcceptedBaseClass(FilerObject.eObjectType.kRollingProfileBase);                    //315
            FilterToLayers(assyFilter, layerNames[5]);

            assyFilter.Reset();
            assyFilter.AppendAcceptedBaseClass(FilerObject.eObjectType.kFasteningBase);         //221
            FilterToLayers(assyFilter, layerNames[4]);

            assyFilter.Reset();
            assyFilter.AppendAcceptedBaseClass(FilerObject.eObjectType.kSteelChainProtectionCableDevBase);        //215
            FilterToLayers(assyFilter, layerNames[3]);

            assyFilter.Reset();
            assyFilter.AppendAcceptedBaseClass(FilerObject.eObjectType.kCADProxy);               //1070
            FilterToLayers(assyFilter, layerNames[2]);

            assyFilter.Reset();
            assyFilter.AppendAcceptedBaseClass(FilerObject.eObjectType.kWeldLine);               //400
            FilterToLayers(assyFilter, layerNames[1]);

            assyFilter.Reset();
            assyFilter.AppendAcceptedBaseClass(FilerObject.eObjectType.kContourPlateSimple);     //407
            FilterToLayers(assyFilter, layerNames[0]);

            assyFilter.Reset();
            // Commits the SetLayer changes made by all the FilterToLayers calls above in one step.
            ASTransaction.Commit();

            DocumentManager.UnlockCurrentDocument();

            // Runs after the commit and unlock; keeps the default names and any layer still in
            // use, so role layers created by FilterToLayers survive because objects now sit on
            // them.
            RemoveEmptyLayers(layerNames);
        }

        /// <summary>
        /// Puts each saved object back on the layer it had when SaveOriginalLayers last ran, and
        /// recreates saved layers that are missing, using their saved colors.
        /// </summary>
        [CmdMethod("TEST_GROUP", "TTNRESTLAY", "TTNRESTLAY", CmdFlags.UsePickSet | CmdFlags.Redraw)]
        public void RestoreLayers()
        {
            // The document lock covers the AutoCAD reads of the layer table below and is released
            // when the method returns.
            using var docLock = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument();
            Database db = HostApplicationServices.WorkingDatabase;

            List<string> curLayerNames = new List<string>();    //collected layer names from current document, use to add new layer names and colors found in saved originalLayers
            using (AcadDb.Transaction transactionAC = db.TransactionManager.StartTransaction())
            {
                foreach (AcadDb.ObjectId layerId in (LayerTable)transactionAC.GetObject(db.LayerTableId, OpenMode.ForRead))
                {
                    LayerTableRecord ltr = (LayerTableRecord)transactionAC.GetObject(layerId, OpenMode.ForRead);
                    curLayerNames.Add(ltr.Name);
                }
                // Matched by UnlockCurrentDocument on both exits below, after the Advance Steel
                // transaction is committed.
                DocumentManager.LockCurrentDocument();
            }

            Transaction ASTransaction = TransactionManager.StartTransaction();

            // When Titan.GetObjectiveElementsID returns true, the command commits the empty
            // transaction, unlocks and leaves without changing any layer.
            if (Titan.GetObjectiveElementsID())
            {
                ASTransaction.Commit();
                DocumentManager.UnlockCurrentDocument();
                return;
            }

            ClassTypeFilter filter = new ClassTypeFilter();
            // Every construction element in the model is scanned, not only the selection; objects
            // missing from originalLayers keep their current layer.
            filter.AppendAcceptedBaseClass(FilerObject.eObjectType.kConstructionElement);
            DatabaseManager.GetModelObjectIds(out ObjectId[] objectIDs, filter);

            foreach (ObjectId asObjId in objectIDs)
            {
                AtomicElement atomic = DatabaseManager.Open(asObjId) as AtomicElement;    //  get only atomic elements
                if (atomic != null)
                {
                    // The inner loop walks the saved layers in order and creates missing ones as
                    // it passes them, so a saved layer is only recreated when some object's scan
                    // reaches it.
                    foreach (OriginalLayer ol in originalLayers)
                    {
                        if (!curLayerNames.Contains(ol.layerName))   //create layer by name if absent
                        {
                            // layerColor is a short, so the direct-ACI overload restores the saved
                            // color index unchanged.
                            CreateLayer(ol.layerName, ol.layerColor);
                            curLayerNames.Add(ol.layerName);    //add recently created layer name in curLayerNames, otherwise units with the same layer name will be create many times
                        }
                        if (ol.asObjIDs.Contains(asObjId))
                        {
                            atomic.SetLayer(ol.layerName, true);
                            // Layer names are unique in the layer table, so an ID was stored under
                            // at most one saved layer and the first match is the only one.
                            break;
                        }
                    }
                }
            }
            // Layers that are not among the default names and have no objects left, for example
            // ones emptied by this restore, are erased before the commit.
            RemoveEmptyLayers(ASLayerNames());

            ASTransaction.Commit();
            DocumentManager.UnlockCurrentDocument();
        }

        [CmdMethod("TEST_GROUP", "TTNSVLAY", "TTNSVLAY", CmdFlags.UsePickSet | CmdFlags.Redraw)]
        public void LayersSave()
        {
            // When CheckLicense returns false the command shows the free-version notice and stops
            // without touching the model.
            if (!CheckLicense())
            {
                titanOptions.ShowFreeVersionNotice(null);
                return;
            }
            SaveLayerState();
        }

        /// <summary>
        /// TTNSVLAY behind the licence check: saves the layers of the objects for TTNRESTLAY.
        /// </summary>
        internal void SaveLayerState()
        {
            // SaveOriginalLayers clears the list again itself, so the saved state is always
            // rebuilt from scratch.
            originalLayers.Clear();
            SaveOriginalLayers();
        }

        [CmdMethod("TEST_GROUP", "TTNPBYLAY", "ТТНПОЗМПОСЛ", CmdFlags.UsePickSet | CmdFlags.Redraw)]
        public void PosByLayers()      //by position number
        {
            if (!CheckLicense())
            {
                titanOptions.ShowFreeVersionNotice(null);
                return;
            }
            // Runs only after the licence check in PosByLayers has passed.
            PutPositionsOnLayers();
        }

        /// <summary>
        /// TTNPBYLAY behind the licence check: puts each object on the layer of its position number.
        /// </summary>
        internal void PutPositionsOnLayers()
        {
            //workaround for not working close document command
            //number of saved originalLayers = 0 means that document was closed and Resore layer command won't work anymore
            //trying to save document layers state again
            if (originalLayers.Count() == 0)
                SaveOriginalLayers();

            // Matched by UnlockCurrentDocument both on the early return and after the final
            // commit.
            DocumentManager.LockCurrentDocument();
            Transaction ASTransaction = TransactionManager.StartTransaction();

            // When Titan.GetObjectiveElementsID returns true the empty transaction is committed
            // and nothing is moved.
            if (Titan.GetObjectiveElementsID())
            {
                ASTransaction.Commit();
                DocumentManager.UnlockCurrentDocument();
                return;
            }

            //collect position number units for selected units
            List<PosClass> listOfSPs = new List<PosClass>();
            // Works only on the IDs held in Titan.SelectedObjectsASID; objects that are not atomic
            // elements are skipped.
            foreach (ObjectId asObjId in Titan.SelectedObjectsASID)
            {
                var curObj = DatabaseManager.Open(asObjId) as AtomicElement;    //  get only atomic elements
                if (curObj != null)
                {
                    bool flag = false;
                    //see if this position number collected
                    foreach (PosClass sp in listOfSPs)
                    {
                        // Names in listOfSPs are kept distinct, so at most one group matches even
                        // though the loop does not stop at it; the search is linear in the number
                        // of groups.
                        if (sp.spName == curObj.GetSinglePartPositionNumber())
                        {
                            flag = true;
                            sp.spObjectIDs.Add(asObjId);
                        }
                    }

                    // A new group starts with this first object, so every group holds at least one
                    // ID.
                    if (!flag)    //it is new position number 
                    {
                        PosClass sp = new PosClass();
                        sp.spName = curObj.GetSinglePartPositionNumber();
                        sp.spObjectIDs.Add(asObjId);
                        listOfSPs.Add(sp);
                    }
                }
            }
            //sort by mark and create layer(with color color)
            int color = 0;
            // Sorting by name fixes which group gets which color, so the same set of numbers gets
            // the same colors on each run.
            listOfSPs.Sort((x, y) => string.Compare(x.spName, y.spName));
            foreach (PosClass sp in listOfSPs)
            {
                // The counter rises before use, so the first number gets table entry 1; after 33
                // it goes back to 0, and entry 33 lies past the 33-item table and gives ACI 252,
                // e.g. the 33rd number gets 252 and the 34th gets entry 0.
                color += 1;
                if (color > 33)
                    color = 0;
                // color is an int, so this calls the overload that picks from the fixed color
                // table.
                CreateLayer(sp.spName, color);
                foreach (ObjectId asObjId in sp.spObjectIDs)
                {
                    AtomicElement curObj = DatabaseManager.Open(asObjId) as AtomicElement;
                    // SetLayer must use the sanitized name that CreateLayer stored, otherwise a
                    // position number with a forbidden character would not match the created
                    // layer.
                    if (curObj != null)
                        curObj.SetLayer(LayerName(sp.spName), true);
                }
            }
            ASTransaction.Commit();

            DocumentManager.UnlockCurrentDocument();
        }

        [CmdMethod("TEST_GROUP", "TTNMATBYLAY", "ТТНМАТПОСЛ", CmdFlags.UsePickSet | CmdFlags.Redraw)]
        public void MatByLayers()       //by material
        {
            if (!CheckLicense())
            {
                titanOptions.ShowFreeVersionNotice(null);
                return;
            }
            // Runs only after the licence check in MatByLayers has passed.
            PutMaterialsOnLayers();
        }

        /// <summary>
        /// TTNMATBYLAY behind the licence check: puts each object on the layer of its material.
        /// </summary>
        internal void PutMaterialsOnLayers()
        {
            //workaround for not working close document command
            //number of saved originalLayers = 0 means that document was closed and Resore layer command won't work anymore
            //trying to save document layers state again
            if (originalLayers.Count() == 0)
                SaveOriginalLayers();

            DocumentManager.LockCurrentDocument();
            Transaction ASTransaction = TransactionManager.StartTransaction();

            // When Titan.GetObjectiveElementsID returns true the empty transaction is committed
            // and nothing is moved.
            if (Titan.GetObjectiveElementsID())
            {
                ASTransaction.Commit();
                DocumentManager.UnlockCurrentDocument();
                return;
            }

            //collect material description units for selected units
            List<MaterialClass> listOfMats = new List<MaterialClass>();
            // Groups the selected atomic elements by their MaterialDescription text; each distinct
            // text becomes one layer.
            foreach (ObjectId asObjId in Titan.SelectedObjectsASID)
            {
                var curObj = DatabaseManager.Open(asObjId) as AtomicElement;    //  get only atomic elements
                if (curObj != null)
                {
                    bool flag = false;
                    //see if this material was collected
                    foreach (MaterialClass newMat in listOfMats)
                    {
                        // Names in listOfMats are kept distinct, so at most one group matches and
                        // receives the ID.
                        if (newMat.materialName == curObj.MaterialDescription)
                        {
                            flag = true;
                            newMat.objectIDs.Add(asObjId);
                        }
                    }

                    if (!flag)   //its new material
                    {
                        MaterialClass newMat = new MaterialClass();
                        newMat.materialName = curObj.MaterialDescription;
                        newMat.objectIDs.Add(asObjId);
                        listOfMats.Add(newMat);
                    }
                }
            }

            //sorting by name
            listOfMats.Sort((x, y) => string.Compare(x.materialName, y.materialName));
            
            //sort by mark and create layer(with color color)
            int color = 0;
            // Colors step by two from table entry 0: the nth material gets 2*(n-1), e.g. the 17th
            // gets 32, and the 18th would get 34, which the check at the top of the next pass
            // resets to 0.
            foreach (MaterialClass material in listOfMats)
            {
                if (color > 33)
                    color = 0;

                // Materials whose layer already exists keep that layer's color, since CreateLayer
                // returns early for an existing name.
                CreateLayer(material.materialName, color);

                foreach (ObjectId asObjId in material.objectIDs)
                {
                    AtomicElement curObj = DatabaseManager.Open(asObjId) as AtomicElement;
                    // The same LayerName call as in CreateLayer turns the material text into the
                    // stored layer name.
                    if (curObj != null)
                        curObj.SetLayer(LayerName(material.materialName), true);
                }
                color += 2;
            }
            ASTransaction.Commit();
            DocumentManager.UnlockCurrentDocument();
        }

        [CmdMethod("TEST_GROUP", "TTNCSBYCOA", "TTNCSBYCOA", CmdFlags.UsePickSet | CmdFlags.Redraw)]
        public void LayersByCoating()     //by coating
        {
            if (!CheckLicense())
            {
                titanOptions.ShowFreeVersionNotice(null);
                return;
            }
            // Runs only after the licence check in LayersByCoating has passed.
            PutCoatingsOnLayers();
        }

        /// <summary>
        /// TTNCSBYCOA behind the licence check: puts each object on the layer of its coating.
        /// </summary>
        internal void PutCoatingsOnLayers()
        {
            //workaround for not working close document command
            //number of saved originalLayers = 0 means that document was closed and Resore layer command won't work anymore
            //trying to save document layers state again
            if (originalLayers.Count() == 0)
                SaveOriginalLayers();

            DocumentManager.LockCurrentDocument();
            Transaction ASTransaction = TransactionManager.StartTransaction();

            // When Titan.GetObjectiveElementsID returns true the empty transaction is committed
            // and nothing is moved.
            if (Titan.GetObjectiveElementsID())
            {
                ASTransaction.Commit();
                DocumentManager.UnlockCurrentDocument();
                return;
            }

            //collect coating description objectIDs for selected objects
            List<CoatingClass> coatings = new List<CoatingClass>();
            // Groups the selected atomic elements by their CoatingDescription text; each distinct
            // text becomes one layer.
            foreach (ObjectId asObjId in Titan.SelectedObjectsASID)
            {
                var curObj = DatabaseManager.Open(asObjId) as AtomicElement;    //  get only atomic elements
                if (curObj != null)
                {
                    bool flag = false;
                    //see if this coating was collected
                    foreach (CoatingClass coating in coatings)
                    {
                        // Names in coatings are kept distinct, so at most one group matches and
                        // receives the ID.
                        if (coating.coatingName == curObj.CoatingDescription)
                        {
                            flag = true;
                            coating.objectIDs.Add(asObjId);
                        }                            
                    }

                    if (!flag)   //its new coating
                    {
                        CoatingClass newCoating = new CoatingClass();
                        newCoating.coatingName = curObj.CoatingDescription;
                        newCoating.objectIDs.Add(asObjId);
                        coatings.Add(newCoating);                        
                    }
                }
            }

            //sort by mark and create layer(with color color)
            int color = 0;
            coatings.Sort((x, y) => string.Compare(x.coatingName, y.coatingName));
            // Colors follow the same scheme as materials: entries 0, 2, 4 up to 32, then back to 0
            // for the 18th coating.
            foreach (CoatingClass coating in coatings)
            {
                if (color > 33)
                    color = 0;

                CreateLayer(coating.coatingName, color);

                foreach (ObjectId asObjId in coating.objectIDs)
                {
                    AtomicElement curObj = DatabaseManager.Open(asObjId) as AtomicElement;
                    // The coating text goes through LayerName so it matches the layer CreateLayer
                    // stored.
                    if (curObj != null)
                        curObj.SetLayer(LayerName(coating.coatingName), true);
                }
                color += 2;
            }
            ASTransaction.Commit();
            DocumentManager.UnlockCurrentDocument();
        }

        /// <summary>
        /// Unlike the other grouping commands it has no licence check and ignores the selection,
        /// working on every steel object in the model that passes the filter below.
        /// </summary>
        [CmdMethod("TEST_GROUP", "TTNCSBYLYR", "ТТНСЕЧПОСЛ", CmdFlags.UsePickSet | CmdFlags.Redraw)]
        public void ProfilesByLayers() //by profile name
        {
            //workaround for not working close document command
            //number of saved originalLayers = 0 means that document was closed and Resore layer command won't work anymore
            //trying to save document layers state again
            if (originalLayers.Count() == 0)
                SaveOriginalLayers();

            // Matched by UnlockCurrentDocument after the final commit; there is no early return in
            // this command.
            DocumentManager.LockCurrentDocument();
            Transaction ASTransaction = TransactionManager.StartTransaction();

            var fltr = new ClassTypeFilter();
            // The editor is kept only to print the profile layer names at the end.
            var editor = AcadApp.Application.DocumentManager.MdiActiveDocument.Editor;
            fltr.AppendAcceptedBaseClass(FilerObject.eObjectType.kSteelBase);       //200     
            fltr.AppendRejectedBaseClass(FilerObject.eObjectType.kSteelSheetPilingCornerDevice);    //220	 
            fltr.AppendRejectedBaseClass(FilerObject.eObjectType.kReinforcingBarBase);    //kReinforcingBarBase	223
            fltr.AppendRejectedBaseClass(FilerObject.eObjectType.kCompoundBeam);    //217
            // Collects steel objects other than sheet-piling corner devices, reinforcing bars and
            // compound beams; only those that open as Beam are used below.
            DatabaseManager.GetModelObjectIds(out ObjectId[] assyIDs, fltr);

            List<string> allProfilesNames = new List<string>();
            foreach (var objID in assyIDs)
            {
                bool flag = false;
                Beam beam = DatabaseManager.Open(objID) as Beam;
                if (beam == null)
                    continue;
                // The layer name joins the section type and run name with leading underscores; for
                // a section "I" and run name "200 x 10" it starts as "_I_200 x 10".
                string layName = "_" + beam.ProfSectionType + "_" + beam.Runname;
                string outName = layName;
                
                // Every character that is not a letter, digit or underscore is removed everywhere
                // in the name, so the example above becomes "_I_200x10".
                foreach(char ch in layName)
                {
                    if (!Char.IsLetterOrDigit(ch) && ch != '_')
                        outName = outName.Replace(ch.ToString(), "");
                }

                // The runtime type name must equal this text exactly for a beam to be skipped;
                // every other beam is grouped and moved.
                if (beam.GetType().Name != "CompoundStraightBeam")
                {
                    foreach (string name in allProfilesNames)
                    {
                        if (outName == name)
                        {
                            flag = true;
                        }
                    }

                    if (!flag)
                    {
                        allProfilesNames.Add(outName);
                        // The first profile gets table entry 0, the second entry 1 and so on; from
                        // the 34th profile on the index is past the table and the layer gets ACI
                        // 252.
                        int color = allProfilesNames.Count() - 1;
                        CreateLayer(outName, color);
                    }

                    // outName already holds only letters, digits and underscores and always starts
                    // with "_", so LayerName would leave it unchanged and the name matches the
                    // created layer.
                    beam.SetLayer(outName, true);
                }
            }

            // Prints each profile layer name created or reused during this run to the command
            // line, one per line.
            foreach (string name in allProfilesNames)
                editor.WriteMessage(name + "\n");

            ASTransaction.Commit();

            DocumentManager.UnlockCurrentDocument();

        }

        /// <summary>
        /// Colors assemblies by the role of their main part and puts each assembly's detail objects
        /// on a layer named by the main part's assembly mark.
        /// </summary>
        [CmdMethod("TEST_GROUP", "TTNABYLAY", "ТТНОТПРМПОСЛ", CmdFlags.UsePickSet | CmdFlags.Redraw)]
        public void AssembliesByLayers() //by assemblies
        {
            //workaround for not working close document command
            //number of saved originalLayers = 0 means that document was closed and Resore layer command won't work anymore
            //trying to save document layers state again
            if (originalLayers.Count() == 0)
                SaveOriginalLayers();

            DocumentManager.LockCurrentDocument();
            Transaction ASTransaction = TransactionManager.StartTransaction();

            // When Titan.GetObjectiveElementsID returns true the empty transaction is committed
            // and nothing is moved.
            if (Titan.GetObjectiveElementsID())
            {
                ASTransaction.Commit();
                DocumentManager.UnlockCurrentDocument();
                return;
            }

            //collect sa name for the selected units
            List<AssemblyesAndAttacedDetails> listOfAssemblies = new List<AssemblyesAndAttacedDetails>();
            foreach (ObjectId asObjId in Titan.SelectedObjectsASID)    //get all elements
            {
                var curObj = DatabaseManager.Open(asObjId) as AtomicElement;
                // Only main parts start or extend a group; the other selected parts reach a layer
                // only through GetConnectedObjects.
                if (null != curObj && curObj.IsMainPart)
                {
                    bool flag = false;

                    //see assembly mark was collected
                    foreach (AssemblyesAndAttacedDetails mpElement in listOfAssemblies)
                    {
                        // A second main part with an already collected mark adds its own detail
                        // objects to that group, so the group can hold an ID more than once.
                        if (mpElement.mpAssemblyName == curObj.GetMainPartPositionNumber())
                        {
                            flag = true;
                            curObj.GetConnectedObjects(out IEnumerable<ObjectId> attachedObjects, AtomicElement.eAssemblyLocation.kAssemblyDetails);
                            mpElement.attachedClassParts.AddRange(attachedObjects);
                        }
                    }

                    if (!flag)    //it is new assembly mark
                    {
                        AssemblyesAndAttacedDetails mpElement = new AssemblyesAndAttacedDetails();
                        mpElement.mpAssemblyName = curObj.GetMainPartPositionNumber();
                        // The role of the first main part seen for a mark decides that group's
                        // color.
                        mpElement.mpRole = curObj.RoleDescription;

                        curObj.GetConnectedObjects(out IEnumerable<ObjectId> attachedObjects, AtomicElement.eAssemblyLocation.kAssemblyDetails);
                        mpElement.attachedClassParts.AddRange(attachedObjects);
                        listOfAssemblies.Add(mpElement);
                    }
                }
            }
            //sort by mark and create layer(with color color)
            int colorIndex = 0;
            // Sorting by role puts equal roles next to each other, so the color index rises once
            // per distinct role; roles "A", "A", "B" give indices 0, 0, 1.
            listOfAssemblies.Sort((x, y) => String.Compare(x.mpRole, y.mpRole));
            // An empty list gives null here and the loop below does not run.
            string prevRole = listOfAssemblies.Count > 0 ? listOfAssemblies[0].mpRole : null;
            foreach (AssemblyesAndAttacedDetails mpElement in listOfAssemblies)
            {
                if(prevRole != mpElement.mpRole)
                {
                    colorIndex += 1;
                    prevRole = mpElement.mpRole;
                }
                // colorIndex is an int, so the fixed color table is used; from 33 distinct roles
                // on the layers get ACI 252.
                CreateLayer(mpElement.mpAssemblyName, colorIndex);
                foreach (ObjectId asObjId in mpElement.attachedClassParts)
                {
                    var curObj = DatabaseManager.Open(asObjId) as AtomicElement;
                    if (null != curObj)
                        curObj.SetLayer(LayerName(mpElement.mpAssemblyName), true);
                }
            }
            ASTransaction.Commit();
            DocumentManager.UnlockCurrentDocument();

        }

        /// <summary>
        /// The layer name CreateLayer gives and SetLayer must use: each of &lt; &gt; / \ " : ; ? * | = ' ‘
        /// becomes '-', e.g. "S235/JR" gives "S235-JR"; an empty or whitespace-only name, before or
        /// after replacement, becomes "space". A null name throws.
        /// </summary>
        static string LayerName(string layerName)
        {
            //remove incorrect symbols
            string incorrAutocadSymbols = "<>\\/\\\\\\\":;\\?\\*\\|='‘";
            // The characters form one regular-expression character class, so each forbidden
            // character is replaced on its own, e.g. "a<>b" gives "a--b".
            string correctLN = System.Text.RegularExpressions.Regex.Replace(layerName, "[" + incorrAutocadSymbols + "]", "-");
            if (string.IsNullOrWhiteSpace(correctLN))
                correctLN = "space";
            return correctLN;
        }

        //create ASTOR layer, if it is absent
        public void CreateLayer(string layerName, int layerNum)
        {
            // The sanitized name is both the key checked in the layer table and the name of any
            // new layer.
            string correctLN = LayerName(layerName);
            // The lock covers the layer table edit below and is released when the method returns.
            using var docLock = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument();
            Database acCurDb = HostApplicationServices.WorkingDatabase;

            using (AcadDb.Transaction trans = acCurDb.TransactionManager.StartTransaction())
            {
                try
                {
                    LayerTable lt = (LayerTable)trans.GetObject(acCurDb.LayerTableId, OpenMode.ForWrite);
                    // An existing layer ends the method without a commit, so its color stays as it
                    // is and the transaction is discarded unchanged.
                    if (lt.Has(correctLN))
                        return;

                    LayerTableRecord ltr = new LayerTableRecord();
                    ltr.Name = correctLN;

                    short layColor;
                    short[] colors = {
                        230,        //ASTOR_0      0
                        30,         //ASTOR_1      1
                        50,         //ASTOR_2      2
                        80,         //ASTOR_3      3
                        120,        //ASTOR_4      4
                        140,        //ASTOR_5      5
                        170,        //ASTOR_6      6
                        190,        //ASTOR_7      7
                        210,        //ASTOR_8      8
                        242,        //ASTOR_9      9
                        42,         //ASTOR_10     10
                        62,         //ASTOR_11     11
                        72,         //ASTOR_12     12
                        112,        //ASTOR_13     13
                        132,        //ASTOR_14     14
                        152,        //ASTOR_15     15
                        182,        //ASTOR_16     16
                        202,        //ASTOR_17     17
                        222,        //ASTOR_18     18
                        220,        //ASTOR_19     19
                        40,         //ASTOR_20     20
                        60,         //ASTOR_21     21
                        74,         //ASTOR_22     22
                        110,        //ASTOR_23     23
                        130,        //ASTOR_24     24
                        150,        //ASTOR_25     25
                        181,        //ASTOR_26     26
                        200,        //ASTOR_27     27
                        231,        //ASTOR_28     28
                        241,        //ASTOR_29     29
                        20,         //ASTOR_30     30
                        41,         //ASTOR_31     31
                        193,        //ASTOR_32     32
                    };
                    // Indices 0 to 32 pick from the table and larger ones give ACI 252; a negative
                    // index throws, which the catch below turns into the warning dialog.
                    if (layerNum < colors.Length)
                        layColor = colors[layerNum];
                    else
                        layColor = 252;

                    // The layer color is set by ACI index, not by true color.
                    ltr.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, layColor);
                    lt.UpgradeOpen();
                    lt.Add(ltr);
                    // The new record must be added to the layer table and registered with the
                    // transaction before the commit for the layer to persist.
                    trans.AddNewlyCreatedDBObject(ltr, true);
                    trans.Commit();
                }
                catch
                {
                    // The English message text is the key looked up in the translation INI, and
                    // the layer name is part of that key.
                    MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Can't create layer " + layerName + "!"), Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Warning!"));
                }
            }
        }

        //create ASTOR layer with color, if it is absent
        public void CreateLayer(string layerName, short color)
        {
            // Same steps as the int overload, but the given value is used directly as the ACI
            // index with no table lookup and no range check here; any failure ends in the warning
            // dialog.
            string correctLN = LayerName(layerName);
            using var docLock = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument();
            Database acCurDb = HostApplicationServices.WorkingDatabase;

            using (AcadDb.Transaction trans = acCurDb.TransactionManager.StartTransaction())
            {
                try
                {
                    LayerTable lt = (LayerTable)trans.GetObject(acCurDb.LayerTableId, OpenMode.ForWrite);
                    // An existing layer keeps its color; the method returns without committing.
                    if (lt.Has(correctLN))
                        return;

                    LayerTableRecord ltr = new LayerTableRecord();
                    ltr.Name = correctLN;

                    ltr.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, color);
                    lt.UpgradeOpen();
                    lt.Add(ltr);
                    trans.AddNewlyCreatedDBObject(ltr, true);
                    trans.Commit();
                }
                catch
                {
                    // The English message text is the key looked up in the translation INI, and
                    // the layer name is part of that key.
                    MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Can't create layer " + layerName + "!"), Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Warning!"));
                }
            }
        }

        //command to save document layers state
        public void SaveOriginalLayers()
        {
            // Rebuilds originalLayers from the whole model, not only the selection, under a
            // document lock held until the method returns.
            using var docLock = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument();
            Database db = HostApplicationServices.WorkingDatabase;

            using (AcadDb.Transaction transactionAC = db.TransactionManager.StartTransaction())
            {
                try
                {
                    // The list is emptied before reading, so a failure partway through leaves only
                    // the layers and IDs gathered up to that point.
                    originalLayers.Clear();
                    foreach (AcadDb.ObjectId layerId in (LayerTable)transactionAC.GetObject(db.LayerTableId, OpenMode.ForRead))
                    {
                        LayerTableRecord ltr = (LayerTableRecord)transactionAC.GetObject(layerId, OpenMode.ForRead);
                        OriginalLayer newLayer = new OriginalLayer
                        {
                            layerName = ltr.Name,
                            layerColor = ltr.Color.ColorIndex,
                        };
                        originalLayers.Add(newLayer);
                    }

                    ClassTypeFilter filter = new ClassTypeFilter();
                    filter.AppendAcceptedBaseClass(FilerObject.eObjectType.kConstructionElement);
                    DatabaseManager.GetModelObjectIds(out ObjectId[] objectIDs, filter);

                    // Each atomic element's ID is added to the saved layer whose name equals its
                    // Layer; layer names are unique, so an ID lands in at most one entry.
                    foreach (ObjectId asObjId in objectIDs)
                    {
                        AtomicElement atomic = DatabaseManager.Open(asObjId) as AtomicElement;
                        if (null != atomic)
                        {
                            foreach (OriginalLayer ol in originalLayers)
                            {
                                if (ol.layerName == atomic.Layer)
                                {
                                    ol.asObjIDs.Add(asObjId);
                                }
                            }
                        }
                    }

                    // Reached only when every step above succeeded; the message reminds the user
                    // that the saved state lasts only while the model stays open.
                    MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "The state of the layers has been saved, you can restore it with Restore Layers command, as long as the current model is not closed."), Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Warning!"));
                }
                catch
                {
                    MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Can't read original layers in ACAD document!"), Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Warning!"));
                }
            }
        }

        /// <summary>
        /// Erases every layer whose name is not in layerNames and that is not in use; the layers
        /// named in layerNames are always kept.
        /// </summary>
        public void RemoveEmptyLayers(string[] layerNames)
        {
            Database db = AcadApp.Application.DocumentManager.MdiActiveDocument.Database;
            using (AcadDb.Transaction transaction = db.TransactionManager.StartTransaction())
            {
                // The layer table is only read here; each layer to drop is opened for write later.
                var lt = transaction.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;
                var layerToPurge = new ObjectIdCollection();
                foreach (AcadDb.ObjectId layer in lt)
                {
                    bool flag = false;
                    // A record that does not open as a LayerTableRecord leaves flag false and is
                    // offered for purging.
                    var getLayer = transaction.GetObject(layer, OpenMode.ForRead) as LayerTableRecord;
                    if(getLayer != null)
                    {
                        foreach (string lay in layerNames)
                        {
                            if (lay == getLayer.Name)
                            {
                                flag = true;
                                break;
                            }
                        }
                    }                    
                    if (!flag)
                        layerToPurge.Add(layer);
                }
                // Purge removes from the collection every layer that is still referenced, such as
                // a layer holding objects or the current layer, so only unused layers remain to be
                // erased.
                db.Purge(layerToPurge);
                foreach (AcadDb.ObjectId id in layerToPurge)
                {
                    var layerRecord = transaction.GetObject(id, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.SymbolTableRecord;
                    try
                    {
                        // A failing Erase shows the AutoCAD error and the loop goes on with the
                        // next layer; the commit still runs.
                        layerRecord.Erase(true);
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        ADacad.ShowAlertDialog("Error:\n" + ex.Message);
                    }
                }
                transaction.Commit();
            }
        }

        //all units are passed through filter until layers will have no units
        //filter to create layer by default named one of designed to do it. Units with roles enter to layers by roles
        public void FilterToLayers(ClassTypeFilter filter, string layerName)
        {
            // The lock covers the layer table read; the Advance Steel lock taken below is released
            // at the end of the method.
            using var docLock = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument();
            Database db = HostApplicationServices.WorkingDatabase;
            List<string> curLayerNames = new List<string>();    //collected layer names from current document
            using (AcadDb.Transaction transactionAC = db.TransactionManager.StartTransaction())
            {
                foreach (AcadDb.ObjectId layerId in (LayerTable)transactionAC.GetObject(db.LayerTableId, OpenMode.ForRead))
                {
                    LayerTableRecord ltr = (LayerTableRecord)transactionAC.GetObject(layerId, OpenMode.ForRead);
                    curLayerNames.Add(ltr.Name);
                }
                // Matched by UnlockCurrentDocument at the end of the method.
                DocumentManager.LockCurrentDocument();
            }

            // The filter is applied to the whole model, so every matching object is moved,
            // whatever was selected.
            DatabaseManager.GetModelObjectIds(out ObjectId[] objectIDs, filter);
            // The counter restarts at 0 on every call and rises only when this call creates a
            // layer, so the first new layer of each call gets table entry 0.
            int color = 0;

            //create layer by default layer name and add units to them
            //if we can get ConstructionElement(not ProfileSteelBase for example), we will get role
            //if there is layer with role name in user settings, it will be used, else it will be created
            //units without such a role go to the default layer, which is created if absent
            foreach (ObjectId asObjId in objectIDs)
            {
                AtomicElement atomic = DatabaseManager.Open(asObjId) as AtomicElement;   //  get only atomic elements
                if (atomic != null)
                {
                    // Objects with a null or empty role skip the role lookup and go to the default
                    // layer.
                    string role = atomic.PureRole;
                    bool found = false;

                    if (role != null && role != "")
                    {
                        string nextLayerName = null;
                        foreach (LayerByRole rec in layersByRole)
                        {
                            // The first LayerByRole listing the role wins, so the order in which
                            // GetLayersByRolesSQL read the rows decides between layers sharing a
                            // role.
                            if (rec.layRole.Contains(role))
                            {
                                nextLayerName = rec.layName;
                                break;
                            }
                        }
                        if (nextLayerName != null)
                        {
                            // curLayerNames is updated after each creation, so each role layer is
                            // created at most once per call.
                            if (!curLayerNames.Contains(nextLayerName))   //create layer by name if absent
                            {
                                CreateLayer(nextLayerName, color);
                                curLayerNames.Add(nextLayerName);
                                color += 1;
                            }

                            atomic.SetLayer(nextLayerName, true);
                            found = true;
                        }
                    }
                    if (found == false)
                    {
                        // The default layer is created only when some object needs it, so a filter
                        // that sends every object to role layers leaves no default layer behind.
                        if (!curLayerNames.Contains(layerName))   //create layer by name if absent
                        {
                            CreateLayer(layerName, color);
                            curLayerNames.Add(layerName);
                            color += 1;
                        }
                        atomic.SetLayer(layerName, true);
                    }
                }
            }
            DocumentManager.UnlockCurrentDocument();
        }

        //get layers names
        public static string[] ASLayerNames()
        {
            // The database file path and LocalDB instance name come from settings shared through
            // Titan.
            string connectionString = "Data Source=(LocalDB)\\" + localDBname + "; AttachDbFilename=" + as_AstorSettingsBasePath + "; Integrated Security=True";

            // Names are returned in key order, and ElementsByLayers takes the first nine by
            // position, which matches the first nine keys only when each of those keys yields
            // exactly one row.
            string[] layerKeys = {"C407_LayerName",           //0
                                    "C401_LayerName",
                                    "C1070_LayerName",
                                    "C200_LayerNameUnfolded",
                                    "C221_LayerName",
                                    "C315_LayerName",
                                    "C300_LayerName",
                                    "C200_LayerName",
                                    "C800_LayerName",
                                    "C26_LayerName",

                                    "C337_LayerName",
                                    "C0_ColdRolledLayerName",
                                    "C336_LayerName",
                                    "C222_LayerName",
                                    "C220_LayerName",

                                    "C224_LayerName",
                                    "C335_LayerName",
                                    "C1070_LayerName",
                                    "C200_LayerNameUnfolded",
                                    "C90_LayerName",

                                    "C6_LayerName",
                                    "C700_LayerName",
                                    "C1409_LayerName",
                                    "C1050_LayerName",
                                    "C1100_LayerHideInDetails",

                                    "C1100_LayerName",
                                    "C500_LayerName",
                                    "C26_LayerName",
                                    "C337_LayerName",
                                 
                                    "C0_AdvanceDefaultLayerName",
                                    "",
                                    ""
                                    };
            string sqlCommand;
            List<string> layerNames = new List<string>();

            foreach (string key in layerKeys)
            {
                // The key is sent as a parameter rather than joined into the query text.
                sqlCommand = "SELECT * FROM Default_STR WHERE [Key] = @key";
                try
                {
                    // A new connection is opened and closed for each key.
                    using (SqlConnection dbConnection = new SqlConnection(connectionString))
                    {
                        dbConnection.Open();
                        SqlCommand command = new SqlCommand(sqlCommand, dbConnection);
                        command.Parameters.AddWithValue("@key", key);
                        SqlDataReader reader = command.ExecuteReader();
                        // A key with no row adds nothing and a key with several rows adds one name
                        // per row, which shifts the positions of all later names.
                        while (reader.Read())
                        {
                            // The second column of each row holds the layer name.
                            string layerName = reader.GetValue(1).ToString();
                            layerNames.Add(layerName);
                        }
                    }
                }
                catch {
                    // The dialog is shown once per failing key, so an unreachable database
                    // produces one dialog for every entry in layerKeys.
                    MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "AstorSettings.mdf database doesn't found!"));
                }
            }
            // Keys that failed or had no row are left out, so the array can be shorter than
            // layerKeys, down to empty.
            return layerNames.ToArray();
        }
        
        //get roles ids from sql database
        public static void GetLayersByRolesSQL()
        {
            // The list is cleared first, so it holds only the pairs read during this call.
            layersByRole.Clear();

            // Keys are tried as 1, 2, 3 and so on; in practice the loop ends at the first key with
            // no row or at the first exception.
            for (int layerRoleKey = 1; layerRoleKey > 0; layerRoleKey++)
            {
                // This reads a different database file from ASLayerNames: the main database rather
                // than the settings one.
                string connectionString = "Data Source=(LocalDB)\\" + localDBname + "; AttachDbFilename=" + as_AstorMainBasePath + "; Integrated Security=True";
                string sqlCommand = "SELECT * FROM ObjectLayerAssignment WHERE [Key] = @key";
                try
                {
                    string role = "";
                    string layerName = "";
                    using (SqlConnection dbConnection = new SqlConnection(connectionString))
                    {
                        dbConnection.Open();
                        SqlCommand command = new SqlCommand(sqlCommand, dbConnection);
                        // The numeric key is sent as its string form.
                        command.Parameters.AddWithValue("@key", layerRoleKey.ToString());
                        SqlDataReader reader = command.ExecuteReader();
                        // If a key has several rows, the last row read sets role and layerName.
                        while (reader.Read())
                        {
                            role = reader.GetValue(1).ToString();
                            // The second column holds the role and the fourth the layer name.
                            layerName = reader.GetValue(3).ToString();
                        }
                    }

                    bool found = false;
                    // A key with no row leaves role unchanged and ends the scan. Otherwise the role
                    // joins the entry for its layer name, so each LayerByRole holds all roles
                    // mapped to one layer.
                    if(role != "")
                    {
                        foreach (LayerByRole rec in layersByRole)
                        {
                            if(layerName == rec.layName)
                            {
                                rec.layRole.Add(role);
                                found = true;
                                break;
                            }
                        }
                        if(!found)
                        {
                            LayerByRole item = new LayerByRole
                            {
                                layName = layerName,
                                layRole = { role }
                            };
                            layersByRole.Add(item);
                        }
                    }
                    else break;
                }
                catch {
                    // Any exception stops the scan and keeps the pairs already read.
                    break; }
            }
        }

        /// <summary>
        /// Saved state of one layer: its name, its ACI color index and the IDs of the atomic
        /// elements on it when it was saved.
        /// </summary>
        public class OriginalLayer
        {
            public string layerName;
            public short layerColor;
            public List<ObjectId> asObjIDs = new List<ObjectId>();
        }
        /// <summary>
        /// One group per distinct single-part position number, with the IDs of the selected objects
        /// that carry it.
        /// </summary>
        public class PosClass
        {
            public string spName;
            public List<ObjectId> spObjectIDs = new List<ObjectId>();
        }
        /// <summary>
        /// One group per distinct material description, with the IDs of the selected objects that
        /// have it.
        /// </summary>
        public class MaterialClass
        {
            public string materialName;
            public List<ObjectId> objectIDs = new List<ObjectId>();
        }
        /// <summary>
        /// One group per distinct coating description, with the IDs of the selected objects that
        /// have it.
        /// </summary>
        public class CoatingClass
        {
            public string coatingName;
            public List<ObjectId> objectIDs = new List<ObjectId>();
        }
        /// <summary>
        /// One group per assembly mark: the role of the first main part found with that mark, and
        /// the detail objects connected to its main parts.
        /// </summary>
        public class AssemblyesAndAttacedDetails
        {
            public string mpAssemblyName;
            public string mpRole;
            public List<ObjectId> attachedClassParts = new List<ObjectId>();
        }
        /// <summary>
        /// One layer name and all the roles the database maps to it; FilterToLayers matches an
        /// object's role against layRole.
        /// </summary>
        public class LayerByRole
        {
            public string layName;
            public List<string> layRole = new List<string>();
        }
    }
}
