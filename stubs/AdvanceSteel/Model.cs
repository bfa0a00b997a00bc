// Stand-in of Advance Steel's model access (the CAD system is not rebuilt): model objects are
// records of the active drawing (HostStubs.Store.Active); their properties are the drawing's
// values under the property names. ClassTypeFilter filters by the class hierarchy below.
using Autodesk.AdvanceSteel.CADLink.Database;
using HostStubs;

namespace Autodesk.AdvanceSteel.CADLink.Database
{
    /// <summary>The id of a model object: its handle.</summary>
    public class ObjectId : IEquatable<ObjectId>
    {
        public ObjectId(string handle) => Handle = handle;
        public ObjectId(IntPtr oldId) => Handle = oldId.ToInt64().ToString("X");
        public string Handle { get; }
        public IntPtr AsOldId() => new IntPtr(long.Parse(Handle, System.Globalization.NumberStyles.HexNumber));
        public bool Equals(ObjectId other) => !(other is null) && string.Equals(Handle, other.Handle, StringComparison.OrdinalIgnoreCase);
        public override bool Equals(object obj) => Equals(obj as ObjectId);
        public override int GetHashCode() => Handle.ToUpperInvariant().GetHashCode();
        public static bool operator ==(ObjectId a, ObjectId b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(ObjectId a, ObjectId b) => !(a == b);
        public override string ToString() => Handle;
    }
}

namespace Autodesk.AdvanceSteel.CADAccess
{
    public class FilerObject : Autodesk.AutoCAD.DatabaseServices.Entity
    {
        public enum eObjectType
        {
            kUnknown = 0, kConstructionElement = 2, kAtomicElement = 203, kBeam = 214, kBeamBentAtomic = 215, kStraightBeam = 216,
            kCompoundBeam = 217, kBeamArc = 218, kPlateAbstract = 221, kPlate = 222, kBeamTapered = 225, kFolded = 300, kGrating = 314,
            kSpecialPart = 315, kBoltPatternOneElement = 400, kBoltPatternModel = 401, kScrewBoltPattern = 402, kCircleScrewBoltPattern = 403,
            kCountableScrewBoltPattern = 404, kFinitRectScrewBoltPattern = 405, kInfinitRectScrewBoltPattern = 406, kAnchorPattern = 407,
            kInfinitMidScrewBoltPattern = 408, kWeldPoint = 410, kWeldLine = 411, kTimber = 1100, kGridObject = 500, kCamera = 501,
            kClosedPolyline = 600, kArcAlongSurface = 601, kRectTubeBeamHoleFeature = 602, kRoundTubeBeamHoleFeature = 603,
            kGussetPlateConnectionElement = 604, kBasePlate = 605, kChamferLineFeature = 606, kFilletBrepFeature = 607, kMarkItEntity = 608,
            kMtArrayElementComponent = 700, kSteelFoundationBase = 701, kSteelProtectionBase = 702, kFitting = 703, kPlateElement = 704,
            kTrimmedPlate = 705, kCutPlate = 706, kTaperedPlate = 707, kRollingProfileBase = 708, kFasteningBase = 709,
            kSteelChainProtectionCableDevBase = 710, kCADProxy = 711, kContourPlateSimple = 712, kSteelBase = 713,
            kSteelSheetPilingCornerDevice = 714, kReinforcingBarBase = 715, kBeamType = 800, kPlateType = 801, kPlateBaseType = 802,
            kBoardType = 803, kPolyBeamType = 804
        }

        public string Handle => RecordHandle;
        public ObjectId GetObjectId() => new ObjectId(RecordHandle);
        public int ReprMode { get => GetInt("ReprMode"); set => Set("ReprMode", value); }
        public void DelFromDb() => Erase();
        public static FilerObject GetFilerObjectByHandle(string handle) => Store.Active.Find(handle) as FilerObject;
    }

