/*
 * Reads Advance Steel model objects into flat records for parts and welds, and holds the static
 * settings, file paths and shared result lists that the rest of the Titan partial class works
 * from. A SinglePartInfo or WeldInfo constructor opens one object by its ObjectId and fills public
 * fields with names, sizes, weight and paint area. Names come from INI lookups or SQL database
 * lookups, chosen by flags such as ttn_MDFread and ttn_unitePlateFlatFold. Values are converted to
 * inches, pounds and square feet when ttn_units is "imperial". The ttn_* rounding, unit and
 * weight-type fields are read at construction time, so they must hold their final values before
 * any record is built.
 */
using System.IO;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using System;
using Autodesk.AutoCAD.Runtime;
using Bom = System.Collections.Generic.Dictionary<string, int>;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.Geometry;
using System.Collections.Generic;
using Autodesk.AdvanceSteel.Connection;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using CheckBox = System.Windows.Forms.CheckBox;
using System.Configuration.Assemblies;

using Autodesk.AutoCAD.Internal.DatabaseServices;
using Autodesk.AutoCAD.Internal.Utility;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Reflection;
using System.Data.SqlClient;
using Autodesk.AdvanceSteel.CADLink.Authoring;
using static Autodesk.AdvanceSteel.Connection.AutoConnection;

using System.ComponentModel.Design.Serialization;



[assembly: Autodesk.AdvanceSteel.Runtime.ExtensionApplication(typeof(Allano.Plugin))]




namespace Allano
{
    public partial class Titan 
    {
        /// <summary>
        /// Holds the names of the five as_*BasePath fields declared further down, in the same
        /// order: user, main, settings, profiles, gratings.
        /// </summary>
        private static readonly string[] databasePathKeys = new string[] { "as_UserBasePath", "as_AstorMainBasePath", "as_AstorSettingsBasePath", "as_AstorProfilesBasePath", "as_AstorGratingsBasePath" };


        /// <summary>
        /// One flat record per beam, grating, plate or special part. The constructor fills every
        /// field in one pass, and only the fields its branch assigns carry values. For example,
        /// WeightPerMeter is set only for beams, and Paint stays 0 for special parts.
        /// </summary>
        public class SinglePartInfo
        {
            public string SPnumber;
            public int Quantity;
            public string Standard;
            public string FullStandard;
            public string SectionFullName;
            public string SectionNickName;
            public double Length;
            public string Material;
            public string MaterialFullName;
            public double Weight;
            public double QtyWeight;
            public double WeightPerMeter;
            public string Note;
            public double Paint;
            public string Coating;
            public bool IsItMP;
            public string MPnumber;
            public string ModelRole;
            public string SortCode;
            public int SortType; // 1 - profile, 2 - sheet, 3 - spec part

            public string SheetNumber { get; set; } = ""; // число листов для каждой детали
            public string Handle; // Привязка к дркв
            public List<string> HandleList = new List<string>(); // Список ДРКВ

            /// <summary>
            /// Stays true when the object is skipped or cannot be read, because the constructor
            /// only overwrites it after a successful open.
            /// </summary>
            public bool UsedForBOM = true;

            public string Article;

            /// <summary>
            /// Becomes "PL" for plates, unfolded beams and folded flats, "GR" for gratings and "SP"
            /// for special parts. For other beams it is whatever the profile SQL lookup returns,
            /// and it stays "" when the object is not one of the four handled types.
            /// </summary>
            public string SectionType = "";

