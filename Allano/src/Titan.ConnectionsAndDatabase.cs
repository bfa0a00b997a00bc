#pragma warning disable CA1416
namespace Allano
{
    using System;
    using System.Linq;
    using System.Data.SqlClient;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing.Imaging;
    //Advance Steel
    using Autodesk.AdvanceSteel.Modelling;
    using Autodesk.AdvanceSteel.Runtime;
    using Autodesk.AdvanceSteel.CADAccess;
    using Autodesk.AdvanceSteel.CADLink.Database;
    using Autodesk.AdvanceSteel.DocumentManagement;
    using Autodesk.AdvanceSteel.DotNetRoots.Units;
    using Autodesk.AdvanceSteel.DotNetRoots.FileSystem;
    using Autodesk.AdvanceSteel.Geometry;
    using Autodesk.AdvanceSteel.ConstructionTypes;
    using ASDrawing = Autodesk.AdvanceSteel.Drawing;
    using AST   = Autodesk.AdvanceSteel.DocumentManagement;
    using ASSE  = Autodesk.AdvanceSteel.Stl;
    using ARR   = Autodesk.AdvanceSteel.Arrangement;
    using DST   = Autodesk.AdvanceSteel.Distribution;
    using ASS   = Autodesk.AdvanceSteel.Simulation;
    using ASGE  = Autodesk.AdvanceSteel.Geometry;
    using ASDDoc = Autodesk.AdvanceSteel.DerivedDocuments;
    using ASDerv = Autodesk.AdvanceSteel.DerivedDocuments;
    using ASLog  = Autodesk.AdvanceSteel.Logging;
    using Autodesk.AdvanceSteel.BOM;
    using Autodesk.AdvanceSteel.BOM.Filter;
    using Autodesk.AdvanceSteel.BOM.Formatting;
    using Autodesk.AdvanceSteel.BOM.Contents;
    using Autodesk.AdvanceSteel.Documentation;
    using Autodesk.AdvanceSteel.DotNetRoots.Geometry;
    using Autodesk.AdvanceSteel.Arrangement;
    //AutoCAD
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.ApplicationServices.Core;
    using Autodesk.AutoCAD.EditorInput;
    using Autodesk.AutoCAD.Runtime;
    //AS-NET
    using ASObjects;
    using ASModeler;
    using Microsoft.Win32;


    public partial class Titan
    {
        /// <summary>
        /// Registers the command in TEST_GROUP with the global name TTNBOMBLT and a local name;
        /// UsePickSet lets it use objects already selected before the command starts.
        /// </summary>
        [Autodesk.AdvanceSteel.Runtime.CommandMethod("TEST_GROUP", "TTNBOMBLT", "ТТНВЕДБЛТ", Autodesk.AdvanceSteel.Runtime.CommandFlags.UsePickSet | Autodesk.AdvanceSteel.Runtime.CommandFlags.Redraw)]
        public void GetConnectionInfo()
        {
            // Without a valid licence only the free-version notice is shown and nothing is
            // collected.
            if (!CheckLicense())
            {
                titanOptions.ShowFreeVersionNotice(null);
                return;
            }
            ShowConnectionLists();
        }

