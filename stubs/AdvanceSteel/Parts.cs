// Stand-in of Advance Steel's construction types and modelling classes (the CAD system is not
// rebuilt). Every property is a value of the drawing under its own name; assemblies, features
// and groups are lists of handles. Runtime class names are those the plug-in compares.
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.Geometry;
using HostStubs;

namespace Autodesk.AdvanceSteel.ConstructionTypes
{
    public class ConstructionElement : FilerObject { }

    public class MainAlias : ConstructionElement { }

    public class AtomicElement : MainAlias
    {
        public enum eAssemblyLocation { kInShop = 0, kOnSite = 1, kAssemblyDetails = 2, kOnlyConnected = 3, kUnknownLocation = 4 }

        public string Material { get => Get("Material"); set => Set("Material", value); }
        public string MaterialDescription => Get("MaterialDescription", Material);
        public string Coating { get => Get("Coating"); set => Set("Coating", value); }
        public string CoatingDescription => Get("CoatingDescription", Coating);
        public string Role { get => Get("Role"); set => Set("Role", value); }
        public string PureRole => Role;
        public string RoleDescription => Get("RoleDescription", Role);
        public string Denotation { get => Get("Denotation"); set => Set("Denotation", value); }
        public string Note { get => Get("Note"); set => Set("Note", value); }
        public string ItemNumber { get => Get("ItemNumber"); set => Set("ItemNumber", value); }
        public string SinglePartNumber { get => Get("SinglePartNumber"); set => Set("SinglePartNumber", value); }
        public string MainPartNumber { get => Get("MainPartNumber"); set => Set("MainPartNumber", value); }
        public string PreliminaryPartPositionNumber { get => Get("PreliminaryPartPositionNumber"); set => Set("PreliminaryPartPositionNumber", value); }
        public bool IsMainPart => GetBool("IsMainPart");
        public int ExplicitQuantity { get => GetInt("ExplicitQuantity", 1); set => Set("ExplicitQuantity", value); }
        public int SinglePartUsedForBOM { get => GetInt("SinglePartUsedForBOM", 1); set => Set("SinglePartUsedForBOM", value); }
        public int SinglePartUsedForNumbering { get => GetInt("SinglePartUsedForNumbering", 1); set => Set("SinglePartUsedForNumbering", value); }
        public int RoleUsedForNumbering { get => GetInt("RoleUsedForNumbering"); set => Set("RoleUsedForNumbering", value); }
        public int DennotationUsedForNumbering { get => GetInt("DennotationUsedForNumbering"); set => Set("DennotationUsedForNumbering", value); }
        public int NoteUsedForNumbering { get => GetInt("NoteUsedForNumbering"); set => Set("NoteUsedForNumbering", value); }
        public string GetSinglePartPositionNumber() => SinglePartNumber;
        public string GetMainPartPositionNumber() => MainPartNumber;
        public string GetUserAttribute(int index) => Get("UserAttribute" + index);
        public void SetUserAttribute(int index, string value) => Set("UserAttribute" + index, value);
        public void SetUserAttributeUsedForNumbering(int index, int value) => Set("UserAttributeUsedForNumbering" + index, value);
        /// <summary>Puts the object on an existing layer; a layer the drawing lacks leaves it where it was.</summary>
        public bool SetLayer(string layer, bool flag)
        {
            if (!Store.All<Autodesk.AutoCAD.DatabaseServices.LayerTableRecord>().Any(l => l.Name.Equals(layer, StringComparison.OrdinalIgnoreCase)))
                return false;
            Set("Layer", layer);
            return true;
        }
        public double GetWeight(int type) => GetDouble(type == 1 ? "Weight" : "Weight" + type, GetDouble("Weight"));
        public double GetPaintArea() => GetDouble("PaintArea");
        /// <summary>
        /// includeGenerated is ignored here and every listed feature is returned, whereas Advance
        /// Steel leaves out generated features when it is false.
        /// </summary>
        public List<ObjectId> GetFeatures(bool includeGenerated) => GetList("Features").Select(h => new ObjectId(h)).ToList();