            public SinglePartInfo(ObjectId objId)
            {
                if (objId == null)
                    return;

                // Any exception thrown below, from opening the object or from a lookup, is caught
                // at the end. The fields assigned before the failure keep their values, so callers
                // can receive a half-filled record.
                try
                {
                    AtomicElement atom = DatabaseManager.Open(objId) as AtomicElement;

                    if (atom != null)
                    {
                        // Objects of any other type return with every field at its default, so the
                        // caller still gets a record with empty names and zero weight.
                        if (!(atom is Beam) && !(atom is Grating) && !(atom is Plate) && !(atom is SpecialPart))
                            return;

                        SPnumber = atom.GetSinglePartPositionNumber();
                        Quantity = atom.ExplicitQuantity;

                        // The material name is resolved in two steps. The model's description is
                        // looked up in MaterialShortNames, and the resulting short name is then
                        // the key into MaterialLongNames. Both INI sections must therefore agree
                        // on the short names.
                        Material = ReadINI(ini_NamesPath, "MaterialShortNames", atom.MaterialDescription);
                        MaterialFullName = Titan.ReadINI(ini_NamesPath, "MaterialLongNames", Material);

                        Note = atom.Note;
                        Coating = atom.CoatingDescription;
                        IsItMP = atom.IsMainPart;
                        // A value of 0 excludes the part, and any other value includes it.
                        if (atom.SinglePartUsedForBOM == 0)
                            this.UsedForBOM = false;
                        else
                            this.UsedForBOM = true;

                        MPnumber = atom.GetMainPartPositionNumber();
                        ModelRole = atom.RoleDescription;

                        this.Handle = atom.Handle;// Привязка к дркв
                        Article = atom.ItemNumber;

                        // Either position number matching the translated "Not defined" text sets
                        // the shared static flag. This constructor only ever sets it to true, so
                        // the flag stays raised for later parts.
                        if (SPnumber == ReadINI(ini_TransPath, "SystemValues", "Not defined") || MPnumber == ReadINI(ini_TransPath, "SystemValues", "Not defined"))
                        {
                            notFullNumbering = true;
                        }

                        Beam beam = atom as Beam;
                        if (beam != null)
                        {
                            // An unfolded beam is reported as a plate. Its thickness is rounded to
                            // ttn_roundThickness and passed through ParseINI with a "t" prefix.
                            // For example, 9.6 mm with ttn_roundThickness 0 gives "10", so
                            // ParseINI receives "t10".
                            UnfoldedStraightBeam ubeam = atom as UnfoldedStraightBeam;
                            if (ubeam != null)
                            {
                                SectionType = "PL";
                                Standard = Titan.ReadINI(Titan.ini_NamesPath, "ShortStandards", "EN10025");
                                FullStandard = Titan.ReadINI(Titan.ini_NamesPath, "LongStandards", "EN10025");

                                double thickness = ubeam.Thickness;

                                string st_m = "";
                                if (ttn_units == "imperial")
                                    st_m = Math.Round(thickness / 25.4, ttn_roundThickness).ToString();
                                else
                                    st_m = Math.Round(thickness, ttn_roundThickness).ToString();

                                // The full name is the translated beam label, a space, then the
                                // nickname.
                                SectionNickName = Titan.ParseINI("t" + st_m);
                                SectionFullName = Titan.ReadINI(Titan.ini_TransPath, "SystemValues", "Fld.beam") + " " + SectionNickName;
                            }
                            else
                            {
                                // The profile type is first mapped through ProfileMasterTable. The
                                // same SQL helper is called again below with other index arguments
                                // to get the standard and table names.
                                SectionType = Titan.StandardRunNamesSQL(beam.ProfSectionType, Titan.as_AstorProfilesBasePath, "ProfileMasterTable", "TypeNameText", 5);

                                // A flat profile (type "F") is renamed as a plate only while
                                // ttn_unitePlateFlatFold is on. Otherwise it falls through to the
                                // normal profile naming below.
                                if (SectionType == "F" && ttn_unitePlateFlatFold)
                                {
                                    // The section table name comes from the master table.
                                    // Thickness and length are then read from that table by
                                    // section name.
                                    var section = Titan.StandardRunNamesSQL(beam.ProfSectionType, Titan.as_AstorProfilesBasePath, "ProfileMasterTable", "TypeNameText", 2);
                                    var thk = Titan.StandardRunNamesSQL(beam.ProfSectionName, Titan.as_AstorProfilesBasePath, section, "SectionName", 6);
                                    var len = Titan.StandardRunNamesSQL(beam.ProfSectionName, Titan.as_AstorProfilesBasePath, section, "SectionName", 5);

                                    // A thickness or length text that cannot be parsed becomes 0
                                    // rather than failing, so the name still builds, for example
                                    // as "t0".
                                    if (!double.TryParse(thk, out double thickness) || thickness == 0)
                                    {
                                        thickness = 0;
                                    }
                                    if (!double.TryParse(len, out double length) || length == 0)
                                    {
                                        length = 0;
                                    }
                                    // Example: thk "8" and len "100", with both roundings at 0,
                                    // give a nickname of ParseINI("t8") and a full name of that
                                    // nickname followed by "x100".
                                    SectionNickName = Titan.ParseINI("t" + Math.Round(thickness, ttn_roundThickness).ToString());
                                    SectionFullName = SectionNickName + "x" + Math.Round(length, ttn_roundLenght).ToString();
                                    Standard = Titan.ReadINI(Titan.ini_NamesPath, "ShortStandards", "EN10025");
                                    FullStandard = Titan.ReadINI(Titan.ini_NamesPath, "LongStandards", "EN10025");
                                    SectionType = "PL";
                                }
                                else if (ttn_MDFread == "true")
                                {
                                    Standard = Titan.StandardRunNamesSQL(beam.ProfSectionType, Titan.as_AstorProfilesBasePath, "ProfileMasterTable", "TypeNameText", 4);
                                    FullStandard = Standard;
                                    SectionFullName = beam.Runname;
                                    SectionNickName = SectionFullName;
                                }
                                else
                                {
                                    // With the flag off, the names come from the INI file keyed by
                                    // the profile type and section name.
                                    Standard = Titan.ReadINI(Titan.ini_NamesPath, "ShortStandards", beam.ProfSectionType);
                                    FullStandard = Titan.ReadINI(Titan.ini_NamesPath, "LongStandards", beam.ProfSectionType);
                                    SectionFullName = Titan.ParseINI(beam.ProfSectionName);
                                    SectionNickName = SectionFullName;
                                }
                            }

                            // Weight type 3 has no special rule for beams and falls back to
                            // GetWeight(1). Any other setting is passed straight to GetWeight.
                            if (Titan.ttn_weightType == 3)
                            {
                                Weight = beam.GetWeight(1) / 1000;
                            }
                            else
                            {
                                Weight = beam.GetWeight(Titan.ttn_weightType) / 1000;
                            }

                            // Paint area is divided by 1,000,000, which turns square millimetres
                            // into square metres.
                            Paint = beam.GetPaintArea() / 1000000;

                            // The imperial branch converts millimetres to inches, kilograms to
                            // pounds and square metres to square feet, and does not round the
                            // length. The metric branch rounds only the length, to ttn_roundLenght
                            // decimals.
                            if (Titan.ttn_units == "imperial")
                            {
                                Length = beam.GetLength(Autodesk.AdvanceSteel.Modeler.BodyContext.eBodyContext.kNormal) / 25.4;
                                Weight = Weight / 0.45359237;
                                Paint = Paint * 10.76391041671;
                            }
                            else
                            {
                                // Math.Round uses banker's rounding by default. With
                                // ttn_roundLenght 0, 1250.5 becomes 1250 and 1251.5 becomes 1252.
                                Length = Math.Round(beam.GetLength(Autodesk.AdvanceSteel.Modeler.BodyContext.eBodyContext.kNormal), Titan.ttn_roundLenght);
                            }
                            // This product is taken after the imperial conversion, so it is
                            // already in pounds there. ExplicitQuantity is the same value stored
                            // in Quantity.
                            QtyWeight = Weight * beam.ExplicitQuantity;
                            // Taken straight from the beam with no unit conversion, even in
                            // imperial mode.
                            WeightPerMeter = beam.GetWeightPerMeter();
                        }
                        else
                        {
                            Grating gr = atom as Grating;
                            if (gr != null)
                            {
                                SectionType = "GR";
                                // In SQL mode, variable and standard gratings look up their class
                                // and size in the matching master table. Any other grating type
                                // uses its raw class and size.
                                if (Titan.ttn_MDFread == "true")
                                {
                                    if (gr.GratingType == Grating.eGratingType.kVariable)
                                    {
                                        Standard = Titan.StandardRunNamesSQL(gr.GratingClass, Titan.as_AstorGratingsBasePath, "GratingVariableMaster", "ClassName", 1);
                                        SectionNickName = Titan.StandardRunTableNamesSQL(gr.GratingSize, Standard, Titan.as_AstorGratingsBasePath, "GratingVariableMaster", "ClassRunName", "Name", 2, 1);
                                    }
                                    else
                                    {
                                        if (gr.GratingType == Grating.eGratingType.kStandard)
                                        {
                                            Standard = Titan.StandardRunNamesSQL(gr.GratingClass, Titan.as_AstorGratingsBasePath, "GratingStandardMaster", "ClassName", 1);
                                            SectionNickName = Titan.StandardRunTableNamesSQL(gr.GratingSize, Standard, Titan.as_AstorGratingsBasePath, "GratingStandardMaster", "ClassRunName", "Name", 2, 1);
                                        }
                                        else
                                        {
                                            Standard = gr.GratingClass;
                                            SectionNickName = gr.GratingSize;
                                        }
                                    }
                                    FullStandard = Standard;
                                }
                                else
                                {
                                    // Without SQL, the grating class keys both standard sections
                                    // of the names INI file, and the size is passed through
                                    // ParseINI.
                                    Standard = Titan.ReadINI(Titan.ini_NamesPath, "ShortStandards", gr.GratingClass);
                                    FullStandard = Titan.ReadINI(Titan.ini_NamesPath, "LongStandards", gr.GratingClass);
                                    SectionNickName = Titan.ParseINI(gr.GratingSize);
                                }

                                // Under weight type 3, a grating of at most 0.1 m² in area and at
                                // most 12 mm thick uses GetWeight(1), and anything larger uses
                                // GetWeight(2). For example, a 300 × 300 mm grating (0.09 m²) that
                                // is 10 mm thick takes GetWeight(1).
                                if (Titan.ttn_weightType == 3)
                                {
                                    if (gr.GetArea() / 1000000 <= 0.1 && gr.Thickness <= 12)
                                    {
                                        Weight = gr.GetWeight(1) / 1000;
                                    }
                                    else
                                    {
                                        Weight = gr.GetWeight(2) / 1000;
                                    }
                                }
                                else
                                {
                                    Weight = gr.GetWeight(Titan.ttn_weightType) / 1000;
                                }
                                // Computed before the imperial block, which is why that block
                                // converts QtyWeight separately.
                                QtyWeight = Weight * Quantity;

                                double lenght;
                                double width;
                                gr.GetPhysLengthAndWidth(out lenght, out width);

                                Polyline3d outLine;
                                // The contour's length is used as the perimeter for the edge paint
                                // area.
                                gr.GetBaseContourPolygon(0.0, out outLine);

                                // Paint is both faces plus the edges, in square metres. For
                                // example, a 1000 × 500 mm, 10 mm grating gives 2 × 500000 / 1e6 =
                                // 1.0, plus 10 × 3000 / 1e6 = 0.03, for 1.03 m².
                                Paint = (gr.GetArea() * 2 / 1000000 + gr.Thickness * outLine.Length / 1000000);

                                if (Titan.ttn_units == "imperial")
                                {
                                    Length = lenght / 25.4;

                                    // In imperial mode the width is written in architectural
                                    // format, with ttn_roundLenght as the precision. The length is
                                    // kept as an unrounded decimal number of inches.
                                    SectionFullName = SectionNickName + "x" + Autodesk.AutoCAD.Runtime.Converter.DistanceToString(width / 25.4, DistanceUnitFormat.Architectural, ttn_roundLenght);

                                    Weight = Weight / 0.45359237;
                                    QtyWeight = QtyWeight / 0.45359237;
                                    Paint = Paint * 10.76391041671;
                                }
                                else
                                {
                                    Length = Math.Round(lenght, Titan.ttn_roundLenght);
                                    SectionFullName = SectionNickName + "x" + Math.Round(width, Titan.ttn_roundLenght).ToString();
                                }
                            }
                            else
                            {
                                Plate pl = atom as Plate;
                                if (pl != null)
                                {
                                    SectionType = "PL";
                                    // Plates always use the fixed EN10025 key for their standard
                                    // names.
                                    Standard = Titan.ReadINI(Titan.ini_NamesPath, "ShortStandards", "EN10025");
                                    FullStandard = Titan.ReadINI(Titan.ini_NamesPath, "LongStandards", "EN10025");

                                    double thickness;
                                    double length;
                                    double width;

                                    thickness = pl.Thickness;
                                    pl.GetPhysLengthAndWidth(out length, out width);
                                    var st = "";
                                    var w = "";

                                    // Imperial thickness and width are formatted as architectural
                                    // distances. Metric values are rounded, with thickness to
                                    // ttn_roundThickness and width and length to ttn_roundLenght.
                                    if (ttn_units == "imperial")
                                    {
                                        st = Autodesk.AutoCAD.Runtime.Converter.DistanceToString(thickness / 25.4, DistanceUnitFormat.Architectural, ttn_roundLenght);
                                        w = Autodesk.AutoCAD.Runtime.Converter.DistanceToString(width / 25.4, DistanceUnitFormat.Architectural, ttn_roundLenght);
                                        Length = length / 25.4;
                                    }
                                    else
                                    {
                                        st = Math.Round(thickness, ttn_roundThickness).ToString();
                                        w = Math.Round(width, ttn_roundLenght).ToString();
                                        Length = Math.Round(length, Titan.ttn_roundLenght);
                                    }
                                    // Example in metric, with both roundings at 0: t = 10, width =
                                    // 250.4 gives ParseINI("t10") + "x250".
                                    SectionNickName = Titan.ParseINI("t" + st);
                                    SectionFullName = SectionNickName + "x" + w;

                                    // The rule is the same as for gratings, but it uses the
                                    // plate's own thickness. A 0.08 m², 12 mm plate takes
                                    // GetWeight(1), and a 0.11 m² plate takes GetWeight(2).
                                    double baseArea = pl.GetArea() / 1000000;
                                    if (Titan.ttn_weightType == 3)
                                    {
                                        if (baseArea <= 0.1 && thickness <= 12)
                                        {
                                            Weight = pl.GetWeight(1) / 1000;
                                        }
                                        else
                                        {
                                            Weight = pl.GetWeight(2) / 1000;
                                        }
                                    }
                                    else
                                    {
                                        Weight = pl.GetWeight(Titan.ttn_weightType) / 1000;
                                    }
                                    QtyWeight = Weight * Quantity;
                                    Polyline3d outLine;
                                    pl.GetBaseContourPolygon(0.0, out outLine);

                                    // The face and edge areas are added in square millimetres and
                                    // divided once. This gives the same result as the grating
                                    // formula above.
                                    Paint = (pl.GetArea() * 2 + thickness * outLine.Length) / 1000000;

                                    if (Titan.ttn_units == "imperial")
                                    {
                                        Weight = Weight / 0.45359237;
                                        QtyWeight = QtyWeight / 0.45359237;
                                        Paint = Paint * 10.76391041671;
                                    }
                                }
                                else
                                {
                                    SpecialPart sp = atom as SpecialPart;
                                    if (sp != null)
                                    {
                                        SectionType = "SP";
                                        // User attributes 0 and 1 supply the short and full
                                        // standard. An empty or null value falls back to the
                                        // translated "Special part" text.
                                        Standard = sp.GetUserAttribute(0);
                                        if (string.IsNullOrEmpty(Standard))
                                        {
                                            Standard = Titan.ReadINI(Titan.ini_TransPath, "SystemValues", "Special part");
                                        }

                                        FullStandard = sp.GetUserAttribute(1);
                                        if (string.IsNullOrEmpty(FullStandard))
                                        {
                                            FullStandard= Titan.ReadINI(Titan.ini_TransPath, "SystemValues", "Special part");
                                        }

                                        // The block name serves as both the full name and the
                                        // nickname. Paint and WeightPerMeter are never set for
                                        // special parts and stay 0.
                                        SectionFullName = sp.BlockName;
                                        SectionNickName = SectionFullName;
                                        Weight = sp.Weight / 1000;
                                        QtyWeight = Weight * Quantity;
                                        // In imperial mode the length is not rounded. In metric
                                        // mode it is rounded to ttn_roundLenght.
                                        if (Titan.ttn_units == "imperial")
                                        {
                                            Length = sp.Length / 25.4;
                                            Weight = Weight / 0.45359237;
                                            QtyWeight = QtyWeight / 0.45359237;
                                        }
                                        else
                                        {
                                            Length = Math.Round(sp.Length, Titan.ttn_roundLenght);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {
                    // Shows a modal warning for each object that fails, so reading many broken
                    // objects shows one dialog per object.
                    MessageBox.Show("Can't read atomic object! Handle: " + objId.Handle.ToString() + "\n", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }


        /// <summary>
        /// One record per weld line. It holds type and standard names looked up from the names INI
        /// file, the main weld text, and the thickness and length in the current units.
        /// </summary>
        public class WeldInfo
        {
            public string WeldType;
            public double WeldThickness;
            public double WeldLength;
            public string WeldStandard;
            public string WeldShape;

            public WeldInfo(ObjectId objId)
            {
                try
                {
                    // An object that is not a weld line leaves every field at its default without
                    // a warning.
                    WeldLine welline = DatabaseManager.Open(objId) as WeldLine;
                    if (welline != null)
                    {
                        // Only the upper seam is read. Its weld type enum name keys the WeldType
                        // section, and its face shape keys the WeldStandard section.
                        WeldType = Titan.ReadINI(Titan.ini_NamesPath, "WeldType", welline.GetWeldType(WeldPattern.eSeamPosition.kUpperSeam).ToString());

                        WeldStandard = Titan.ReadINI(Titan.ini_NamesPath, "WeldStandard", welline.GetFaceShape(WeldPattern.eSeamPosition.kUpperSeam).ToString());

                        WeldShape = welline.MainWeldText.ToString() ?? "";

                        // Imperial mode divides both values by 25.4 with no rounding. Metric mode
                        // rounds only the length.
                        if (Titan.ttn_units == "imperial")
                        {
                            WeldThickness = welline.Thickness / 25.4;
                            WeldLength = welline.Length / 25.4;
                        }
                        else
                        {
                            WeldThickness = welline.Thickness;
                            WeldLength = Math.Round(welline.Length, Titan.ttn_roundLenght);
                        }
                    }
                }
                catch
                {
                    MessageBox.Show("Can't read weld object! Handle: " + objId.Handle.ToString() + "\n", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        public partial class WeldMPinfo
        {
            public string wldMainPartName;
            public string wldSort;
            public double wldReduceLenght;
        }

        /// <summary>
        /// These static collections live as long as the loaded assembly. Entries added by one run
        /// stay until something clears them.
        /// </summary>
        public static List<TSMInfo> troubleObjsTCMinfo = new List<TSMInfo>();
        public static List<TSMInfo> ingroupTCMinfo = new List<TSMInfo>();
        public static List<TSMInfo> finalTCMinfo = new List<TSMInfo>();
        public static List<TSMInfo> finalTCMinfo2 = new List<TSMInfo>();
        public static List<PreliminaryPartInfo> prelimList = new List<PreliminaryPartInfo>();
        /// <summary>
        /// Raised by the SinglePartInfo constructor whenever a part or main part number equals the
        /// translated "Not defined" text.
        /// </summary>
        public static bool notFullNumbering = false;
        public static List<string> groupsNames = new List<string>();
        public static string[] matArr = new string[] { };
        public static List<SinglePartInfo> AssemblyInfo = new List<SinglePartInfo>();
        public static List<SinglePartInfo> UniteAssemblyInfo = new List<SinglePartInfo>();
        public static List<WeldInfo> WeldAssemblyInfo = new List<WeldInfo>();

        public static List<ConnectionInfo> boltsInfo = new List<ConnectionInfo>();
        public static List<ConnectionInfo> screwInfo = new List<ConnectionInfo>();
        
        public static List<MainPartInfo> Assemblylist = new List<MainPartInfo>();

        public static List<MainPartInfo> TypeAssemblylist = new List<MainPartInfo>();
        public static List<MainPartInfo> UniteAllAssemblyInfo = new List<MainPartInfo>();
        public static List<SinglePartInfo> UniteVybInfo = new List<SinglePartInfo>();
        public static List<SinglePartInfo> SPgroupedInfo = new List<SinglePartInfo>();

        public static List<DetailInfo> ListOfDrawings = new List<DetailInfo>();

        public static List<ObjectId> SelectedObjectsASID = new List<ObjectId>();

        public static List<ObjectId> SelectedObjectsCompoundASID = new List<ObjectId>();


        public static List<WeldMPinfo> WeldSchedule = new List<WeldMPinfo>();

        //dictionary для группировки деталей при получении автоспецификации
        public static Dictionary<string, List<ObjectId>> dictionaryBeams = new Dictionary<string, List<ObjectId>>();
        /// <summary>
        /// Entries typed by AutoConnectionClass, which this file brings into scope through the
        /// static import of AutoConnection.
        /// </summary>
        public static List<AutoConnectionClass> autoConnectionTable = new List<AutoConnectionClass>();


        public static List<string> roleList = new List<string>();

        public static List<Tuple<string,string,string,string>> CamNumReport = new List<Tuple<string, string, string, string>>();

        /// <summary>
        /// Static initializers in one file run in text order, so this field has to stay above the
        /// two INI paths combined from it. If it were moved below them, they would see null and
        /// Path.Combine would throw while the type initializes.
        /// </summary>
        public static string settingsDirectory = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RentaRen", "Titan");
        public static string iniOptionsPath = Path.Combine(settingsDirectory, "TTN_Options.ini");
        public static string iniDbPathsPath = Path.Combine(settingsDirectory, "TTN_DbPaths.ini");
        public static string ttn_ASDBfolder = "";
        /// <summary>
        /// Keys compare with OrdinalIgnoreCase, so "Profiles" and "profiles" refer to the same
        /// entry.
        /// </summary>
        internal static Dictionary<string, string> databaseFolders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        //Путь к xml файлу с автосоединениями, чтобы можно было его использовать в будущем
        public static string xmlAutoConnectionSetsPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\TTN_AutoConnectionSets.xml";

        /// <summary>
        /// Both INI paths are fixed to the English files next to the assembly when the type is
        /// initialized. The default ttn_language value "Lang_EN" matches this file's name.
        /// </summary>
        public static string ini_TransPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Lang_EN.ini");
        public static string ini_NamesPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "TTN_Names_EN.ini");

        public static string ttn_sketchPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "sections_INT");
        /// <summary>
        /// The value is passed to GetWeight as is, except for 3, which makes the part constructors
        /// choose 1 or 2 based on beam type, or on area and thickness.
        /// </summary>
        public static int ttn_weightType = 1;
        public static bool ttn_tsmInTonns = false;
        public static double ttn_weldPercent = 1;
        public static int ttn_roundWeight = 2;
        public static int ttn_roundFinalWeight = 2;
        public static int ttn_roundPaint = 2;
        public static int ttn_roundFinalPaint = 1;
        /// <summary>
        /// Number of decimals for Math.Round on lengths and widths, and the precision given to the
        /// architectural formatter in imperial mode.
        /// </summary>
        public static int ttn_roundLenght = 0;
        /// <summary>
        /// Number of decimals for metric plate and flat thickness before it is put into a "t" name.
        /// </summary>
        public static int ttn_roundThickness = 0;

        public static string ttn_font = "ISOCPEUR";
        public static double ttn_fontHeightHead = 3;
        public static double ttn_fontHeightDet = 2.5;
        public static double ttn_fontCompression = 1;
        public static int ttn_fontAlignHead = 5;
        public static int ttn_fontAlignDet = 4;

        public static double ttn_rowHeightHead = 10;
        public static double ttn_rowHeightDet = 8;
        public static string as_textStyle = "TITAN";
        public static double as_XcoordinateSpec = 0;
        public static double as_YcoordinateSpec = 0;

        public static double ttn_textMargin = 0.6;

        public static string ttn_mode = "default";
        /// <summary>
        /// Kept as text and compared with "true", so a value such as "True" does not enable SQL
        /// lookups.
        /// </summary>
        public static string ttn_MDFread = "false";
        public static string ttn_language = "Lang_EN";
        public static string projectNumber = "";
        public static bool inchDrawUnit = false;

        public static bool ttn_unitePlateFlatFold = true;
        public static bool ttn_noteeskd = true;
        public static string ttn_attDrawName = "DRAWNAME";
        public static bool wldByTypeAndThickness = false;
        public static bool wldLengthInMeters = false;
        public static bool tableUnMark = true;

        /// <summary>
        /// Only the exact text "imperial" switches the part and weld constructors to inch, pound
        /// and square-foot values. Any other text leaves them metric.
        /// </summary>
        public static string ttn_units = "metric";

        // сортировка в настройках
        public static int sort_spec_sectiontype = 1;
        public static int sort_spec_sectionname = -1;
        public static int sort_spec_posnum = 1;
        public static int sort_spec_weigth = 0;
        public static int sort_spec_lenght = 0;

        public static int sort_vyb_sectiontype = 1;
        public static int sort_vyb_sectionname = -1;
        public static int sort_vyb_material = 1;
        public static int sort_vyb_weigth = 0;
        
        public static int sort_TSM_sectiontype = 1;
        public static int sort_TSM_standard = 1;
        public static int sort_TSM_material = 1;
        public static int sort_TSM_sectionname = -1;

        /// <summary>
        /// Fully qualified because the unqualified Application alias points to Windows Forms. The
        /// first four characters of the version are kept, so a version such as "24.2.x" gives
        /// "24.2".
        /// </summary>
        public static string acadVer = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.ToString().Substring(0, 4);
        public static int acadLang = Autodesk.AutoCAD.Runtime.SystemObjects.DynamicLinker.ProductLcid;
        /// <summary>
        /// Each known version prefix maps to a year. For example, "24.2" gives "2023". Any prefix
        /// not listed, including older ones, gives "2017".
        /// </summary>
        public static string asVer = acadVer == "22.0" ? "2018" : acadVer == "23.0" ? "2019" : acadVer == "23.1" ? "2020"
            : acadVer == "24.0" ? "2021" : acadVer == "24.1" ? "2022" 
            : acadVer == "24.2" ? "2023" : acadVer == "24.3" ? "2024" : acadVer == "25.0" ? "2025"
            : acadVer == "25.1" ? "2026" : acadVer == "26.0" ? "2027" : "2017";
        public static string as_UserBasePath = "";
        public static string as_AstorMainBasePath = "";
        public static string as_AstorSettingsBasePath = "";
        public static string as_AstorProfilesBasePath = "";
        public static string as_AstorGratingsBasePath = "";
        /// <summary>
        /// From 2021 on, the local database name follows the year, as in "AdvanceSteel2023". 2017
        /// through 2020 use "MSSQLLocalDB". Both acadVer and asVer must be initialized above this
        /// field, which text order guarantees within this file.
        /// </summary>
        public static string localDBname = asVer == "2021" ? "AdvanceSteel2021" : asVer == "2022" ? "AdvanceSteel2022"
            : asVer == "2023" ? "AdvanceSteel2023" : asVer == "2024" ? "AdvanceSteel2024" : asVer == "2025" ? "AdvanceSteel2025"
            : asVer == "2026" ? "AdvanceSteel2026" : asVer == "2027" ? "AdvanceSteel2027" : "MSSQLLocalDB";
        public static string AssemblyName = "";


        #region === Sort options ===

        /// <summary>
        /// Each option pairs its setting's field name with a key selector and a getter that reads
        /// the static setting. Because the getter is a lambda, changing the sort_spec_* fields at
        /// run time is seen without rebuilding the list.
        /// </summary>
        public static List<SortOption<SinglePartInfo>> sortSpecOptions = new List<SortOption<SinglePartInfo>> {
            new SortOption<SinglePartInfo>("sort_spec_sectiontype", x => x.SortType,        () => Titan.sort_spec_sectiontype),
            new SortOption<SinglePartInfo>("sort_spec_sectionname", x => x.SortCode,        () => Titan.sort_spec_sectionname),
            new SortOption<SinglePartInfo>("sort_spec_posnum",      x => x.SPnumber,        () => Titan.sort_spec_posnum),
            new SortOption<SinglePartInfo>("sort_spec_weigth",      x => x.Weight,          () => Titan.sort_spec_weigth),
            new SortOption<SinglePartInfo>("sort_spec_lenght",      x => x.Length,          () => Titan.sort_spec_lenght),
        };
        /// <summary>
        /// Sorts on QtyWeight rather than Weight, so the total for all copies of a part drives the
        /// order.
        /// </summary>
        public static List<SortOption<SinglePartInfo>> sortVybOptions = new List<SortOption<SinglePartInfo>> {
            new SortOption<SinglePartInfo>("sort_vyb_sectiontype",  x => x.SortType,        () => Titan.sort_vyb_sectiontype),
            new SortOption<SinglePartInfo>("sort_vyb_sectionname",  x => x.SortCode,        () => Titan.sort_vyb_sectionname),
            new SortOption<SinglePartInfo>("sort_vyb_material",     x => x.Material,        () => Titan.sort_vyb_material),
            new SortOption<SinglePartInfo>("sort_vyb_weigth",       x => x.QtyWeight,       () => Titan.sort_vyb_weigth),
        };
        /// <summary>
        /// The same pattern is applied to TSMInfo records, using their sort code, long standard
        /// name, long material name and sort name.
        /// </summary>
        public static List<SortOption<TSMInfo>> sortTsmOptions = new List<SortOption<TSMInfo>> {
            new SortOption<TSMInfo>("sort_TSM_sectiontype", x => x.tsmSortCode,             () => Titan.sort_TSM_sectiontype),
            new SortOption<TSMInfo>("sort_TSM_standard",    x => x.tsmStandardLongName,     () => Titan.sort_TSM_standard),
            new SortOption<TSMInfo>("sort_TSM_material",    x => x.tsmMaterialLongName,     () => Titan.sort_TSM_material),
            new SortOption<TSMInfo>("sort_TSM_sectionname", x => x.tsmSortName,             () => Titan.sort_TSM_sectionname),
        };
        #endregion
    }
}