    /// <summary>Accepts objects whose class (or, for base classes, any class it derives from) carries an accepted type.</summary>
    public class ClassTypeFilter
    {
        static readonly Dictionary<string, FilerObject.eObjectType[]> kinds = new Dictionary<string, FilerObject.eObjectType[]>
        {
            ["ConstructionElement"] = new[] { FilerObject.eObjectType.kConstructionElement },
            ["Beam"] = new[] { FilerObject.eObjectType.kAtomicElement, FilerObject.eObjectType.kBeam, FilerObject.eObjectType.kSteelBase },
            ["PlateBase"] = new[] { FilerObject.eObjectType.kAtomicElement, FilerObject.eObjectType.kSteelBase },
            ["StraightBeam"] = new[] { FilerObject.eObjectType.kStraightBeam, FilerObject.eObjectType.kBeamType },
            ["BentBeam"] = new[] { FilerObject.eObjectType.kBeamBentAtomic, FilerObject.eObjectType.kBeamArc, FilerObject.eObjectType.kBeamType },
            ["PolyBeam"] = new[] { FilerObject.eObjectType.kPolyBeamType },
            ["UnfoldedStraightBeam"] = new[] { FilerObject.eObjectType.kFolded, FilerObject.eObjectType.kBeamType },
            ["TimberBeam"] = new[] { FilerObject.eObjectType.kTimber },
            ["CompoundBeam"] = new[] { FilerObject.eObjectType.kCompoundBeam },
            ["BeamTapered"] = new[] { FilerObject.eObjectType.kBeamTapered },
            ["Plate"] = new[] { FilerObject.eObjectType.kPlate, FilerObject.eObjectType.kPlateAbstract, FilerObject.eObjectType.kPlateType, FilerObject.eObjectType.kPlateElement, FilerObject.eObjectType.kContourPlateSimple },
            ["FoldedPlate"] = new[] { FilerObject.eObjectType.kFolded, FilerObject.eObjectType.kPlateAbstract },
            ["BasePlate"] = new[] { FilerObject.eObjectType.kBasePlate, FilerObject.eObjectType.kPlateBaseType },
            ["Grating"] = new[] { FilerObject.eObjectType.kGrating, FilerObject.eObjectType.kBoardType },
            ["SpecialPart"] = new[] { FilerObject.eObjectType.kSpecialPart, FilerObject.eObjectType.kAtomicElement },
            ["BoltPattern"] = new[] { FilerObject.eObjectType.kBoltPatternModel, FilerObject.eObjectType.kFasteningBase },
            ["ScrewBoltPattern"] = new[] { FilerObject.eObjectType.kScrewBoltPattern },
            ["CircleScrewBoltPattern"] = new[] { FilerObject.eObjectType.kCircleScrewBoltPattern },
            ["CountableScrewBoltPattern"] = new[] { FilerObject.eObjectType.kCountableScrewBoltPattern },
            ["FinitRectScrewBoltPattern"] = new[] { FilerObject.eObjectType.kFinitRectScrewBoltPattern },
            ["InfinitRectScrewBoltPattern"] = new[] { FilerObject.eObjectType.kInfinitRectScrewBoltPattern },
            ["InfinitMidScrewBoltPattern"] = new[] { FilerObject.eObjectType.kInfinitMidScrewBoltPattern },
            ["AnchorPattern"] = new[] { FilerObject.eObjectType.kAnchorPattern },
            ["WeldPoint"] = new[] { FilerObject.eObjectType.kWeldPoint },
            ["WeldLine"] = new[] { FilerObject.eObjectType.kWeldLine },
            ["Grid"] = new[] { FilerObject.eObjectType.kGridObject },
            ["Camera"] = new[] { FilerObject.eObjectType.kCamera },
        };

        internal static IEnumerable<FilerObject.eObjectType> KindsOf(Type type)
        {
            for (var t = type; t != null && t != typeof(FilerObject); t = t.BaseType)
                if (kinds.TryGetValue(t.Name, out var k))
                    foreach (var kind in k) yield return kind;
        }

        readonly List<FilerObject.eObjectType> acceptedBase = new List<FilerObject.eObjectType>();
        readonly List<FilerObject.eObjectType> accepted = new List<FilerObject.eObjectType>();
        readonly List<FilerObject.eObjectType> rejectedBase = new List<FilerObject.eObjectType>();
        readonly List<FilerObject.eObjectType> rejected = new List<FilerObject.eObjectType>();