        /// <summary>
        /// TTNBOMBLT behind the licence check: collects the bolt and weld rows of the picked
        /// connections (or the model's) and opens infoConForm on them.
        /// </summary>
        internal void ShowConnectionLists()
        {
            // The document lock and the Advance Steel transaction stay open for the whole method;
            // each return path below commits the transaction and unlocks the document, so any new
            // early return has to do the same.
            DocumentManager.LockCurrentDocument();
            Autodesk.AdvanceSteel.CADAccess.Transaction tr = Autodesk.AdvanceSteel.CADAccess.TransactionManager.StartTransaction();
            // GetConnectionElementsID is called before the loop below reads SelectedObjectsASID.
            GetConnectionElementsID();
            Autodesk.AutoCAD.EditorInput.Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            
            // Both lists are rebuilt from scratch on each run, so rows from an earlier call never
            // add to the new counts.
            boltsInfo.Clear();
            screwInfo.Clear();

            // Rows merge on six keys: standard, material, diameter, length, location and kit. For
            // example, two connections with M20x60 bolts of the same standard, material, location
            // and kit, holding 4 and 8 bolts, end as one row with bltQty 12; the row keeps the
            // first non-empty note met in visiting order.
            foreach (var conID in SelectedObjectsASID)
            {
                bool alreadyExist = false;
                // IDs that don't open as an AtomicElement are skipped.
                AtomicElement asConElements = DatabaseManager.Open(conID) as AtomicElement;
                if (asConElements != null)
                {
                    ConnectionInfo conInfo = new ConnectionInfo(conID);
                    foreach (ConnectionInfo bValue in boltsInfo)
                    {
                        if (bValue.bltStandard == conInfo.bltStandard && bValue.bltMaterial == conInfo.bltMaterial &&
                            bValue.bltDiameter == conInfo.bltDiameter && bValue.bltLength == conInfo.bltLength && bValue.bltLocation == conInfo.bltLocation && bValue.bltKit == conInfo.bltKit)
                        {
                            bValue.bltQty = bValue.bltQty + conInfo.bltQty;
                            if (conInfo.bltNote.Length > 0 && bValue.bltNote.Length == 0)
                                bValue.bltNote = conInfo.bltNote;
                            alreadyExist = true;
                        }
                    }
                    if (!alreadyExist)
                        boltsInfo.Add(conInfo);
                }
            }

            // This pass expands each merged bolt row into the items of its set and accumulates
            // them in screwInfo. bltType is compared with the texts stored under SystemValues in
            // the ini file at ini_TransPath, so a row whose type matches neither the Bolt nor the
            // Anchor text adds nothing.
            foreach (var boltValue in boltsInfo)
            {
                if (boltValue.bltType == ReadINI(ini_TransPath, "SystemValues", "Bolt"))
                {
                    // Each set item from SetOfBolts merges into a screwInfo row with equal
                    // standard, diameter, material and bolt location, adding the bolt row's
                    // quantity. For example, a set listing one nut and one washer, for a row of 12
                    // bolts, adds 12 to the matching nut row and 12 to the matching washer row, or
                    // creates those rows with bltQty 12.
                    foreach (Tuple<string, double, string> tupleString in ReadSQLSet(as_AstorMainBasePath, boltValue.bltStandard, boltValue.bltKit, boltValue.bltMaterial, boltValue.bltDiameter))
                    {
                        bool nutExist = false;
                        if (tupleString != null)
                        {
                            foreach (ConnectionInfo screwValue in screwInfo)
                            {
                                if (tupleString.Item1 == screwValue.bltStandard && tupleString.Item2 == screwValue.bltDiameter &&
                                    tupleString.Item3 == screwValue.bltMaterial && boltValue.bltLocation == screwValue.bltLocation)
                                {
                                    screwValue.bltQty += boltValue.bltQty;
                                    nutExist = true;
                                }
                            }
                        }
                        // A new item row takes its sort key from the item diameter through
                        // AddZerosToNum and copies the bolt row's location and note.
                        if (!nutExist)
                            screwInfo.Add(new ConnectionInfo { bltStandard = tupleString.Item1, bltDiameter = tupleString.Item2, bltMaterial = tupleString.Item3, bltSort = AddZerosToNum(tupleString.Item2.ToString()), bltQty = boltValue.bltQty, bltLocation = boltValue.bltLocation, bltNote = boltValue.bltNote });
                    }
                }

                // Anchor rows read their set from AnchorsName instead. All their items are filed
                // under the Anchor text as location, so items of anchors from different locations
                // share one row.
                if (boltValue.bltType == ReadINI(ini_TransPath, "SystemValues", "Anchor"))
                {
                    foreach (Tuple<string, double, string> tupleString in ReadSQLAnchSet(as_AstorMainBasePath, boltValue.bltStandard, boltValue.bltKit, boltValue.bltMaterial, boltValue.bltDiameter))
                    {
                        bool nutExist = false;
                        if (tupleString != null)
                        {
                            foreach (ConnectionInfo screwValue in screwInfo)
                            {
                                if (tupleString.Item1 == screwValue.bltStandard && tupleString.Item2 == screwValue.bltDiameter &&
                                    tupleString.Item3 == screwValue.bltMaterial && ReadINI(ini_TransPath, "SystemValues", "Anchor") == screwValue.bltLocation)
                                {
                                    screwValue.bltQty += boltValue.bltQty;
                                    nutExist = true;
                                }
                            }
                        }
                        if (!nutExist)
                            screwInfo.Add(new ConnectionInfo { bltStandard = tupleString.Item1, bltDiameter = tupleString.Item2, bltMaterial = tupleString.Item3, bltSort = AddZerosToNum(tupleString.Item2.ToString()), bltQty = boltValue.bltQty, bltLocation = ReadINI(ini_TransPath, "SystemValues", "Anchor"), bltNote = boltValue.bltNote });
                    }
                }
            }
            
            // Weights are looked up per merged row: anchors by part name in AnchorsDefinition, all
            // other rows by standard, material, diameter and length in SetBolts. A lookup that
            // matches no row gives 0.
            foreach (ConnectionInfo boltValue in boltsInfo)
            {
                if (boltValue.bltType == ReadINI(ini_TransPath, "SystemValues", "Anchor"))
                {
                    boltValue.bltWeight = ReadSQLAnchorWeight(as_AstorMainBasePath, boltValue.bltPartName);
                }
                else
                    boltValue.bltWeight = ReadSQLBoltWeight(as_AstorMainBasePath, boltValue.bltStandard, boltValue.bltMaterial, boltValue.bltDiameter, boltValue.bltLength);
            }
            foreach (ConnectionInfo screwValue in screwInfo)
            {
                // The code in column 11 of SetNutsBolts picks the item type: "1" gives the Nut
                // text, "2" the Washer text and "3" the Dowel text. Any other value, including the
                // empty text returned when no row matches, gives the Unknown text. The same lookup
                // runs a second time for the weight.
                switch (ReadSQLScrewWeight(as_AstorMainBasePath, screwValue.bltStandard, screwValue.bltMaterial, screwValue.bltDiameter).Item1)
                {
                    case "1":
                        screwValue.bltType = ReadINI(ini_TransPath, "SystemValues", "Nut");
                        break;
                    case "2":
                        screwValue.bltType = ReadINI(ini_TransPath, "SystemValues", "Washer");
                        break;
                    case "3":
                        screwValue.bltType = ReadINI(ini_TransPath, "SystemValues", "Dowel");
                        break;
                    default:
                        screwValue.bltType = ReadINI(ini_TransPath, "SystemValues", "Unknown");
                        break;
                }
                screwValue.bltWeight = ReadSQLScrewWeight(as_AstorMainBasePath, screwValue.bltStandard, screwValue.bltMaterial, screwValue.bltDiameter).Item2;
            }

            // Enumerable.OrderBy is stable, so each later call becomes the primary key and earlier
            // ones only break ties: bolts end ordered by type, then sort key, standard, material
            // and length. For example, two rows of equal type and sort key are ordered by
            // standard, and by material only when the standard matches too. The item list is
            // ordered the same way, without length.
            boltsInfo = boltsInfo.OrderBy(x => x.bltLength).OrderBy(x => x.bltMaterial).OrderBy(x => x.bltStandard).OrderBy(x => x.bltSort).OrderBy(x => x.bltType).ToList();
            screwInfo = screwInfo.OrderBy(x => x.bltMaterial).OrderBy(x => x.bltStandard).OrderBy(x => x.bltSort).OrderBy(x => x.bltType).ToList();
            // WeldSchedule is cleared before the early return below, so it is empty whenever that
            // return is taken.
            WeldSchedule.Clear();
            // When GetObjectiveElementsID returns true the method commits and ends here, without
            // the form or the empty-model warning, leaving boltsInfo and screwInfo filled.
            if (GetObjectiveElementsID())
            {
                tr.Commit();
                DocumentManager.UnlockCurrentDocument();
                return;
            }
            // SelectedObjectsASID is read again after the GetObjectiveElementsID call, and only
            // main parts are grouped.
            foreach (var mpID in SelectedObjectsASID)
            {
                AtomicElement mpconElements = DatabaseManager.Open(mpID) as AtomicElement;
                if (mpconElements != null)
                {
                    if (mpconElements.IsMainPart)
                    {
                        // Main parts group by wldMainPartName: each further instance adds 1 to the
                        // group's wldMPQty. The group keeps wldMPstring and wldReduceLenght from
                        // the instance whose wldMPstring has the most entries, the earlier one on
                        // a tie. For example, three instances with 2, 5 and 3 entries raise the
                        // first instance's wldMPQty by 2 and keep the five-entry list.
                        WeldMPinfo mpConInfo = new WeldMPinfo(mpID);
                        bool alreadyExist = false;
                        foreach (WeldMPinfo bValue in WeldSchedule)
                        {
                            if (bValue.wldMainPartName == mpConInfo.wldMainPartName)
                            {
                                bValue.wldMPQty = bValue.wldMPQty + 1;
                                alreadyExist = true;
                                if (mpConInfo.wldMPstring.Count() > bValue.wldMPstring.Count())
                                {
                                    bValue.wldMPstring = mpConInfo.wldMPstring;
                                    bValue.wldReduceLenght = mpConInfo.wldReduceLenght;
                                }
                                // Names are unique within WeldSchedule, so the search stops at the
                                // first match.
                                break;
                            }
                        }
                        if (!alreadyExist)
                            WeldSchedule.Add(mpConInfo);
                    }
                }
            }

            // The warning appears only when neither bolts nor main parts were found; screwInfo is
            // filled only from boltsInfo, so it is empty too.
            if (boltsInfo.Count() == 0 && WeldSchedule.Count() == 0)
            {
                var result = MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Model doesn't contains connection elements!"), Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Warning!"), MessageBoxButtons.OK);
                tr.Commit();
                DocumentManager.UnlockCurrentDocument();
                return;
            }
            WeldSchedule = WeldSchedule.OrderBy(x => x.wldSort).ToList();
            // The form is modeless, so the method goes on to commit and unlock while the form
            // stays open.
            Autodesk.AutoCAD.ApplicationServices.Application.ShowModelessDialog(new infoConForm());
            tr.Commit();
            DocumentManager.UnlockCurrentDocument();
        }
        
