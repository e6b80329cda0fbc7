/*
 * The library's example: it does the host's part with the stand-in's open drawing. It sets up the
 * styles for DIMSCALE [DWGSCALE], prints each one, then puts two lines into model space.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using obsaNex;

// With no arguments the usage line is printed and the process exits with code 1; it returns 0 only
// after a full run.
if (args.Length == 0)
{
    Console.WriteLine("usage: example DIMSCALE [DWGSCALE]");
    return 1;
}
// Invariant culture makes a decimal point parse the same on every locale, so "0.5" is one half;
// text that is not a number throws and ends the run.
double dimScale = double.Parse(args[0], CultureInfo.InvariantCulture);
ObjectIdCollection ids = args.Length > 1
    ? StyleDefinitions.AddStyle(dimScale, double.Parse(args[1], CultureInfo.InvariantCulture))
    : StyleDefinitions.AddStyle(dimScale);

Database db = Application.DocumentManager.MdiActiveDocument.Database;
using Transaction tr = db.TransactionManager.StartTransaction();
foreach (ObjectId id in ids)
{
    SymbolTableRecord record = (SymbolTableRecord)tr.GetObject(id, OpenMode.ForRead);
    // Records other than dimension and text styles, such as the line type and the layers, print
    // their name alone.
    string detail = record switch
    {
        DimStyleTableRecord dim => $": Dimscale {dim.Dimscale}, Dimlfac {dim.Dimlfac}",
        TextStyleTableRecord text => $": TextSize {text.TextSize}",
        _ => "",
    };
    Console.WriteLine($"{record.GetType().Name} {record.Name}{detail}");
}

BaseModel.ToModelSpace(new List<Entity>
{
    new Line(new Point3d(0, 0, 0), new Point3d(100, 0, 0)),
    new Line(new Point3d(0, 0, 0), new Point3d(0, 100, 0)),
});
BlockTable blocks = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
BlockTableRecord modelSpace = (BlockTableRecord)tr.GetObject(blocks[BlockTableRecord.ModelSpace], OpenMode.ForRead);
// Count() is the LINQ extension over the record's entity ids, so it counts everything in model
// space, not just the two lines added above.
Console.WriteLine($"model space holds {modelSpace.Count()} entities");
return 0;
