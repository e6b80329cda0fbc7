/*
 * Prepares drawing styles through extension methods on an AutoCAD Database: a dimension style,
 * layers, line types and text styles, plus setters for layer colour, layer line type and text
 * style properties. The two AddStyle overloads take the scales and return an ObjectIdCollection,
 * the single-item methods return an ObjectId or a bool, and DimArrowBlock names the arrowhead
 * blocks.
 */
using System.Runtime.Serialization.Json;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.CompilerServices;
using System.Windows.Interop;
using System.Windows.Threading;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.GraphicsInterface;

namespace obsaNex
{
    /// <summary>
    /// Being static with this-parameters, its methods read as calls on the object, for example
    /// db.AddLayer(layerName).
    /// </summary>
    public static class StyleDefinitions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ObjectIdCollection AddStyle(double DimScale)
        {
            return AddStyle(DimScale, 1);
        }

        /// <summary>
        /// Takes a drawing scale beside the dimension scale; both overloads return their ids
        /// together as one ObjectIdCollection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ObjectIdCollection AddStyle(double DimScale, double DwgScale)
        {
            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            ObjectIdCollection ids = new ObjectIdCollection();
            ids.Add(db.AddLineType("CENTER"));
            ids.Add(db.AddLayer("AXIS"));
            db.SetLayerColor("AXIS", 1);
            db.SetLayerLinetype("AXIS", "CENTER");
            ids.Add(db.AddLayer("DIM"));
            db.SetLayerColor("DIM", 3);
            ids.Add(db.AddLayer("TEXT"));
            db.SetLayerColor("TEXT", 7);
            ObjectId textStyleId = db.AddTextStyle("TEXT", "romans.shx", "gbcbig.shx");
            textStyleId.SetTextStyleProp(2.5 * DimScale, 0.7, 0, false, false, false, AnnotativeStates.False, false);
            ids.Add(textStyleId);
            ids.Add(db.AddDimStyle("DIM", DimScale, DimArrowBlock.ArchitecturalTick, DwgScale));
            return ids;
        }

        /// <summary>
        /// ArrowStyle is a plain string, so any DimArrowBlock value fits it, and nothing in the
        /// signature limits it to that list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ObjectId AddDimStyle(this Database db, string styleName, double scale, string ArrowStyle, double Factor)
        {
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                DimStyleTableRecord style = OpenOrAdd<DimStyleTableRecord>(tr, db.DimStyleTableId, styleName);
                style.Dimscale = scale;
                style.Dimlfac = Factor;
                // ClosedFilled is AutoCAD's default arrow, which no block stands for.
                style.Dimblk = ObjectId.Null;
                if (ArrowStyle != DimArrowBlock.ClosedFilled)
                {
                    Application.SetSystemVariable("DIMBLK", ArrowStyle);
                    style.Dimblk = ((BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead))[ArrowStyle];
                }
                tr.Commit();
                return style.ObjectId;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ObjectId AddLayer(this Database db, string layerName)
        {
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                ObjectId id = OpenOrAdd<LayerTableRecord>(tr, db.LayerTableId, layerName).ObjectId;
                tr.Commit();
                return id;
            }
        }

