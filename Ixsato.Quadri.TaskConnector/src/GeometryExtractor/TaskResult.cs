/*
 * Root of the tree the builders walk: the selected Novapoint task as parent and its QuadriTask
 * groups as children, adding nothing to QuadriTree.
 */
using Ixsato.Quadri.TaskConnector.DB;

namespace Ixsato.Quadri.TaskConnector.GeometryExtractor
{
    using System.Collections.Generic;

    public class TaskResult : QuadriTree<Novapoint.Service.TaskConnector.Task, QuadriTask>
    {
        public TaskResult(Novapoint.Service.TaskConnector.Task parent, IEnumerable<QuadriTask> children) : base(parent, children)
        {
        }
    }
}
