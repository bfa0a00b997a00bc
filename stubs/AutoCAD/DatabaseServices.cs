// Stand-in of AutoCAD's database services (the CAD system is not rebuilt): databases kept in a
// HostStubs.Store, transactions that hand out the stored objects, symbol tables, block
// references with attributes, and tables that keep their cells.
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using HostStubs;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode { ForRead = 0, ForWrite = 1, ForNotify = 2 }
    public enum FileOpenMode { OpenForReadAndReadShare = 1, OpenForReadAndWriteNoShare = 2, OpenForReadAndAllShare = 3, OpenTryForReadShare = 4 }
    public enum DwgVersion { Current = 0, Newest = 1 }
    public enum DuplicateRecordCloning { NotApplicable = 0, Ignore = 1, Replace = 2, MangleName = 3 }

    public struct ObjectId : IEquatable<ObjectId>
    {
        internal readonly Database Db;
        internal readonly long Value;
        internal ObjectId(Database db, string handle)
        {
            Db = db;
            Value = long.TryParse(handle, System.Globalization.NumberStyles.HexNumber, null, out long v) ? v : 0;
        }
        public ObjectId(IntPtr oldId)
        {
            Db = HostApplicationServices.WorkingDatabase;
            Value = oldId.ToInt64();
        }
        public static ObjectId Null => default;
        public bool IsNull => Value == 0;
        public bool IsValid => !IsNull && Db?.Store.Find(Handle) != null;
        public IntPtr OldIdPtr => new IntPtr(Value);
        public string Handle => Value.ToString("X");
        public Database Database => Db;
        public DBObject GetObject(OpenMode mode) => IsNull ? null : (DBObject)(Db ?? HostApplicationServices.WorkingDatabase).Store.Find(Handle);
        public bool Equals(ObjectId other) => Value == other.Value && (Db == other.Db || Db == null || other.Db == null);
        public override bool Equals(object obj) => obj is ObjectId other && Equals(other);
        public override int GetHashCode() => Value.GetHashCode();
        public static bool operator ==(ObjectId a, ObjectId b) => a.Equals(b);
        public static bool operator !=(ObjectId a, ObjectId b) => !a.Equals(b);
        public override string ToString() => "(" + Value + ")";
    }

    public class ObjectIdCollection : IEnumerable<ObjectId>
    {
        readonly List<ObjectId> ids = new List<ObjectId>();
        public ObjectIdCollection() { }
        public ObjectIdCollection(ObjectId[] items) => ids.AddRange(items);
        public int Add(ObjectId id) { ids.Add(id); return ids.Count - 1; }
        public void Remove(ObjectId id) => ids.Remove(id);
        public bool Contains(ObjectId id) => ids.Contains(id);
        public int Count => ids.Count;
        public ObjectId this[int index] => ids[index];
        public IEnumerator<ObjectId> GetEnumerator() => ids.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class IdMapping
    {
        public readonly Dictionary<ObjectId, ObjectId> Pairs = new Dictionary<ObjectId, ObjectId>();
    }

    public abstract class DBObject : Record, IDisposable
    {
        public Database Database => (Store as DatabaseStore)?.Database;
        public ObjectId ObjectId => Store == null ? ObjectId.Null : new ObjectId(Database, RecordHandle);
        public ObjectId OwnerId => Store == null ? ObjectId.Null : new ObjectId(Database, Get("Owner"));
        /// <summary>
        /// This does nothing here. Unlike in AutoCAD, objects are never read-only, so writes work
        /// without opening for write.
        /// </summary>
        public void UpgradeOpen() { }
        public void Erase(bool erasing) { if (erasing) Erase(); }
        public void Dispose() { }
    }

    public abstract class Entity : DBObject
    {
        public string Layer { get => Get("Layer", "0"); set => Set("Layer", value); }
        public Color Color { get => Color.FromColorIndex(ColorMethod.ByAci, (short)GetInt("Color", 256)); set => Set("Color", value.ColorIndex); }
        public ObjectId BlockId => OwnerId;
    }

    /// <summary>Keeps the objects of one AutoCAD database; the Advance Steel model of the active document lives in the same store.</summary>
    public class DatabaseStore : Store
    {
        public Database Database;
    }

    public class Database : IDisposable
    {
        internal DatabaseStore Store;
        public Database(bool buildDefaultDrawing, bool noDocument)
        {
            Store = new DatabaseStore { Database = this };
            if (buildDefaultDrawing) AddDefaults();
        }

        void AddDefaults()
        {
            if (!Store.All<BlockTable>().Any()) Store.Add(new BlockTable());
            if (!Store.All<LayerTable>().Any()) Store.Add(new LayerTable());
            if (!Store.All<TextStyleTable>().Any()) Store.Add(new TextStyleTable());
            var blocks = Store.All<BlockTable>().First();
            foreach (string name in new[] { BlockTableRecord.ModelSpace, BlockTableRecord.PaperSpace })
                if (!blocks.Has(name)) blocks.Add(new BlockTableRecord { Name = name });
            var layers = Store.All<LayerTable>().First();
            if (!layers.Has("0")) layers.Add(new LayerTableRecord { Name = "0" });
            var styles = Store.All<TextStyleTable>().First();
            if (!styles.Has("Standard")) styles.Add(new TextStyleTableRecord { Name = "Standard" });
        }

        public string Filename => Store.FileName;
        public TransactionManager TransactionManager => new TransactionManager(this);
        public ObjectId BlockTableId => Store.All<BlockTable>().First().ObjectId;
        public ObjectId LayerTableId => Store.All<LayerTable>().First().ObjectId;
        public ObjectId TextStyleTableId => Store.All<TextStyleTable>().First().ObjectId;
        public bool TileMode { get; set; } = true;
        public string Clayer { get; set; } = "0";

        public void ReadDwgFile(string fileName, FileOpenMode mode, bool allowCPConversion, string password) => Read(fileName);
        public void ReadDwgFile(string fileName, FileShare share, bool allowCPConversion, string password) => Read(fileName);

        void Read(string fileName)
        {
            if (!File.Exists(fileName)) throw new Runtime.Exception(Runtime.ErrorStatus.FileNotFound, "File not found: " + fileName);
            var read = HostStubs.Store.Read(fileName);
            Store = new DatabaseStore { Database = this, FileName = Path.GetFullPath(fileName) };
            foreach (var record in read.Records.ToList())
            {
                read.Remove(record);
                Store.Add(record);
            }
            AddDefaults();
        }

        public void CloseInput(bool closeFile) { }
        /// <summary>
        /// The version argument is ignored, unlike AutoCAD, which saves in the format it names.
        /// </summary>
        public void SaveAs(string fileName, DwgVersion version) => Store.Write(fileName);
        public void Dispose() { }

        /// <summary>Copies the objects (with what they own) from their database into the database of the owner id.</summary>
        public void WblockCloneObjects(ObjectIdCollection identifiers, ObjectId id, IdMapping mapping, DuplicateRecordCloning cloning, bool deferTranslation)
        {
            // Unlike AutoCAD, Replace and MangleName both add a further copy beside a block of the
            // same name, and deferTranslation is ignored. The mapping also gets only the listed
            // ids, not the entities copied with a block.
            var target = id.Database ?? HostApplicationServices.WorkingDatabase;
            var owner = (DBObject)target.Store.Find(id.Handle);
            foreach (ObjectId source in identifiers)
            {
                var record = (DBObject)(source.Database ?? this).Store.Find(source.Handle);
                if (record is BlockTableRecord block && owner is BlockTable table && table.Has(block.Name) && cloning == DuplicateRecordCloning.Ignore)
                    continue;
                var copy = Copy(record, target);
                if (record is BlockTableRecord sourceBlock)
                    CopyEntities(sourceBlock, target, copy);
                mapping?.Pairs.Add(source, copy.ObjectId);
            }
        }

        static DBObject Copy(DBObject record, Database target)
        {
            var copy = (DBObject)Activator.CreateInstance(record.GetType(), true);
            foreach (var pair in record.Values) copy.Values[pair.Key] = pair.Value;
            return target.Store.Add(copy);
        }

        /// <summary>Copies the entities of a block into the target database, owned by the given block.</summary>
        static void CopyEntities(BlockTableRecord source, Database target, DBObject owner)
        {
            foreach (ObjectId child in source)
                Copy((DBObject)source.Store.Find(child.Handle), target).Set("Owner", owner.RecordHandle);
        }

        /// <summary>Inserts the model space of another database as a block of this one.</summary>
        public ObjectId Insert(string blockName, Database dataBase, bool preserveSourceDatabase)
        {
            // preserveSourceDatabase is ignored in this stub.
            var blocks = Store.All<BlockTable>().First();
            var block = new BlockTableRecord { Name = blockName };
            blocks.Add(block);
            CopyEntities(dataBase.Store.All<BlockTableRecord>().First(b => b.Name == BlockTableRecord.ModelSpace), this, block);
            return block.ObjectId;
        }

        /// <summary>Removes from the collection the layers still in use (by an entity or a model object) and layer "0".</summary>
        public void Purge(ObjectIdCollection ids)
        {
            // Unlike AutoCAD, which drops every referenced object, this tests only layer ids, by
            // the layer names that other records carry. Ids of other kinds always stay in the
            // collection.
            var used = new HashSet<string>(Store.Records.Where(r => !(r is LayerTableRecord)).Select(r => r.Get("Layer")).Where(l => l != ""), StringComparer.OrdinalIgnoreCase) { "0", Clayer };
            foreach (ObjectId id in ids.ToList())
                if (Store.Find(id.Handle) is LayerTableRecord layer && used.Contains(layer.Name))
                    ids.Remove(id);
        }
    }

    public static class HostApplicationServices
    {
        public static Database WorkingDatabase { get; set; }
    }

    public class TransactionManager
    {
        readonly Database database;
        internal TransactionManager(Database database) => this.database = database;
        public Transaction StartTransaction() => new Transaction(database);
    }

    public class Transaction : IDisposable
    {
        readonly Database database;
        internal Transaction(Database database) => this.database = database;
        public DBObject GetObject(ObjectId id, OpenMode mode) => GetObject(id, mode, false);
        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased) => GetObject(id, mode, openErased, false);
        /// <summary>An entity on a locked layer opens for write only when forced.</summary>
        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased, bool forceOpenOnLockedLayer)
        {
            var store = (id.Database ?? database).Store;
            var record = (DBObject)store.Find(id.Handle);
            if (mode == OpenMode.ForWrite && !forceOpenOnLockedLayer && record is Entity entity && store.All<LayerTableRecord>().Any(l => l.IsLocked && l.Name == entity.Layer))
                throw new Runtime.Exception(Runtime.ErrorStatus.OnLockedLayer, "Entity on locked layer " + entity.Layer);
            return record ?? throw new Runtime.Exception(Runtime.ErrorStatus.NullObjectId, "No object with id " + id);
        }
        public void AddNewlyCreatedDBObject(DBObject obj, bool add)
        {
            // AutoCAD expects the object to be in the database already and only registers it with
            // the transaction. This stub stores the object itself when it has no store yet.
            if (add && obj.Store == null) database.Store.Add(obj);
        }
        /// <summary>
        /// Commit and Abort do nothing, because changes go straight into the store. Unlike in
        /// AutoCAD, aborting or disposing without a commit undoes nothing.
        /// </summary>
        public void Commit() { }
        public void Abort() { }
        public void Dispose() { }
    }

    public abstract class SymbolTableRecord : DBObject
    {
        public string Name { get => Get("Name"); set => Set("Name", value); }
    }

    public abstract class SymbolTable : DBObject, IEnumerable<ObjectId>
    {
        protected abstract IEnumerable<SymbolTableRecord> Items { get; }
        public bool Has(string key) => Items.Any(r => r.Name.Equals(key, StringComparison.OrdinalIgnoreCase));
        public ObjectId this[string key] =>
            Items.FirstOrDefault(r => r.Name.Equals(key, StringComparison.OrdinalIgnoreCase))?.ObjectId
            ?? throw new Runtime.Exception(Runtime.ErrorStatus.KeyNotFound, key);
        public ObjectId Add(SymbolTableRecord record)
        {
            // A duplicate name is added as a second record here, where AutoCAD throws
            // eDuplicateRecordName.
            Store.Add(record);
            return record.ObjectId;
        }
        public IEnumerator<ObjectId> GetEnumerator() => Items.Select(r => r.ObjectId).ToList().GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class BlockTable : SymbolTable
    {
        protected override IEnumerable<SymbolTableRecord> Items => Store.All<BlockTableRecord>();
    }

    public class LayerTable : SymbolTable
    {
        protected override IEnumerable<SymbolTableRecord> Items => Store.All<LayerTableRecord>();
    }

    public class TextStyleTable : SymbolTable
    {
        protected override IEnumerable<SymbolTableRecord> Items => Store.All<TextStyleTableRecord>();
    }

    public class LayerTableRecord : SymbolTableRecord
    {
        public bool IsLocked => GetInt("IsLocked") != 0;
        public Color Color { get => Color.FromColorIndex(ColorMethod.ByAci, (short)GetInt("Color", 7)); set => Set("Color", value.ColorIndex); }
    }

    public class TextStyleTableRecord : SymbolTableRecord
    {
        public string FileName { get => Get("FileName"); set => Set("FileName", value); }
        public double XScale { get => GetDouble("XScale", 1); set => Set("XScale", value); }
    }

    public class BlockTableRecord : SymbolTableRecord, IEnumerable<ObjectId>
    {
        public static readonly string ModelSpace = "*Model_Space";
        public static readonly string PaperSpace = "*Paper_Space";
        public ObjectId AppendEntity(Entity entity)
        {
            entity.Set("Owner", RecordHandle);
            Store.Add(entity);
            return entity.ObjectId;
        }
        public IEnumerator<ObjectId> GetEnumerator() =>
            Store.Records.Where(r => r is Entity && r.Get("Owner") == RecordHandle && !(r is AttributeReference)).Select(r => ((Entity)r).ObjectId).ToList().GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class BlockReference : Entity
    {
        protected BlockReference() { }
        public BlockReference(Point3d position, ObjectId blockTableRecord)
        {
            Position = position;
            Set("Block", blockTableRecord.Handle);
        }
        public Point3d Position { get => Point3d.Parse(Get("Position", "0,0,0")); set => Set("Position", value.ToString()); }
        public ObjectId BlockTableRecord => Store == null ? new ObjectId(HostApplicationServices.WorkingDatabase, Get("Block")) : new ObjectId(Database, Get("Block"));
        public string Name => (BlockTableRecord.GetObject(OpenMode.ForRead) as BlockTableRecord)?.Name ?? "";
        /// <summary>
        /// This is only the translation by Position. AutoCAD's transform also includes rotation,
        /// scale and normal, which this stub does not have.
        /// </summary>
        public Matrix3d BlockTransform => Matrix3d.Displacement(Position.GetAsVector());
        public AttributeCollection AttributeCollection => new AttributeCollection(this);
        public void RecordGraphicsModified(bool setModified) { }
    }

    public class AttributeCollection : IEnumerable<ObjectId>
    {
        readonly BlockReference owner;
        internal AttributeCollection(BlockReference owner) => this.owner = owner;
        public ObjectId AppendAttribute(AttributeReference attribute)
        {
            attribute.Set("Owner", owner.RecordHandle);
            owner.Store.Add(attribute);
            owner.SetList("Attributes", owner.GetList("Attributes").Concat(new[] { attribute.RecordHandle }));
            return attribute.ObjectId;
        }
        public int Count => owner.GetList("Attributes").Count;
        public IEnumerator<ObjectId> GetEnumerator() => owner.GetList("Attributes").Select(h => new ObjectId(owner.Database, h)).ToList().GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class DBText : Entity
    {
        public string TextString { get => Get("TextString"); set => Set("TextString", value); }
        public Point3d Position { get => Point3d.Parse(Get("Position", "0,0,0")); set => Set("Position", value.ToString()); }
        public double Height { get => GetDouble("Height", 2.5); set => Set("Height", value); }
    }

    public class AttributeDefinition : DBText
    {
        public string Tag { get => Get("Tag"); set => Set("Tag", value); }
        public bool Constant { get => GetBool("Constant"); set => Set("Constant", value); }
    }

    public class AttributeReference : DBText
    {
        public string Tag { get => Get("Tag"); set => Set("Tag", value); }
        public void SetAttributeFromBlock(AttributeDefinition definition, Matrix3d transform)
        {
            Tag = definition.Tag;
            TextString = definition.TextString;
            Position = definition.Position.TransformBy(transform);
            Height = definition.Height;
        }
        /// <summary>
        /// This does nothing here, unlike AutoCAD, which recomputes the alignment point.
        /// </summary>
        public void AdjustAlignment(Database database) { }
    }

    /// <summary>
    /// This stub has no vertices or geometry.
    /// </summary>
    public class Polyline : Entity { }

    public static class SymbolUtilityServices
    {
        public static string TextStyleStandardName => "Standard";
    }

    public class LayoutManager
    {
        public static LayoutManager Current { get; } = new LayoutManager();
        /// <summary>
        /// Setting this only stores the name here. In AutoCAD it switches the active layout.
        /// </summary>
        public string CurrentLayout { get; set; } = "Model";
    }
}
