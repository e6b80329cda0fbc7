/*
 * Holds the state shared by a drawn diagram: the ObjectIds eTxt, eStr_X and eStrAn_X, a preview
 * image with its sizes, the dimension and drawing scales, names and a calculated flag. It
 * implements INotifyPropertyChanged so bindings can see changes, and XML and binary serialization
 * skip the drawing ids, the image and the event.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization.Json;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

using System.Windows;
using System.Windows.Media;

using eBridge;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Customization;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.GraphicsInterface;
using PropertyChanged;
using Exception = Autodesk.AutoCAD.Runtime.Exception;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace obsaNex
{
    public class BaseModel : INotifyPropertyChanged
    {
        /// <summary>
        /// ObjectIds are valid only while the drawing is open in this session, so they are kept out
        /// of XML and would not carry over to a later load.
        /// </summary>
        [XmlIgnore]
        public ObjectId eTxt;

        [XmlIgnore]
        public ObjectId eStr_X;

        [XmlIgnore]
        public ObjectId eStrAn_X;

        /// <summary>
        /// Excluded from XML, while the numeric width and height properties below are still
        /// written.
        /// </summary>
        [XmlIgnore]
        public ImageSource CADImage { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public double CADImageWidth { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public double CADImageHeight { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public double Scale { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public double BitmapWidth { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public double BitmapHeight { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public double DimScale { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public double DwgScale { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string DwgName { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string SheetTitle { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        /// <summary>
        /// Starts true, so a new model counts as calculated until a caller sets it false.
        /// </summary>
        public bool IsCalculated { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; } = true;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ToModelSpace(List<Entity> entities)
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            using (doc.LockDocument())
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                BlockTable blocks = (BlockTable)tr.GetObject(doc.Database.BlockTableId, OpenMode.ForRead);
                BlockTableRecord modelSpace = (BlockTableRecord)tr.GetObject(blocks[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                foreach (Entity entity in entities)
                {
                    modelSpace.AppendEntity(entity);
                    tr.AddNewlyCreatedDBObject(entity, true);
                }
                tr.Commit();
            }
        }

        /// <summary>
        /// The field: target puts NonSerialized on the compiler-made backing field, so subscribed
        /// handlers are not written by BinaryFormatter.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler? PropertyChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerNonUserCode]
        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
