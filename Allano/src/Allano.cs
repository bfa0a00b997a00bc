/*
 * Adds Advance Steel commands for AutoCAD that edit the selected model objects or place a level
 * note. Each command locks the current document, starts an Advance Steel transaction, calls a
 * Titan selection method and then reads Titan.SelectedObjectsASID, so that list must hold the
 * latest selection when it is read. Each id is opened through DatabaseManager and cast with as, so
 * objects of other types are skipped. The changes are committed before the document is unlocked.
 * The level command instead queues a drawing command and attaches a point-monitor handler that
 * inserts one block at the cursor and then detaches itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.ConstructionHelper;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.Runtime;
using System.Windows.Forms;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using System.IO;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.AdvanceSteel.DocumentManagement;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.AdvanceSteel.Contents;
using Autodesk.AdvanceSteel.Runtime.Cli;
using Autodesk.AdvanceSteel.BuildingStructure;
using ObjectId = Autodesk.AdvanceSteel.CADLink.Database.ObjectId;
using Transaction = Autodesk.AdvanceSteel.CADAccess.Transaction;
using TransactionManager = Autodesk.AdvanceSteel.CADAccess.TransactionManager;
using DocumentManager = Autodesk.AdvanceSteel.DocumentManagement.DocumentManager;

namespace Allano
{
    public class CliAttributeRole
    {
        /// <summary>
        /// Sets Role to "Bolt_Web" on every bolt pattern in the connection selection.
        /// </summary>
        [CommandMethod("TEST_GROUP", "TTNBLTMDLRL", "TTNBLTMDLRL", CommandFlags.UsePickSet | CommandFlags.Redraw)]
        public void BoltsModelRole()
        {
            // The lock comes before the transaction starts, and the unlock comes after the commit,
            // so the writes happen while the document is locked.
            DocumentManager.LockCurrentDocument();
            Transaction ts = TransactionManager.StartTransaction();

            Titan.GetConnectionElementsID();
            foreach (ObjectId id in Titan.SelectedObjectsASID)
            {
                // Получение болтов
                ScrewBoltPattern BoltsObject = DatabaseManager.Open(id) as ScrewBoltPattern;
                // Objects that are not bolt patterns cast to null and are left unchanged.
                if (BoltsObject != null)
                {
                    BoltsObject.Role = "Bolt_Web";
                }
            }
            ts.Commit();
            DocumentManager.UnlockCurrentDocument();
        }

        /// <summary>
        /// Writes each selected element's group name into user attribute slot 9. Elements in no
        /// group or in several groups get texts from the INI file instead, and they are reported
        /// and marked.
        /// </summary>
        [CommandMethod("TEST_GROUP", "TTNGRPTOATTR9", "TTNGRPTOATTR9", CommandFlags.UsePickSet | CommandFlags.Redraw)]
        public void GroupToAttribute()
        {
            DocumentManager.LockCurrentDocument();
            Transaction ts = TransactionManager.StartTransaction();

            // If this is null the group pass is skipped entirely, and every selected element then
            // gets the "Without group" text.
            BuildingStructureManager bsm = BuildingStructureManager.getBuildingStructureManager();
			List<ObjectId> GrouppedElements = new List<ObjectId>();
			// An element in n counted groups is added here n-1 times, so an element in 3 groups
			// adds 2 and the message counts extra memberships, not elements.
			List<ObjectId> WrongElements = new List<ObjectId>();   // multiple groups
			List<ObjectId> NonGrouppedElements = new List<ObjectId>();  // without groups

            Titan.GetObjectiveElementsID();

            if (null != bsm)
            {
                foreach (BuildingStructureItem item in bsm.CurrentBSO.GroupsTreeObject.StructureItems)
                {
                    ObjectsGroup group = item as ObjectsGroup;
					if (null != group)
					{
						List<ObjectId> idList = group.getObjectsIDs();
						string groupName = bsm.CurrentBSO.GroupsTreeObject.GetStructureItemName(group);
						// Groups whose names start with "_" are ignored, so their members are
						// treated as ungrouped unless another group holds them.
						if (groupName.StartsWith("_"))
						{
							continue;
						}
						foreach (ObjectId groupedElementId in idList)
						{
                            // Only members that are also in the current selection are written or
                            // counted.
                            if (Titan.SelectedObjectsASID.Contains(groupedElementId))
                            {
                                AtomicElement groupedElement =
                                    DatabaseManager.Open(groupedElementId) as AtomicElement;
                                if (groupedElement != null)
                                {
                                    // The first group writes its own name. Every later group
                                    // overwrites that name with the INI text from section
                                    // "ACADtables", key "Multiple groups".
                                    if (GrouppedElements.Contains(groupedElementId))
                                    {
                                        WrongElements.Add(groupedElementId);
                                        groupedElement.SetUserAttribute(9, Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Multiple groups"));
                                    }
                                    else
                                    {
                                        groupedElement.SetUserAttribute(9, groupName);
                                    }
                                    // Added on every membership, so this list can hold duplicates.
                                    // It is only used for Contains checks.
                                    GrouppedElements.Add(groupedElementId);
                                }

                            }
                        }
					}
				}
			}
			
			foreach (ObjectId selectedElementId in Titan.SelectedObjectsASID) 
			{
				// The second pass picks out the selected ids that no counted group claimed.
				if (!GrouppedElements.Contains(selectedElementId))
				{
                    AtomicElement selectedElement = DatabaseManager.Open(selectedElementId) as AtomicElement;
                    if (selectedElement != null)
                    {
                        selectedElement.SetUserAttribute(9, Titan.ReadINI(Titan.ini_TransPath, "ACADtables", "Without group"));
                    }
					// Added even when the id is not an AtomicElement, so such ids are counted and
					// marked without being written.
					NonGrouppedElements.Add(selectedElementId);
				}
			}
			
            // The warning and marking happen only when some problem was found. The transaction
            // stays open while the message box waits.
            if (NonGrouppedElements.Count() > 0 || WrongElements.Count() > 0)
			{
				MessageBox.Show("Обнаружены элементы без группы: " + NonGrouppedElements.Count().ToString() 
				                + " шт.\n" +
				                "Обнаружены элементы, находящиеся в нескольких группах: " + WrongElements.Count().ToString()
				                + " шт.",
				                "Предупреждение!");

				// Both lists are passed as they are, so WrongElements may contain repeated ids.
				Titan.MarkIt(NonGrouppedElements);
				Titan.MarkIt(WrongElements);
			}
			ts.Commit();
            DocumentManager.UnlockCurrentDocument();
        }
    }


    // Устанавливаем галочки для нумерации
    public class CliCheckProp
    {
        /// <summary>
        /// Turns on the numbering flags for role, denotation, note and all ten user attributes on
        /// the selected elements and connections.
        /// </summary>
        [CommandMethod("TEST_GROUP", "TTNCHPROP", "ТTNCHPROP", CommandFlags.UsePickSet)]
        public void CheckProps()
        {
            DocumentManager.LockCurrentDocument();
            Transaction ts = TransactionManager.StartTransaction();
            // The list is a static field, so without this clear the ids from earlier runs would
            // pile up.
            SelectedElementsAndConnections.Clear();

            //список выбранных деталей
            Titan.GetObjectiveElementsID();
            // The ids are copied out before the connection selection is read, because both results
            // come from the same Titan list.
            SelectedElementsAndConnections.AddRange(Titan.SelectedObjectsASID);

            //список выбранных стыков
            Titan.GetConnectionElementsID();
            SelectedElementsAndConnections.AddRange(Titan.SelectedObjectsASID);

            Autodesk.AutoCAD.EditorInput.Editor edit = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;

            int i = 0;
            foreach (ObjectId id in SelectedElementsAndConnections)
            {
                AtomicElement element = DatabaseManager.Open(id) as AtomicElement;
                if (element != null)
                {
                    element.RoleUsedForNumbering = 1;
                    element.DennotationUsedForNumbering = 1;
                    element.NoteUsedForNumbering = 1;
                    // Slots 0 to 9 cover all ten user attributes, including slot 9 written by
                    // GroupToAttribute.
                    for (int j = 0; j < 10; ++j)
                        element.SetUserAttributeUsedForNumbering(j, 1);
                    // Only AtomicElement ids are counted, and an id that appears in both
                    // selections is counted twice.
                    ++i;
                }
            }
            edit.WriteMessage("Processed elements (tick) - " + i.ToString());

            ts.Commit();
            DocumentManager.UnlockCurrentDocument();
        }
        //снимаем галочки
        [CommandMethod("TEST_GROUP", "TTNUCHPROP", "ТTNUCHPROP", CommandFlags.UsePickSet)]
        public void UnCheckProps()
        {
            // This is the same as CheckProps but writes 0, which clears every flag that CheckProps
            // set.
            DocumentManager.LockCurrentDocument();
            Transaction ts = TransactionManager.StartTransaction();
            SelectedElementsAndConnections.Clear();

            Titan.GetObjectiveElementsID();
            SelectedElementsAndConnections.AddRange(Titan.SelectedObjectsASID);

            Titan.GetConnectionElementsID();
            SelectedElementsAndConnections.AddRange(Titan.SelectedObjectsASID);

            Autodesk.AutoCAD.EditorInput.Editor edit = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;

            int i = 0;
            foreach (ObjectId id in SelectedElementsAndConnections)
            {
                AtomicElement element = DatabaseManager.Open(id) as AtomicElement;
                if (element != null)
                {
                    element.RoleUsedForNumbering = 0;
                    element.DennotationUsedForNumbering = 0;
                    element.NoteUsedForNumbering = 0;
                    for (int j = 0; j < 10; ++j)
                        element.SetUserAttributeUsedForNumbering(j, 0);
                    ++i;
                }
            }
            edit.WriteMessage("Processed elements (untick) - " + i.ToString());

            ts.Commit();
            DocumentManager.UnlockCurrentDocument();
        }


        /// <summary>
        /// This list is shared by both commands and is rebuilt at the start of each run.
        /// </summary>
        public static List<ObjectId> SelectedElementsAndConnections = new List<ObjectId>();
    }

    public class CliLevelSymbol
    {
        /// <summary>
        /// The Session flag runs this command in application context, so the Advance Steel document
        /// is locked explicitly here.
        /// </summary>
        [CommandMethod("TEST_GROUP", "TTNLVL", "TTNLVL", CommandFlags.Session | CommandFlags.UsePickSet | CommandFlags.Redraw)]
        public void TitanLevelSymbol()
        {

            var acApp = Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication as Autodesk.AutoCAD.Interop.AcadApplication;
            Autodesk.AdvanceSteel.DocumentManagement.DocumentManager.LockCurrentDocument();
            Autodesk.AdvanceSteel.CADAccess.Transaction ts = Autodesk.AdvanceSteel.CADAccess.TransactionManager.StartTransaction();

            // SendCommand only queues the command, so the handler below is attached before that
            // command runs.
            acApp.ActiveDocument.SendCommand("._ASTM4COMMDETCRHEIGHTKOTE\n");

            // The handler fires on the next cursor event and removes itself on each of its return
            // paths, so it inserts at most one block per run.
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.PointMonitor +=
                                                                                    new Autodesk.AutoCAD.EditorInput.PointMonitorEventHandler(OnPointMonitor);
            ts.Commit();
            Autodesk.AdvanceSteel.DocumentManagement.DocumentManager.UnlockCurrentDocument();
        }

        /// <summary>
        /// Takes the raw cursor point and imports the "lvlNote" block definition from LvlNote.dwg
        /// in Titan.ttn_sketchPath. It then inserts one reference to that block into paper space,
        /// with every non-constant attribute set to "TOS".
        /// </summary>
        private void OnPointMonitor(object sender, PointMonitorEventArgs e)
        {
            // RawPoint is the cursor position before object snap is applied.
            Autodesk.AutoCAD.Geometry.Point3d current = e.Context.RawPoint;
                        
            Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;

            String labelblockname = "lvlNote";
            // The template is read into a separate database that has no document, and it is
            // disposed after the block definition is copied.
            using (Database templateDb = new Database(false, true))
            {
                if (File.Exists(Titan.ttn_sketchPath + @"\LvlNote.dwg"))
                {
                    templateDb.ReadDwgFile(Titan.ttn_sketchPath + @"\LvlNote.dwg", System.IO.FileShare.ReadWrite, true, "");
                }
                else
                {
                    ((Editor)sender).PointMonitor -= OnPointMonitor;
                    return;
                }
                

                ObjectIdCollection blockIdCollection = new ObjectIdCollection();
                using (Autodesk.AutoCAD.DatabaseServices.Transaction trans = templateDb.TransactionManager.StartTransaction())
                {
                    BlockTable blktable = trans.GetObject(templateDb.BlockTableId, OpenMode.ForRead) as BlockTable;
                    // If the template has no "lvlNote" block the id list stays empty, and the
                    // handler detaches without inserting anything.
                    if (blktable.Has(labelblockname))
                    {
                        blockIdCollection.Add(blktable[labelblockname]);
                    }
                    trans.Commit();
                }

                if (blockIdCollection.Count != 0)
                {
                    IdMapping mapping = new IdMapping();
                    // Ignore keeps a "lvlNote" definition that already exists in the drawing, so
                    // on later runs the drawing's own copy is used unchanged.
                    db.WblockCloneObjects(blockIdCollection, db.BlockTableId, mapping, DuplicateRecordCloning.Ignore, false);
                }
                else
                {
                    ((Editor)sender).PointMonitor -= OnPointMonitor;
                    return;
                }
            }

            using (Autodesk.AutoCAD.DatabaseServices.Transaction acTrans = db.TransactionManager.StartTransaction())
            {
                BlockTable blktbl = (BlockTable)db.BlockTableId.GetObject(OpenMode.ForRead);
                // This name lookup succeeds because the definition was either just cloned or was
                // already present.
                BlockTableRecord btrec = (BlockTableRecord)blktbl[labelblockname].GetObject(OpenMode.ForRead);
                // The target is always the paper space record, whatever layout is active.
                BlockTableRecord curSpace = (BlockTableRecord)blktbl[BlockTableRecord.PaperSpace].GetObject(OpenMode.ForWrite);

                // ReSharper disable All

                using (BlockReference acBlkRef = new BlockReference(current, btrec.ObjectId)) 
                {
                    // The reference must be in the database and transaction before attributes are
                    // added to it.
                    curSpace.AppendEntity(acBlkRef);
                    acTrans.AddNewlyCreatedDBObject(acBlkRef, true);

                    // ReSharper restore All
                    foreach (var o in btrec)
                    {
                        var attDef = o.GetObject(OpenMode.ForRead) as AttributeDefinition;
                        
                        // Constant attributes are shown from the definition itself, so they get no
                        // attribute reference.
                        if (attDef != null && attDef.Constant == false)
                        {
                            using (AttributeReference attRef = new AttributeReference())
                            {
                                // The block transform places each attribute relative to the
                                // insertion point.
                                attRef.SetAttributeFromBlock(attDef, acBlkRef.BlockTransform);
                                attRef.TextString = "TOS";
                                acBlkRef.AttributeCollection.AppendAttribute(attRef);
                                acTrans.AddNewlyCreatedDBObject(attRef, true);
                            }
                        }
                    }
                }
                acTrans.Commit();
            }
            ((Editor)sender).PointMonitor -= OnPointMonitor;
        }
    }
}
