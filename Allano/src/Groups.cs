using Autodesk.AdvanceSteel.BuildingStructure;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.DocumentManagement;
using Autodesk.AdvanceSteel.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Internal;
using System.Collections.Generic;
using System.Windows.Forms;
using acadInterop = Autodesk.AutoCAD.Interop;
namespace Allano
{
	/// <summary>
	/// These are commands that build, query and remove Advance Steel object groups in the current
	/// document.
	/// </summary>
	public class Groups
	{
		[CommandMethod("TEST_GROUP", "TTNGRPBYROLE", "ТТНГРПОФУНКЦ", CommandFlags.Modal | CommandFlags.Redraw)]
		public void GroupsByRole()
		{
			// Запрет изменений на время работы команды

			// Lock the document and start the transaction
			DocumentManager.LockCurrentDocument();
			Transaction tr = TransactionManager.StartTransaction();
			acadInterop.AcadApplication oApp = Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication as acadInterop.AcadApplication;
			// The selection list is shared, so IDs left from an earlier run are cleared before a
			// new selection.
			Titan.SelectedObjectsASID.Clear();
			// Выбор элементов

			// Select items
			if (Titan.GetObjectiveElementsID())
			{
				// When the selection call returns true, the command commits and unlocks without
				// creating or filling any group.
				tr.Commit();
				DocumentManager.UnlockCurrentDocument();
				return;
			}
			// Массив ролей из выбранных элементов

			// Array of roles from selected items
			List<string> roles = new List<string>();
			// Массив ID главных на выбор

			// Array of main ID for choice
			List<ObjectId> mainoId = new List<ObjectId>();
			// Массив aoDB главных на выбор

			// Array of main aoDB for selection
			List<Autodesk.AutoCAD.DatabaseServices.ObjectId> aoDBmainoId = new List<Autodesk.AutoCAD.DatabaseServices.ObjectId>();
			// Массив ID вторичных на выбор

			// Array of secondary ID for selection
			List<ObjectId> noposobjectId = new List<ObjectId>();
			BuildingStructureManager bsm = BuildingStructureManager.getBuildingStructureManager();
			// Массив имён существующих групп

			// Array of existing group names
			List<string> allRoles = new List<string>();
			// Проверка на наличие имеющихся групп

			// Check for existing groups
			foreach (BuildingStructureItem item in bsm.CurrentBSO.GroupsTreeObject.StructureItems)
			{
				// Only plain object groups are handled. Other structure items give null and are
				// skipped.
				ObjectsGroup roleGroup = item as ObjectsGroup;
				if (roleGroup != null)
				{
					// Заполнение массива существующими группами

					// Filling out an array of existing groups
					allRoles.Add(bsm.CurrentBSO.GroupsTreeObject.GetStructureItemName(roleGroup));
				}
			}

			// Проверка выбранных элементов

			// Checking selected items
			foreach (ObjectId id in Titan.SelectedObjectsASID)
			{
				AtomicElement elem = DatabaseManager.Open(id) as AtomicElement;
				// Если не определена главная

				// If not defined main
				if (elem.MainPartNumber == "")
				{
					// An empty main part number means the model is not fully numbered. The command
					// stops at the first such element.
					MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Unnumbered single parts or assemblies were found.") + " " + Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "For this command to work correctly, the model must be fully numbered."),
					Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Warning!"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					tr.Commit();
					DocumentManager.UnlockCurrentDocument();
					return;
				}

				if (elem.IsMainPart)
				{
					string group = null;
					// The role is mapped through the RoleRedefine section of the names file, so
					// several roles can share one group name. The roles list holds each resulting
					// group name only once.
					group = Titan.ReadINI(Titan.ini_NamesPath, "RoleRedefine", elem.RoleDescription);
					// Если группы этой главной ещё нет в списке

					// If the group of this main part is not in the list yet
					if (!roles.Contains(group))
					{
						roles.Add(group);
						// An existing group with this name is reused and not created again.
						if (!allRoles.Contains(group))
						{
							ObjectsGroup.create(bsm.CurrentBSO.GroupsTreeObject, group);
						}
					}
				}
			}
			// Заполнение групп элементами

			// Filling groups with items
			foreach (string item in roles)
			{

				// The selection is scanned again for each group name, and mainoId gathers only the
				// members of the current group.
				foreach (ObjectId id in Titan.SelectedObjectsASID)
				{
					AtomicElement elem = DatabaseManager.Open(id) as AtomicElement;
					// Если это главные и роль определена

					// If it's the main and the role is defined
					if (elem.MainPartNumber != Titan.ReadINI(Titan.ini_TransPath, "SystemValues", "Not defined"))
					{
						if (elem.IsMainPart)
						{
							// Если role не определена - пометить на удаление позиционный номер

							// If role is not defined - mark the item number for deletion
							if (elem.RoleDescription == null)
								noposobjectId.Add(id);
							// Если компонента из той группы - собрать связанные с ней объекты

							// If the component is from that group - collect its connected objects
							if (Titan.ReadINI(Titan.ini_NamesPath, "RoleRedefine", elem.RoleDescription) == item)
							{
								// Objects connected on site are collected as well, so the whole
								// assembly joins the group and not just its main part.
								elem.GetConnectedObjects(out IEnumerable<ObjectId> connectedIds, AtomicElement.eAssemblyLocation.kOnSite);
								foreach (ObjectId lid in connectedIds)
								{
									mainoId.Add(lid);
								}
							}
						}
					}
					// Если главная не определена

					// If the main one is not defined
					else
					{
						MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Main part not defined. Need full numbering!"), Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Warning!"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
						tr.Commit();
						DocumentManager.UnlockCurrentDocument();
						return;
					}
				}

				// Отображение на чертеже

				// Display on the drawing
				foreach (ObjectId lid in mainoId)
				{
					// Компоненте - может быть не ее же представление AsId

					// Component - may not be its own representation AsId
					ObjectId reprId = DatabaseManager.GetReprId(DatabaseManager.Open(lid));
					// Трансфер в aoDB

					// Transfer to aoDB
					Autodesk.AutoCAD.DatabaseServices.ObjectId acadId = new Autodesk.AutoCAD.DatabaseServices.ObjectId(reprId.AsOldId());
					// Добавить объекты в список

					// Add items to the list
					aoDBmainoId.Add(acadId);
				}
				// Выделить все автокадовские компоненты "Квази-выборкой"

				// Select all AutoCAD components with "Quasi-selection"
				Utils.SelectObjects(aoDBmainoId.ToArray());
				// Команда AstM11CommAddToGroup с именем группы

				// AstM11CommAddToGroup command with the group name
				oApp.ActiveDocument.SendCommand("._AstM11CommAddToGroup \"" + (item ?? "").Replace("\"", "") + "\" ");
				// Both lists are emptied after each group so the next group's selection does not
				// carry over the previous group's objects.
				aoDBmainoId.Clear();
				mainoId.Clear();
			}
			roles.Clear();
			allRoles.Clear();
			noposobjectId.Clear();
			tr.Commit();
			DocumentManager.UnlockCurrentDocument();
			return;
		}