        /// <summary>The assembly: the main part (MainPart=handle, or itself) with all parts and welds that name it.</summary>
        public void GetConnectedObjects(out IEnumerable<ObjectId> ids, eAssemblyLocation location)
        {
            // The location is ignored, so every part and weld naming the main part is returned
            // whatever its assembly location, unlike Advance Steel, which filters by it.
            string main = IsMainPart ? RecordHandle : Get("MainPart", RecordHandle);
            ids = Store.All<AtomicElement>()
                .Where(p => p.RecordHandle == main || p.Get("MainPart") == main)
                .Select(p => p.GetObjectId()).ToList();
        }
    }

    public class FeatureObject : ConstructionElement { }

    public class UserAutoConstructionObject : ConstructionElement
    {
        public UserAutoConstructionObject(string runName, List<Tuple<FilerObject, Autodesk.AdvanceSteel.Geometry.Point3d>> inputObjects, List<Autodesk.AdvanceSteel.Geometry.Point3d> points)
        {
            Set("RunName", runName);
            SetList("Input", inputObjects.Select(o => o.Item1.RecordHandle));
            Store.Active.Add(this);
        }
        protected UserAutoConstructionObject() { }
        public IFiler Save() => new Filer(this);
        /// <summary>
        /// Load ignores the filer, so values written through Save are never read back here, unlike
        /// Advance Steel, where Load restores the object's saved values.
        /// </summary>
        public void Load(IFiler filer) { }
        public void Update() { }

        class Filer : IFiler
        {
            readonly UserAutoConstructionObject owner;
            public Filer(UserAutoConstructionObject owner) => this.owner = owner;
            public void WriteItem(double value, string name) => owner.Set(name, value);
            public void WriteItem(int value, string name) => owner.Set(name, value);
            public void WriteItem(string value, string name) => owner.Set(name, value);
        }
    }
}

namespace Autodesk.AdvanceSteel.Modelling
{
    using Autodesk.AdvanceSteel.ConstructionTypes;

    public class Beam : AtomicElement
    {
        public enum eEnd { kStartWCS = 1, kEndWCS = 2, kUndefinedEnd = 0 }
        public string ProfSectionType => Get("ProfSectionType");
        public string ProfSectionName => Get("ProfSectionName");
        public string Runname => Get("Runname");
        /// <summary>
        /// The body context is ignored and the result is the straight distance between the stored
        /// end points, even for bent beams, whereas Advance Steel measures the beam's own length in
        /// the given context.
        /// </summary>
        public double GetLength(Autodesk.AdvanceSteel.Modeler.BodyContext.eBodyContext context) => GetStartPoint().DistanceTo(GetEndPoint());
        public double GetWeightPerMeter() => GetDouble("WeightPerMeter");
        public Point3d GetPointAtStart() => GetStartPoint();
        public Point3d GetPointAtEnd() => GetEndPoint();
        Point3d GetStartPoint() => Point3d.Parse(Get("Start", "0,0,0"));
        Point3d GetEndPoint() => Point3d.Parse(Get("End", "0,0,0"));
        public Point3d CenterPoint => new Point3d((GetStartPoint().x + GetEndPoint().x) / 2, (GetStartPoint().y + GetEndPoint().y) / 2, (GetStartPoint().z + GetEndPoint().z) / 2);
        public new ObjectId[] GetFeatures(bool includeGenerated) => base.GetFeatures(includeGenerated).ToArray();
        public void AddFeature(FeatureObject feature)
        {
            if (feature.Store == null) Store.Add(feature);
            SetList("Features", GetList("Features").Concat(new[] { feature.RecordHandle }));
        }
        public Autodesk.AdvanceSteel.Modeler.ModelerBody GetModeler(Autodesk.AdvanceSteel.Modeler.BodyContext.eBodyContext context) =>
            new Autodesk.AdvanceSteel.Modeler.ModelerBody(GetStartPoint(), GetEndPoint(), GetDouble("Width", 100), GetDouble("Height", 100));
    }

    public class StraightBeam : Beam { }
    public class BentBeam : Beam { }
    public class PolyBeam : Beam { }
    public class TimberBeam : Beam { }
    public class UnfoldedStraightBeam : Beam
    {
        public double Thickness => GetDouble("Thickness");
    }

    public class CompoundBeam : Beam
    {
        public bool UseCompoundAsOneBeam { get => GetBool("UseCompoundAsOneBeam"); set => Set("UseCompoundAsOneBeam", value); }
        public int CompoundReprMode { get => GetInt("CompoundReprMode", 1); set => Set("CompoundReprMode", value); }
        public void getCompoundElements(out MainAlias[] elements) =>
            elements = GetList("Elements").Select(h => Store.Find(h) as MainAlias).ToArray();
    }
    public class CompoundStraightBeam : CompoundBeam { }
    public class BeamTapered : CompoundBeam { }

