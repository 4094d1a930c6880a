// Stand-in for the Quadri model behind the task connector: the tasks, features and templates that Quadri would hold,
// kept as model.xml in the folder named by the environment variable QUADRI_MODEL_DIR, so that a run can read and write
// it. Without that folder, Quadri counts as not running. Layout:
//   <quadri version="1.0">
//     <template group="" name="..." path="..."/>
//     <category name="TASKCATEGORY_GENERAL_DESIGN">
//       <task id="t1" name="..." reserved="true">
//         <property key="..." value="..."/>
//         <basis bySelectedTask="true"><select task="t2"/> (features of a basis without tasks) </basis>
//         <feature id="1" category="0"><attribute key="OBJ_NAME" value="..."/> (one geometry) </feature>
//         <task .../> (child tasks)
// Geometries: <point x y z undefinedZ/>, <multi>, <polyline><v x y z/>..</polyline>, <designCurve><polyline/></designCurve>,
// <circle x y z radius/>, <boundedSurface>(ring)</boundedSurface>, <boundedSolid>, <extrusion dx dy dz>(shells)</extrusion>,
// <tin indexes="0 1 2 .."><v x y z/>..</tin>, <grid x y z rows columns size values=".."/>.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Cyvovo.Novapoint.Service;
using Cyvovo.Novapoint.Service.Geometry;

namespace Novapoint.Service.TaskConnector
{
    internal class QuadriModel
    {
        internal const string DirectoryVariable = "QUADRI_MODEL_DIR";
        private static QuadriModel _current;

        internal class TaskData
        {
            public QuadriModel Model;
            public string Id;
            public string Name;
            public bool Reserved;
            public List<KeyValuePair<string, string>> Properties = new List<KeyValuePair<string, string>>();
            public List<Feature> Features = new List<Feature>();
            public BasisData Basis = new BasisData();
            public List<TaskData> Children = new List<TaskData>();
        }

        internal class BasisData
        {
            public bool BySelectedTask = true;
            public List<string> SelectedTaskIds = new List<string>();
            public List<Feature> Features = new List<Feature>();
        }

        internal class TemplateData
        {
            public string Group;
            public string Name;
            public string Path;
        }

        private readonly string _file;
        private readonly Dictionary<string, TaskData> _categories = new Dictionary<string, TaskData>();
        private readonly Dictionary<string, Task> _tasks = new Dictionary<string, Task>();
        private readonly Dictionary<string, Task> _roots = new Dictionary<string, Task>();

        internal Version Version { get; private set; } = new Version(1, 0);
        internal List<TemplateData> Templates { get; } = new List<TemplateData>();
        internal int TransactionDepth { get; set; }
        internal bool IsConnected { get; private set; } = true;

        private QuadriModel(string file)
        {
            _file = file;
        }

        internal static QuadriModel Connect()
        {
            if (_current != null)
                return _current;
            var directory = Environment.GetEnvironmentVariable(DirectoryVariable);
            if (string.IsNullOrEmpty(directory) || !Directory.Exists(directory))
                throw new Exception("Quadri is not running: no model folder (" + DirectoryVariable + ") at '" + directory + "'.");
            var model = new QuadriModel(Path.Combine(directory, "model.xml"));
            if (File.Exists(model._file))
                model.Read(XDocument.Load(model._file).Root);
            return _current = model;
        }

        internal static void Disconnect()
        {
            if (_current != null)
                _current.IsConnected = false;
            _current = null;
        }

        internal void CheckConnected()
        {
            if (!IsConnected)
                throw new Exception("The connection to Quadri is closed.");
        }

        /// <summary>Writes the model, unless a transaction is open (its end writes it).</summary>
        internal void Changed()
        {
            if (TransactionDepth == 0)
                Write().Save(_file);
        }

        internal Task FindTask(string id) => id != null && _tasks.TryGetValue(id, out var task) ? task : null;

        internal Task CategoryRoot(string category)
        {
            // A category without tasks in the model gives an empty root, which is not written.
            if (!_roots.TryGetValue(category, out var root))
                root = _roots[category] = new Task(new TaskData { Model = this, Id = category, Name = category }, Enumerable.Empty<Task>());
            return root;
        }

        internal int NextFeatureId() => _categories.Values.SelectMany(AllTasks)
            .SelectMany(t => t.Features.Concat(t.Basis.Features)).Select(f => f.Id).DefaultIfEmpty(0).Max() + 1;

        private static IEnumerable<TaskData> AllTasks(TaskData task) => new[] { task }.Concat(task.Children.SelectMany(AllTasks));

        private Task BuildTask(TaskData data)
        {
            var task = new Task(data, data.Children.Select(BuildTask));
            _tasks[data.Id] = task;
            return task;
        }

