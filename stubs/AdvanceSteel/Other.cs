// Stand-in of the rest of Advance Steel's .NET surface that the plug-in uses (the CAD system is
// not rebuilt): geometry, hole features, building-structure groups, levels and views, derived
// documents (drawing sheets), the runtime attributes, and namespaces the files import.
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AdvanceSteel.Geometry;
using HostStubs;
using System.Globalization;

namespace Autodesk.AdvanceSteel.Geometry
{
    public class Point3d
    {
        public double x, y, z;
        public Point3d() { }
        public Point3d(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }
        public double DistanceTo(Point3d p) => Math.Sqrt((x - p.x) * (x - p.x) + (y - p.y) * (y - p.y) + (z - p.z) * (z - p.z));
        public override string ToString() => Record.FormatPoint(x, y, z);
        public static Point3d Parse(string text)
        {
            var v = Record.ParsePoint(text);
            return new Point3d(v[0], v[1], v[2]);
        }
    }

    public class Vector3d
    {
        public double x, y, z;
        public Vector3d() { }
        public Vector3d(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }
        public double GetLength() => Math.Sqrt(x * x + y * y + z * z);
        public bool IsParallelTo(Vector3d v)
        {
            double cx = y * v.z - z * v.y, cy = z * v.x - x * v.z, cz = x * v.y - y * v.x;
            return Math.Sqrt(cx * cx + cy * cy + cz * cz) <= 1e-9 * Math.Max(1, GetLength() * v.GetLength());
        }
        public override string ToString() => Record.FormatPoint(x, y, z);
    }

    /// <summary>A coordinate system: origin and axes.</summary>
    public class Matrix3d
    {
        Point3d origin = new Point3d();
        Vector3d xAxis = new Vector3d(1, 0, 0), yAxis = new Vector3d(0, 1, 0), zAxis = new Vector3d(0, 0, 1);
        public Matrix3d() { }
        public static Matrix3d GetTranslation(Vector3d v) { var m = new Matrix3d(); m.origin = new Point3d(v.x, v.y, v.z); return m; }
        public Matrix3d SetCoordSystem(Point3d origin, Vector3d xAxis, Vector3d yAxis, Vector3d zAxis)
        {
            this.origin = origin; this.xAxis = xAxis; this.yAxis = yAxis; this.zAxis = zAxis;
            return this;
        }
        public void GetCoordSystem(out Point3d origin, out Vector3d xAxis, out Vector3d yAxis, out Vector3d zAxis)
        {
            origin = new Point3d(this.origin.x, this.origin.y, this.origin.z);
            xAxis = this.xAxis; yAxis = this.yAxis; zAxis = this.zAxis;
        }
        public override string ToString() => string.Join(";", origin, xAxis, yAxis, zAxis);
        public static Matrix3d Parse(string text)
        {
            var m = new Matrix3d();
            var parts = text.Split(';');
            if (parts.Length == 4)
            {
                Vector3d V(string s) { var v = Record.ParsePoint(s); return new Vector3d(v[0], v[1], v[2]); }
                m.SetCoordSystem(Point3d.Parse(parts[0]), V(parts[1]), V(parts[2]), V(parts[3]));
            }
            return m;
        }
    }

    public abstract class Curve3d
    {
        public abstract Point3d GetClosestPointTo(Point3d point);
        public abstract bool HasStartPoint(out Point3d point);
        public abstract bool HasEndPoint(out Point3d point);
    }

    public class Line3d : Curve3d
    {
        readonly Point3d start, end;
        public Line3d(Point3d start, Point3d end) { this.start = start; this.end = end; }
        public override bool HasStartPoint(out Point3d point) { point = new Point3d(start.x, start.y, start.z); return true; }
        public override bool HasEndPoint(out Point3d point) { point = new Point3d(end.x, end.y, end.z); return true; }
        /// <summary>The closest point of the infinite line.</summary>
        public override Point3d GetClosestPointTo(Point3d p)
        {
            double dx = end.x - start.x, dy = end.y - start.y, dz = end.z - start.z;
            double l2 = dx * dx + dy * dy + dz * dz;
            double t = l2 == 0 ? 0 : ((p.x - start.x) * dx + (p.y - start.y) * dy + (p.z - start.z) * dz) / l2;
            return new Point3d(start.x + t * dx, start.y + t * dy, start.z + t * dz);
        }
    }

    public class Polyline3d
    {
        public Polyline3d(double length) => Length = length;
        public double Length { get; }
    }
}

namespace Autodesk.AdvanceSteel.Modelling
{
    /// <summary>Hole data of a hole feature.</summary>
    public class Hole
    {
        public enum eHoleType { kHole = 0, kSlottedHole = 1, kCounterSunk = 2, kBlindHole = 3, kThreadHole = 4, kSunkBolt = 5, kPunchMark = 6 }
        public double Diameter { get; set; }
        public eHoleType Type { get; set; }
    }

