/*
 * Builds a tree of wrappers that mirrors the task hierarchy below one root task. A public factory
 * fetches the root for a task category. Each wrapper's _initialize then recursively wraps its
 * child tasks through the private creators, so the whole subtree exists once the factory returns.
 * The plain variant keeps every child, sorted by name. The property variant keeps only children
 * that pass the TaskTreeContainsProperties or PropertiesMatch checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixsato.Core.Collections.Generic;
using Cyvovo.Novapoint.NDAPI;
using Ixsato.Quadri.TaskConnector.DB;
using Ixsato.Quadri.TaskConnector.Extensions;
using Novapoint.Service.TaskConnector;

namespace Ixsato.Quadri.TaskConnector.Wrapper
{
    public class TaskWrapper : IChildItem<Task>
    {
        #region Fields

        /// <summary>
        /// Filled only by _initialize, which appends, so each wrapper must be initialized exactly
        /// once.
        /// </summary>
        private List<TaskWrapper> _childTaskWrapper;
        private Task _parent;
        #endregion

        #region Creators

        //
        // Creation
        //
        private static TaskWrapper _createFromTask(Task task)
        {
            var taskWrapper = new TaskWrapper(task);
            taskWrapper._initialize();
            return taskWrapper;
        }

        private static TaskWrapper _createFromTaskAndProperties(Task task, IEnumerable<PropertyBase> propertiesMatch)
        {
            var taskWrapper = new TaskWrapper(task);
            taskWrapper._initialize(propertiesMatch);
            return taskWrapper;
        }

        /// <summary>
        /// Wraps the task that TaskConnectionManager returns for the category, passing onlyReserved
        /// through, and builds its full unfiltered subtree.
        /// </summary>
        public static TaskWrapper CreateFromTaskCategory(DCM_NDAPI.TaskCategories taskCategory,
                                                         bool onlyReserved = false)
        {
            var taskWrapper = new TaskWrapper(TaskConnectionManager.GetTasks(taskCategory, onlyReserved));
            taskWrapper._initialize();
            return taskWrapper;
        }

        /// <summary>
        /// The filter applies below the root only: the root task is always wrapped, and only its
        /// descendants are tested against propertiesMatch.
        /// </summary>
        public static TaskWrapper CreateFromTaskCategoryAndProperties(DCM_NDAPI.TaskCategories taskCategory,
                                                                      IEnumerable<PropertyBase> propertiesMatch,
                                                                      bool onlyReserved = false)
        {
            var taskWrapper = new TaskWrapper(TaskConnectionManager.GetTasks(taskCategory, onlyReserved));
            taskWrapper._initialize(propertiesMatch);
            return taskWrapper;
        }


        private TaskWrapper(Task relatedTask)
        {
            _childTaskWrapper = new List<TaskWrapper>();
            _parent = relatedTask;
        }

        #endregion

        #region Properties

        /// <summary>
        /// AsReadOnly gives a view over the live list, not a copy.
        /// </summary>
        public IReadOnlyCollection<TaskWrapper> ChildTaskWrapper => _childTaskWrapper.AsReadOnly();

        /// <summary>
        /// Fixed at construction; the setter exists, but any assignment throws
        /// InvalidOperationException.
        /// </summary>
        public Task Parent
        {
            get => _parent;
            set => throw new InvalidOperationException();
        }
        #endregion

        #region Methods

        private void _initialize()
        {
            // Each child wrapper, and with it its whole subtree, is built while AddRange
            // enumerates; the children are then sorted by task name.
            if (Parent.ChildTasks.Any())
                _childTaskWrapper.AddRange(
                                           Parent.ChildTasks.Select(t =>
                                                                        _createFromTask(t))
                                                                   .OrderBy(t =>
                                                                                t.Parent
                                                                                 .Name));
        }

        private void _initialize(IEnumerable<PropertyBase> propertiesMatch)
        {
            if (Parent.ChildTasks.Any())
            {
                // First group: children that have child tasks, kept only if at least one of those
                // child tasks satisfies TaskTreeContainsProperties; a child with children but no
                // such child task is dropped entirely, even if its own properties match.
                _childTaskWrapper.AddRange(
                                           Parent.ChildTasks.Where(t => t.ChildTasks
                                                                         .Any(ct =>
                                                                                  ct
                                                                                     .TaskTreeContainsProperties(propertiesMatch)))
                                                  .Select(t =>
                                                              _createFromTaskAndProperties(t,
                                                                                           propertiesMatch))
                                                  .OrderBy(t =>
                                                               t.Parent
                                                                .Name));
                // Second group: leaf children whose own properties match. Each group is sorted
                // separately and leaves come after branches, so with branch B and leaf A the order
                // is B, A.
                _childTaskWrapper.AddRange(
                                           Parent.ChildTasks
                                                 .Where(t => !t.ChildTasks
                                                               .Any())
                                                 .Where(t =>
                                                            t.PropertiesMatch(propertiesMatch))
                                                 .Select(t =>
                                                             _createFromTaskAndProperties(t,
                                                                                          propertiesMatch))
                                                 .OrderBy(t =>
                                                              t.Parent
                                                               .Name));
            }
        }
        #endregion
    }
}
