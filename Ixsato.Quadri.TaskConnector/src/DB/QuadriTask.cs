/*
 * Two-level tree: a Novapoint Task as parent with QuadriFeature children, each of which holds its
 * own geometries.
 */
using Ixsato.Quadri.TaskConnector.Exceptions;
using Novapoint.Service.TaskConnector;
using System.Collections.Generic;

namespace Ixsato.Quadri.TaskConnector.DB {
    public class QuadriTask : QuadriTree<Task, QuadriFeature> {
        public QuadriTask(Task parent, IEnumerable<QuadriFeature> children) : base(parent, children) { }
    }
}
