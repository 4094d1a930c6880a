// Stand-in for the Quadri task connector's task model (Novapoint.Service.TaskConnector), written from its callers in
// 014, 015 and 027: tasks with child tasks, properties, a reservation, features and a calculation basis, as kept by
// QuadriModel in the model folder.
using System.Collections.Generic;
using System.Linq;

namespace Novapoint.Service.TaskConnector
{
    /// <summary>The error type of the task connector.</summary>
    public class Exception : System.Exception
    {
        public Exception(string message) : base(message) { }
    }

    public class FeatureSet : List<Feature>
    {
        public FeatureSet() { }
        public FeatureSet(IEnumerable<Feature> features) : base(features) { }
    }

    /// <summary>A folder of tasks; the callers only name the type.</summary>
    public class TaskFolder
    {
    }

    /// <summary>A Quadri feature: attributes and a geometry; Surface and Line carry a feature to be created.</summary>
    public class Feature
    {
        public int Id { get; set; }
        /// <summary>The numeric category code of the feature.</summary>
        public int Category { get; set; }
        public List<KeyValuePair<string, string>> Attributes { get; set; } = new List<KeyValuePair<string, string>>();
        public Cyvovo.Novapoint.Service.Geometry.Geometry Geometry { get; set; }
        public List<Cyvovo.Novapoint.Service.Geometry.NDAPI_Surface> Surface { get; set; }
        public Cyvovo.Novapoint.Service.Geometry.NDAPI_Polyline Line { get; set; }
    }

    public class Task
    {
        public enum DeleteMode
        {
            DeleteFeatures
        }

        private readonly QuadriModel.TaskData _data;

        internal Task(QuadriModel.TaskData data, IEnumerable<Task> childTasks)
        {
            _data = data;
            ChildTasks = childTasks.ToList();
        }

        internal string Id => _data.Id;
        internal QuadriModel Model => _data.Model;
        public string Name => _data.Name;
        public List<Task> ChildTasks { get; }
        public List<KeyValuePair<string, string>> Properties => _data.Properties;
        public FeatureSet Features => new FeatureSet(_data.Features);

        /// <summary>Evaluates the task's calculation basis against the model as it is now.</summary>
        public CalculationBasisQuery CalculationBasisQuery => new CalculationBasisQuery(this, _data.Basis);

        /// <summary>Deletes every feature of the task; needs the connection the task was read through.</summary>
        public void Delete(DeleteMode mode)
        {
            Model.CheckConnected();
            _data.Features.Clear();
            Model.Changed();
        }

        /// <summary>
        /// Stores a copy of the feature in the task. Needs a valid session on this task. A feature sent with Surface and
        /// Line is stored with a multi-geometry of TIN surfaces and that polyline, as Quadri keeps them.
        /// </summary>
        public void CreateFeature(Session session, Feature feature)
        {
            Model.CheckConnected();
            if (session == null || !session.IsValidSession() || session.Task.Id != Id)
                throw new Exception("No valid session is started on task '" + Name + "'.");
            if (feature == null)
                throw new Exception("No feature given.");

            var geometry = feature.Geometry;
            if (geometry == null)
            {
                var multi = new Cyvovo.Novapoint.Service.Geometry.NDAPI_MultiGeometry();
                multi.Geometries.AddRange((feature.Surface ?? new List<Cyvovo.Novapoint.Service.Geometry.NDAPI_Surface>()).Select(GeometryHelper.ToTin));
                if (feature.Line != null && feature.Line.Vertices.Count > 0)
                    multi.Geometries.Add(feature.Line);
                geometry = multi;
            }

            _data.Features.Add(new Feature
            {
                Id = feature.Id != 0 ? feature.Id : Model.NextFeatureId(),
                Category = feature.Category,
                Attributes = feature.Attributes.ToList(),
                Geometry = geometry,
            });
            Model.Changed();
        }

        internal bool IsReserved => _data.Reserved;
        internal QuadriModel.TaskData Data() => _data;
    }

    /// <summary>
    /// The calculation basis of a task: the tasks the user selected as its basis and the features they give, overall
    /// and per selected task; features of a basis defined without tasks stand in the basis itself.
    /// </summary>
    public class CalculationBasisQuery
    {
        private readonly Task _task;
        private readonly QuadriModel.BasisData _basis;

        internal CalculationBasisQuery(Task task, QuadriModel.BasisData basis)
        {
            _task = task;
            _basis = basis;
        }

        public List<Task> SelectedTasks => _basis.SelectedTaskIds.Select(id => _task.Model.FindTask(id)).ToList();

        public FeatureSet ResultFeatures => new FeatureSet(SelectedTasks.Where(t => t != null).SelectMany(t => t.Features).Concat(_basis.Features));

        /// <summary>
        /// The features of each selected task. Empty when the basis was not made by selecting tasks (a selected task that
        /// does not take part in selection keeps no per-task result).
        /// </summary>
        public Dictionary<Task, FeatureSet> ResultFeaturesBySelectedTask => _basis.BySelectedTask
            ? SelectedTasks.Where(t => t != null).ToDictionary(t => t, t => t.Features)
            : new Dictionary<Task, FeatureSet>();

        /// <summary>The result features with their geometry tessellated into surfaces and a line.</summary>
        public FeatureSet ConvertedResultFeatures => new FeatureSet(ResultFeatures.Select(GeometryHelper.Convert));
    }
}
