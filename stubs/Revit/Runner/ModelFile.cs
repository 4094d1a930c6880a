// Stand-in for Revit's model files: reads the stand-in's own small model format (XML, see ../sample.rvtx) into a
// Document: categories, worksets, 3D views and elements; an element gets its category and workset, and with a box
// (x y z dx dy dz, in feet) a box-shaped solid as geometry.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Runner
{
    internal static class ModelFile
    {
        internal static Document Load(Application application, string path)
        {
            var root = XDocument.Load(path).Root;
            var document = new Document(application, System.IO.Path.GetFullPath(path), (string)root.Attribute("title"));
            var categories = root.Elements("Category").ToDictionary(
                c => (string)c.Attribute("name"),
                c => document.Settings.Categories.Add(new Category((long)c.Attribute("id"), (string)c.Attribute("name"))));
            var worksets = root.Elements("Workset").ToDictionary(w => (string)w.Attribute("name"), w => document.AddWorkset((string)w.Attribute("name")));
            foreach (var v in root.Elements("View3D"))
                document.AddElement(new View3D { Name = (string)v.Attribute("name") });
            foreach (var e in root.Elements("Element"))
            {
                var element = new Element { Name = (string)e.Attribute("name") };
                if ((string)e.Attribute("category") is { } categoryName && categories.TryGetValue(categoryName, out var category))
                    element.Category = category;
                if ((string)e.Attribute("workset") is { } worksetName && worksets.TryGetValue(worksetName, out var workset))
                    element.WorksetId = workset.Id;
                if ((string)e.Attribute("box") is { } box)
                    element.Geometry.Add(_box(box.Split(' ').Select(n => double.Parse(n, CultureInfo.InvariantCulture)).ToArray()));
                document.AddElement(element);
            }

            return document;
        }

        private static Solid _box(double[] b)
        {
            XYZ p0 = new XYZ(b[0], b[1], b[2]), p1 = new XYZ(b[0] + b[3], b[1], b[2]), p2 = new XYZ(b[0] + b[3], b[1] + b[4], b[2]), p3 = new XYZ(b[0], b[1] + b[4], b[2]);
            var profile = CurveLoop.Create(new List<Curve> { Line.CreateBound(p0, p1), Line.CreateBound(p1, p2), Line.CreateBound(p2, p3), Line.CreateBound(p3, p0) });
            return GeometryCreationUtilities.CreateExtrusionGeometry(new List<CurveLoop> { profile }, XYZ.BasisZ, b[5]);
        }
    }
}