        public void AppendAcceptedBaseClass(FilerObject.eObjectType type) => acceptedBase.Add(type);
        public void AppendAcceptedClass(FilerObject.eObjectType type) => accepted.Add(type);
        public void AppendRejectedBaseClass(FilerObject.eObjectType type) => rejectedBase.Add(type);
        public void AppendRejectedClass(FilerObject.eObjectType type) => rejected.Add(type);
        public void Reset() { acceptedBase.Clear(); accepted.Clear(); rejectedBase.Clear(); rejected.Clear(); }

        public bool Filter(FilerObject obj)
        {
            var all = KindsOf(obj.GetType()).ToList();
            var own = kinds.TryGetValue(obj.GetType().Name, out var k) ? k : new FilerObject.eObjectType[0];
            if (all.Any(rejectedBase.Contains) || own.Any(rejected.Contains)) return false;
            return all.Any(acceptedBase.Contains) || own.Any(accepted.Contains);
        }
    }

    public static class DatabaseManager
    {
        public static FilerObject Open(ObjectId id) => id is null ? null : Store.Active.Find(id.Handle) as FilerObject;
        /// <summary>
        /// The id is returned unchanged and the flag is ignored, because here a representation and
        /// its model object share one handle; Advance Steel maps a representation's id to its model
        /// object's id.
        /// </summary>
        public static ObjectId GetFilerObjectId(ObjectId reprId, bool flag) => reprId;
        public static ObjectId GetReprId(FilerObject obj) => obj?.GetObjectId();
        public static void GetModelObjectIds(out ObjectId[] ids, ClassTypeFilter filter) =>
            ids = Store.Active.All<FilerObject>().Where(filter.Filter).Select(o => o.GetObjectId()).ToArray();
    }

    public class Transaction : IDisposable
    {
        /// <summary>Transactions started and not yet committed, aborted or disposed.</summary>
        public static int Open;
        bool ended;
        public Transaction() => Open++;
        void End() { if (!ended) { ended = true; Open--; } }
        public void Commit() => End();
        /// <summary>
        /// Abort only ends the count: changes made inside the transaction stay in the store, unlike
        /// Advance Steel, where an aborted transaction discards them.
        /// </summary>
        public void Abort() => End();
        public void Dispose() => End();
    }

    public static class TransactionManager
    {
        public static Transaction StartTransaction() => new Transaction();
    }

    /// <summary>Picks: each reads handles from the input (a line "1A 1B"); an empty line picks nothing.</summary>
    public static class UserInteraction
    {
        public static ObjectId SelectObject()
        {
            string answer = Session.Ask("Select object: ");
            string handle = answer?.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault();
            return handle != null && Store.Active.Find(handle) is FilerObject ? new ObjectId(handle) : null;
        }

        public static List<ObjectId> SelectObjects()
        {
            string answer = Session.Ask("Select objects: ");
            return (answer ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Where(h => Store.Active.Find(h) is FilerObject).Select(h => new ObjectId(h)).ToList();
        }
    }

    public interface IFiler
    {
        void WriteItem(double value, string name);
        void WriteItem(int value, string name);
        void WriteItem(string value, string name);
    }
}

namespace Autodesk.AdvanceSteel.DocumentManagement
{
    public static class DocumentManager
    {
        /// <summary>Locks taken and not yet released: one left over keeps the document locked.</summary>
        public static int Locks;
        public static bool LockCurrentDocument() { Locks++; return true; }
        public static bool UnlockCurrentDocument() { Locks--; return true; }
        public static Document GetCurrentDocument() => new Document();
    }

    public class Document
    {
        public Autodesk.AutoCAD.DatabaseServices.Database CurrentDatabase => Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase;
    }

    /// <summary>Project data: a ProjectData object of the drawing, its values named by eID.</summary>
    public class ProjectData : Autodesk.AdvanceSteel.CADAccess.FilerObject
    {
        public enum eID { kId, PROJECT, NUMBER, CLIENT, STRUCTURE, SUBSTRUCTURE, CONTRACTOR, TECH_MANUFACTURER, DRAWER, DATE, ORDER, UDET1, UDET2, UDET3, UDET4, UDET5 }
        public string GetData(eID id) => Get(id.ToString());
    }

    public static class ProjectDataManager
    {
        public static ProjectData GetProjectData() => Store.Active.All<ProjectData>().FirstOrDefault() ?? Store.Active.Add(new ProjectData());
    }
}