    /// <summary>A hole feature of a part: Diameter, Type and the Origins ("x,y,z x,y,z ...").</summary>
    public abstract class ConnectionHoleFeature : Autodesk.AdvanceSteel.ConstructionTypes.FeatureObject
    {
        public Hole Hole => new Hole { Diameter = GetDouble("Diameter"), Type = GetEnum("HoleType", Hole.eHoleType.kHole) };
        public void GetElementOrigins(ref Point3d[] points) => points = GetList("Origins").Select(Point3d.Parse).ToArray();
    }
    public class ConnectionHolePlate : ConnectionHoleFeature { }
    public class ConnectionHoleBeam : ConnectionHoleFeature { }
}

namespace Autodesk.AdvanceSteel.BuildingStructure
{
    public class BuildingStructureItem : FilerObject { }

    /// <summary>A group of model objects: Name and Objects (handles).</summary>
    public class ObjectsGroup : BuildingStructureItem
    {
        public static ObjectsGroup create(GroupsTreeObject tree, string name)
        {
            var group = new ObjectsGroup();
            group.Set("Name", name);
            return Store.Active.Add(group);
        }
        public List<ObjectId> getObjectsIDs() => GetList("Objects").Select(h => new ObjectId(h)).ToList();
        public void addObjects(IEnumerable<string> handles) => SetList("Objects", GetList("Objects").Union(handles, StringComparer.OrdinalIgnoreCase));
    }

    public class LevelObject : BuildingStructureItem
    {
        public static LevelObject Create(LevelTreeObject tree, string name, double elevation, object parent, object options)
        {
            var level = new LevelObject();
            level.Set("Name", name);
            level.Set("Elevation", elevation);
            return Store.Active.Add(level);
        }
    }

    public class ModelViewObject : BuildingStructureItem
    {
        public static ModelViewObject create(ModelViewsTreeObject tree, string name, Matrix3d cs, double xSize, double ySize, double zSize,
            bool a, bool b, bool c, bool d, bool e, bool f)
        {
            var view = new ModelViewObject();
            view.Set("Name", name);
            view.Set("CS", cs.ToString());
            view.Set("Size", string.Join(",", new[] { xSize, ySize, zSize }.Select(v => v.ToString(CultureInfo.InvariantCulture))));
            return Store.Active.Add(view);
        }
        public int ModelViewBoxVisibility { get => GetInt("ModelViewBoxVisibility"); set => Set("ModelViewBoxVisibility", value); }
    }

    public class GroupsTreeObject
    {
        public IEnumerable<BuildingStructureItem> StructureItems => Store.Active.All<ObjectsGroup>();
        public string GetStructureItemName(BuildingStructureItem item) => item.Get("Name");
    }
    public class LevelTreeObject { }
    public class ModelViewsTreeObject { }

    public class BuildingStructureObject
    {
        public GroupsTreeObject GroupsTreeObject { get; } = new GroupsTreeObject();
        public LevelTreeObject LevelTreeObject { get; } = new LevelTreeObject();
        public ModelViewsTreeObject ModelViewsTreeObject { get; } = new ModelViewsTreeObject();
    }

    public class BuildingStructureManager
    {
        public static BuildingStructureManager getBuildingStructureManager() => new BuildingStructureManager();
        public BuildingStructureObject CurrentBSO { get; } = new BuildingStructureObject();
    }
}

namespace Autodesk.AdvanceSteel.DerivedDocuments
{
    /// <summary>A drawing sheet of the model: FileName, DwgNo, DwgShown, Title, Prototype, Status, SingleParts, MainParts.</summary>
    public class DerivedDocument : FilerObject
    {
        public enum eDocType { kDrawing = 0, kBOM = 1, kNC = 2 }
        public new eDocType GetType() => GetEnum("DocType", eDocType.kDrawing);
        /// <summary>The sheet's file; a relative FileName is beside the model's drawing.</summary>
        public string GetFullFileName() => Path.Combine(Path.GetDirectoryName(Store.FileName) ?? "", Get("FileName"));
    }

    public class DerivedDocumentInfo
    {
        readonly DerivedDocument document;
        internal DerivedDocumentInfo(DerivedDocument document) => this.document = document;
        public void GetDwgNo(ref string shown, ref string number) { shown = document.Get("DwgShown"); number = document.Get("DwgNo"); }
        public string GetPrototypeName() => document.Get("Prototype");
        public string GetApprovalStatus() => document.Get("Status");
    }

    public class DerivedObject
    {
        internal readonly DerivedDocument document;
        internal DerivedObject(DerivedDocument document) => this.document = document;
        public DerivedObjectInfo GetInfo() => new DerivedObjectDetailInfo(document);
    }

    public class DerivedObjectInfo
    {
        internal readonly DerivedDocument document;
        internal DerivedObjectInfo(DerivedDocument document) => this.document = document;
    }