        #region Reading

        private void Read(XElement root)
        {
            Version = new Version((string)root.Attribute("version") ?? "1.0");
            foreach (var t in root.Elements("template"))
                Templates.Add(new TemplateData { Group = (string)t.Attribute("group") ?? "", Name = (string)t.Attribute("name"), Path = (string)t.Attribute("path") });
            foreach (var c in root.Elements("category"))
            {
                var name = (string)c.Attribute("name");
                var data = _categories[name] = new TaskData { Model = this, Id = name, Name = name };
                data.Children.AddRange(c.Elements("task").Select(e => ReadTask(e, name)));
                _roots[name] = BuildTask(data);
            }
        }

        private TaskData ReadTask(XElement e, string parentId)
        {
            var data = new TaskData
            {
                Model = this,
                Name = (string)e.Attribute("name") ?? "",
                Reserved = (bool?)e.Attribute("reserved") ?? false,
            };
            data.Id = (string)e.Attribute("id") ?? parentId + "/" + data.Name;
            data.Properties.AddRange(e.Elements("property").Select(p => new KeyValuePair<string, string>((string)p.Attribute("key"), (string)p.Attribute("value"))));
            data.Features.AddRange(e.Elements("feature").Select(ReadFeature));
            var basis = e.Element("basis");
            if (basis != null)
            {
                data.Basis.BySelectedTask = (bool?)basis.Attribute("bySelectedTask") ?? true;
                data.Basis.SelectedTaskIds.AddRange(basis.Elements("select").Select(s => (string)s.Attribute("task")));
                data.Basis.Features.AddRange(basis.Elements("feature").Select(ReadFeature));
            }
            data.Children.AddRange(e.Elements("task").Select(c => ReadTask(c, data.Id)));
            return data;
        }

        private static Feature ReadFeature(XElement e) => new Feature
        {
            Id = (int?)e.Attribute("id") ?? 0,
            Category = (int?)e.Attribute("category") ?? 0,
            Attributes = e.Elements("attribute").Select(a => new KeyValuePair<string, string>((string)a.Attribute("key"), (string)a.Attribute("value"))).ToList(),
            Geometry = e.Elements().Where(g => g.Name != "attribute").Select(ReadGeometry).FirstOrDefault(),
        };

        private static double D(XElement e, string name) => double.Parse((string)e.Attribute(name) ?? "0", CultureInfo.InvariantCulture);

        private static NDAPI_Point ReadPoint(XElement e) => new NDAPI_Point(D(e, "x"), D(e, "y"), D(e, "z")) { HasUndifinedZ = (bool?)e.Attribute("undefinedZ") ?? false };

        private static NDAPI_Polyline ReadPolyline(XElement e)
        {
            var polyline = new NDAPI_Polyline();
            polyline.Vertices.AddRange(e.Elements("v").Select(v => new PolylineVertex(D(v, "x"), D(v, "y"), D(v, "z"))));
            return polyline;
        }

        private static IEnumerable<T> Numbers<T>(XElement e, string name, Func<string, T> parse) =>
            ((string)e.Attribute(name) ?? "").Split(new[] { ' ', ',', '\n', '\t' }, StringSplitOptions.RemoveEmptyEntries).Select(parse);

        internal static Geometry ReadGeometry(XElement e)
        {
            switch (e.Name.LocalName)
            {
                case "point": return ReadPoint(e);
                case "polyline": return ReadPolyline(e);
                case "designCurve": return new NDAPI_DesignCurve { ComputedCurve = ReadPolyline(e.Element("polyline")) };
                case "circle": return new NDAPI_Circle { Center = ReadPoint(e), Radius = D(e, "radius") };
                case "boundedSurface": return new NDAPI_BoundedSurface { OuterRing = e.Elements().Select(ReadGeometry).FirstOrDefault() };
                case "multi":
                    var multi = new NDAPI_MultiGeometry();
                    multi.Geometries.AddRange(e.Elements().Select(ReadGeometry));
                    return multi;
                case "boundedSolid":
                    var solid = new NDAPI_BoundedSolid();
                    solid.Boundaries.AddRange(e.Elements().Select(ReadGeometry));
                    return solid;
                case "extrusion":
                    var extrusion = new NDAPI_ExtrusionSolid { Direction = new[] { D(e, "dx"), D(e, "dy"), D(e, "dz") } };
                    extrusion.Shells.AddRange(e.Elements().Select(ReadGeometry));
                    return extrusion;
                case "tin":
                    var tin = new NDAPI_TinSurface();
                    tin.Indexes.AddRange(Numbers(e, "indexes", s => uint.Parse(s, CultureInfo.InvariantCulture)));
                    tin.Vertexes.AddRange(e.Elements("v").Select(ReadPoint));
                    return tin;
                case "grid":
                    var grid = new NDAPI_GridSurface
                    {
                        LowleftCorner = ReadPoint(e),
                        NumberOfRows = (int)e.Attribute("rows"),
                        NumberOfColumns = (int)e.Attribute("columns"),
                        GridSize = D(e, "size"),
                    };
                    grid.GridValues.AddRange(Numbers(e, "values", s => double.Parse(s, CultureInfo.InvariantCulture)));
                    return grid;
                default:
                    throw new Exception("Unknown geometry <" + e.Name + "> in the Quadri model.");
            }
        }