        /// <summary>
        /// Collects the distinct values of column 4 from PreferredSizesItems rows whose TableID is
        /// 2 or 24, in reader order, and also stores them in matArr. If the database can't be
        /// opened or read, a message box is shown and the values read so far are returned, possibly
        /// none.
        /// </summary>
        public static Array ReadSQLMat(string sqlBasePath)
        {
            // Each helper builds this connection string: the LocalDB instance named by
            // localDBname, with the .mdf file at the given path attached and Windows
            // authentication.
            string connectionString = @"Data Source=(LocalDB)\" + Titan.localDBname + "; AttachDbFilename=" + sqlBasePath + "; Integrated Security=True";
            string sqlCommand = "SELECT * FROM PreferredSizesItems WHERE TableID = 2 or TableID = 24";

            List<string> matList = new List<string> { };

            try
            {
                using (SqlConnection con = new SqlConnection(connectionString))
                {
                    con.Open();
                    SqlCommand cmd = new SqlCommand(sqlCommand, con);
                    SqlDataReader read = cmd.ExecuteReader();
                    while (read.Read())
                    {
                        string valueMat = read.GetValue(4).ToString();
                        if (!matList.Contains(valueMat))
                            matList.Add(valueMat);
                    }
                }
            }
            catch
            {
                MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "AstorAddIn.mdf database wasn't found!" + "\n"));
            }
            return matArr = matList.ToArray();
        }

        /// <summary>
        /// Returns the items of a bolt set as (name, diameter, material) tuples from SetOfBolts
        /// rows matching standard, set, material and diameter. Null strings are sent as empty text
        /// so each parameter has a value.
        /// </summary>
        public static List<Tuple<string, double, string>> ReadSQLSet(string sqlBasePath, string boltStandard, string boltSet, string boltMaterial, double boltDiameter)
        {
            string connectionString = @"Data Source=(LocalDB)\" + localDBname + "; AttachDbFilename=" + sqlBasePath + "; Integrated Security=True";
            string sqlCommand = "SELECT * FROM SetOfBolts WHERE Standard = @standard AND [Set] = @set AND Material = @material AND Diameter = @diameter";
            List<Tuple<string, double, string>> setItems = new List<Tuple<string, double, string>>();

            
            
            try
            {
                using (SqlConnection con = new SqlConnection(connectionString))
                {
                    

                    con.Open();
                    // опрашиваем один за одним
                    SqlCommand cmd = new SqlCommand(sqlCommand, con);
                    cmd.Parameters.AddWithValue("@standard", boltStandard ?? "");
                    cmd.Parameters.AddWithValue("@set", boltSet ?? "");
                    cmd.Parameters.AddWithValue("@material", boltMaterial ?? "");
                    cmd.Parameters.AddWithValue("@diameter", boltDiameter);
                    SqlDataReader read = cmd.ExecuteReader();
                    while (read.Read())
                    {
                        // Each row holds six groups of four columns starting at column 9. A group
                        // counts only when its fourth column is neither "0" nor empty. The loop
                        // visits i = 9, 13, 17, 21, 25 and 29, so it reads columns 9 to 32; a row
                        // with three such groups yields three tuples.
                        for (int i = 9; i < 32; i += 4)
                        {
                            if (read.GetValue(i + 3).ToString() != "0" && read.GetValue(i + 3).ToString() != "")
                            {
                                Tuple<string, double, string> nutValues = new Tuple<string, double, string>(read.GetValue(i).ToString(),
                                    Convert.ToDouble(read.GetValue(i + 1)), read.GetValue(i + 2).ToString());
                                setItems.Add(nutValues);
                            }
                        }
                    }
                }
            }
            catch
            {
                MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "AstorAddIn.mdf database doesn't found!" + "\n"));
            }
            return setItems;
        }

        /// <summary>
        /// Works like ReadSQLSet but reads the anchor set from AnchorsName, matched on SetName and
        /// MaterialKey.
        /// </summary>
        public static List<Tuple<string, double, string>> ReadSQLAnchSet(string sqlBasePath, string boltStandard, string boltSet, string boltMaterial, double boltDiameter)
        {
            string connectionString = @"Data Source=(LocalDB)\" + localDBname + "; AttachDbFilename=" + sqlBasePath + "; Integrated Security=True";
            string sqlCommand = "SELECT * FROM AnchorsName WHERE Standard = @standard AND [SetName] = @set AND [MaterialKey] = @material AND Diameter = @diameter";

            List<Tuple<string, double, string>> setItems = new List<Tuple<string, double, string>>();
            try
            {
                using (SqlConnection con = new SqlConnection(connectionString))
                {


                    con.Open();
                    // опрашиваем один за одним
                    SqlCommand cmd = new SqlCommand(sqlCommand, con);
                    cmd.Parameters.AddWithValue("@standard", boltStandard ?? "");
                    cmd.Parameters.AddWithValue("@set", boltSet ?? "");
                    cmd.Parameters.AddWithValue("@material", boltMaterial ?? "");
                    cmd.Parameters.AddWithValue("@diameter", boltDiameter);
                    SqlDataReader read = cmd.ExecuteReader();
                    while (read.Read())
                    {
                        // Groups start at column 10 (i = 10, 14, ..., 30) and are read as columns
                        // i to i+2. Here a group counts when its second column, the value
                        // converted to the tuple's diameter, is neither "0" nor empty.
                        for (int i = 10; i < 32; i += 4)
                        {
                            if (read.GetValue(i + 1).ToString() != "0" && read.GetValue(i + 1).ToString() != "")
                            {
                                Tuple<string, double, string> boltValues = new Tuple<string, double, string>(read.GetValue(i).ToString(),
                                    Convert.ToDouble(read.GetValue(i + 1)), read.GetValue(i + 2).ToString());
                                setItems.Add(boltValues);
                            }
                        }
                    }
                }
            }
            catch
            {
                MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "AstorAddIn.mdf database doesn't found!" + "\n"));
            }
            return setItems;
        }

        /// <summary>
        /// Returns column 8 of the last SetBolts row matching standard, material, diameter and
        /// length, or 0 when no row matches. On any error a message naming the bolt is shown and
        /// the value read so far is returned.
        /// </summary>
        public static double ReadSQLBoltWeight(string sqlBasePath, string boltStandard, string boltMaterial, double boltDiameter, double boltLength)
        {
            string connectionString = @"Data Source=(LocalDB)\" + localDBname + "; AttachDbFilename=" + sqlBasePath + "; Integrated Security=True";
            string sqlCommand = "SELECT * FROM SetBolts WHERE Standard = @standard AND Material = @material AND Diameter = @diameter AND Length = @length";
            double boltWeight = 0;
            try
            {
                using (SqlConnection con = new SqlConnection(connectionString))
                {
                    con.Open();
                    // опрашиваем один за одним
                    SqlCommand cmd = new SqlCommand(sqlCommand, con);
                    cmd.Parameters.AddWithValue("@standard", boltStandard ?? "");
                    cmd.Parameters.AddWithValue("@material", boltMaterial ?? "");
                    cmd.Parameters.AddWithValue("@diameter", boltDiameter);
                    cmd.Parameters.AddWithValue("@length", boltLength);
                    SqlDataReader read = cmd.ExecuteReader();
                    while (read.Read())
                    {
                        boltWeight = Convert.ToDouble(read.GetValue(8));
                    }
                }
            }
            catch
            {
                MessageBox.Show("Can't read bolt weight from AstorBase.mdf " + boltStandard + " M" + boltDiameter + "x" + boltLength + " " + boltMaterial, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return boltWeight;
        }

        public static double ReadSQLAnchorWeight(string sqlBasePath, string bltPartName)
        {
            string connectionString = @"Data Source=(LocalDB)\" + localDBname + "; AttachDbFilename=" + sqlBasePath + "; Integrated Security=True";
            string sqlCommand = "SELECT * FROM AnchorsDefinition WHERE [PartName] = @partName";
            double boltWeight = 0;
            try
            {
                using (SqlConnection con = new SqlConnection(connectionString))
                {
                    con.Open();
                    // опрашиваем один за одним
                    SqlCommand cmd = new SqlCommand(sqlCommand, con);
                    cmd.Parameters.AddWithValue("@partName", bltPartName ?? "");
                    SqlDataReader read = cmd.ExecuteReader();
                    while (read.Read())
                    {
                        if (read.GetValue(16) != null && read.GetValue(16) != DBNull.Value)
                            boltWeight = Convert.ToDouble(read.GetValue(16));
                        else
                            boltWeight = 0.0;
                    }
                }
            }
            catch
            {
                MessageBox.Show("Can't read anchor weight from AstorBase.mdf " + bltPartName, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return boltWeight;
        }

        /// <summary>
        /// Returns (column 11 as text, column 7 as number) from the last matching SetNutsBolts row.
        /// With no match the pair is (empty text, 0), which ShowConnectionLists files under the
        /// Unknown type with weight 0.
        /// </summary>
        public static Tuple<string, double> ReadSQLScrewWeight(string sqlBasePath, string screwStandard, string screwMaterial, double screwDiameter)
        {
            string connectionString = @"Data Source=(LocalDB)\" + Titan.localDBname + "; AttachDbFilename=" + sqlBasePath + "; Integrated Security=True";
            string sqlCommand = "SELECT * FROM SetNutsBolts WHERE Standard = @standard AND Material = @material AND Diameter = @diameter";

            string screwType = "";
            double screwWeight = 0;
            try
            {
                using (SqlConnection con = new SqlConnection(connectionString))
                {
                    con.Open();
                    // опрашиваем один за одним
                    SqlCommand cmd = new SqlCommand(sqlCommand, con);
                    cmd.Parameters.AddWithValue("@standard", screwStandard ?? "");
                    cmd.Parameters.AddWithValue("@material", screwMaterial ?? "");
                    cmd.Parameters.AddWithValue("@diameter", screwDiameter);
                    SqlDataReader read = cmd.ExecuteReader();
                    while (read.Read())
                    {
                        screwType = read.GetValue(11).ToString();
                        screwWeight = Convert.ToDouble(read.GetValue(7));
                    }
                }
            }
            catch
            {
                MessageBox.Show("Can't read screw weight from AstorBase.mdf " + screwStandard + " D" + screwDiameter + " " + screwMaterial, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return new Tuple<string, double>(screwType, screwWeight);
        }

        /// <summary>
        /// Returns the column-2 values shared by every standard in the list. The first standard's
        /// distinct values from SetOfBolts seed the list, and each later standard intersects it.
        /// For example, A giving {S235, S355} and B giving {S355, 10.9} leave {S355}. The result is
        /// sorted and also stored in matArr; an empty list of standards returns an empty array.
        /// </summary>
        public static Array ReadSQLBolt(string sqlBasePath, List<string> materialBoltStandards)
        {
            string connectionString = @"Data Source=(LocalDB)\" + localDBname + "; AttachDbFilename=" + sqlBasePath + "; Integrated Security=True";
            List<string> boltMatList = new List<string> { };
            List<string> boltMatList2 = new List<string> { };

            for (int i = 0; i < materialBoltStandards.Count(); i++)
            {
                string sqlCommand = "SELECT * FROM SetOfBolts WHERE Standard = @standard";
                // Each later standard is intersected with its own materials only.
                boltMatList2.Clear();
                try
                {
                    using (SqlConnection con = new SqlConnection(connectionString))
                    {
                        con.Open();
                        // опрашиваем один за одним
                        SqlCommand cmd = new SqlCommand(sqlCommand, con);
                        cmd.Parameters.AddWithValue("@standard", materialBoltStandards[i] ?? "");
                        SqlDataReader read = cmd.ExecuteReader();
                        while (read.Read())
                        {
                            string valueMat = read.GetValue(2).ToString();

                            
                            if (i == 0)
                            {
                                if (!boltMatList.Contains(valueMat))
                                {
                                    boltMatList.Add(valueMat);
                                }
                            }
                            else
                            {
                                if (!boltMatList2.Contains(valueMat))
                                {
                                    boltMatList2.Add(valueMat);
                                }
                            }
                        }
                    }
                    // A failed query for a later standard skips this intersect, so that standard
                    // doesn't narrow the list. A failed first query leaves the seed empty, and
                    // each intersect keeps it empty.
                    if (i != 0)
                        boltMatList = boltMatList.Intersect(boltMatList2).ToList();
                }
                catch
                {
                    MessageBox.Show(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "AstorBase.mdf database doesn't found!"));
                }
            }
            boltMatList.Sort();
            return matArr = boltMatList.ToArray();
        }

        /// <summary>
        /// Reads column numColumnRead of the last row in tableName whose keyColumnName equals
        /// keyName. It falls back to keyName itself when no row matches, when the value is empty or
        /// when any error occurs. The table and column names go into the command text as given;
        /// only the key is passed as a parameter.
        /// </summary>
        public static string StandardRunNamesSQL(string keyName, string baseName, string tableName, string keyColumnName, int numColumnRead)
        {
            string connectionString = @"Data Source=(LocalDB)\" + localDBname + "; AttachDbFilename=" + baseName + "; Integrated Security=True";
            string sqlCommand = "SELECT * FROM " + tableName + " WHERE [" + keyColumnName + "] = @key";
            string returnString = "";
            try
            {
                using (SqlConnection con = new SqlConnection(connectionString))
                {
                    con.Open();
                    // опрашиваем один за одним
                    SqlCommand cmd = new SqlCommand(sqlCommand, con);
                    cmd.Parameters.AddWithValue("@key", keyName ?? "");
                    SqlDataReader read = cmd.ExecuteReader();
                    while (read.Read())
                    {
                        returnString = read.GetValue(numColumnRead).ToString();
                    }
                }
            }
            catch
            {
                return keyName;
            }
            if (returnString == "")
                return keyName;
            else
                return returnString;
        }

        /// <summary>
        /// Two-step lookup. The last master-table row whose keyColumnMasterName equals standardName
        /// gives, in column numColumnMasterRead, the name of the table to search; column
        /// numColumnRead of the last row there matching keyName is then returned. If the master
        /// lookup finds nothing, the second command names no table, fails, and keyName is returned.
        /// Errors return keyName, but a missing second row returns empty text, unlike
        /// StandardRunNamesSQL.
        /// </summary>
        public static string StandardRunTableNamesSQL(string keyName, string standardName, string baseName, string tableMasterName, string keyColumnMasterName, string keyColumnName, int numColumnMasterRead, int numColumnRead)
        {
            string connectionString = @"Data Source=(LocalDB)\" + localDBname + "; AttachDbFilename=" + baseName + "; Integrated Security=True";
            string sqlCommand = "SELECT * FROM " + tableMasterName + " WHERE [" + keyColumnMasterName + "] = @standard";

            string searchTable = "";
            string returnString = "";
            try
            {
                using (SqlConnection con = new SqlConnection(connectionString))
                {
                    con.Open();
                    // опрашиваем один за одним
                    SqlCommand cmd = new SqlCommand(sqlCommand, con);
                    cmd.Parameters.AddWithValue("@standard", standardName ?? "");
                    SqlDataReader read = cmd.ExecuteReader();
                    while (read.Read())
                    {
                        searchTable = read.GetValue(numColumnMasterRead).ToString();
                    }
                }
                sqlCommand = "SELECT * FROM " + searchTable + " WHERE [" + keyColumnName + "] = @key";
                using (SqlConnection con = new SqlConnection(connectionString))
                {
                    con.Open();
                    // опрашиваем один за одним
                    SqlCommand cmd = new SqlCommand(sqlCommand, con);
                    cmd.Parameters.AddWithValue("@key", keyName ?? "");
                    SqlDataReader read = cmd.ExecuteReader();
                    while (read.Read())
                    {
                        returnString = read.GetValue(numColumnRead).ToString();
                    }
                }
            }
            catch
            {
                return keyName;
            }
            return returnString;
        }

        /// <summary>
        /// Rebuilds ListOfDrawings from the derived documents of the current document, keeping only
        /// drawings, and sorts them by diDrawSort with culture-aware string.Compare. With no
        /// current document the list ends empty.
        /// </summary>
        public void GetDocumentsInfo()
        {
            ListOfDrawings.Clear();
            AST.Document currDoc = AST.DocumentManager.GetCurrentDocument();
            

            if (currDoc != null)
            {
                var derivedDocuments = Autodesk.AdvanceSteel.Services.KernelServices.GetDerivedDocumentsForDwg(currDoc.CurrentDatabase);
                foreach (ASDDoc.DerivedDocument derivItem in derivedDocuments)
                {
                    if (derivItem.GetType() == ASDDoc.DerivedDocument.eDocType.kDrawing)
                    {
                        DetailInfo drawItem = new DetailInfo();
                        // Обработка каждого типа документа Drawing.
                        // Получение общих свойств.
                        ASDDoc.DerivedDocumentInfo docInfo = ASDerv.DerivedDocumentExtension.GetInfo(derivItem);

                        if (docInfo != null)
                        {
                            string drPosShow = "", drPosNumber = "";
                            // GetDwgNo fills two parts; the stored number puts drPosNumber before
                            // drPosShow, and AddZerosToNum turns it into the sort key. If docInfo
                            // is null these fields, including diDrawPath, keep their defaults.
                            docInfo.GetDwgNo(ref drPosShow, ref drPosNumber);

                                drawItem.diDrawNum = drPosNumber + drPosShow;
                            drawItem.diDrawSort = AddZerosToNum(drawItem.diDrawNum);
                            drawItem.diPrototype = docInfo.GetPrototypeName();
                            drawItem.diDrawPath = derivItem.GetFullFileName();
                            drawItem.diDrawStatus = docInfo.GetApprovalStatus().ToString();
                        }

                        var derivObjects = ASDerv.DerivedDocumentExtension.GetDerivedObjects(derivItem);
                        // Each detail view adds its title and the single and main parts it
                        // details. The three lists are re-sorted and the name re-read from the
                        // sheet after every derived object, so the final values cover all objects.
                        // A drawing with no derived objects keeps its default diDrawName.
                        foreach (var derivObject in derivObjects)
                        {
                            // Инфо по солид детейлу.
                            ASDDoc.DerivedObjectDetailInfo infoDetail = derivObject.GetInfo() as ASDDoc.DerivedObjectDetailInfo;

                            if (infoDetail != null)
                            {

                                drawItem.diViewsName.Add(infoDetail.GetTitle());


                                foreach(var elStr in infoDetail.GetSinglePartsDetailed())
                                    drawItem.diSPName.Add(elStr);


                                foreach (var elStr in infoDetail.GetMainPartsDetailed())
                                    drawItem.diMPName.Add(elStr);
                            }
                            drawItem.diViewsName.Sort();
                            drawItem.diSPName.Sort();
                            drawItem.diMPName.Sort();
                            // The name is the ttn_attDrawName attribute of the
                            // HYPERSTEELPAGEHEADER block on the sheet file at diDrawPath.
                            drawItem.diDrawName = GetBlockAttributeValue(drawItem, "HYPERSTEELPAGEHEADER", ttn_attDrawName);
                        }
                        ListOfDrawings.Add(drawItem);
                    }
                }
            }
            ListOfDrawings.Sort((x, y) => string.Compare(x.diDrawSort, y.diDrawSort));
        }


        /// <summary>
        /// Opens the drawing at diDrawPath in a side database with no document and scans the
        /// paper-space block references whose block name equals blockName, ignoring case. In each,
        /// it takes the text of the first attribute whose tag equals attributeTag, ignoring case.
        /// The break only leaves the attribute loop, so when several such blocks exist the last one
        /// scanned sets the result. With none, the result is empty and diHasAttr stays as it was.
        /// </summary>
        public static string GetBlockAttributeValue(DetailInfo drawItem, string blockName, string attributeTag)
        {
            string attributeValue = "";
            using (var database = new Autodesk.AutoCAD.DatabaseServices.Database(false, true))
            {
                try
                {
                    // The sheet is only read, so it opens while another process holds it too. Any
                    // error is swallowed, returning an empty string and leaving diHasAttr unchanged.
                    database.ReadDwgFile(drawItem.diDrawPath, FileOpenMode.OpenForReadAndAllShare, true, "");
                    using (var transaction = database.TransactionManager.StartTransaction())
                    {
                        var blockTable = (BlockTable)transaction.GetObject(database.BlockTableId, OpenMode.ForRead);
                        // BlockTableRecord.PaperSpace is the paper-space record of the drawing's
                        // active layout, so blocks placed on other layouts are not scanned.
                        var recordPaperSpace = (BlockTableRecord)transaction.GetObject(blockTable[BlockTableRecord.PaperSpace], OpenMode.ForRead);
                        foreach (var entityId in recordPaperSpace)
                        {
                            var blockReference = transaction.GetObject(entityId, OpenMode.ForRead) as BlockReference;
                            if (blockReference != null)
                            {
                                BlockTableRecord blockFromPaperSpace = (BlockTableRecord)transaction.GetObject(blockReference.BlockTableRecord, OpenMode.ForRead);
                                if (blockFromPaperSpace.Name.Equals(blockName, StringComparison.OrdinalIgnoreCase))
                                {
                                    foreach (var attId in blockReference.AttributeCollection)
                                    {
                                        var currentAttribute = transaction.GetObject((Autodesk.AutoCAD.DatabaseServices.ObjectId)attId, OpenMode.ForRead) as AttributeReference;
                                        if (currentAttribute != null)
                                        {
                                            if (string.Equals(currentAttribute.Tag, attributeTag, StringComparison.OrdinalIgnoreCase))
                                            {
                                                attributeValue = currentAttribute.TextString;
                                                drawItem.diHasAttr = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Committing only ends the transaction, since every object was opened for
                        // read.
                        transaction.Commit();
                        
                    }
                }
                catch (System.Exception) { 
                }
            }
            return attributeValue;
        }
    }
}
