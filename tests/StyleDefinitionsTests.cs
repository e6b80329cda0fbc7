/*
 * Tests StyleDefinitions.AddStyle and the drawing helpers for dimension styles, layers, line types
 * and text styles on the in-memory drawing. Tests on the active drawing share its records across
 * the run, while the others build their own Database. Open reads through a short transaction that
 * hands out the stored object, so a record read once keeps showing later changes.
 */
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using obsaNex;
using Xunit;

// The active drawing is one for the whole run, so tests that use it run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StyleDefinitionsTests
{
    private static T Open<T>(ObjectId id) where T : DBObject
    {
        using Transaction tr = id.Database.TransactionManager.StartTransaction();
        return (T)tr.GetObject(id, OpenMode.ForRead);
    }

    [Fact]
    public void AddStyleReturnsSixIdsAndUpdatesTheDimStyle()
    {
        ObjectIdCollection ids = StyleDefinitions.AddStyle(50, 100);
        // The expected order is the CENTER line type, the AXIS, DIM and TEXT layers, the TEXT text
        // style and the DIM dimension style, which the next lines rely on by index.
        Assert.Equal(new[] { "CENTER", "AXIS", "DIM", "TEXT", "TEXT", "DIM" }, ids.Select(id => Open<SymbolTableRecord>(id).Name));
        Assert.Equal(ids[0], Open<LayerTableRecord>(ids[1]).LinetypeObjectId);
        Assert.Equal(new short[] { 1, 3, 7 }, new[] { ids[1], ids[2], ids[3] }.Select(id => Open<LayerTableRecord>(id).Color.ColorIndex));
        Assert.Equal(125, Open<TextStyleTableRecord>(ids[4]).TextSize);
        DimStyleTableRecord dim = Open<DimStyleTableRecord>(ids[5]);
        Assert.Equal((50.0, 100.0), (dim.Dimscale, dim.Dimlfac));

        // A second call with the same names gives back the same ids, and with DWGSCALE left out
        // Dimlfac becomes 1 on the record already read.
        ObjectIdCollection again = StyleDefinitions.AddStyle(20);
        Assert.Equal(ids, again);
        Assert.Equal((20.0, 1.0), (dim.Dimscale, dim.Dimlfac));
    }

    [Fact]
    public void NamedArrowBecomesDimblkAndClosedFilledIsNull()
    {
        Database db = Application.DocumentManager.MdiActiveDocument.Database;
        DimStyleTableRecord dot = Open<DimStyleTableRecord>(db.AddDimStyle("ARROWS", 1, StyleDefinitions.DimArrowBlock.Dot, 1));
        Assert.Equal(Open<BlockTable>(db.BlockTableId)["_Dot"], dot.Dimblk);
        Assert.False(dot.Dimblk.IsNull);
        // Defining the same style name again rewrites the existing record, so dot now shows closed
        // filled as a null Dimblk.
        db.AddDimStyle("ARROWS", 1, StyleDefinitions.DimArrowBlock.ClosedFilled, 1);
        Assert.True(dot.Dimblk.IsNull);

        // Each field names its own arrowhead, and the drawing accepts each as DIMBLK.
        string[] arrows = typeof(StyleDefinitions.DimArrowBlock).GetFields().Select(f => (string)f.GetValue(null)!).ToArray();
        foreach (string arrow in arrows)
            db.AddDimStyle("ARROWS", 1, arrow, 1);
        // Block names ignore case, so fields differing only in case would name one block; this
        // check rules that out.
        Assert.Equal(arrows.Length, arrows.Distinct(System.StringComparer.OrdinalIgnoreCase).Count());
    }

    [Fact]
    public void LayerRules()
    {
        Database db = new Database(true, true);
        ObjectId layer = db.AddLayer("WALL");
        Assert.Equal(layer, db.AddLayer("WALL"));
        Assert.False(db.SetLayerColor("NONE", 2));
        Assert.False(db.SetLayerLinetype("NONE", "CENTER"));
        // A missing layer, or a line type not yet in the table, makes the setters return false
        // rather than throw.
        Assert.False(db.SetLayerLinetype("WALL", "DASHED"));

        Assert.True(db.SetLayerColor("WALL", 2));
        ObjectId dashed = db.AddLineType("DASHED");
        Assert.True(db.SetLayerLinetype("WALL", "DASHED"));
        Assert.Equal(2, Open<LayerTableRecord>(layer).Color.ColorIndex);
        Assert.Equal(dashed, Open<LayerTableRecord>(layer).LinetypeObjectId);
    }

    [Fact]
    public void LinetypeLoadedTwiceDoesNotFail()
    {
        Database db = new Database(true, true);
        db.LoadLinetype("HIDDEN");
        // The drawing throws when a line type is loaded twice, so this passes only if LoadLinetype
        // avoids or absorbs the repeat.
        db.LoadLinetype("HIDDEN");
        Assert.Equal("HIDDEN", Open<LinetypeTableRecord>(db.AddLineType("HIDDEN")).Name);
    }

    [Fact]
    public void TextStyleProperties()
    {
        ObjectId id = new Database(true, true).AddTextStyle("NOTES", "txt.shx");
        id.SetTextStyleProp(3.5, 0.8, 0.2, true, true, false, AnnotativeStates.True, true);
        TextStyleTableRecord style = Open<TextStyleTableRecord>(id);
        Assert.Equal(("txt.shx", ""), (style.FileName, style.BigFontFileName));
        Assert.Equal((3.5, 0.8, 0.2, true), (style.TextSize, style.XScale, style.ObliquingAngle, style.IsVertical));
        Assert.Equal((4, AnnotativeStates.True, true), (style.FlagBits, style.Annotative, style.PaperOrientation));

        id.SetTextStyleProp(3.5, 1, 0, false, false, true, AnnotativeStates.False, false);
        Assert.Equal(2, style.FlagBits);
    }
}