    public class BeamShortening : FeatureObject
    {
        protected BeamShortening() { }
        public BeamShortening(Beam.eEnd end, double length) { Set("End", end); Set("Length", length); }
        public Beam.eEnd End => GetEnum("End", Beam.eEnd.kUndefinedEnd);
        public double Length => GetDouble("Length");
    }

    public abstract class PlateBase : AtomicElement
    {
        public double Thickness => GetDouble("Thickness");
        public double GetArea() => GetDouble("Area", GetDouble("Length") * GetDouble("Width"));
        public void GetPhysLengthAndWidth(out double length, out double width) { length = GetDouble("Length"); width = GetDouble("Width"); }
        /// <summary>
        /// The offset is ignored and the polygon carries only a perimeter and no vertices, unlike
        /// Advance Steel, which returns the offset contour itself.
        /// </summary>
        public void GetBaseContourPolygon(double offset, out Polyline3d polygon) =>
            polygon = new Polyline3d(GetDouble("Perimeter", 2 * (GetDouble("Length") + GetDouble("Width"))));
    }

    public class Plate : PlateBase { }
    public class BasePlate : Plate { }
    public class FoldedPlate : PlateBase { }

    public class Grating : PlateBase
    {
        public enum eGratingType { kStandard = 0, kVariable = 1, kBar = 2 }
        public eGratingType GratingType => GetEnum("GratingType", eGratingType.kStandard);
        public string GratingClass => Get("GratingClass");
        public string GratingSize => Get("GratingSize");
    }

    public class SpecialPart : AtomicElement
    {
        public string BlockName => Get("BlockName");
        public double Weight => GetDouble("Weight");
        public double Length => GetDouble("Length");
    }

    public class BoltPatternModel : AtomicElement { }
    public class BoltPattern : BoltPatternModel { }

    public class ScrewBoltPattern : BoltPattern
    {
        public string Standard { get => Get("Standard"); set => Set("Standard", value); }
        public string BoltAssembly => Get("BoltAssembly");
        public double ScrewDiameter => GetDouble("ScrewDiameter");
        public double ScrewLength => GetDouble("ScrewLength");
        public double BindingLength => GetDouble("BindingLength");
        public int NumberOfScrews => GetInt("NumberOfScrews", 1);
        public bool IsInverted => GetBool("IsInverted");
        public AtomicElement.eAssemblyLocation AssemblyLocation => GetEnum("AssemblyLocation", AtomicElement.eAssemblyLocation.kOnSite);
    }
    public class CircleScrewBoltPattern : ScrewBoltPattern { }
    public class CountableScrewBoltPattern : ScrewBoltPattern { }
    public class FinitRectScrewBoltPattern : ScrewBoltPattern { }
    public class InfinitRectScrewBoltPattern : ScrewBoltPattern { }
    public class InfinitMidScrewBoltPattern : ScrewBoltPattern { }
    public class AnchorPattern : ScrewBoltPattern { }

    public class WeldPattern : AtomicElement
    {
        public enum eSeamPosition { kUpperSeam = 0, kLowerSeam = 1 }
        public enum eWeldType { kNone = 0, kFillet = 1, kSquareButt = 2, kSingleVButt = 3, kDoubleVButt = 4, kSingleBevelButt = 5, kDoubleBevelButt = 6 }
        public enum eFaceShape { kNone = 0, kFlush = 1, kConvex = 2, kConcave = 3 }
        public eWeldType GetWeldType(eSeamPosition position) => GetEnum("WeldType" + (position == eSeamPosition.kUpperSeam ? "" : "Lower"), eWeldType.kNone);
        /// <summary>
        /// One stored FaceShape serves both seams, so the position is ignored here, unlike
        /// GetWeldType above and unlike Advance Steel, which gives each seam its own shape.
        /// </summary>
        public eFaceShape GetFaceShape(eSeamPosition position) => GetEnum("FaceShape", eFaceShape.kNone);
        public string MainWeldText => Get("MainWeldText");
        public double Thickness => GetDouble("Thickness");
        public double Length => GetDouble("Length");
    }
    public class WeldPoint : WeldPattern { }
    public class WeldLine : WeldPattern { }