		[CommandMethod("TEST_GROUP", "TTNWHTGRP", "ТТНКАКАЯГРП", CommandFlags.Modal)]
		public void WhatGroup()
		{
			// Запрет изменений на время работы команды
			// Lock the document and start the transaction

			DocumentManager.LockCurrentDocument();
			Transaction tr = TransactionManager.StartTransaction();
			ObjectId elemid = UserInteraction.SelectObject();
			if (elemid == null)
			{
				MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "You missed"), "Titan");
				tr.Commit();
				DocumentManager.UnlockCurrentDocument();
				return;
			}
			BuildingStructureManager bsm = BuildingStructureManager.getBuildingStructureManager();
			List<string> groups = new List<string>();
			// Если менеджер структуры получен

			// If the structure manager was obtained
			if (null != bsm)
			{
				foreach (BuildingStructureItem item in bsm.CurrentBSO.GroupsTreeObject.StructureItems)
				{
					ObjectsGroup currgroup = item as ObjectsGroup;
					// Если группа не параметрическая

					// If the group is not parametric
					if (null != currgroup)
					{
						foreach (ObjectId id in currgroup.getObjectsIDs())
						{
							// A group name is added once for each matching ID in that group.
							if (elemid == id)
								groups.Add(bsm.CurrentBSO.GroupsTreeObject.GetStructureItemName(currgroup));
						}
					}
				}
			}
			if (groups.Count == 0)
			{
				MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Element doesn't belong to any group!"), "Titan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			if (groups.Count == 1)
			{
				MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Element is in group") + " " + groups.ToArray()[0], "Titan");
			}
			if (groups.Count > 1)
			{
				// With groups A and B the text becomes " A, B, ", so the leading space and
				// trailing separator stay.
				string grparray = " ";
				foreach (string gr in groups)
				{
					grparray = grparray + gr + ", ";
				}
				MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Element is in groups") + " " + grparray, "Titan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			tr.Commit();
			DocumentManager.UnlockCurrentDocument();
		}

		[CommandMethod("TEST_GROUP", "TTNDELGRP", "ТТНУДАЛГРУП", CommandFlags.Modal | CommandFlags.Redraw)]
		public void DeleteNonUnderscoreGroups()
		{
			// Запрет изменений на время работы команды

			// Lock the document and start the transaction
			DocumentManager.LockCurrentDocument();
			Transaction tr = TransactionManager.StartTransaction();

			BuildingStructureManager bsm = BuildingStructureManager.getBuildingStructureManager();
			// groupsToDelete and groupNames are filled together, so the same index refers to the
			// same group in the confirmation list and in the deletion loop.
			List<ObjectsGroup> groupsToDelete = new List<ObjectsGroup>();
			List<string> groupNames = new List<string>();

			// Find all groups that don't start with "_"
			foreach (BuildingStructureItem item in bsm.CurrentBSO.GroupsTreeObject.StructureItems)
			{
				ObjectsGroup group = item as ObjectsGroup;
				if (group != null)
				{
					string groupName = bsm.CurrentBSO.GroupsTreeObject.GetStructureItemName(group);
					// Groups whose names begin with an underscore are kept. Every other
					// ObjectsGroup, including one with an empty name, is offered for deletion.
					if (!groupName.StartsWith("_"))
					{
						groupNames.Add(groupName);
						groupsToDelete.Add(group);
					}
				}
			}

			if (groupNames.Count == 0)
			{
				MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "No groups to delete."),
					Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Information"),
					MessageBoxButtons.OK, MessageBoxIcon.Information);
				tr.Commit();
				DocumentManager.UnlockCurrentDocument();
				return;
			}

			// Ask user for confirmation
			if (MessageBox.Show(
				Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "The following groups will be deleted:")+"\n\n" +
				string.Join("\n", groupNames) + "\n\n" +
				Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Do you want to continue?"),
				Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Confirm deletion"),
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Warning) == DialogResult.Yes)
			{
				// Delete all the groups
				foreach (ObjectsGroup group in groupsToDelete)
				{
					// Groups are deleted only after the scan of StructureItems has finished, so
					// the tree is never changed while it is being enumerated.
					group.DelFromDb();
				}

				tr.Commit();
				DocumentManager.UnlockCurrentDocument();
			}
			else
			{
				// On No, nothing has been changed and the transaction is simply closed.
				tr.Commit();
				DocumentManager.UnlockCurrentDocument();
			}
		}
	}
}
