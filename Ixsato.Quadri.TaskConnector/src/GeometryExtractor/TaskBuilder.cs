/*
 * Gathers the features of a selected Novapoint task into a TaskResult, grouping them into
 * QuadriTask entries by the task's calculation basis type. Each non-null feature is wrapped in a
 * QuadriFeature together with its flattened geometries from GetGeometries.
 */
using Ixsato.Quadri.TaskConnector.DB;
using Ixsato.Quadri.TaskConnector.Extensions;
using Novapoint.Service.TaskConnector;
using System.Linq;

namespace Ixsato.Quadri.TaskConnector.GeometryExtractor
{
    public class TaskBuilder
    {
        public TaskBuilder()
        {
        }

        public TaskResult Build(Novapoint.Service.TaskConnector.Task selectedTask)
        {
            switch (selectedTask.GetCalculationBasisType())
            {
                case CalculationBasisType.ByTask:
                    return this._taskResultByTask(selectedTask);

                case CalculationBasisType.OneTask:
                    return this._taskResultOneTask(selectedTask);

                case CalculationBasisType.NoTask:
                    return this._taskResultNoTask(selectedTask);

                // Callers must check for null: GeometryConvertionBuilder.Build reads Children from
                // its argument.
                case CalculationBasisType.Invalid:
                default:
                    return null;
            }
        }

        private TaskResult _taskResultByTask(Novapoint.Service.TaskConnector.Task task)
        {
            var q = task.CalculationBasisQuery;
            var c = new System.Collections.Generic.List<QuadriTask>();
            foreach (var kvp in q.ResultFeaturesBySelectedTask)
            {
                // One QuadriTask per selected task; its features are passed as an unevaluated
                // Where/Select query.
                c.Add(new QuadriTask(kvp.Key, kvp.Value.Where(f => f != null).Select(f => new QuadriFeature(f, f.GetGeometries()))));
            }
            return new TaskResult(task, c.ToArray());
        }

        private TaskResult _taskResultOneTask(Novapoint.Service.TaskConnector.Task task)
        {
            var q = task.CalculationBasisQuery;
            // All result features go under the first selected task; First throws
            // InvalidOperationException when none is selected.
            var c = new QuadriTask(q.SelectedTasks.First(), q.ResultFeatures.Where(f => f != null).Select(f => new QuadriFeature(f, f.GetGeometries())));
            return new TaskResult(task, new QuadriTask[] { c });
        }

        private TaskResult _taskResultNoTask(Novapoint.Service.TaskConnector.Task task)
        {
            var q = task.CalculationBasisQuery;
            // With no task basis, the single group has a null task.
            var c = new QuadriTask(null, q.ResultFeatures.Where(f => f != null).Select(f => new QuadriFeature(f, f.GetGeometries())));
            return new TaskResult(task, new QuadriTask[] { c });
        }
    }
}
