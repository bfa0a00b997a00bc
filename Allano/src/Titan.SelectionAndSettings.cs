/*
 * Collects Advance Steel model elements for the plugin's lists, marks elements back in the
 * drawing, checks the license, and loads and saves the plugin's INI-based settings. The element
 * collectors use the implied (pickfirst) selection when one exists and the whole model otherwise,
 * and they write their results into the shared static SelectedObjectsASID and
 * SelectedObjectsCompoundASID lists. ReadOptions fills the static ttn_*, sort_* and path fields
 * from the options INI, including ini_TransPath, which ReadINI uses to translate dialog text.
 * InitializeSettingsFiles creates that options file and fills in its missing defaults, so it has
 * to run before ReadOptions, and ReadOptions has to run before any dialog text is looked up.
 * SaveDatabaseFolderSelection checks a database folder's files and then stores their paths both in
 * the INI files and in the static fields.
 */
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.Connection;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.DocumentManagement;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using EvvarixToolLic;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Linq;
using Autodesk.AutoCAD.Colors;
using System.Data.SqlClient;
using System.Diagnostics;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.AutoCAD.Geometry;
using Microsoft.Win32;
using Autodesk.AutoCAD.PlottingServices;

using Autodesk.AdvanceSteel.ApplicationFramework.Plugins;
using System.Runtime.Versioning;
using ObjectId = Autodesk.AdvanceSteel.CADLink.Database.ObjectId;

[assembly: CommandClass(typeof(Allano.Titan))]

namespace Allano
{
    public partial class Titan
    {
        /// <summary>
        /// Check subscription license
        /// </summary>
        /// <returns>true if license valid</returns>
        [SupportedOSPlatform("windows")]
        public static bool CheckLicense()
        {
            // asVer puts the host version into the product key, so each version has its own
            // product license, while TitanProAll is one key that covers every version.
            TitanLog.Info("License check started. Product=TitanPro" + asVer + "; Subscription=TitanProAll");

            try
            {
                // The license file is expected next to the plugin assembly, not in the user's
                // settings directory.
                string path = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "key.lic");
                bool licenseFileExists = File.Exists(path);
                // Both License objects read the same file but for different product names, and
                // both are bound to the lower-cased Windows user name, so the user name's letter
                // case has no effect.
                License license1 = new License("TitanPro" + asVer, path, Environment.UserName.ToLower());
                License license2 = new License("TitanProAll", path, Environment.UserName.ToLower());
                bool product1Valid = license1.IsLicensed;
                bool product2Valid = license2.IsLicensed;
                // Either license is enough, so a user with a valid all-version subscription passes
                // even when no license exists for this version.
                bool authorized = product1Valid || product2Valid;
                // FileExists and the read-error counts only go into the log, so a missing file
                // shows up in the log as Authorized=False with errors and is not thrown.
                string summary = $"License check completed. FileExists={licenseFileExists}; ProductValid={product1Valid}; " +
                        $"SubscriptionValid={product2Valid}; Authorized={authorized}; " +
                        $"ProductReadErrors={license1.ExceptionMessages.Count}; SubscriptionReadErrors={license2.ExceptionMessages.Count}";

                if (authorized)
                {
                    TitanLog.Info(summary);
                }
                else
                {
                    TitanLog.Warning(summary);
                }

                return authorized;
            }
            catch (System.Exception exception)
            {
                // The exception is logged and then rethrown unchanged, so the caller still has to
                // handle a failing check.
                TitanLog.Error("License check failed with an exception.", exception);
                throw;
            }
        }