        #endregion

        #region Writing

        private XElement Write() => new XElement("quadri", new XAttribute("version", Version),
            Templates.Select(t => new XElement("template", new XAttribute("group", t.Group ?? ""), new XAttribute("name", t.Name), new XAttribute("path", t.Path))),
            _categories.Select(c => new XElement("category", new XAttribute("name", c.Key), c.Value.Children.Select(WriteTask))));

        private static XElement WriteTask(TaskData t) => new XElement("task",
            new XAttribute("id", t.Id), new XAttribute("name", t.Name), new XAttribute("reserved", t.Reserved),
            t.Properties.Select(p => new XElement("property", new XAttribute("key", p.Key), new XAttribute("value", p.Value ?? ""))),
            new XElement("basis", new XAttribute("bySelectedTask", t.Basis.BySelectedTask),
                t.Basis.SelectedTaskIds.Select(id => new XElement("select", new XAttribute("task", id))),
                t.Basis.Features.Select(WriteFeature)),
            t.Features.Select(WriteFeature),
            t.Children.Select(WriteTask));

        private static XElement WriteFeature(Feature f) => new XElement("feature", new XAttribute("id", f.Id), new XAttribute("category", f.Category),
            f.Attributes.Select(a => new XElement("attribute", new XAttribute("key", a.Key ?? ""), new XAttribute("value", a.Value ?? ""))),
            f.Geometry == null ? null : WriteGeometry(f.Geometry));

        private static string N(double value) => value.ToString("R", CultureInfo.InvariantCulture);

        private static object[] Xyz(double x, double y, double z) => new object[] { new XAttribute("x", N(x)), new XAttribute("y", N(y)), new XAttribute("z", N(z)) };

        private static XElement WritePoint(string name, NDAPI_Point p) => new XElement(name, Xyz(p.X, p.Y, p.Z), p.HasUndifinedZ ? new XAttribute("undefinedZ", true) : null);

        private static XElement WritePolyline(NDAPI_Polyline p) => new XElement("polyline", p.Vertices.Select(v => new XElement("v", Xyz(v.x, v.y, v.z))));

        internal static XElement WriteGeometry(Geometry geometry)
        {
            switch (geometry)
            {
                case NDAPI_Point p: return WritePoint("point", p);
                case NDAPI_Polyline p: return WritePolyline(p);
                case NDAPI_DesignCurve c: return new XElement("designCurve", WritePolyline(c.ComputedCurve));
                case NDAPI_Circle c: return new XElement("circle", WritePoint("c", c.Center).Attributes(), new XAttribute("radius", N(c.Radius)));
                case NDAPI_BoundedSurface s: return new XElement("boundedSurface", s.OuterRing == null ? null : WriteGeometry(s.OuterRing));
                case NDAPI_MultiGeometry m: return new XElement("multi", m.Geometries.Where(g => g != null).Select(WriteGeometry));
                case NDAPI_BoundedSolid s: return new XElement("boundedSolid", s.Boundaries.Select(WriteGeometry));
                case NDAPI_ExtrusionSolid e:
                    return new XElement("extrusion", new XAttribute("dx", N(e.Direction[0])), new XAttribute("dy", N(e.Direction[1])), new XAttribute("dz", N(e.Direction[2])),
                        e.Shells.Select(WriteGeometry));
                case NDAPI_TinSurface t:
                    return new XElement("tin", new XAttribute("indexes", string.Join(" ", t.Indexes)), t.Vertexes.Select(v => WritePoint("v", v)));
                case NDAPI_GridSurface g:
                    return new XElement("grid", WritePoint("g", g.LowleftCorner).Attributes(), new XAttribute("rows", g.NumberOfRows),
                        new XAttribute("columns", g.NumberOfColumns), new XAttribute("size", N(g.GridSize)),
                        new XAttribute("values", string.Join(" ", g.GridValues.Select(N))));
                case NDAPI_Surface s:
                    return WriteGeometry(GeometryHelper.ToTin(s));
                default:
                    throw new Exception("Geometry " + geometry.GetType().Name + " cannot be stored.");
            }
        }

        #endregion
    }
}