        /// <summary>
        /// colorIndex is an AutoCAD Color Index: 1 to 255 are colours, 0 means ByBlock and 256
        /// means ByLayer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SetLayerColor(this Database db, string layerName, short colorIndex)
        {
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                LayerTable layers = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
                if (!layers.Has(layerName))
                {
                    return false;
                }
                LayerTableRecord layer = (LayerTableRecord)tr.GetObject(layers[layerName], OpenMode.ForWrite);
                layer.Color = Color.FromColorIndex(ColorMethod.ByAci, colorIndex);
                tr.Commit();
                return true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SetLayerLinetype(this Database db, string layerName, string linetype)
        {
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                LayerTable layers = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
                LinetypeTable linetypes = (LinetypeTable)tr.GetObject(db.LinetypeTableId, OpenMode.ForRead);
                if (!layers.Has(layerName) || !linetypes.Has(linetype))
                {
                    return false;
                }
                LayerTableRecord layer = (LayerTableRecord)tr.GetObject(layers[layerName], OpenMode.ForWrite);
                layer.LinetypeObjectId = linetypes[linetype];
                tr.Commit();
                return true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadLinetype(this Database db, string lineName)
        {
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                LinetypeTable linetypes = (LinetypeTable)tr.GetObject(db.LinetypeTableId, OpenMode.ForRead);
                if (!linetypes.Has(lineName))
                {
                    db.LoadLineTypeFile(lineName, "acad.lin");
                }
                tr.Commit();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ObjectId AddLineType(this Database db, string typeName)
        {
            db.LoadLinetype(typeName);
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                ObjectId id = ((LinetypeTable)tr.GetObject(db.LinetypeTableId, OpenMode.ForRead))[typeName];
                tr.Commit();
                return id;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ObjectId AddTextStyle(this Database db, string styleName, string fontFilename)
        {
            return db.AddTextStyle(styleName, fontFilename, "");
        }

        /// <summary>
        /// The big font file supplies the double-byte characters that an SHX text font lacks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ObjectId AddTextStyle(this Database db, string styleName, string fontFilename, string bigFontFilename)
        {
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                TextStyleTableRecord style = OpenOrAdd<TextStyleTableRecord>(tr, db.TextStyleTableId, styleName);
                style.FileName = fontFilename;
                style.BigFontFileName = bigFontFilename;
                tr.Commit();
                return style.ObjectId;
            }
        }

        /// <summary>
        /// Takes a text style's ObjectId rather than a Database, so it fits the id that
        /// AddTextStyle returns; AnnotativeStates is AutoCAD's three-valued annotative flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetTextStyleProp(this ObjectId styleId, double textSize, double xscale, double obliquingAngle, bool isVertical, bool upsideDown, bool backwards, AnnotativeStates annotative, bool paperOrientation)
        {
            using (Transaction tr = styleId.Database.TransactionManager.StartTransaction())
            {
                TextStyleTableRecord style = (TextStyleTableRecord)tr.GetObject(styleId, OpenMode.ForWrite);
                style.TextSize = textSize;
                style.XScale = xscale;
                style.ObliquingAngle = obliquingAngle;
                style.IsVertical = isVertical;
                // AutoCAD's text generation flags: 2 writes backwards, 4 upside down.
                style.FlagBits = (byte)((backwards ? 2 : 0) | (upsideDown ? 4 : 0));
                style.Annotative = annotative;
                style.SetPaperOrientation(paperOrientation);
                tr.Commit();
            }
        }

        /// <summary>
        /// Opens the record named so in the table for write, adding it first when the table lacks it.
        /// </summary>
        private static T OpenOrAdd<T>(Transaction tr, ObjectId tableId, string name) where T : SymbolTableRecord, new()
        {
            SymbolTable table = (SymbolTable)tr.GetObject(tableId, OpenMode.ForWrite);
            if (table.Has(name))
            {
                return (T)tr.GetObject(table[name], OpenMode.ForWrite);
            }
            T record = new T { Name = name };
            table.Add(record);
            tr.AddNewlyCreatedDBObject(record, true);
            return record;
        }

        /// <summary>
        /// Field names do not always match the block name they hold: Box holds "_BoxBlank" and
        /// RightAngle holds "_Open90", so choose a field by its string.
        /// </summary>
        public struct DimArrowBlock
        {
            public static readonly string ClosedFilled;
            public static readonly string Dot;
            public static readonly string DotSmall;
            public static readonly string DotBlank;
            public static readonly string Origin;
            public static readonly string Origin2;
            public static readonly string Open;
            public static readonly string RightAngle;
            public static readonly string Angle30;
            public static readonly string Closed;
            public static readonly string DotSmallBlank;
            public static readonly string None;
            public static readonly string Oblique;
            public static readonly string BoxFilled;
            public static readonly string Box;
            public static readonly string ClosedBlank;
            public static readonly string TriangleFilled;
            public static readonly string Triangle;
            public static readonly string Integral;
            public static readonly string ArchitecturalTick;

            /// <summary>
            /// Runs before any field is first read, so every name is set by then, and readonly
            /// stops later reassignment.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            static DimArrowBlock()
            {
                ClosedFilled = "";
                Dot = "_Dot";
                DotSmall = "_DotSmall";
                DotBlank = "_DotBlank";
                Origin = "_Origin";
                Origin2 = "_Origin2";
                Open = "_Open";
                RightAngle = "_Open90";
                Angle30 = "_Open30";
                Closed = "_Closed";
                DotSmallBlank = "_Small";
                None = "_None";
                Oblique = "_Oblique";
                BoxFilled = "_BoxFilled";
                Box = "_BoxBlank";
                ClosedBlank = "_ClosedBlank";
                TriangleFilled = "_DatumFilled";
                Triangle = "_DatumBlank";
                Integral = "_Integral";
                ArchitecturalTick = "_ArchTick";
            }
        }
    }
}
