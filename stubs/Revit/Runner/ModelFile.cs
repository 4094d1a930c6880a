// Stand-in for Revit's model files: reads the stand-in's own small model format (XML, see ../sample.rvtx) into a
// Document. Every element gets its category; a box element gets a box-shaped solid as geometry.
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
                c => new Category((long)c.Attribute("id"), (string)c.Attribute("name")));
            foreach (var e in root.Elements("Element"))
            {
                var element = new Element { Name = (string)e.Attribute("name") };
                if ((string)e.Attribute("category") is { } categoryName && categories.TryGetValue(categoryName, out var category))
                    element.Category = category;
                document.AddElement(element);
            }

            return document;
        }

        internal static double Number(XAttribute attribute) => double.Parse(attribute.Value, CultureInfo.InvariantCulture);
    }
}
