/*
 * Checks BaseModel from outside: setting properties raises PropertyChanged with their names in
 * order, XML serialization writes the drawing name and scales but leaves out the ids and the
 * image, and ToModelSpace appends entities to the model space of the active drawing, which is one
 * static document for the whole run.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using obsaNex;
using Xunit;

public class BaseModelTests
{
    [Fact]
    public void SettingAPropertyRaisesPropertyChanged()
    {
        var model = new BaseModel();
        var names = new List<string>();
        model.PropertyChanged += (sender, e) => names.Add(e.PropertyName);
        model.DimScale = 50;
        model.SheetTitle = "Plan";
        Assert.Equal(new[] { "DimScale", "SheetTitle" }, names);
    }

    [Fact]
    public void XmlWritesScalesAndNamesButNotIdsOrImage()
    {
        var writer = new StringWriter();
        new XmlSerializer(typeof(BaseModel)).Serialize(writer, new BaseModel { DwgName = "A-101", DimScale = 50, DwgScale = 100 });
        string xml = writer.ToString();
        Assert.Contains("<DwgName>A-101</DwgName>", xml);
        Assert.Contains("<DimScale>50</DimScale>", xml);
        Assert.Contains("<DwgScale>100</DwgScale>", xml);
        foreach (string skipped in new[] { "eTxt", "eStr_X", "eStrAn_X", "CADImage>" })
            Assert.DoesNotContain(skipped, xml);
    }

    [Fact]
    public void ToModelSpaceAppendsToTheActiveDrawing()
    {
        Database db = Application.DocumentManager.MdiActiveDocument.Database;
        var lines = new List<Entity> { new Line(new Point3d(0, 0, 0), new Point3d(10, 0, 0)), new Line(new Point3d(0, 0, 0), new Point3d(0, 10, 0)) };
        BaseModel.ToModelSpace(lines);
        using Transaction tr = db.TransactionManager.StartTransaction();
        var modelSpace = (BlockTableRecord)tr.GetObject(((BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead))[BlockTableRecord.ModelSpace], OpenMode.ForRead);
        // The active drawing lives for the whole run and may already hold entities, so only the
        // last two model-space ids are compared, in the order the lines were given.
        Assert.Equal(lines.Select(e => e.ObjectId), modelSpace.TakeLast(2));
    }
}
