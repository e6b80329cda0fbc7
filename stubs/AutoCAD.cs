/*
 * Stand-in for AutoCAD's .NET API, which only the AutoCAD host program supplies: a plain in-memory
 * drawing with just the members that obsaNex, its example and its tests call. It is not AutoCAD.
 * A Database holds its symbol tables in memory, transactions hand out the stored objects, and
 * where AutoCAD refuses (a duplicate record name, a line type loaded twice, an unknown arrowhead) it
 * throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.AutoCAD.Runtime
{
    public class Exception : System.Exception
    {
        public Exception(string message) : base(message) { }
    }
}

namespace Autodesk.AutoCAD.Customization
{
    public class CustomizationSection { }
}

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class Editor { }
}

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public abstract class Drawable { }
}

namespace Autodesk.AutoCAD.Geometry
{
    public readonly struct Point3d
    {
        public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
    }
}

namespace Autodesk.AutoCAD.Colors
{
    public enum ColorMethod { ByAci = 195 }

    public sealed class Color
    {
        public ColorMethod ColorMethod { get; private set; }
        public short ColorIndex { get; private set; }

        public static Color FromColorIndex(ColorMethod colorMethod, short colorIndex) =>
            new Color { ColorMethod = colorMethod, ColorIndex = colorIndex };
    }
}

namespace Autodesk.AutoCAD.DatabaseServices
{
    using Autodesk.AutoCAD.Colors;
    using Autodesk.AutoCAD.Geometry;
    using Autodesk.AutoCAD.GraphicsInterface;
    using Exception = Autodesk.AutoCAD.Runtime.Exception;

    public enum OpenMode { ForRead, ForWrite }

    public enum AnnotativeStates { NotApplicable, False, True }

    public readonly struct ObjectId
    {
        internal ObjectId(Database database, DBObject target) { Database = database; Target = target; }
        public static readonly ObjectId Null;
        public Database Database { get; }
        internal DBObject Target { get; }
        public bool IsNull => Target == null;
    }

    public class ObjectIdCollection : List<ObjectId> { }

    public abstract class DBObject : Drawable
    {
        public ObjectId ObjectId { get; internal set; }
        public Database Database => ObjectId.Database;
    }

    public abstract class Entity : DBObject { }

    public class Line : Entity
    {
        public Line(Point3d startPoint, Point3d endPoint) { StartPoint = startPoint; EndPoint = endPoint; }
        public Point3d StartPoint { get; }
        public Point3d EndPoint { get; }
    }

    public abstract class SymbolTableRecord : DBObject
    {
        public string Name { get; set; }
    }

    /// <summary>Records by name; AutoCAD's symbol names ignore case.</summary>
    public abstract class SymbolTable : DBObject
    {
        private readonly Dictionary<string, ObjectId> records = new(System.StringComparer.OrdinalIgnoreCase);

        public bool Has(string name) => records.ContainsKey(name);

        public ObjectId this[string name] => records.TryGetValue(name, out ObjectId id) ? id : throw new Exception("eKeyNotFound: " + name);

        public ObjectId Add(SymbolTableRecord record)
        {
            if (Has(record.Name)) throw new Exception("eDuplicateRecordName: " + record.Name);
            return records[record.Name] = record.ObjectId = new ObjectId(Database, record);
        }
    }

    public class LayerTable : SymbolTable { }
    public class LinetypeTable : SymbolTable { }
    public class TextStyleTable : SymbolTable { }
    public class DimStyleTable : SymbolTable { }
    public class BlockTable : SymbolTable { }

    public class LayerTableRecord : SymbolTableRecord
    {
        public Color Color { get; set; }
        public ObjectId LinetypeObjectId { get; set; }
    }

    public class LinetypeTableRecord : SymbolTableRecord { }

    public class TextStyleTableRecord : SymbolTableRecord
    {
        public string FileName { get; set; }
        public string BigFontFileName { get; set; }
        public double TextSize { get; set; }
        public double XScale { get; set; }
        public double ObliquingAngle { get; set; }
        public bool IsVertical { get; set; }
        public byte FlagBits { get; set; }
        public AnnotativeStates Annotative { get; set; }
        public bool PaperOrientation { get; private set; }
        public void SetPaperOrientation(bool value) => PaperOrientation = value;
    }

    public class DimStyleTableRecord : SymbolTableRecord
    {
        public double Dimscale { get; set; }
        public double Dimlfac { get; set; }
        public ObjectId Dimblk { get; set; }
    }

    /// <summary>Enumerates the ids of the entities it holds.</summary>
    public class BlockTableRecord : SymbolTableRecord, IEnumerable<ObjectId>
    {
        public static readonly string ModelSpace = "*Model_Space";
        private readonly List<ObjectId> entities = new();

        public ObjectId AppendEntity(Entity entity)
        {
            entities.Add(entity.ObjectId = new ObjectId(Database, entity));
            return entity.ObjectId;
        }

        public IEnumerator<ObjectId> GetEnumerator() => entities.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Objects live in memory, so the transaction hands them out as they are stored.</summary>
    public sealed class Transaction : System.IDisposable
    {
        /// <summary>
        /// Unlike AutoCAD, which opens the object in the given mode and refuses a write to an
        /// object opened for read, this stub ignores the mode and returns the stored object itself.
        /// </summary>
        public DBObject GetObject(ObjectId id, OpenMode mode) => id.Target;
        public void AddNewlyCreatedDBObject(DBObject obj, bool add) { }
        /// <summary>
        /// Commit and Dispose do nothing here, so changes stay whether or not Commit is called; in
        /// AutoCAD, disposing an uncommitted transaction undoes its changes.
        /// </summary>
        public void Commit() { }
        public void Dispose() { }
    }

    public sealed class TransactionManager
    {
        public Transaction StartTransaction() => new Transaction();
    }

    public sealed class Database
    {
        /// <summary>
        /// noDocument is ignored, and a default drawing gets only the model space block, whereas
        /// AutoCAD's default drawing also holds layer 0, the Continuous line type and paper space.
        /// </summary>
        public Database(bool buildDefaultDrawing, bool noDocument)
        {
            LayerTableId = Store(new LayerTable());
            LinetypeTableId = Store(new LinetypeTable());
            TextStyleTableId = Store(new TextStyleTable());
            DimStyleTableId = Store(new DimStyleTable());
            BlockTableId = Store(new BlockTable());
            if (buildDefaultDrawing) Table(BlockTableId).Add(new BlockTableRecord { Name = BlockTableRecord.ModelSpace });
        }

        public ObjectId LayerTableId { get; }
        public ObjectId LinetypeTableId { get; }
        public ObjectId TextStyleTableId { get; }
        public ObjectId DimStyleTableId { get; }
        public ObjectId BlockTableId { get; }
        public TransactionManager TransactionManager { get; } = new TransactionManager();

        /// <summary>There is no acad.lin here: the named line type is defined as it is loaded.</summary>
        public void LoadLineTypeFile(string ltName, string filename) =>
            Table(LinetypeTableId).Add(new LinetypeTableRecord { Name = ltName });

        internal static SymbolTable Table(ObjectId id) => (SymbolTable)id.Target;

        private ObjectId Store(DBObject obj) => obj.ObjectId = new ObjectId(this, obj);
    }
}

namespace Autodesk.AutoCAD.ApplicationServices
{
    using Autodesk.AutoCAD.DatabaseServices;

    public static class Application
    {
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

        private static readonly string[] BuiltInArrows = { "_Dot", "_DotSmall", "_DotBlank", "_Origin", "_Origin2", "_Open", "_Open90",
            "_Open30", "_Closed", "_Small", "_None", "_Oblique", "_BoxFilled", "_BoxBlank", "_ClosedBlank", "_DatumFilled", "_DatumBlank",
            "_Integral", "_ArchTick" };

        /// <summary>
        /// As in AutoCAD, naming a built-in arrowhead in DIMBLK loads its block into the active drawing;
        /// any other name must be a block the drawing already has.
        /// </summary>
        public static void SetSystemVariable(string name, object value)
        {
            BlockTable blocks = (BlockTable)Database.Table(DocumentManager.MdiActiveDocument.Database.BlockTableId);
            // Every system variable other than DIMBLK is ignored here, where AutoCAD would set it.
            if (name.ToUpperInvariant() != "DIMBLK" || value is not string arrow || arrow == "" || blocks.Has(arrow))
                return;
            if (!BuiltInArrows.Contains(arrow, StringComparer.OrdinalIgnoreCase))
                throw new Runtime.Exception("eInvalidInput: no arrowhead block " + arrow);
            blocks.Add(new BlockTableRecord { Name = arrow });
        }
    }

    public sealed class DocumentCollection
    {
        public Document MdiActiveDocument { get; } = new Document();
    }

    public sealed class Document
    {
        public Database Database { get; } = new Database(true, false);
        /// <summary>
        /// The returned lock does nothing, whereas AutoCAD's lock holds the document until it is
        /// disposed.
        /// </summary>
        public DocumentLock LockDocument() => new DocumentLock();
    }

    public sealed class DocumentLock : System.IDisposable
    {
        public void Dispose() { }
    }
}