    public class DerivedObjectDetailInfo : DerivedObjectInfo
    {
        internal DerivedObjectDetailInfo(DerivedDocument document) : base(document) { }
        public string GetTitle() => document.Get("Title");
        public IEnumerable<string> GetSinglePartsDetailed() => document.GetList("SingleParts");
        public IEnumerable<string> GetMainPartsDetailed() => document.GetList("MainParts");
    }

    public static class DerivedDocumentExtension
    {
        public static DerivedDocumentInfo GetInfo(DerivedDocument document) => new DerivedDocumentInfo(document);
        /// <summary>
        /// Always exactly one derived object per sheet, wrapping the whole document, where Advance
        /// Steel gives one for each detail on the sheet.
        /// </summary>
        public static IEnumerable<DerivedObject> GetDerivedObjects(DerivedDocument document) => new[] { new DerivedObject(document) };
    }
}

namespace Autodesk.AdvanceSteel.Services
{
    public static class KernelServices
    {
        public static IEnumerable<Autodesk.AdvanceSteel.DerivedDocuments.DerivedDocument> GetDerivedDocumentsForDwg(Autodesk.AutoCAD.DatabaseServices.Database database) =>
            database.Store.All<Autodesk.AdvanceSteel.DerivedDocuments.DerivedDocument>();
    }
}

namespace Autodesk.AdvanceSteel.Runtime
{
    [Flags]
    public enum CommandFlags { Modal = 0, Transparent = 1, UsePickSet = 2, Redraw = 4, Session = 0x200000 }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string groupName, string globalName, string localizedNameId, CommandFlags flags)
        {
            GroupName = groupName; GlobalName = globalName; LocalizedNameId = localizedNameId; Flags = flags;
        }
        public string GroupName { get; }
        public string GlobalName { get; }
        public string LocalizedNameId { get; }
        public CommandFlags Flags { get; }
    }

    public interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }

    [AttributeUsage(AttributeTargets.Assembly)]
    public class ExtensionApplicationAttribute : Attribute
    {
        public ExtensionApplicationAttribute(Type type) => Type = type;
        public Type Type { get; }
    }
}

namespace Autodesk.AdvanceSteel.Connection
{
    public class AutoConnection { }
}

// Namespaces that the plug-in imports and uses nothing from.
namespace Autodesk.AdvanceSteel.Runtime.Cli { public class Placeholder { } }
namespace Autodesk.AdvanceSteel.ApplicationFramework.Plugins { public class Placeholder { } }
namespace Autodesk.AdvanceSteel.Arrangement { public class Placeholder { } }
namespace Autodesk.AdvanceSteel.BOM { public class Placeholder { } }
namespace Autodesk.AdvanceSteel.BOM.Contents { public class Placeholder { } }
namespace Autodesk.AdvanceSteel.BOM.Filter { public class Placeholder { } }
namespace Autodesk.AdvanceSteel.BOM.Formatting { public class Placeholder { } }
namespace Autodesk.AdvanceSteel.CADLink.Authoring { public class Placeholder { } }
namespace Autodesk.AdvanceSteel.Connections { public class Placeholder { } }
namespace Autodesk.AdvanceSteel.ConstructionTypes.Advanced { public class Placeholder { } }
namespace Autodesk.AdvanceSteel.ConstructionTypes.Connections { public class Placeholder { } }
namespace Autodesk.AdvanceSteel.ConstructionTypes.Rules { public class Placeholder { } }
namespace Autodesk.AdvanceSteel.Contents { public class Placeholder { } }
namespace Autodesk.AdvanceSteel.Documentation { public class Placeholder { } }
namespace Autodesk.AdvanceSteel.DotNetRoots.FileSystem { public class Placeholder { } }
namespace Autodesk.AdvanceSteel.DotNetRoots.Geometry { public class Placeholder { } }
namespace Autodesk.AdvanceSteel.DotNetRoots.Units { public class Placeholder { } }
namespace Autodesk.AdvanceSteel.Drawing { public class Placeholder { } }
namespace Autodesk.AdvanceSteel.ModelAccess { public class Placeholder { } }
namespace Autodesk.AdvanceSteel.Plugins.AdvanceConnection { public class Placeholder { } }
namespace Autodesk.AdvanceSteel.Profiles { public class Placeholder { } }
namespace Autodesk.AdvanceSteel.Stl { public class Placeholder { } }
namespace Autodesk.AdvanceSteel.Simulation { public class Placeholder { } }
namespace Autodesk.AdvanceSteel.Logging { public class Placeholder { } }
namespace Autodesk.AdvanceSteel.Distribution { public class Placeholder { } }
namespace ASObjects { public class Placeholder { } }
namespace ASModeler { public class Placeholder { } }
namespace ASCADLinkMgd.DocumentModel { public class Placeholder { } }
