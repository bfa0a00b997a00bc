/*
 * Implements three Advance Steel commands on the partial Titan class. Each one reads model objects
 * and merges them into list fields by key, then sorts the lists and opens a form. TTNSPEC starts
 * from one picked element and collects its connected parts, welds, bolt patterns and the hardware
 * those bolts expand into. TTNBOM walks SelectedObjectsASID to fill the assembly, type-assembly,
 * metal and single-part lists that CombineInfoForm(1) is opened over. TTNBOMPRELIM fills
 * prelimList, one item per preliminary number, with fields parsed from a main part's Denotation.
 * Each command locks the document and starts a transaction, and every exit path commits and
 * unlocks before any list form is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.DocumentManagement;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.Runtime;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

#pragma warning disable CS0618, CS0219, CS0168, CS0414

namespace Allano
{
    public partial class Titan
    {
        #region Commands

        /// <summary>
        /// Get information about one assembly.
        /// </summary>
        [CommandMethod("TEST_GROUP", "TTNSPEC", "ТТНСПЕЦ", CommandFlags.Session | CommandFlags.Modal)]
        public void GetAssemblyInfo()
        {
            // Lock document
            DocumentManager.LockCurrentDocument();

            // Object selection
            ObjectId idPickedObj = UserInteraction.SelectObject();
            // coll is filled by GetConnectedObjects below and stays unassigned when the pick is
            // not an AtomicElement.
            AtomicElement oAtomElem;
            IEnumerable<ObjectId> coll;

            // Start of transaction
            Transaction tr = TransactionManager.StartTransaction();


            // These lists are class fields shared with other commands, so they are emptied first;
            // otherwise a second run would add its quantities onto the previous run's entries.
            AssemblyInfo.Clear();
            UniteAssemblyInfo.Clear();
            WeldAssemblyInfo.Clear();
            Assemblylist.Clear();
            boltsInfo.Clear();
            screwInfo.Clear();

            // Reset so that the numbering warning further down reflects only this run; this method
            // itself only reads the flag afterwards.
            notFullNumbering = false;

            // Member part selection
            oAtomElem = DatabaseManager.Open(idPickedObj) as AtomicElement;

            FormAssemblyInfo ObjectForm;


            // A pick that is not an AtomicElement gives null here and skips all collection, which
            // ends in the empty-list message below.
            if (null != oAtomElem)
            {
                oAtomElem.GetConnectedObjects(out coll, AtomicElement.eAssemblyLocation.kOnlyConnected);

                foreach (var ID in coll)
                {
                    // One flag per target list records whether the current object merged into an
                    // existing entry, so that a new entry is added only when nothing matched.
                    bool contains = false;
                    bool unitecontains = false;
                    bool weldcontains = false;

                    var connectedObject = DatabaseManager.Open(ID);

                    // Welds are merged by type and thickness, and their lengths are summed: two
                    // welds of the same type and thickness 4 with lengths 100 and 150 leave one
                    // entry of length 250. Welds with a null type are dropped.
                    if (connectedObject is WeldLine)
                    {
                        WeldInfo nWeldMember = new WeldInfo(ID);

                        string welType = nWeldMember.WeldType;
                        double welThick = nWeldMember.WeldThickness;

                        foreach (WeldInfo member in WeldAssemblyInfo)
                        {
                            // A new weld entry is added only when no entry matches, so at most one
                            // entry exists per type and thickness and the missing break cannot
                            // double-count.
                            if (welType != null && welType == member.WeldType && welThick == member.WeldThickness)
                            {
                                member.WeldLength += nWeldMember.WeldLength;
                                weldcontains = true;
                            }

                            else continue;
                        }
                        if (weldcontains == false && welType != null)
                        {
                            WeldAssemblyInfo.Add(nWeldMember);
                        }

                    }

                    // Every connected object is also read as a single part, welds included; an
                    // object whose SectionFullName is empty goes no further in this iteration.
                    SinglePartInfo posit = new SinglePartInfo(ID);

                    if (posit.SectionFullName == "")
                        continue;

                    string partPosNum = posit.SPnumber;
                    string partSecNam = posit.SectionNickName;
                    string partMatnam = posit.Material;


                    // The spec list is keyed by position number, and a match adds the quantity:
                    // two parts numbered 12 with quantity 1 each become one entry with quantity 2.
                    // The merge does not test UsedForBOM; only the insertion below does.
                    foreach (SinglePartInfo member in AssemblyInfo)
                    {
                        if (partPosNum == member.SPnumber)
                        {

                            member.Quantity = member.Quantity + posit.Quantity;
                            contains = true;
                        }
                    }

                    if (contains == false && partPosNum != null && posit.UsedForBOM)
                    {
                        // Sort keys are computed only when an entry is first added, so merged
                        // duplicates keep the first object's keys. SortTypeNum ranks the section
                        // type against sort_spec_sectiontype.
                        posit.SortCode = AddZerosToNum(posit.SectionFullName);
                        posit.SortType = SortTypeNum(posit.SectionType, sort_spec_sectiontype);
                        AssemblyInfo.Add(posit);
                    }


                    // The metal list is keyed by section nickname and material, and each match
                    // adds weight times quantity: a part of weight 12.5 and quantity 2 adds 25 to
                    // QtyWeight.
                    foreach (SinglePartInfo member in UniteAssemblyInfo)
                    {
                        if (partSecNam == member.SectionNickName && partMatnam == member.Material)
                        {

                            member.QtyWeight = member.QtyWeight + (posit.Weight * posit.Quantity);
                            unitecontains = true;


                        }

                    }

                    if (unitecontains == false && partSecNam != null && posit.UsedForBOM)
                    {
                        // The metal list gets its own entry, as TTNBOM gives it, so its sort keys
                        // and later merges leave the spec list's entry alone.
                        SinglePartInfo unite = new SinglePartInfo(ID);
                        unite.SortCode = AddZerosToNum(unite.SectionNickName);
                        unite.SortType = SortTypeNum(unite.SectionType, sort_vyb_sectiontype);
                        UniteAssemblyInfo.Add(unite);
                    }

                    // Bolt patterns are merged when standard, material, diameter, length, location
                    // and kit all match. Their counts are summed, and a blank note on the kept
                    // entry is filled from the first later pattern that has one.
                    if (DatabaseManager.Open(ID) is ScrewBoltPattern)
                    {
                        var contains2 = false;
                        ConnectionInfo connectInfo = new ConnectionInfo(ID);

                        foreach (ConnectionInfo member in boltsInfo)
                        {
                            if (member.bltStandard == connectInfo.bltStandard && member.bltMaterial == connectInfo.bltMaterial && member.bltDiameter == connectInfo.bltDiameter
                                && member.bltLength == connectInfo.bltLength && member.bltLocation == connectInfo.bltLocation && member.bltKit == connectInfo.bltKit)
                            {
                                member.bltQty = member.bltQty + connectInfo.bltQty;

                                if (connectInfo.bltNote.Length > 0 && member.bltNote.Length == 0)
                                    member.bltNote = connectInfo.bltNote;

                                contains2 = true;
                            }
                        }
                        if (contains2 == false)
                        {
                            boltsInfo.Add(connectInfo);
                        }
                    }

                }
                // Second pass: each bolt group is expanded into its nuts, washers and similar
                // hardware. A group whose type is neither the translated Bolt nor the translated
                // Anchor value contributes no hardware.
                if (boltsInfo.Count > 0)
                {
                    foreach (var boltGroup in boltsInfo)
                    {
                        if (boltGroup.bltType == ReadINI(ini_TransPath, "SystemValues", "Bolt"))
                        {
                            // Each set row is a tuple of standard, diameter and material. Every
                            // row adds the whole group's bolt count to the matching screwInfo
                            // entry, which is keyed by those three values plus the group's
                            // location.
                            var set = ReadSQLSet(as_AstorMainBasePath, boltGroup.bltStandard, boltGroup.bltKit, boltGroup.bltMaterial, boltGroup.bltDiameter);

                            foreach (var hardware in set)
                            {
                                bool samecontains = false;
                                if (hardware != null)
                                {
                                    {
                                        foreach (ConnectionInfo member in screwInfo)
                                        {
                                            if (hardware.Item1 == member.bltStandard && hardware.Item2 == member.bltDiameter && hardware.Item3 == member.bltMaterial && boltGroup.bltLocation == member.bltLocation)
                                            {
                                                member.bltQty = member.bltQty + boltGroup.bltQty;
                                                samecontains = true;
                                            }
                                        }
                                    }
                                }

                                if (samecontains == false)
                                {
                                    screwInfo.Add(new ConnectionInfo()
                                    {
                                        bltStandard = hardware.Item1,
                                        bltDiameter = hardware.Item2,
                                        bltMaterial = hardware.Item3,
                                        bltSort = AddZerosToNum(Convert.ToString(hardware.Item2)),
                                        bltQty = boltGroup.bltQty,
                                        bltLocation = boltGroup.bltLocation,
                                        bltNote = boltGroup.bltNote,
                                    });
                                }
                            }
                        }


                        if (boltGroup.bltType == ReadINI(ini_TransPath, "SystemValues", "Anchor"))
                        {
                            // Anchor hardware comes from its own query and is filed under the
                            // translated Anchor location rather than the group's own location. It
                            // therefore merges only with other anchor hardware, never with bolt
                            // hardware of the same standard.
                            var set = ReadSQLAnchSet(as_AstorMainBasePath, boltGroup.bltStandard, boltGroup.bltKit, boltGroup.bltMaterial, boltGroup.bltDiameter);

                            foreach (var hardware in set)
                            {
                                bool samecontains = false;
                                if (hardware != null)
                                {
                                    {
                                        foreach (ConnectionInfo member in screwInfo)
                                        {
                                            if (hardware.Item1 == member.bltStandard && hardware.Item2 == member.bltDiameter && hardware.Item3 == member.bltMaterial
                                                && ReadINI(ini_TransPath, "SystemValues", "Anchor") == member.bltLocation)
                                            {
                                                member.bltQty = member.bltQty + boltGroup.bltQty;
                                                samecontains = true;
                                            }
                                        }
                                    }
                                }

                                if (samecontains == false)
                                {
                                    screwInfo.Add(new ConnectionInfo()
                                    {
                                        bltStandard = hardware.Item1,
                                        bltDiameter = hardware.Item2,
                                        bltMaterial = hardware.Item3,
                                        bltSort = AddZerosToNum(Convert.ToString(hardware.Item2)),
                                        bltQty = boltGroup.bltQty,
                                        bltLocation = ReadINI(ini_TransPath, "SystemValues", "Anchor"),
                                        bltNote = boltGroup.bltNote,
                                    });
                                }
                            }
                        }
                    }

                    // Unit weights are looked up per group: anchors by part name, everything else
                    // by standard, material, diameter and length.
                    foreach (var bl in boltsInfo)
                    {
                        if (bl.bltType == ReadINI(ini_TransPath, "SystemValues", "Anchor"))
                        {
                            bl.bltWeight = ReadSQLAnchorWeight(as_AstorMainBasePath, bl.bltPartName);
                        }
                        else
                            bl.bltWeight = ReadSQLBoltWeight(as_AstorMainBasePath, bl.bltStandard, bl.bltMaterial, bl.bltDiameter, bl.bltLength);
                    }


                    foreach (var sc in screwInfo)
                    {

                        // The lookup's first item is a kind code, where 1, 2 and 3 label the entry
                        // as nut, washer or dowel; any other code gets the translated Unknown
                        // label. The same query runs again below for the weight.
                        switch (ReadSQLScrewWeight(as_AstorMainBasePath, sc.bltStandard, sc.bltMaterial, sc.bltDiameter).Item1)
                        {
                            case "1":
                                sc.bltType = ReadINI(ini_TransPath, "SystemValues", "Nut");
                                break;
                            case "2":
                                sc.bltType = ReadINI(ini_TransPath, "SystemValues", "Washer");
                                break;
                            case "3":
                                sc.bltType = ReadINI(ini_TransPath, "SystemValues", "Dowel");
                                break;
                            default:
                                sc.bltType = ReadINI(ini_TransPath, "SystemValues", "Unknown");
                                break;
                        }





                        sc.bltWeight = ReadSQLScrewWeight(as_AstorMainBasePath, sc.bltStandard, sc.bltMaterial, sc.bltDiameter).Item2;
                    }

                    // These are chained OrderBy calls, not ThenBy. Each stable re-sort makes the
                    // last key primary, so the final order is by type, then sort key, standard,
                    // material and length.
                    boltsInfo = boltsInfo.OrderBy(x => x.bltLength).OrderBy(x => x.bltMaterial).OrderBy(x => x.bltStandard).OrderBy(x => x.bltSort).OrderBy(x => x.bltType).ToList();
                    screwInfo = screwInfo.OrderBy(x => x.bltMaterial).OrderBy(x => x.bltStandard).OrderBy(x => x.bltSort).OrderBy(x => x.bltType).ToList();

                }

                // The list title uses the picked element's main part number, and it is set only
                // when the pick was an AtomicElement.
                AssemblyName = oAtomElem.GetMainPartPositionNumber();
            }

            // If List of selected objects is empty, show MessageBox with error.

            if (AssemblyInfo.Count() == 0)
            {
                // Reached when the pick was not an atomic element or no connected object produced
                // a BOM part. ReadINI turns the English key into the display text, and the
                // transaction is committed even though nothing was changed.
                MessageBox.Show(ReadINI(ini_TransPath, "Dialogs", "Nothing selected! Select beam, plate or grating."), ReadINI(ini_TransPath, "Dialogs", "Warning!"), MessageBoxButtons.OK);
                // End of transaction
                tr.Commit();
                DocumentManager.UnlockCurrentDocument();
                return;
            }


            // CustomSort orders each part list by its own options. The welds use the same reversed
            // OrderBy chain, giving type first, then thickness, then length.
            AssemblyInfo = CustomSort(AssemblyInfo, sortSpecOptions);
            UniteAssemblyInfo = CustomSort(UniteAssemblyInfo, sortVybOptions);
            WeldAssemblyInfo = WeldAssemblyInfo.OrderBy(x => x.WeldLength).OrderBy(x => x.WeldThickness).OrderBy(x => x.WeldType).ToList();


            // Create instance of spec form
            if (notFullNumbering == true)
            {
                // Cancelling here commits and unlocks without building the form.
                if (MessageBox.Show(ReadINI(ini_TransPath, "Dialogs", "Unnumbered single parts or assemblies were found.") + " " + ReadINI(ini_TransPath, "Dialogs", "Correct calculation of some lists requires full numbering. Continue?"), ReadINI(ini_TransPath, "Dialogs", "Warning!"), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    tr.Commit();
                    DocumentManager.UnlockCurrentDocument();
                    return;
                }
            }

            // The form receives the list objects themselves, which are replaced by fresh instances
            // the next time the sorts above run.
            ObjectForm = new FormAssemblyInfo(UniteAssemblyInfo, AssemblyInfo, WeldAssemblyInfo, AssemblyName);


            ObjectForm.Text = ReadINI(ini_TransPath, "Dialogs", "Assembly") + " " + AssemblyName;

            // Without a license the title gets a suffix in Russian for the RU and KZ languages and
            // in English for any other language.
            if (!CheckLicense())
            {
                if (ttn_language == "Lang_RU" || ttn_language == "Lang_KZ")
                    ObjectForm.Text = ObjectForm.Text + " (бесплатная версия, функционал ограничен)";
                else
                    ObjectForm.Text = ObjectForm.Text + " (free version, limited functionality)";
            }

            // End of transaction
            tr.Commit();

            // Unlock active document
            DocumentManager.UnlockCurrentDocument();

            // Opened modeless only after the document is unlocked, so the command returns while
            // the form stays open.
            Application.ShowModelessDialog(ObjectForm);
        }

        /// <summary>
        /// Get information about whole model (prompt type).
        /// </summary>
        [CommandMethod("TEST_GROUP", "TTNBOM", "ТТНВЕД", CommandFlags.Session | CommandFlags.Modal)]
        public void GetModelInfo()
        {
            // Lock document
            DocumentManager.LockCurrentDocument();

            // Start of transaction
            Transaction tr = TransactionManager.StartTransaction();
            // A true result from GetObjectiveElementsID ends the command; the transaction is still
            // committed and the document unlocked.
            if (GetObjectiveElementsID())
            {
                // End of transaction
                tr.Commit();

                // Unlock active document
                DocumentManager.UnlockCurrentDocument();

                return;
            }

            Autodesk.AutoCAD.EditorInput.Editor ed =
              Application.DocumentManager.MdiActiveDocument.Editor;


            // Reset here and read after the loop to decide whether to warn about incomplete
            // numbering.
            notFullNumbering = false;

            // Clear information lists
            Assemblylist.Clear();
            // These model-wide lists are class fields, so clearing them keeps earlier runs out of
            // the totals; the form opened at the end is given no lists.
            UniteVybInfo.Clear();
            TypeAssemblylist.Clear();
            SPgroupedInfo.Clear();

            projectNumber = ProjectDataManager.GetProjectData().GetData(ProjectData.eID.kId);

            // The splash form appears only when there is something to process; an empty selection
            // instead shows a warning and exits cleanly.
            SplashForm splashForm = new SplashForm();

            // Get document info

            if (SelectedObjectsASID.Count() > 0)
                splashForm.Show();

            else
            {
                MessageBox.Show(ReadINI(ini_TransPath, "Dialogs", "Model doesn't contains elements!"), ReadINI(ini_TransPath, "Dialogs", "Warning!"), MessageBoxButtons.OK);
                tr.Commit();
                DocumentManager.UnlockCurrentDocument();
                return;
            }


            // Runs before the per-object loop.
            GetDocumentsInfo();

            // Main parts whose RoleDescription is one of these roles are additionally totalled in
            // TypeAssemblylist.
            var typeAssemblyRoles = new List<string>() { "Нижняя планка ограждения площадки", "Косоур", "Нижняя планка ограждения лестницы", "Поручень площадки", "Поручень лестницы", "Профиль стремянки", "Планка стремянки" };

            foreach (ObjectId id in SelectedObjectsASID)
            {
                // Translated once per object and compared with assembly notes below.
                string withoutdet = ReadINI(ini_TransPath, "SystemValues", "Without detail");

                AtomicElement oAtomElem = DatabaseManager.Open(id) as AtomicElement;


                // Only main parts feed the assembly lists; every selected object, main part or
                // not, feeds the metal and single-part lists further down.
                if (null != oAtomElem && oAtomElem.IsMainPart == true)
                {
                    // Output of main part info to BOM
                    if (typeAssemblyRoles.Contains(oAtomElem.RoleDescription.ToString()))
                    {
                        // Type assemblies merge by mpiSubName: each hit adds 1 to the count and
                        // adds its length and weight.
                        MainPartInfo typePart = new MainPartInfo(id);
                        bool typeContains = false;

                        foreach (MainPartInfo member in TypeAssemblylist)
                        {
                            if (member.mpiSubName == typePart.mpiSubName)
                            {
                                member.mpiQty = member.mpiQty + 1;
                                member.mpiMPlenght += typePart.mpiMPlenght;
                                member.mpiWeight += typePart.mpiWeight;
                                typeContains = true;
                            }
                        }
                        if (typeContains == false)
                            TypeAssemblylist.Add(typePart);

                    }

                    // Assemblies merge by main part name. A hit raises the count by 1 and records
                    // the handle, but it does not add weight, so an entry's weight is that of its
                    // first occurrence.
                    MainPartInfo newPart = new MainPartInfo(id);
                    bool  contains = false;
                    newPart.handleList.Add(id.Handle);

                    foreach (MainPartInfo member in Assemblylist)
                    {
                        if (member.mpiMainPartName == newPart.mpiMainPartName)
                        {
                            member.mpiQty = member.mpiQty + 1;
                            contains = true;
                            member.handleList.Add(id.Handle);
                        }
                    }

                    // Assemblies with more than one single part get their weight scaled by the
                    // weld percentage. This only has effect when newPart becomes a new entry.
                    if (newPart.mpiSPQty > 1)
                        newPart.mpiWeight = newPart.mpiWeight * (1 + ttn_weldPercent / 100);

                    if (contains == false)
                    { 
                        newPart.mpiSort = AddZerosToNum(newPart.mpiMainPartName);
                        // For a multi-part assembly, a note equal to the translated Without detail
                        // value is cleared.
                        if (newPart.mpiSPQty > 1 && newPart.mpiNote == withoutdet)
                            newPart.mpiNote = "";

                        Assemblylist.Add(newPart);
                    }
                }


                // Every selected object is read again as a single part, and its handle is kept
                // when it is not blank.
                SinglePartInfo metalPart = new SinglePartInfo(id);

                if (!String.IsNullOrWhiteSpace(metalPart.Handle))
                {
                    metalPart.HandleList.Add(metalPart.Handle);
                }

                bool UVcontains = false;

                foreach (var member in UniteVybInfo)
                {
                    // The key is standard, section nickname and material, and it also requires the
                    // incoming part to be used for BOM. The break stops at the first matching
                    // entry.
                    if (metalPart.Standard == member.Standard && metalPart.SectionNickName == member.SectionNickName && metalPart.Material == member.Material && metalPart.UsedForBOM)
                    {
                        member.QtyWeight += metalPart.QtyWeight;
                        
                        // Handles are merged without duplicates. If notes differ from the entry's
                        // note, the note is blanked, so the entry keeps a note only when every
                        // merged part shares it.
                        foreach(String pid in metalPart.HandleList)
                        {
                            if(member.HandleList.Contains(pid) == false )
                                {member.HandleList.Add(pid);}
                        }
                        
                        if (metalPart.Note != member.Note)
                            member.Note = "";

                        UVcontains = true;
                        break;
                    }
                }

                // A part with a null section nickname, or one not used for BOM, never gets an
                // entry in the metal list.
                if (UVcontains == false && metalPart.SectionNickName != null && metalPart.UsedForBOM)
                {
                    metalPart.SortCode = AddZerosToNum(metalPart.SectionNickName);
                    metalPart.SortType = SortTypeNum(metalPart.SectionType, sort_vyb_sectiontype);

                    UniteVybInfo.Add(metalPart);
                }

                // SP group
                bool contains2 = false;
                // Single parts are grouped by SPnumber. Main part numbers are joined with ", "
                // without repeats, so hits from A1, A2 and A1 give "A1, A2".
                SinglePartInfo groupedPart = new SinglePartInfo(id);

                foreach (var member in SPgroupedInfo)
                {
                    if (groupedPart.SPnumber == member.SPnumber)
                    {
                        member.Quantity += groupedPart.Quantity;
                        member.HandleList.Add(groupedPart.Handle);

                        if (!member.MPnumber.Split(new[] { ", " }, StringSplitOptions.None).Contains(groupedPart.MPnumber))
                            member.MPnumber = member.MPnumber + ", " + groupedPart.MPnumber;
                        contains2 = true;
                        break;
                    }
                }

                // Only parts used for BOM start a group, although the merge above does not test
                // UsedForBOM.
                if (contains2 == false && groupedPart.UsedForBOM == true)
                {
                    groupedPart.SortCode = AddZerosToNum(groupedPart.SPnumber);
                    groupedPart.HandleList.Add(groupedPart.Handle);
                    SPgroupedInfo.Add(groupedPart);
                }

            }


            // Assemblies and single-part groups are ordered by their padded sort keys with
            // culture-aware string.Compare.
            UniteVybInfo = CustomSort(UniteVybInfo, sortVybOptions);
            Assemblylist.Sort((x, y) => string.Compare(x.mpiSort, y.mpiSort));
            SPgroupedInfo.Sort((x, y) => string.Compare(x.SortCode, y.SortCode));

            // End of transaction
            tr.Commit();

            // Unlock active document
            DocumentManager.UnlockCurrentDocument();



            if (notFullNumbering == true)
            {
                // The transaction is already committed here, so cancelling just returns after
                // closing the splash.
                splashForm.Close();
                if (MessageBox.Show(ReadINI(ini_TransPath, "Dialogs", "Unnumbered single parts or assemblies were found.") + " " + ReadINI(ini_TransPath, "Dialogs", "Correct calculation of some lists requires full numbering. Continue?"), ReadINI(ini_TransPath, "Dialogs", "Warning!"), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
            }



            // Mode 1 selects the whole-model list. The form takes no list arguments, and the lists
            // filled above remain in the class fields.
            combineInfoForm = new CombineInfoForm(1);



            combineInfoForm.Text = ReadINI(ini_TransPath, "Dialogs", "Whole model");

            if (!CheckLicense())
            {
                if (ttn_language == "Lang_RU" || ttn_language == "Lang_KZ")
                    combineInfoForm.Text = combineInfoForm.Text + " (бесплатная версия, функционал ограничен)";
                else
                    combineInfoForm.Text = combineInfoForm.Text + " (free version, limited functionality)";

            }



            // The splash may already have been closed in the warning branch, so exceptions from
            // this second close are ignored.
            try
            {
                splashForm.Close();
            }
            catch
            {
            }
            Application.ShowModelessDialog(combineInfoForm);

        }

        [CommandMethod("TEST_GROUP", "TTNBOMPRELIM", "ТТНВЕДКМ", CommandFlags.Session | CommandFlags.Modal)]
        public void GetModelInfoKM()
        {
            // The preliminary list needs a license; without one only the notice is shown.
            if (!CheckLicense())
            {
                titanOptions.ShowFreeVersionNotice(null);
                return;
            }
            ShowPreliminaryList();
        }

        /// <summary>
        /// Builds prelimList from the selection or the model, one item per preliminary number with
        /// its saved efforts read back, and opens the preliminary list (CombineInfoForm mode 2).
        /// </summary>
        internal void ShowPreliminaryList()
        {
            DocumentManager.LockCurrentDocument();
            Transaction tr = TransactionManager.StartTransaction();

            // Same early exit as TTNBOM: a true result commits, unlocks and ends the method.
            if (GetObjectiveElementsID()) { tr.Commit(); DocumentManager.UnlockCurrentDocument(); return; }

            notFullNumbering = false;
            prelimList.Clear();

            var splashForm = new SplashForm();

            if (SelectedObjectsASID.Count() > 0)
                splashForm.Show();

            else
            {
                MessageBox.Show(ReadINI(ini_TransPath, "Dialogs", "Model doesn't contains elements!"), ReadINI(ini_TransPath, "Dialogs", "Warning!"), MessageBoxButtons.OK);
                tr.Commit();
                DocumentManager.UnlockCurrentDocument();
                return;
            }

            // First pass: for each preliminary number it records the first main part with a
            // non-blank Denotation, along with its handle and note. Special parts are excluded.
            var denotationByMP = new Dictionary<string, (string handleStr, string denotation, string note)>();
            foreach (ObjectId id in SelectedObjectsASID)
            {
                var oAtomElem = DatabaseManager.Open(id) as AtomicElement;
                if (oAtomElem?.IsMainPart != true)
                    continue;
                // With this skip, the denotation record always comes from a main part that is not
                // a SpecialPart.
                if (oAtomElem is SpecialPart)  // <-- отсекаем доборы конструктора
                    continue;
                string posNum = oAtomElem.PreliminaryPartPositionNumber;
                if (string.IsNullOrEmpty(posNum) || denotationByMP.ContainsKey(posNum))
                    continue;
                if (string.IsNullOrWhiteSpace(oAtomElem.Denotation))
                    continue;

                denotationByMP[posNum] = (oAtomElem.Handle.ToString(), oAtomElem.Denotation, oAtomElem.Note);
            }


            var seenMP = new HashSet<string>();
            // Second pass: one item is made for the first main part found under each preliminary
            // number, and here special parts are not excluded. The item can therefore get the
            // denotation saved on a different element with the same number.
            foreach (ObjectId id in SelectedObjectsASID)
            {
                var oAtomElem = DatabaseManager.Open(id) as AtomicElement;
                if (oAtomElem?.IsMainPart != true) continue;

                string posNum = oAtomElem.PreliminaryPartPositionNumber;
                if (string.IsNullOrEmpty(posNum) || seenMP.Contains(posNum)) continue;

                var ppItem = new PreliminaryPartInfo(id);
                // The item's own PrelimPartNum must also be non-empty; it is the key used for the
                // lookup, while seenMP is keyed by the element's number.
                if (string.IsNullOrEmpty(ppItem.PrelimPartNum)) continue;

                ppItem.PrelimSortName = AddZerosToNum(ppItem.PrelimPartNum);
                if (denotationByMP.TryGetValue(ppItem.PrelimPartNum, out var rec))
                {
                    var (handle, den, note) = rec;
                    ppItem.PrelimNote = note;
                    // The note is copied from the element that supplied the denotation, and then
                    // the denotation's fields are parsed into the item.
                    ApplyDenotationToPart(handle, ppItem, den);
                }

                prelimList.Add(ppItem);
                seenMP.Add(posNum);
            }

            // Items are ordered by the padded preliminary number, so numeric parts compare by
            // value rather than by digit count.
            prelimList.Sort((x, y) => string.Compare(x.PrelimSortName, y.PrelimSortName));

            // End of transaction
            tr.Commit();

            // Unlock active document
            DocumentManager.UnlockCurrentDocument();

            // Same optional stop as TTNBOM, taken after commit so that cancelling needs no
            // cleanup.
            if (notFullNumbering == true)
            {
                splashForm.Close();
                if (MessageBox.Show(ReadINI(ini_TransPath, "Dialogs", "Unnumbered single parts or assemblies were found.") + " " + ReadINI(ini_TransPath, "Dialogs", "Correct calculation of some lists requires full numbering. Continue?"), ReadINI(ini_TransPath, "Dialogs", "Warning!"), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
            }


            // Mode 2 opens the preliminary list, which reads prelimList from the class field.
            combineInfoForm2 = new CombineInfoForm(2);

            combineInfoForm2.Text = ReadINI(ini_TransPath, "Dialogs", "Whole model");

            if (!CheckLicense())
            {
                if (ttn_language == "Lang_RU" || ttn_language == "Lang_KZ")
                    combineInfoForm2.Text = combineInfoForm2.Text + " (бесплатная версия, функционал ограничен)";
                else
                    combineInfoForm2.Text = combineInfoForm2.Text + " (free version, limited functionality)";
            }

            Application.ShowModelessDialog(combineInfoForm2);
            // Closing the splash after the dialog opens; any exception, such as from a form
            // already closed in the warning branch, is ignored.
            try
            {
                splashForm.Close();
            }
            catch
            {
            }

        }
        /// <summary>
        /// Denotation holds up to three records separated by "#|#". Record 0 has ';'-separated A=,
        /// N= and M= fields. Record 1 is pos:section:material:sectiontype. Record 2 is a
        /// ';'-separated list of pos:section:material triples. For example, "A=a;N=n#|#p:s:m:t#|#2:x:y" fills
        /// PrelimA, PrelimN, the four position fields and one saved tuple (2, "x", "y"). Any
        /// exception is swallowed, so properties set before the error stay filled.
        /// </summary>
        private void ApplyDenotationToPart(string handle, PreliminaryPartInfo ppItem, string denotation)
        {
            try
            {
                // StringSplitOptions.None keeps empty records, so each record keeps its position:
                // "#|#p:s" gives an empty record 0, which is skipped, and record 1 "p:s".
                string[] records = denotation.Split(new string[] { "#|#" }, StringSplitOptions.None);

                if (records.Length > 0 && !string.IsNullOrWhiteSpace(records[0]))
                {
                    foreach (string field in records[0].Split(';'))
                    {
                        // A field must hold more than its two-character prefix, so a bare "A="
                        // leaves PrelimA unchanged. A later repeat overwrites an earlier one, so
                        // "A=1;A=2" gives "2".
                        if (field.StartsWith("A=") && field.Length > 2) ppItem.PrelimA = field.Substring(2);
                        else if (field.StartsWith("N=") && field.Length > 2) ppItem.PrelimN = field.Substring(2);
                        else if (field.StartsWith("M=") && field.Length > 2) ppItem.PrelimM = field.Substring(2);
                    }
                }

                if (records.Length > 1 && !string.IsNullOrWhiteSpace(records[1]))
                {
                    // Missing trailing parts leave their fields untouched: "p:s" sets only the
                    // position and the section name.
                    string[] parts = records[1].Split(':');
                    if (parts.Length > 0) ppItem.PrelimPos = parts[0];
                    if (parts.Length > 1) ppItem.PrelimSectionName = parts[1];
                    if (parts.Length > 2) ppItem.PrelimMaterial = parts[2];
                    if (parts.Length > 3) ppItem.PrelimSectionType = parts[3];
                }

                if (records.Length > 2 && !string.IsNullOrWhiteSpace(records[2]))
                {
                    foreach (string field in records[2].Split(';'))
                    {
                        string[] parts = field.Split(':');
                        // Triples whose position is not an integer, or whose text fields are
                        // blank, are skipped without notice.
                        if (parts.Length >= 3
                            && int.TryParse(parts[0], out int position)
                            && !string.IsNullOrWhiteSpace(parts[1])
                            && !string.IsNullOrWhiteSpace(parts[2]))
                        {
                            // Triples are appended to what PrelimSavedPos already holds. Parts
                            // beyond the third are ignored, so "3:x:y:z" adds (3, "x", "y").
                            ppItem.PrelimSavedPos.Add(Tuple.Create(position, parts[1], parts[2]));
                        }
                    }
                }
            }
            catch { }
        }
        #endregion


    }
}