    public class Grid : ConstructionElement
    {
        public enum eNumberingType { cSYMBOLS = 0, cSERIES = 1 }
        public Matrix3d CS => Matrix3d.Parse(Get("CS"));
        public void GetAllElements(ref GridElement[] elements) =>
            elements = GetList("Elements").Select(h => Store.Find(h) as GridElement).Where(e => e != null).ToArray();
    }

    public class Grid1D : Grid
    {
        protected Grid1D() { }
        public Grid1D(Matrix3d cs, double length, double width, int axisCount)
        {
            Set("CS", cs.ToString()); Set("Length", length); Set("Width", width); Set("AxisCount", axisCount);
        }
        public void AddSequence(int count, double distance) =>
            SetList("Sequences", GetList("Sequences").Concat(new[] { count + "*" + distance.ToString(System.Globalization.CultureInfo.InvariantCulture) }));
        public void WriteToDb() { if (Store == null) Store.Active.Add(this); }
        public eNumberingType NumberingType { get => GetEnum("NumberingType", eNumberingType.cSERIES); set => Set("NumberingType", value); }
        public void setNumberingValues(string[] values) => SetList("Labels", values);
        public string NumberingStart { get => Get("NumberingStart"); set => Set("NumberingStart", value); }
        public bool AxisFrame { get => GetBool("AxisFrame"); set => Set("AxisFrame", value); }
    }

    /// <summary>A grid axis: its label and its line (Start, End in world coordinates).</summary>
    public class GridElement : ConstructionElement
    {
        public enum eLocation { kTop = 0, kBottom = 1 }
        /// <summary>
        /// The location is ignored, so the top and bottom labels are always the same text in this
        /// stub.
        /// </summary>
        public string GetTextAt(eLocation location) => Get("Text");
        public void GetCurve(ref Curve3d curve, Matrix3d cs) =>
            curve = new Line3d(Point3d.Parse(Get("Start", "0,0,0")), Point3d.Parse(Get("End", "0,0,0")));
    }
}

namespace Autodesk.AdvanceSteel.ConstructionHelper
{
    public class Camera : Autodesk.AdvanceSteel.ConstructionTypes.ConstructionElement
    {
        public Matrix3d CameraCS => Matrix3d.Parse(Get("CameraCS"));
        public string CameraType => Get("CameraType", "Node");
        public string Description { get => Get("Description"); set => Set("Description", value); }
        public int DetailStyle { get => GetInt("DetailStyle", -1); set => Set("DetailStyle", value); }
        public int DetailStyleLocation { get => GetInt("DetailStyleLocation"); set => Set("DetailStyleLocation", value); }
    }
}

namespace Autodesk.AdvanceSteel.Modeler
{
    public class BodyContext
    {
        public enum eBodyContext { kNormal = 0, kDetailed = 1, kMaxDetailed = 2, kFeaturesApplied = 3 }
    }

    /// <summary>A beam's body: a box of the profile's width and height along its axis.</summary>
    public class ModelerBody
    {
        readonly Point3d start, end;
        readonly double width, height;
        internal ModelerBody(Point3d start, Point3d end, double width, double height) { this.start = start; this.end = end; this.width = width; this.height = height; }
        /// <summary>
        /// The test is a cylinder around the axis whose radius is half the larger of width and
        /// height, plus 1e-6, not the profile's real shape as in Advance Steel; for example, with
        /// width 100 and height 200, a point 90 off the axis on either side counts as inside.
        /// </summary>
        public bool Contains(Point3d point)
        {
            double dx = end.x - start.x, dy = end.y - start.y, dz = end.z - start.z;
            double length = Math.Sqrt(dx * dx + dy * dy + dz * dz);
            if (length == 0) return false;
            double px = point.x - start.x, py = point.y - start.y, pz = point.z - start.z;
            double along = (px * dx + py * dy + pz * dz) / length;
            double cx = py * dz - pz * dy, cy = pz * dx - px * dz, cz = px * dy - py * dx;
            double across = Math.Sqrt(cx * cx + cy * cy + cz * cz) / length;
            return along >= -1e-6 && along <= length + 1e-6 && across <= Math.Max(width, height) / 2 + 1e-6;
        }
    }
}
