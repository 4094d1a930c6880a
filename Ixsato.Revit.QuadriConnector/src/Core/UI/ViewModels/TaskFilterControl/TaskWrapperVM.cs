using Ixsato.Quadri.TaskConnector.Wrapper;

using System.Collections.Generic;
using System.Linq;

namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.TaskFilterControl
{
    public class TaskWrapperVM
        : TreeCheckItem
    {
        #region Fields
        private readonly TaskWrapper _task;
        #endregion

        public TaskWrapperVM(TaskWrapper task)
        {
            _task = task;

            Initialize();
        }

        #region Properties
        public TaskWrapper Task => _task;

        /// <summary>
        /// The view models of the task's child tasks.
        /// </summary>
        public List<TaskWrapperVM> Children => Items.OfType<TaskWrapperVM>().ToList();

        /// <summary>
        /// Set by the task filter on every node that has children.
        /// </summary>
        public bool HasChild { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// The node's ancestors, nearest first.
        /// </summary>
        public IEnumerable<TaskWrapperVM> Parents() => GetParentItems().OfType<TaskWrapperVM>();

        /// <summary>
        /// The node and every node below it, depth first; <paramref name="children"/> gives a node's children.
        /// </summary>
        public IEnumerable<TaskWrapperVM> Flatten(Func<TaskWrapperVM, IEnumerable<TaskWrapperVM>> children)
            => new[] { this }.Concat(children(this).SelectMany(c => c.Flatten(children)));

        /// <summary>
        /// Names the node after its Quadri task and adds a node for each child task.
        /// </summary>
        private void Initialize()
        {
            _header = Task.Parent?.Name;
            foreach (var child in Task.ChildTaskWrapper)
                _items.Add(new TaskWrapperVM(child));
        }
        #endregion
    }
}
