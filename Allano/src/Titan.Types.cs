/*
 * Builds the row objects behind the model's lists and the helpers that fill, sort and export them.
 * Each row type with an ObjectId constructor opens that object in the Advance Steel database and,
 * for assemblies, walks its connected parts to sum quantity, weight and paint or to collect welds
 * and attached sections. MainPartInfo looks up its drawing in ListOfDrawings, so that list must be
 * filled before main parts are built. Sort keys come from AddZerosToNum, and CustomSort with
 * SortKeyComparer orders rows by a list of SortOption settings read at sort time.
 * InitializeDatabasePaths reads saved paths through INIManager, and SortTSM turns model parts and
 * building-structure groups into the steel-structure list rows.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.AutoCAD.DatabaseServices;
using ObjectId = Autodesk.AdvanceSteel.CADLink.Database.ObjectId;

namespace Allano
{
    public partial class Titan
    {
        /// <summary>
        /// One assembly: its main part's mark, role and drawing, with weight, paint area and part
        /// count summed over the assembly's parts.
        /// </summary>
        public class MainPartInfo
        {
            public string mpiMainPartName;
            public string mpiSort;
            public string mpiNote = "";
            public string mpiRole;
            public string mpiDraw = "";
            public string mpiShortName;
            public string mpiSubLink = "";
            public string mpiSubName = "";
            public int mpiQty = 1;
            /// <summary>
            /// Sum of Quantity over every BOM part of the assembly, the main part included.
            /// </summary>
            public int mpiSPQty;
            public double mpiWeight;
            public double mpiMPlenght;
            public double mpiPaint;
            /// <summary>
            /// The main part's own data, also reused as the main part's entry while summing the
            /// assembly.
            /// </summary>
            public SinglePartInfo mpiMPinfo;
            public List<string> handleList = new List<string>();

            public MainPartInfo(ObjectId objId)
            {
                // When the id is not an AtomicElement, every field keeps its initializer: names
                // stay null, mpiQty stays 1 and the notes and drawing stay empty.
                AtomicElement mainPart = DatabaseManager.Open(objId) as AtomicElement;
                if (mainPart == null)
                    return;
                mpiMainPartName = mainPart.GetMainPartPositionNumber();
                // The flag is shared and only ever set here, never cleared, so one unnumbered main
                // part marks the whole run.
                if (mpiMainPartName == ReadINI(ini_TransPath, "SystemValues", "Not defined"))
                    notFullNumbering = true;
                mpiRole = mainPart.RoleDescription;
                mpiSubName = mainPart.Denotation ?? "";
                mpiSubLink = mainPart.ItemNumber ?? "";
                mpiMPinfo = new SinglePartInfo(objId);
                mpiShortName = mpiMPinfo.SPnumber;
                mpiMPlenght = mpiMPinfo.Length;

                // kAssemblyDetails returns the main part together with its attached parts, so the
                // sums below include the main part itself.
                mainPart.GetConnectedObjects(out IEnumerable<ObjectId> assembly, AtomicElement.eAssemblyLocation.kAssemblyDetails);
                foreach (ObjectId partId in assembly)
                {
                    // The main part's SinglePartInfo already exists, so it is reused rather than
                    // built a second time.
                    SinglePartInfo part = partId.Equals(objId) ? mpiMPinfo : new SinglePartInfo(partId);
                    // Parts with no single-part number or excluded from the BOM add nothing to the
                    // count, weight or paint.
                    if (part.SPnumber == null || !part.UsedForBOM)
                        continue;
                    mpiSPQty += part.Quantity;
                    mpiWeight += part.QtyWeight;
                    // QtyWeight is added as is, while Paint is per piece and is multiplied by
                    // Quantity; a part with Quantity 4 and Paint 0.5 adds 2.0.
                    mpiPaint += part.Paint * part.Quantity;
                }

                // List.Contains matches whole entries of diMPName, not substrings; when several
                // drawings list the mark, the first in ListOfDrawings wins.
                DetailInfo drawing = ListOfDrawings.FirstOrDefault(d => d.diMPName.Contains(mpiMainPartName));
                if (drawing != null)
                {
                    mpiDraw = drawing.diDrawNum;
                    // The model note is used only for main parts that have a drawing; the others
                    // get the translated "Without detail" text instead.
                    mpiNote = mainPart.Note ?? "";
                }
                else
                    mpiNote = ReadINI(ini_TransPath, "SystemValues", "Without detail");
            }
        }

        /// <summary>
        /// One drawing sheet of the model: number, sort key, prototype, file, status, title-block
        /// name, and the views and parts it details.
        /// </summary>
        public class DetailInfo
        {
            public string diDrawNum = "";
            public string diDrawSort = "";
            public string diPrototype = "";
            public string diDrawPath = "";
            public string diDrawStatus = "";
            public string diDrawName = "";
            public bool diHasAttr;
            public List<string> diViewsName = new List<string>();
            public List<string> diSPName = new List<string>();
            /// <summary>
            /// Main part marks on this sheet; MainPartInfo finds its drawing number by an exact
            /// match in this list.
            /// </summary>
            public List<string> diMPName = new List<string>();
        }

        /// <summary>
        /// One preliminary part: the main part with its preliminary number and saved efforts, and
        /// the section and material of each other part of its assembly, which VEaddPos offers.
        /// </summary>
        public class PreliminaryPartInfo
        {
            public string PrelimPartNum;
            public string PrelimSortName;
            public string PrelimNote = "";
            public string PrelimA = "";
            public string PrelimN = "";
            public string PrelimM = "";
            public string PrelimPos = "";
            public string PrelimSectionName = "";
            public string PrelimSectionType = "";
            public string PrelimMaterial = "";
            public string PrelimHandle;
            public string PrelimRole;
            /// <summary>
            /// Saved efforts as (number, text, text) triples; this constructor leaves the list
            /// empty.
            /// </summary>
            public List<Tuple<int, string, string>> PrelimSavedPos = new List<Tuple<int, string, string>>();
            /// <summary>
            /// Distinct (section, material) pairs of the other parts of the assembly, compared by
            /// value.
            /// </summary>
            public List<Tuple<string, string>> PrelimAttachedParts = new List<Tuple<string, string>>();

            public PreliminaryPartInfo(ObjectId objId)
            {
                // When the id is not an AtomicElement, the constructor returns with all fields at
                // their initializers and the part number null.
                AtomicElement part = DatabaseManager.Open(objId) as AtomicElement;
                if (part == null)
                    return;
                PrelimPartNum = part.PreliminaryPartPositionNumber;
                PrelimHandle = part.Handle;
                PrelimRole = part.RoleDescription;
                PrelimMaterial = part.MaterialDescription;
                // Beams give their profile section directly; any other element takes its section
                // from SinglePartInfo, where a missing full name becomes "".
                if (part is Beam beam)
                {
                    PrelimSectionName = beam.ProfSectionName;
                    PrelimSectionType = beam.ProfSectionType;
                }
                else
                {
                    SinglePartInfo mainPart = new SinglePartInfo(objId);
                    PrelimSectionName = mainPart.SectionFullName ?? "";
                    PrelimSectionType = mainPart.SectionType;
                }
                part.GetConnectedObjects(out IEnumerable<ObjectId> assembly, AtomicElement.eAssemblyLocation.kAssemblyDetails);
                // The main part itself is skipped, so only attached parts are offered.
                foreach (ObjectId id in assembly.Where(id => !id.Equals(objId)))
                {
                    SinglePartInfo attached = new SinglePartInfo(id);
                    var item = Tuple.Create(attached.SectionFullName, attached.Material);
                    // Tuple equality compares both items, so two attached parts with the same
                    // section and material give one entry; parts without a section name are left
                    // out.
                    if (attached.SectionFullName != null && !PrelimAttachedParts.Contains(item))
                        PrelimAttachedParts.Add(item);
                }
            }
        }

        /// <summary>One row of the steel-structure list (TSM): a part's section, standard and material with its weight, paint area and group.</summary>
        public class TSMInfo
        {
            public ObjectId tsmObjId;
            public string tsmGroupName = "";
            public string tsmStandardShortName = "";
            public string tsmStandardLongName = "";
            public string tsmMaterialLongName = "";
            public string tsmSectionName = "";
            public string tsmSortCode = "";
            public string tsmSortName = "";
            public double tsmWeight;
            public double tsmPaint;
            /// <summary>
            /// One weight per group, in the order of groupsNames; SortTSM fills it for summary rows
            /// only.
            /// </summary>
            public List<double> tsmGprWeightList = new List<double>();
        }

        /// <summary>One bolt or anchor row: a pattern's standard, material, sizes, location and kit, with its bolt count.</summary>
        public class ConnectionInfo
        {
            public string bltType = "";
            public string bltStandard = "";
            public string bltMaterial = "";
            public double bltDiameter;
            public double bltLength;
            public double bltBinding;
            public string bltLocation = "";
            public string bltKit = "";
            public int bltQty;
            public double bltWeight;
            public string bltSort = "";
            public string bltNote = "";
            public string bltPartName = "";
            public string bltPos = "";

            public ConnectionInfo() { }

            public ConnectionInfo(ObjectId objId)
            {
                ScrewBoltPattern pattern = DatabaseManager.Open(objId) as ScrewBoltPattern;
                // An id that is not a bolt or anchor pattern leaves every field at its
                // initializer, with a count of zero.
                if (pattern == null)
                    return;
                bool anchor = pattern is AnchorPattern;
                // Anchor patterns are a kind of ScrewBoltPattern, so the type check picks the
                // translated "Anchor" or "Bolt" text.
                bltType = ReadINI(ini_TransPath, "SystemValues", anchor ? "Anchor" : "Bolt");
                bltStandard = pattern.Standard;
                bltMaterial = pattern.Material;
                bltDiameter = pattern.ScrewDiameter;
                bltLength = pattern.ScrewLength;
                bltBinding = pattern.BindingLength;
                bltKit = pattern.BoltAssembly;
                bltQty = pattern.NumberOfScrews;
                bltNote = pattern.Note ?? "";
                bltPos = pattern.GetSinglePartPositionNumber() ?? "";
                // Only anchors carry a part name, taken from their bolt assembly.
                bltPartName = anchor ? pattern.BoltAssembly : "";
                // Anchors are listed under their own location, which the bolt filters look for.
                bltLocation = anchor ? bltType : ReadINI(ini_TransPath, "Dialogs", pattern.AssemblyLocation == AtomicElement.eAssemblyLocation.kOnSite ? "On site"
                    : pattern.AssemblyLocation == AtomicElement.eAssemblyLocation.kInShop ? "On shop" : "Site drill");
                // The invariant culture keeps the decimal point; diameter 8 gives "000000000008"
                // and 16 gives "000000000016", so 8 sorts before 16.
                bltSort = AddZerosToNum(Convert.ToString(bltDiameter, CultureInfo.InvariantCulture));
            }

            /// <summary>
            /// Every field is a string or a number, so setting a field on the copy leaves the
            /// original row unchanged.
            /// </summary>
            public ConnectionInfo ShallowCopy() => (ConnectionInfo)MemberwiseClone();
        }

        /// <summary>The welds of one assembly, with the count of its instances.</summary>
        public partial class WeldMPinfo
        {
            public int wldMPQty = 1;
            public List<WeldInfo> wldMPstring = new List<WeldInfo>();

            /// <summary>
            /// Collects the weld lines of the main part's assembly. The reduced length is the total
            /// length of its welds, which the weld bill lists per assembly and times its quantity.
            /// </summary>
            public WeldMPinfo(ObjectId mainPartId)
            {
                // When the id is not an AtomicElement, the weld list stays empty and the assembly
                // count stays 1.
                AtomicElement mainPart = DatabaseManager.Open(mainPartId) as AtomicElement;
                if (mainPart == null)
                    return;
                wldMainPartName = mainPart.GetMainPartPositionNumber();
                wldSort = AddZerosToNum(wldMainPartName);
                mainPart.GetConnectedObjects(out IEnumerable<ObjectId> assembly, AtomicElement.eAssemblyLocation.kAssemblyDetails);
                // Each connected object is opened once more to test its type; only weld lines
                // become WeldInfo entries.
                foreach (ObjectId id in assembly)
                    if (DatabaseManager.Open(id) is WeldLine)
                        wldMPstring.Add(new WeldInfo(id));
                wldReduceLenght = wldMPstring.Sum(w => w.WeldLength);
            }
        }

        /// <summary>One hole row: a part's number, its holes of one diameter and type, and their count.</summary>
        public class SinglePartHolesInfo
        {
            public string ttnSPnum;
            public string ttnSPnumSort;
            public string ttnNote;
            public int ttnSPqty;
            public int ttnHoleQty;
            public double ttnHoleDiameter;
        }

        /// <summary>One auto-trim rule, kept in TTN_AutoConnectionSets.xml.</summary>
        public class AutoConnectionClass
        {
            public string conType;
            public string conRole1;
            public string conRole2;
            public string conRole3;
            public double conShortening1;
            public double conShortening2;
            public bool conStraightCut;
            public bool conWeld;
        }

        /// <summary>
        /// The sort key that orders digit runs by value: each run of digits is padded with zeros,
        /// so "T6" sorts before "T10".
        /// </summary>
        public static string AddZerosToNum(string text)
        {
            if (text == null)
                return "";
            // Runs longer than 12 digits stay as they are, so value order holds only up to 12
            // digits; a null text gives "" and sorts first.
            return Regex.Replace(text, @"\d+", match => match.Value.PadLeft(12, '0'));
        }

        /// <summary>The sort type of a section: 1 profile, 2 plate or grating, 3 special part.</summary>
        public static int SortTypeNum(string sectionType, int sortSetting)
        {
            // Any section type other than "SP", "PL" or "GR", null included, counts as a profile.
            if (sectionType == "SP")
                return 3;
            if (sectionType == "PL" || sectionType == "GR")
                return 2;
            return 1;
        }

        /// <summary>
        /// Sorts by the options in list order; each sorts ascending (1), descending (-1) or not
        /// at all (0). The sort is stable, so equal items keep their order.
        /// </summary>
        public static List<T> CustomSort<T>(List<T> list, List<SortOption<T>> options)
        {
            // Stays null while every option is off, and the input order is then kept.
            IOrderedEnumerable<T> ordered = null;
            foreach (SortOption<T> option in options)
            {
                // Direction is read at sort time, so the current setting of each option applies.
                int direction = option.Direction();
                if (direction == 0)
                    continue;
                Func<T, object> key = option.Key;
                // The first active option starts the order with OrderBy, and each later one only
                // breaks its ties through ThenBy.
                if (ordered == null)
                    ordered = direction > 0 ? list.OrderBy(key, SortKeyComparer.Instance) : list.OrderByDescending(key, SortKeyComparer.Instance);
                else
                    ordered = direction > 0 ? ordered.ThenBy(key, SortKeyComparer.Instance) : ordered.ThenByDescending(key, SortKeyComparer.Instance);
            }
            // The result is always a new list; the input list is not reordered.
            return ordered == null ? list.ToList() : ordered.ToList();
        }

        /// <summary>Compares sort keys of one type (strings ordinally, numbers by value); nulls first.</summary>
        class SortKeyComparer : IComparer<object>
        {
            public static readonly SortKeyComparer Instance = new SortKeyComparer();
            public int Compare(object x, object y)
            {
                // Nulls sort before any value: (null, "A") gives -1, ("A", null) gives 1 and two
                // nulls are equal.
                if (x == null || y == null)
                    return x == null ? (y == null ? 0 : -1) : 1;
                if (x is string a && y is string b)
                    return string.CompareOrdinal(a, b);
                // Non-string keys go to the default comparer, so the keys of one option must be of
                // one comparable type, such as all doubles or all ints.
                return Comparer<object>.Default.Compare(x, y);
            }
        }

        /// <summary>Merges the range; a range that cannot be merged is logged with its caller and line.</summary>
        public static void TryMergeTableCells(Table table, int topRow, int leftColumn, int bottomRow, int rightColumn, string caller, int line)
        {
            try
            {
                // Any exception from the merge is caught and logged, so the caller goes on filling
                // the table with the cells left unmerged.
                table.MergeCells(CellRange.Create(table, topRow, leftColumn, bottomRow, rightColumn));
            }
            catch (System.Exception ex)
            {
                TitanLog.Warning($"Table cells could not be merged. Caller={caller}; Line={line}; Range=({topRow},{leftColumn})-({bottomRow},{rightColumn}); Error={ex.Message}");
            }
        }

        /// <summary>Advance Steel's data folder, when not the product's folder under the common application data.</summary>
        public static string asDataDirectory;

        /// <summary>
        /// Finds the Advance Steel database folders (each sub-folder of the product's data folder
        /// that holds all the database files of DatabaseFiles) and sets the database paths from TTN_DbPaths.ini,
        /// or, when it has none for this version, from the preferred folder.
        /// </summary>
        public static void InitializeDatabasePaths()
        {
            // The folder map is rebuilt from scratch on each call.
            databaseFolders.Clear();
            string root = asDataDirectory ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Autodesk", "Advance Steel " + asVer);
            try
            {
                // A folder counts only when every file that DatabaseFiles names exists in it; the
                // folder's name is the key.
                if (Directory.Exists(root))
                    foreach (string folder in Directory.GetDirectories(root))
                        if (DatabaseFiles(folder).All(File.Exists))
                            databaseFolders[Path.GetFileName(folder)] = folder;
            }
            catch (System.Exception ex)
            {
                // A listing failure is logged, and the method goes on with whatever folders were
                // found before it.
                TitanLog.Error("Database folders could not be listed. Root=" + root, ex);
            }

            INIManager ini = new INIManager(iniDbPathsPath);
            // All keys are read from the section "AS" plus the version; the assignments below take
            // the first five values in the order of databasePathKeys.
            string[] saved = databasePathKeys.Select(key => ini.GetPrivateString("AS" + asVer, key)).ToArray();
            // The saved paths are used only when every one is non-empty and still exists;
            // otherwise the folder is chosen again.
            if (saved.All(path => path != "" && File.Exists(path)))
            {
                as_UserBasePath = saved[0];
                as_AstorMainBasePath = saved[1];
                as_AstorSettingsBasePath = saved[2];
                as_AstorProfilesBasePath = saved[3];
                as_AstorGratingsBasePath = saved[4];
                // The folder logged is three levels above the second saved path.
                TitanLog.Info("Database paths read. Folder=" + Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(saved[1]))));
                return;
            }

            // The folder set in ttn_ASDBfolder is preferred when it was found; otherwise the first
            // found folder in the map's enumeration order is used.
            string preferred = databaseFolders.ContainsKey(ttn_ASDBfolder) ? ttn_ASDBfolder : databaseFolders.Keys.FirstOrDefault();
            if (preferred == null)
            {
                TitanLog.Warning("No Advance Steel database folder was found. Root=" + root);
                return;
            }
            try
            {
                // Failures in saving the selection are logged and not rethrown, so start-up
                // continues.
                SaveDatabaseFolderSelection(preferred);
                TitanLog.Info("Database folder selected. Folder=" + preferred);
            }
            catch (System.Exception ex)
            {
                TitanLog.Error("Database folder could not be selected. Folder=" + preferred, ex);
            }
        }

        /// <summary>
        /// Reads and writes an ini file as the Windows profile functions do: section and key names
        /// ignore case, values are trimmed and lose enclosing quotes, a missing file, section or key
        /// reads as "". A file that starts with a byte-order mark keeps its encoding (TTN_DbPaths.ini
        /// is UTF-16); others are UTF-8.
        /// </summary>
        public class INIManager
        {
            readonly string path;

            public INIManager(string path)
            {
                this.path = path;
            }

            public string GetPrivateString(string section, string key)
            {
                // The whole file is read again on each call; nothing is cached.
                if (key == null || section == null || !File.Exists(path))
                    return "";
                List<string> lines = Read(out _);
                int index = FindKey(lines, section, key);
                if (index < 0)
                    return "";
                string line = lines[index];
                // The value is everything after the first '='; 'Name = "abc" ' gives abc, and a
                // lone quote or mismatched quotes stay in place.
                string value = line.Substring(line.IndexOf('=') + 1).Trim();
                if (value.Length >= 2 && (value[0] == '"' && value[value.Length - 1] == '"' || value[0] == '\'' && value[value.Length - 1] == '\''))
                    value = value.Substring(1, value.Length - 2);
                return value;
            }

            public string ReadINI(string section, string key) => GetPrivateString(section, key);

            public void WritePrivateString(string section, string key, string value)
            {
                Encoding encoding = new UTF8Encoding(false);
                // A new file is written as UTF-8 without a byte-order mark; an existing file keeps
                // the encoding it was read in.
                List<string> lines = File.Exists(path) ? Read(out encoding) : new List<string>();
                int index = FindKey(lines, section, key);
                string entry = key + "=" + value;
                // An existing key line is replaced whole, so any text after its value on that line
                // is dropped.
                if (index >= 0)
                    lines[index] = entry;
                else
                {
                    int start = FindSection(lines, section);
                    if (start < 0)
                    {
                        // A missing section is appended with its entry at the end of the file.
                        lines.Add("[" + section + "]");
                        lines.Add(entry);
                    }
                    else
                    {
                        // The end of the section is the next section header or the end of the
                        // file.
                        int end = start + 1;
                        while (end < lines.Count && !IsSection(lines[end]))
                            end++;
                        // Blank lines before the next header are skipped back over, so the new key
                        // follows the section's last entry and the blank line between sections
                        // stays.
                        while (end > start + 1 && lines[end - 1].Trim() == "")
                            end--;
                        lines.Insert(end, entry);
                    }
                }
                // Lines are written back with CRLF breaks and a final CRLF, whatever breaks the
                // file had.
                File.WriteAllText(path, string.Join("\r\n", lines) + "\r\n", encoding);
            }

            List<string> Read(out Encoding encoding)
            {
                // Encoding detection from a byte-order mark is on; without a mark the text is read
                // as UTF-8.
                using (StreamReader reader = new StreamReader(path, new UTF8Encoding(false), true))
                {
                    string text = reader.ReadToEnd();
                    // CurrentEncoding is taken after ReadToEnd because the encoding is only
                    // detected once reading has started.
                    encoding = reader.CurrentEncoding;
                    // "a\r\nb\r\n" splits into "a", "b" and ""; the trailing empty item is removed
                    // below, and an empty file gives an empty list.
                    List<string> lines = text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None).ToList();
                    // The line break that ends the last line starts no line of its own.
                    if (lines[lines.Count - 1] == "")
                        lines.RemoveAt(lines.Count - 1);
                    return lines;
                }
            }

            static bool IsSection(string line)
            {
                string trimmed = line.Trim();
                // A line is a header when, once trimmed, it starts with '[' and has a ']' anywhere
                // after.
                return trimmed.StartsWith("[") && trimmed.Contains("]");
            }

            static int FindSection(List<string> lines, string section)
            {
                for (int i = 0; i < lines.Count; i++)
                {
                    string trimmed = lines[i].Trim();
                    // The name is the trimmed text between '[' and the first ']', compared
                    // ignoring case; "[ Paths ]" matches "paths". When a section name repeats,
                    // only its first occurrence is found.
                    if (IsSection(trimmed) && string.Equals(trimmed.Substring(1, trimmed.IndexOf(']') - 1).Trim(), section, StringComparison.OrdinalIgnoreCase))
                        return i;
                }
                return -1;
            }

            static int FindKey(List<string> lines, string section, string key)
            {
                int start = FindSection(lines, section);
                if (start < 0)
                    return -1;
                // The scan stops at the next section header, so keys of later sections never
                // match.
                for (int i = start + 1; i < lines.Count && !IsSection(lines[i]); i++)
                {
                    string line = lines[i].TrimStart();
                    int eq = line.IndexOf('=');
                    // Lines starting with ';' are comments, and eq > 0 rules out lines with
                    // nothing before '='; when a key repeats, the first one wins.
                    if (eq > 0 && !line.StartsWith(";") && string.Equals(line.Substring(0, eq).Trim(), key.Trim(), StringComparison.OrdinalIgnoreCase))
                        return i;
                }
                return -1;
            }
        }
    }

    /// <summary>One key of a list sort: the value to sort on and the direction setting (1 up, -1 down, 0 off).</summary>
    public class SortOption<T>
    {
        public string Name { get; }
        public Func<T, object> Key { get; }
        /// <summary>
        /// A function rather than a value, so CustomSort reads the setting as it is when the sort
        /// runs.
        /// </summary>
        public Func<int> Direction { get; }

        public SortOption(string name, Func<T, object> key, Func<int> direction)
        {
            Name = name;
            Key = key;
            Direction = direction;
        }
    }

    /// <summary>The licence gate of the licensed commands and buttons.</summary>
    public static class TitanGlobalCondition
    {
        /// <summary>True when the licence check passes; otherwise the free-version notice is shown.</summary>
        public static bool TryAuthorizeCommand(string commandKey, IWin32Window owner = null)
        {
            // The notice is shown only when the check fails; the caller must stop the command when
            // false comes back.
            if (Titan.CheckLicense())
                return true;
            TitanLog.Info("Command refused without a licence. Command=" + commandKey);
            titanOptions.ShowFreeVersionNotice(owner);
            return false;
        }
    }

    /// <summary>
    /// Collects the cells a caller writes and hands them to the xlsx writer of TitanExcel.
    /// </summary>
    internal static class ExcelTemplateWriter
    {
        internal sealed class Sheet
        {
            /// <summary>
            /// The three lists run in parallel: index i of each belongs to the same cell.
            /// </summary>
            internal readonly List<string> Addresses = new List<string>();
            internal readonly List<string> Texts = new List<string>();
            internal readonly List<double?> Numbers = new List<double?>();

            /// <summary>
            /// A text cell stores null as its number, and a number cell stores null as its text, so
            /// the writer can tell them apart.
            /// </summary>
            public void Set(string address, string text) { Addresses.Add(address); Texts.Add(text); Numbers.Add(null); }
            public void Set(int row, int column, string text) => Set(Address(row, column), text);
            public void Set(int row, int column, double number) { Addresses.Add(Address(row, column)); Texts.Add(null); Numbers.Add(number); }

            static string Address(int row, int column)
            {
                string letters = "";
                // Columns count from 1 in base 26 without a zero digit: 1 gives A, 26 gives Z, and
                // 28 gives B for the last letter then A, so "AB".
                for (int c = column; c > 0; c = (c - 1) / 26)
                    letters = (char)('A' + (c - 1) % 26) + letters;
                return letters + row.ToString(CultureInfo.InvariantCulture);
            }
        }

        public static void Export(string template, string destination, string sheetName, Action<Sheet> fill)
        {
            Sheet sheet = new Sheet();
            // All cells are collected before the workbook is touched, and they are sent in the
            // order they were set.
            fill(sheet);
            // The writer's warnings go to the Titan log rather than being thrown.
            global::Titan.Excel.WorkbookExporter.Export(template, destination, sheetName, sheet.Addresses.ToArray(), sheet.Texts.ToArray(), sheet.Numbers.ToArray(), TitanLog.Warning);
        }
    }
}

namespace Allano
{
    public partial class Titan
    {
        /// <summary>
        /// Builds the steel-structure lists from the model's parts and their building-structure
        /// groups: parts in no group or in several go to troubleObjsTCMinfo, the others to
        /// ingroupTCMinfo ordered by group (weights in tonnes when weightTSM says so); finalTCMinfo2
        /// sums the weights per standard, material
        /// and section with one weight per group, sorted by the TSM sort settings, followed by
        /// the total row and one row per material.
        /// </summary>
        public static void SortTSM()
        {
            // All four lists are shared state and are emptied first, so each call rebuilds them in
            // full.
            troubleObjsTCMinfo.Clear();
            ingroupTCMinfo.Clear();
            finalTCMinfo2.Clear();
            groupsNames.Clear();

            var tree = Autodesk.AdvanceSteel.BuildingStructure.BuildingStructureManager.getBuildingStructureManager().CurrentBSO.GroupsTreeObject;
            var groups = tree.StructureItems.OfType<Autodesk.AdvanceSteel.BuildingStructure.ObjectsGroup>()
                .Select(group => Tuple.Create(tree.GetStructureItemName(group), group.getObjectsIDs())).ToList();
            groupsNames.AddRange(groups.Select(group => group.Item1));

            ClassTypeFilter filter = new ClassTypeFilter();
            filter.AppendAcceptedBaseClass(FilerObject.eObjectType.kAtomicElement);
            DatabaseManager.GetModelObjectIds(out ObjectId[] partIds, filter);
            foreach (ObjectId id in partIds)
            {
                SinglePartInfo part = new SinglePartInfo(id);
                // Parts without a single-part number or excluded from the BOM appear in no list
                // and in no total.
                if (part.SPnumber == null || !part.UsedForBOM)
                    continue;
                TSMInfo item = new TSMInfo
                {
                    tsmObjId = id,
                    tsmStandardShortName = part.Standard ?? "",
                    tsmStandardLongName = part.FullStandard ?? "",
                    tsmMaterialLongName = part.MaterialFullName ?? "",
                    tsmSectionName = part.SectionNickName ?? "",
                    tsmSortCode = SortTypeNum(part.SectionType, sort_TSM_sectiontype).ToString(),
                    tsmSortName = AddZerosToNum(part.SectionNickName),
                    tsmWeight = ttn_tsmInTonns ? part.QtyWeight / 1000 : part.QtyWeight,
                    tsmPaint = part.Paint * part.Quantity,
                };
                // A part listed in one group only is placed; with no group it gets the translated
                // "Without group" text, and with several it gets the names joined by ", ", e.g.
                // "G1, G2".
                List<string> owners = groups.Where(group => group.Item2.Contains(id)).Select(group => group.Item1).ToList();
                if (owners.Count == 1)
                {
                    item.tsmGroupName = owners[0];
                    ingroupTCMinfo.Add(item);
                }
                else
                {
                    item.tsmGroupName = owners.Count == 0 ? ReadINI(ini_TransPath, "ACADtables", "Without group") : string.Join(", ", owners);
                    troubleObjsTCMinfo.Add(item);
                }
            }
            // Rows are ordered by their group's place in groupsNames; List.Sort does not keep the
            // order of rows within one group.
            ingroupTCMinfo.Sort((x, y) => groupsNames.IndexOf(x.tsmGroupName).CompareTo(groupsNames.IndexOf(y.tsmGroupName)));

            // One sum per group name in groupsNames order; with groups G1 and G2 and parts of 2.0
            // and 0.5 in G1 and 1.0 in G2, it gives 2.5 and 1.0.
            List<double> WeightsByGroup(IEnumerable<TSMInfo> items) =>
                groupsNames.Select(name => items.Where(item => item.tsmGroupName == name).Sum(item => item.tsmWeight)).ToList();

            // A row is one standard, material and section; its short name and sort keys come from
            // its first part.
            var rows = ingroupTCMinfo.GroupBy(item => Tuple.Create(item.tsmStandardLongName, item.tsmMaterialLongName, item.tsmSectionName))
                .Select(row => new TSMInfo
                {
                    tsmStandardShortName = row.First().tsmStandardShortName,
                    tsmStandardLongName = row.Key.Item1,
                    tsmMaterialLongName = row.Key.Item2,
                    tsmSectionName = row.Key.Item3,
                    tsmSortCode = row.First().tsmSortCode,
                    tsmSortName = row.First().tsmSortName,
                    tsmWeight = row.Sum(item => item.tsmWeight),
                    tsmGprWeightList = WeightsByGroup(row),
                }).ToList();
            // The section rows are sorted by the TSM sort options, while the summary rows below
            // always stay at the end.
            finalTCMinfo2.AddRange(CustomSort(rows, sortTsmOptions));

            finalTCMinfo2.Add(new TSMInfo
            {
                tsmStandardLongName = ReadINI(ini_TransPath, "ACADtables", "Total metal weight:"),
                tsmWeight = ingroupTCMinfo.Sum(item => item.tsmWeight),
                tsmGprWeightList = WeightsByGroup(ingroupTCMinfo),
            });
            // A heading row with zero weight and zeros for every group, ahead of the rows per
            // material.
            finalTCMinfo2.Add(new TSMInfo
            {
                tsmStandardLongName = ReadINI(ini_TransPath, "ACADtables", "Including material names"),
                tsmGprWeightList = groupsNames.Select(name => 0d).ToList(),
            });
            // Materials are listed in ordinal order of their full names, each with its total and
            // its weight per group.
            foreach (var material in ingroupTCMinfo.GroupBy(item => item.tsmMaterialLongName).OrderBy(m => m.Key, StringComparer.Ordinal))
                finalTCMinfo2.Add(new TSMInfo
                {
                    tsmMaterialLongName = material.Key,
                    tsmWeight = material.Sum(item => item.tsmWeight),
                    tsmGprWeightList = WeightsByGroup(material),
                });
        }
    }
}
