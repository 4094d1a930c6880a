using System;
using System.Collections.Generic;
using System.Linq;
using Ixsato.Quadri.TaskConnector.DB;
using Ixsato.Quadri.TaskConnector.Exceptions;
using Novapoint.Service.TaskConnector;

namespace Ixsato.Quadri.TaskConnector.Extensions {
    public static class TaskExtension {
        /// <summary>
        /// Gets the type of the calculation basis.
        /// </summary>
        /// <param name="task">The task</param>
        /// <returns>Type of the calculation basis</returns>
        public static CalculationBasisType GetCalculationBasisType(this Task task) {
            // With no result features at all, the basis is invalid before any selection is looked
            // at.
            if (!task.CalculationBasisQuery.ResultFeatures.Any()) return CalculationBasisType.Invalid;

            // If the user selects a task directly, we get a FeatureSet in ResultFeaturesBySelectedTask, with the key of the task and the data from the feature.
            // Otherwise, the FeatureSet has no key.
            var selectedTasks = task.CalculationBasisQuery.SelectedTasks.Where(t => t != null);
            IEnumerable<KeyValuePair<Task, FeatureSet>> featureTaskSet;
            // Reading the per-task result map may throw; a failure is treated as if no map
            // existed.
            try {
                // The filter is lazy, so the null checks on keys and values run again each time
                // featureTaskSet is enumerated.
                featureTaskSet = task.CalculationBasisQuery.ResultFeaturesBySelectedTask.Where(ft => ft.Key != null && ft.Value != null);
            } catch {
                featureTaskSet = null;
            }

            // Es ist eine Aufgabe ausgewählt, die auch das Ergebnis als FeatureTaskSet besitzt
            if (selectedTasks.Any() && featureTaskSet != null && featureTaskSet.Any())
                    return CalculationBasisType.ByTask;

            // Where is never null, so the null test below always passes and only the map state
            // decides the branch.
            var resultFeatures = task.CalculationBasisQuery.ResultFeatures.Where(f => f != null);
            if ((featureTaskSet == null || !featureTaskSet.Any()) && resultFeatures != null) {
                // Es ist eine Aufgabe ausgewählt. Es gibt Features, aber kein FeautureTaskSet
                // also vermutlich genau 1 Aufgabe ausgewählt, die aber nicht das Selector-Verfahren implementiert
                if (selectedTasks != null && selectedTasks.Count() == 1)
                    return CalculationBasisType.OneTask;
                else
                    return CalculationBasisType.NoTask;
            }
            return CalculationBasisType.Invalid;
        }

        /// <summary>
        /// Überprüft ob die gegbebenen Properties in der Aufgaben vorhanden sind.
        /// </summary>
        /// <param name="task">Die Aufgabe die überprüft werden soll.</param>
        /// <param name="properties">Eine Liste mit Properties zu überprüfen sind.</param>
        /// <returns>True, wenn in der Aufgaben alle Properties vorhanden sind, abnsonsten false.</returns>
        public static bool PropertiesMatch(this Task task, IEnumerable<PropertyBase> properties) {
            // An empty property list matches, so the method returns true.
            foreach (var p in properties) {
                if (!PropertyMatch(task, p)) return false;
            }
            return true;
        }

        /// <summary>
        /// Sucht von der Aufgabe aus in dem Bauteilbaum. Genauer, es wird anhand des Baumes geprüft ob sich ein Bauteil mit den angegebenen Properties befindet.
        /// </summary>
        /// <param name="task">Die Aufgabe von der die Suche aus gehen soll.</param>
        /// <param name="properties">Eine Liste mit Properties die gefunden werden sollen.</param>
        /// <returns>True, wenn ein Element mit den gesuchten Properties gefunden wurde, abnsonsten false.</returns>
        public static bool TaskTreeContainsProperties(this Task task, IEnumerable<PropertyBase> properties) {
            // The else binds to the if, so leaf tasks are matched directly while tasks with
            // children search only their subtree and never check their own properties.
            if(task.ChildTasks.Any())
                foreach (var child in task.ChildTasks) {
                    if (child.TaskTreeContainsProperties(properties)) return true;
                }
            else {
                return task.PropertiesMatch(properties);
            }
            return false;
        }

        /// <summary>
        /// Überprüft ob die gegbebenen Property in der Aufgabe vorhanden ist.
        /// </summary>
        /// <param name="task">Die Aufgabe die überprüft werden soll.</param>
        /// <param name="property">Das Property zu überprüfen ist.</param>
        /// <returns>True, wenn in der Aufgabe das Property vorhanden ist, abnsonsten false.</returns>
        public static bool PropertyMatch(this Task task, PropertyBase property) {
            try {
                // Both key and value must be equal; a throwing property lookup counts as no match.
                return task.Properties.Contains(property.AsKeyValuePair);
            } catch {
                return false;
            }
        }
    }
}