        /// <summary>
        /// Get IDs of objects in curren selection or in current model
        /// </summary>
        /// <returns>true if the beam with compound behavior "1 beam" was found</returns>
        public static bool GetObjectiveElementsID()
        {
            // Both shared lists are emptied first, so stale IDs from an earlier run never carry
            // over, even when nothing matches.
            SelectedObjectsASID.Clear();
            SelectedObjectsCompoundASID.Clear();
            var mdi = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            var editor = mdi.Editor;
            // SelectImplied returns a null Value when nothing was selected beforehand, and that
            // null sends the method to the whole-model branch below.
            Autodesk.AutoCAD.EditorInput.SelectionSet objs = editor.SelectImplied().Value;
            // docName records which drawing the collected IDs belong to.
            docName = mdi.Name;

            if (objs != null)
            {
                // Elements are matched by exact runtime type name, so subclasses with other names
                // are not picked up. KillStrange uses the same nine names.
                string[] filterTypes = { "BentBeam", "Plate", "StraightBeam", "UnfoldedStraightBeam", "PolyBeam", "FoldedPlate", "Grating", "SpecialPart", "TimberBeam" };
                // objs is collection of selected objects
                foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId objId in objs.GetObjectIds())
                {
                    // The selection holds AutoCAD IDs, and each one is converted through its old
                    // ID pointer into the Advance Steel filer object ID before it is opened.
                    ObjectId as_id = DatabaseManager.GetFilerObjectId(new ObjectId(objId.OldIdPtr), false);
                    var indObj = DatabaseManager.Open(as_id) as AtomicElement;
                    if (indObj is not null)
                    {
                        // A type named in filterTypes is added directly. Compound beams are not in
                        // that list and are handled only by the branch below.
                        if (filterTypes.Contains(indObj.GetType().Name)) SelectedObjectsASID.Add(as_id);
                        if (indObj.GetType().Name == "CompoundStraightBeam" || indObj.GetType().Name == "BeamTapered")
                        {
                            // The compound is opened again as CompoundBeam, because the
                            // AtomicElement reference gives no access to the compound properties.
                            var indComp = DatabaseManager.Open(as_id) as CompoundBeam;
                            // A compound beam that behaves as one beam is only recorded here, so
                            // the dialog below can offer to switch it to split behaviour.
                            if (indComp.UseCompoundAsOneBeam)
                            {
                                SelectedObjectsCompoundASID.Add(as_id);
                            }
                            //CompoundBeam crash exception fix
                            if (indComp.CompoundReprMode == 1)
                            {
                                indComp.getCompoundElements(out MainAlias[]? mainElementsInCompound);
                                foreach (var item in mainElementsInCompound)
                                {
                                    if (item is not null && filterTypes.Contains(item.GetType().Name)) 
                                    {

                                        // Only on version 2018 are the members flagged as single
                                        // parts for both BOM and numbering before they are listed.
                                        if (asVer == "2018")
                                        { //AS2018 BOM and Part number fix
                                            ((AtomicElement)item).SinglePartUsedForBOM = 1;
                                            ((AtomicElement)item).SinglePartUsedForNumbering = 1;
                                        }
                                        // The member's own object ID is added, not the compound's
                                        // ID, so later code works on the member parts.
                                        SelectedObjectsASID.Add(item.GetObjectId());
                                        
                                    } 
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // With no selection, every element whose class derives from one of these base
                // classes is collected. A base class can take in more types than the nine names
                // used in the selection branch.
                ClassTypeFilter AtomicElementTypeFilter = new ClassTypeFilter();
                AtomicElementTypeFilter.AppendAcceptedBaseClass(AtomicElement.eObjectType.kAtomicElement);//203
                AtomicElementTypeFilter.AppendAcceptedBaseClass(AtomicElement.eObjectType.kBeam);//214
                AtomicElementTypeFilter.AppendAcceptedBaseClass(AtomicElement.eObjectType.kBeamArc);//218
                AtomicElementTypeFilter.AppendAcceptedBaseClass(AtomicElement.eObjectType.kBeamBentAtomic);//215
                AtomicElementTypeFilter.AppendAcceptedBaseClass(AtomicElement.eObjectType.kPlateAbstract);//221
                AtomicElementTypeFilter.AppendAcceptedBaseClass(AtomicElement.eObjectType.kFolded);//300
                AtomicElementTypeFilter.AppendAcceptedBaseClass(AtomicElement.eObjectType.kGrating);//314
                AtomicElementTypeFilter.AppendAcceptedBaseClass(AtomicElement.eObjectType.kSpecialPart);//315
                AtomicElementTypeFilter.AppendAcceptedBaseClass(AtomicElement.eObjectType.kTimber);//1100
                ObjectId[] atomicObjIds;
                DatabaseManager.GetModelObjectIds(out atomicObjIds, AtomicElementTypeFilter);
                // The list is replaced by a new one built from the query result, so it holds every
                // matching model element.
                SelectedObjectsASID = atomicObjIds.ToList();

                ClassTypeFilter CompoundBeamTypeFilter = new ClassTypeFilter();
                CompoundBeamTypeFilter.AppendAcceptedBaseClass(CompoundBeam.eObjectType.kCompoundBeam);//217
                CompoundBeamTypeFilter.AppendAcceptedBaseClass(CompoundBeam.eObjectType.kBeamTapered);//225
                ObjectId[] compoundObjIds;
                DatabaseManager.GetModelObjectIds(out compoundObjIds, CompoundBeamTypeFilter);
                // Only compounds set to one-beam behaviour are recorded. Their members are not
                // expanded in this branch.
                foreach (var comId in compoundObjIds)
                {
                    var indComp = DatabaseManager.Open(comId) as CompoundBeam;

                    if (indComp is not null)
                    {
                        if (indComp.UseCompoundAsOneBeam) SelectedObjectsCompoundASID.Add(comId);
                    }
                }

            }

            // The question is asked only when at least one one-beam compound was found.
            if (SelectedObjectsCompoundASID.Count() > 0)
            {
                // Each text fragment is passed through ReadINI, so the English key itself is shown
                // when no translation exists. Example with 3 beams: the translated intro, then
                // "3", then the translated word for pcs, then the question.
                DialogResult dialogResult = MessageBox.Show(ReadINI(ini_TransPath, "Dialogs", "The model has compound beams with '1 beam' behavior:") + " " + SelectedObjectsCompoundASID.Count() + " " + ReadINI(ini_TransPath, "Dialogs", "pcs") + " " + ReadINI(ini_TransPath, "Dialogs", "These beams won't be calculated in the list. Change compound beams behavior to 'Split'?"), ReadINI(ini_TransPath, "Dialogs", "Warning!"), MessageBoxButtons.YesNoCancel);
                // Choosing Yes switches every recorded compound to split behaviour and tells the
                // user to renumber.
                if (dialogResult == DialogResult.Yes)
                {
                    foreach (var item in SelectedObjectsCompoundASID)
                    {
                        CompoundBeam indComp = (CompoundBeam)DatabaseManager.Open(item);
                        indComp.UseCompoundAsOneBeam = false;
                    }
                    System.Windows.Forms.MessageBox.Show(ReadINI(ini_TransPath, "Dialogs", "Compound beams behavior changed to 'Split'. Renumbering is required!"), ReadINI(ini_TransPath, "Dialogs", "Warning!"));
                    // Yes and Cancel both return true, so the caller cannot tell them apart from
                    // the return value alone.
                    return true;
                }
                else if (dialogResult == DialogResult.Cancel)
                {
                    return true;
                }
            }
            // The method returns false when no one-beam compounds were found or when the user
            // answered No.
            return false;
        }
        /// <summary>
        /// Get IDs of bolt connections in curren selection or in current model
        /// </summary>
        public static void GetConnectionElementsID()
        {
            // Only SelectedObjectsASID is reset here, and SelectedObjectsCompoundASID keeps
            // whatever the last element collection left in it.
            SelectedObjectsASID.Clear();
            var mdi = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            var editor = mdi.Editor;
            Autodesk.AutoCAD.EditorInput.SelectionSet objs = editor.SelectImplied().Value;

            if (objs != null)
            {
                // objs is collection of selected objects
                foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId objId in objs.GetObjectIds())
                {
                    // This is the same conversion from AutoCAD ID to Advance Steel ID that the
                    // element collector uses.
                    ObjectId as_id = DatabaseManager.GetFilerObjectId(new ObjectId(objId.OldIdPtr), false);
                    var indObj = DatabaseManager.Open(as_id) as AtomicElement;
                    if (indObj is not null)
                    {
                        var tname = indObj.GetType().Name;
                        // This is a substring match on the type name, so every type whose name
                        // contains BoltPattern or AnchorPattern is accepted, but only when the
                        // opened object casts to AtomicElement.
                        if (tname.Contains("BoltPattern")|| tname.Contains("AnchorPattern")) SelectedObjectsASID.Add(as_id);
                    }
                }
            }
            else
            {
                // In the whole-model branch, a class filter for bolt patterns and anchor patterns
                // replaces the name test.
                ClassTypeFilter BoltPatternModelTypeFilter = new ClassTypeFilter();
                BoltPatternModelTypeFilter.AppendAcceptedBaseClass(BoltPatternModel.eObjectType.kBoltPatternModel);//401
                BoltPatternModelTypeFilter.AppendAcceptedBaseClass(BoltPatternModel.eObjectType.kBoltPatternOneElement);//400
                BoltPatternModelTypeFilter.AppendAcceptedBaseClass(BoltPatternModel.eObjectType.kAnchorPattern);//407

                ObjectId[] BPMobjIds;
                DatabaseManager.GetModelObjectIds(out BPMobjIds, BoltPatternModelTypeFilter);
                // As in the element collector, the shared list is replaced rather than appended
                // to.
                SelectedObjectsASID = BPMobjIds.ToList();
            }
        }

        /// <summary>
        /// Mark specified objects in model by their IDs from Datatable
        /// </summary>
        /// <param name="ASobjIDs">list of element ids</param>


        public static void MarkIt(List<ObjectId> ASobjIDs)
        {
            // Turns Advance Steel IDs into their AutoCAD representation IDs, selects those
            // entities, and runs the Advance Steel add-marker command on them.
            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            var editor = doc.Editor;
            List<Autodesk.AutoCAD.DatabaseServices.ObjectId> acadobjIDs = new List<Autodesk.AutoCAD.DatabaseServices.ObjectId>();
            foreach (ObjectId as_id in ASobjIDs)
            {
                // IDs that no longer open to an object are skipped silently, so deleted elements
                // simply drop out of the marking.
                FilerObject indObj = DatabaseManager.Open(as_id);
                if (null != indObj)
                {
                    // Markers apply to the drawn representation, so the representation ID, not the
                    // model object ID, is converted to an AutoCAD ID.
                    ObjectId reprId = DatabaseManager.GetReprId(indObj);
                    Autodesk.AutoCAD.DatabaseServices.ObjectId id = new Autodesk.AutoCAD.DatabaseServices.ObjectId(reprId.AsOldId());
                    acadobjIDs.Add(id);
                }
            }
            // SelectObjects runs even for an empty array, but the command below runs only when
            // something was found.
            Autodesk.AutoCAD.Internal.Utils.SelectObjects(acadobjIDs.ToArray());
            if (acadobjIDs.Count() > 0)
            {
                // Editor.Command runs synchronously, so the markers are placed before MarkIt
                // returns.
                editor.Command("._AstM4CommMarkSelAdd");
            }
        }


        /// <summary>
        /// Finds elements by handle string, selects them, and queues one or two Advance Steel
        /// commands chosen by commandAST. The values 0 to 4 are handled, and any other value only
        /// selects the elements.
        /// </summary>
        public static void MarkByHandles(List<String> handleList, int commandAST)
        {
            String space;
            var mainDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            using Autodesk.AutoCAD.ApplicationServices.DocumentLock docLock = mainDoc.LockDocument();

            Autodesk.AutoCAD.DatabaseServices.Database db = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase;
            using (Autodesk.AutoCAD.DatabaseServices.Transaction transaction = db.TransactionManager.StartTransaction())
            {
                // A short transaction is used only to read the current layout name, and the check
                // below needs that name.
                space = LayoutManager.Current.CurrentLayout;

                transaction.Commit();
            }

            // Marking works only in model space. In any other layout, a translated warning is
            // shown and nothing is selected.
            if (space == "Model")
            {
                using (Autodesk.AutoCAD.DatabaseServices.Transaction transaction = db.TransactionManager.StartTransaction())
                {
                    try
                    {
                        List<Autodesk.AutoCAD.DatabaseServices.ObjectId> acadobjIDs = new List<Autodesk.AutoCAD.DatabaseServices.ObjectId>();

                        foreach (String handle in handleList)
                        {
                            // A handle that no longer resolves throws at this point, which jumps
                            // to the catch, so no command is queued for any handle in the list.
                            ObjectId as_id = DatabaseManager.GetReprId(FilerObject.GetFilerObjectByHandle(handle));
                            Autodesk.AutoCAD.DatabaseServices.ObjectId acad_id = new Autodesk.AutoCAD.DatabaseServices.ObjectId(as_id.AsOldId());
                            acadobjIDs.Add(acad_id);
                        }
                        // The selection has to be set before the commands are queued, because the
                        // queued commands act on it.
                        Autodesk.AutoCAD.Internal.Utils.SelectObjects(acadobjIDs.ToArray());
                        if (commandAST == 0)
                        {
                            // SendStringToExecute queues the command and does not run it at once,
                            // so it executes after this method and its transaction have finished.
                            mainDoc.SendStringToExecute("._AstM4CommMarkSelAdd" + "\n", false, false, true); //set markers
                        }
                        else if (commandAST == 1)
                        {
                            mainDoc.SendStringToExecute("._AstM4CommMarkMainPart" + "\n", false, false, true); //set markers main plate
                        }
                        else if (commandAST == 2)
                        {
                            // Values 2 and 3 queue two commands, which run in the order they were
                            // sent: markers are removed first, then either the drawing mode is
                            // switched or new markers are set.
                            mainDoc.SendStringToExecute("._AstM4CommUnmarkObjects" + "\n", false, false, true); //remove markers
                            mainDoc.SendStringToExecute("._AstM4SwitchReprMode MAINSTRUCTURE" + "\n", false, false, true); //set drawing mode
                        }
                        else if (commandAST == 3)
                        {
                            mainDoc.SendStringToExecute("._AstM4CommUnmarkObjects" + "\n", false, false, true); //remove markers
                            mainDoc.SendStringToExecute("._AstM4CommMarkSelAdd" + "\n", false, false, true); //set markers
                        }
                        else if (commandAST == 4)
                        {
                            mainDoc.SendStringToExecute("._AstM4SwitchReprMode MAINSTRUCTURE" + "\n", false, false, true); //set drawing mode
                        }
                    }
                    catch
                    {
                        // Every exception in the block ends up here with the same translated
                        // "element not found" message.
                        MessageBox.Show(ReadINI(ini_TransPath, "Dialogs", "Element wasn't found, it may have been deleted."), ReadINI(ini_TransPath, "Dialogs", "Warning!"));
                    }
                    // The transaction is committed even after an exception, because the commit
                    // sits outside the try block.
                    transaction.Commit();
                }
            }
            else
            {
                MessageBox.Show(ReadINI(ini_TransPath, "Dialogs", "You are in layout space. Switch to the model!"), ReadINI(ini_TransPath, "Dialogs", "Warning!"));
            }
        }


        /// <summary>
        /// Keep objects with types in filterList. Remove anothe objects
        /// </summary>
        /// <param name="ASobjIDs">List with elements ID</param>
        public static void KillStrange(List<ObjectId> ASobjIDs)
        {
            // These are the same nine type names that GetObjectiveElementsID accepts from a
            // selection.
            List<string> filterList = new List<string> {
            "StraightBeam", "Plate", "BentBeam", "PolyBeam", "FoldedPlate", "Grating",
            "TimberBeam", "UnfoldedStraightBeam", "SpecialPart"};

            // The loop walks backwards so that removing an entry does not move the entries that
            // have not been checked yet.
            for (int i = ASobjIDs.Count - 1; i >= 0; i--)
            {
                bool todelete = true;
                var indObj = DatabaseManager.Open(ASobjIDs[i]) as AtomicElement;
                // IDs that no longer open as an AtomicElement are dropped from the list.
                if (indObj == null) ASobjIDs.Remove(ASobjIDs[i]);
                if (indObj != null)
                {
                    foreach (string item in filterList)
                    {
                        if (indObj.GetType().Name == item) todelete = false;
                    }
                    // An entry is removed when its exact type name is in none of the nine names.
                    // Example: a CompoundStraightBeam ID is removed, and a Plate ID is kept.
                    if (todelete == true) ASobjIDs.Remove(ASobjIDs[i]);
                }
            }
        }

        /// <summary>
        /// Получить значение из указанных секции и ключа в ini-файле
        /// </summary>
        /// <param name="iniPath">Путь к файлу ini</param>
        /// <param name="section">Название секции в файле ini</param>
        /// <param name="key">Название параметра в файле ini</param>
        /// <returns></returns>
        public static string ReadINI(string iniPath, string section, string key)
        {
            // A new INIManager is created on every call, so each lookup reads the file again
            // instead of using a cached copy.
            INIManager manager = new INIManager(iniPath);
            string tr = manager.GetPrivateString(section, key);
            // An empty value falls back to the key, so each English key also serves as its own
            // default text when no translation is stored.
            if (tr == "") { tr = key; }
            return tr;
        }


        /// <summary>
        /// Записать в указанные секции и ключи ini-файла значения
        /// </summary>
        /// <param name="iniPath">Путь к файлу ini</param>
        /// <param name="section">Название секции в файле ini</param>
        /// <param name="key">Название параметра в файле ini</param>
        /// <param name="name">Записываемое значение</param>
        public static void WriteINI(string iniPath, string section, string key, string name)
        {
            // The value is written straight to the file, and no in-memory field is updated here.
            INIManager manager = new INIManager(iniPath);
            manager.WritePrivateString(section, key, name);
        }

        /// <summary>
        /// Разобрать строку с обозначением на префикс для обозначения и обозначение секции
        /// </summary>
        /// <param name="section">Строка с обозначением</param>
        /// <returns>Расшифровку строки</returns>
        public static string ParseINI(string section)
        {
            // Example: "L50x5" has its first digit at index 1, so the prefix is "L" and restn is
            // "50x5".
            string prefix = "";
            string letter = "";
            string rest = "";
            // When there is no digit, x is -1, and when the string starts with a digit, x is 0. In
            // both cases the prefix stays empty and the whole string goes to restn.
            int x = section.IndexOfAny(new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' });
            if (x > 0)
            {
                prefix = section.Substring(0, x);
            }

            // The rest is what follows the prefix.
            string restn = section.Substring(prefix.Length);
            // Only the first letter in restn is looked up under SectionSymbols, but Replace then
            // swaps every copy of that letter in restn. In the example, 'x' becomes its mapped
            // symbol, giving "50" + symbol + "5".
            for (int i = 0; i < restn.Length; i++)
            {
                char c = restn[i];
                if (Char.IsLetter(c))
                {
                    letter = ReadINI(ini_NamesPath, "SectionSymbols", c.ToString());
                    // The break stops the loop at the first letter, so any later, different
                    // letters are left as they are.
                    rest = restn.Replace(c.ToString(), letter);
                    break;
                }
                else { rest = restn; };
            }

            // The prefix is translated through SectionNames and joined to the rewritten rest.
            // Because ReadINI falls back to the key, an unmapped prefix such as "L" is kept
            // literally.
            return ReadINI(ini_NamesPath, "SectionNames", prefix) + rest;
        }

        /// <summary>
        /// Loads every setting through TitanOptionsReader, which keeps a field's current value when
        /// its key fails to convert or validate. The method returns true only when no setting
        /// failed.
        /// </summary>
        public static bool ReadOptions()
        {
            TitanLog.Info("Settings load started. File=" + iniOptionsPath);
            INIManager manager = new INIManager(iniOptionsPath);
            // The reader gets only a lookup delegate, so all its values come from the options file
            // opened here.
            var reader = new TitanOptionsReader(
                (section, key) => manager.GetPrivateString(section, key));

            // The value has to parse as a bool, and it is stored back as normalized "true" or
            // "false" text.
            ttn_MDFread = reader.Get(
                "Options", "readFromMDF", ttn_MDFread,
                value => bool.Parse(value) ? "true" : "false");
            // A language value must start with "Lang_" and contain no invalid file-name
            // characters, because it is used below as the name of a translation file.
            ttn_language = reader.Get(
                "Options", "language", ttn_language,
                value => value,
                value => value.StartsWith("Lang_", StringComparison.Ordinal) &&
                         value.IndexOfAny(Path.GetInvalidFileNameChars()) < 0);
            // Only the two literal unit names are accepted. Any other value keeps the previous
            // ttn_units.
            ttn_units = reader.Get(
                "Options", "units", ttn_units, value => value,
                value => value == "metric" || value == "imperial");
            ttn_mode = reader.Text("Options", "titanMode", ttn_mode);

            // Integer settings are limited to the given inclusive range. For example, weightType
            // must be between 1 and 3, and the rounding digit counts between 0 and 15.
            ttn_weightType = reader.Integer("Options", "weightType", ttn_weightType, 1, 3);
            ttn_roundWeight = reader.Integer("Options", "roundWeight", ttn_roundWeight, 0, 15);
            ttn_roundFinalWeight = reader.Integer("Options", "roundFinalWeight", ttn_roundFinalWeight, 0, 15);
            // Number takes a lower bound of 0 and a flag. The weld percent and text margin pass
            // false, while the font and row sizes pass true.
            ttn_weldPercent = reader.Number("Options", "weldPercent", ttn_weldPercent, 0, false);
            ttn_roundPaint = reader.Integer("Options", "roundPaint", ttn_roundPaint, 0, 15);
            ttn_roundFinalPaint = reader.Integer("Options", "roundFinalPaint", ttn_roundFinalPaint, 0, 15);

            ttn_font = reader.Text("Options", "fontName", ttn_font);
            ttn_fontCompression = reader.Number("Options", "fontCompression", ttn_fontCompression, 0, true);
            ttn_fontAlignHead = reader.Integer("Options", "fontAlignHead", ttn_fontAlignHead, 1, 9);
            ttn_fontAlignDet = reader.Integer("Options", "fontAlignDet", ttn_fontAlignDet, 1, 9);
            ttn_roundLenght = reader.Integer("Options", "roundLenght", ttn_roundLenght, 0, 15);
            ttn_roundThickness = reader.Integer("Options", "roundThickness", ttn_roundThickness, 0, 15);
            ttn_attDrawName = reader.Text("Options", "attDrawName", ttn_attDrawName);

            ttn_fontHeightHead = reader.Number("Options", "fontHeightHead", ttn_fontHeightHead, 0, true);
            ttn_rowHeightHead = reader.Number("Options", "rowHeightHead", ttn_rowHeightHead, 0, true);
            ttn_fontHeightDet = reader.Number("Options", "fontHeightDet", ttn_fontHeightDet, 0, true);
            ttn_rowHeightDet = reader.Number("Options", "rowHeightDet", ttn_rowHeightDet, 0, true);
            ttn_textMargin = reader.Number("Options", "textMargin", ttn_textMargin, 0, false);

            ttn_unitePlateFlatFold = reader.Boolean("Options", "flatAsPlate", ttn_unitePlateFlatFold);
            ttn_noteeskd = reader.Boolean("Options", "noteESKD", ttn_noteeskd);

            // The database folder bypasses the reader, so an empty or missing value is stored as
            // is and is not counted in Applied or Failed.
            ttn_ASDBfolder = manager.GetPrivateString("DatabasePreferences", "as_DBfolder").Trim();


            // Each sort key accepts only -1, 0 or 1.
            sort_spec_sectiontype = reader.Integer("Sort", "sort_spec_sectiontype", sort_spec_sectiontype, -1, 1);
            sort_spec_sectionname = reader.Integer("Sort", "sort_spec_sectionname", sort_spec_sectionname, -1, 1);
            sort_spec_posnum = reader.Integer("Sort", "sort_spec_posnum", sort_spec_posnum, -1, 1);
            sort_spec_weigth = reader.Integer("Sort", "sort_spec_weigth", sort_spec_weigth, -1, 1);
            sort_spec_lenght = reader.Integer("Sort", "sort_spec_lenght", sort_spec_lenght, -1, 1);
            sort_vyb_sectiontype = reader.Integer("Sort", "sort_vyb_sectiontype", sort_vyb_sectiontype, -1, 1);
            sort_vyb_sectionname = reader.Integer("Sort", "sort_vyb_sectionname", sort_vyb_sectionname, -1, 1);
            sort_vyb_material = reader.Integer("Sort", "sort_vyb_material", sort_vyb_material, -1, 1);
            sort_vyb_weigth = reader.Integer("Sort", "sort_vyb_weigth", sort_vyb_weigth, -1, 1);
            sort_TSM_sectiontype = reader.Integer("Sort", "sort_TSM_sectiontype", sort_TSM_sectiontype, -1, 1);
            sort_TSM_standard = reader.Integer("Sort", "sort_TSM_standard", sort_TSM_standard, -1, 1);
            sort_TSM_material = reader.Integer("Sort", "sort_TSM_material", sort_TSM_material, -1, 1);
            sort_TSM_sectionname = reader.Integer("Sort", "sort_TSM_sectionname", sort_TSM_sectionname, -1, 1);



            // The bool field is read as an integer from 0 to 1 and then turned back into a bool,
            // so the file stores 0 or 1 for it.
            ttn_tsmInTonns = reader.Integer("Options", "weightTSM", ttn_tsmInTonns ? 1 : 0, 0, 1) == 1;
            string pluginDirectory = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // This line has to come after ttn_language is read. Example: Lang_EN gives Lang_EN.ini
            // in the plugin directory.
            ini_TransPath = Path.Combine(pluginDirectory, $"{ttn_language}.ini");
            // The names file and the sketch folder are resolved relative to the plugin directory.
            // The names file gets ".ini" appended, and the sketch path is used as given.
            ini_NamesPath = reader.Get(
                "Options", "titanNames", ini_NamesPath,
                value => Path.Combine(pluginDirectory, value + ".ini"));
            ttn_sketchPath = reader.Get(
                "Options", "sketchPath", ttn_sketchPath,
                value => Path.Combine(pluginDirectory, value));
            TitanLog.Info($"Settings load completed. Applied={reader.Applied}; Retained={reader.Failed}; " +
                          $"TranslationFile={ini_TransPath}; NamesFile={ini_NamesPath}; SketchDirectory={ttn_sketchPath}");
            // Failed counts only the keys that were rejected and kept their old values. Applied
            // counts the keys that were accepted, and both numbers are written to the log.
            return reader.Failed == 0;
        }

        /// <summary>
        /// Makes sure the settings directory, the options INI and the database-paths INI exist, and
        /// fills in language and database defaults that are missing.
        /// </summary>
        internal static void InitializeSettingsFiles()
        {
            Directory.CreateDirectory(settingsDirectory);
            if (!File.Exists(iniOptionsPath))
            {
                // The default options come from an embedded resource. If that resource is missing,
                // the method throws instead of creating an empty file.
                using (Stream source = typeof(Titan).Assembly.GetManifestResourceStream("Titan.Defaults.TTN_Options.ini")
                    ?? throw new InvalidOperationException("Embedded default settings were not found."))
                using (FileStream destination = new FileStream(iniOptionsPath, FileMode.CreateNew, FileAccess.Write))
                {
                    source.CopyTo(destination); TitanLog.Info("User settings created. File=" + iniOptionsPath);
                }
            }

            INIManager ini = new INIManager(iniOptionsPath);
            // The three language-dependent keys are written together only when the language key is
            // blank, so keys the user has already set are kept.
            if (string.IsNullOrWhiteSpace(ini.GetPrivateString("Options", "language")))
            {
                // The code treats an acadLang value of 1049 as Russian and gives every other value
                // the international defaults.
                bool russian = acadLang == 1049;
                ini.WritePrivateString("Options", "language", russian ? "Lang_RU" : "Lang_EN");
                ini.WritePrivateString("Options", "titanNames", russian ? "TTN_Names_RU" : "TTN_Names_EN");
                ini.WritePrivateString("Options", "sketchPath", russian ? "sections" : "sections_INT");
            }

            // A blank database folder gets RUS or INT, following the same language test.
            if (string.IsNullOrWhiteSpace(ini.GetPrivateString("DatabasePreferences", "as_DBfolder")))
                ini.WritePrivateString("DatabasePreferences", "as_DBfolder", acadLang == 1049 ? "RUS" : "INT");

            // The database-paths file starts with only a header comment, and later writes add a
            // section for each version.
            if (!File.Exists(iniDbPathsPath))
                File.WriteAllText(iniDbPathsPath, "; Database paths by Advance Steel version\r\n", Encoding.Unicode);
        }

        /// <summary>The five database files of a database folder, in the order of databasePathKeys.</summary>
        internal static string[] DatabaseFiles(string baseDirectory) => new[]
            {
                Path.Combine(baseDirectory, "User2", "Data", "AstorAddIn.mdf"),
                Path.Combine(baseDirectory, "Steel", "Data", "AstorBase.mdf"),
                Path.Combine(baseDirectory, "Steel", "Data", "AstorSettings.mdf"),
                Path.Combine(baseDirectory, "Steel", "Data", "AstorProfiles.mdf"),
                Path.Combine(baseDirectory, "Steel", "Data", "AstorGratings.mdf")
            };

        /// <summary>
        /// Stores the chosen database folder. Nothing is written until every file in the folder has
        /// been confirmed to exist.
        /// </summary>
        internal static void SaveDatabaseFolderSelection(string folderName)
        {
            // Only folder names in databaseFolders are accepted, and an unknown name throws before
            // anything is touched.
            if (!databaseFolders.TryGetValue(folderName, out string? baseDirectory))
                throw new DirectoryNotFoundException("Database folder is unavailable: " + folderName);

            // All five files are checked first, so a missing file throws without leaving a
            // half-written INI.
            string[] paths = DatabaseFiles(baseDirectory);
            foreach (string path in paths)
                if (!File.Exists(path)) throw new FileNotFoundException("Database file was not found.", path);

            // The paths go into a section named after the version. Example: asVer "2018" writes
            // them under [AS2018], with each key from databasePathKeys paired with the path at the
            // same index.
            for (int index = 0; index < databasePathKeys.Length; index++)
                WriteINI(iniDbPathsPath, "AS" + asVer, databasePathKeys[index], paths[index]);

            // The folder name is saved to the options file, so it becomes the value ReadOptions
            // loads as ttn_ASDBfolder.
            WriteINI(iniOptionsPath, "DatabasePreferences", "as_DBfolder", folderName);
            ttn_ASDBfolder = folderName;
            // The static path fields are set in the order DatabaseFiles returns: the user add-in
            // database first, followed by the base, settings, profiles and gratings databases.
            as_UserBasePath = paths[0];
            as_AstorMainBasePath = paths[1];
            as_AstorSettingsBasePath = paths[2];
            as_AstorProfilesBasePath = paths[3];
            as_AstorGratingsBasePath = paths[4];
        }
        


    }
}
