/*
 * Wraps a Vault lifecycle definition with its states, the entity classes it is assigned to and a
 * behavior assignment. ToString adds the assignment's description to the definition's display
 * name. Clear resets the wrapper to the state the constructor leaves it in.
 */
using Autodesk.Connectivity.WebServices;
using System;
using System.Collections.Generic;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class VaultLifecycle : ICloneable
    {
        public VaultLifecycle()
        {
            LifecycleDefinition = null;
            LifecycleStates = new List<VaultLifecycleState>();
            BehaviorAssignmentType = BehaviorAssignmentTypes.NA;
            EntityAssignment = new List<EntityClassIds>();
        }

        /// <summary>
        /// Lifecycle definition
        /// </summary>
        public LfCycDef LifecycleDefinition { get; set; }

        /// <summary>
        /// States of Lifecycle definition
        /// </summary>
        public List<VaultLifecycleState> LifecycleStates { get; set; }

        /// <summary>
        /// Entity assignment for Lifecycle definition
        /// </summary>
        public List<EntityClassIds> EntityAssignment { get; set; }

        /// <summary>
        /// Behavior assignment the Lifecycle definition
        /// </summary>
        public BehaviorAssignmentTypes BehaviorAssignmentType { get; set; }

        /// <summary>
        /// Clear configuration of Lifecycle
        /// </summary>
        public void Clear()
        {
            // Clear puts in new lists instead of emptying the old ones, so a clone sharing the
            // previous lists keeps its contents.
            LifecycleDefinition = null;
            LifecycleStates = new List<VaultLifecycleState>();
            EntityAssignment = new List<EntityClassIds>();
            BehaviorAssignmentType = BehaviorAssignmentTypes.NA;

        }

        public override string ToString()
        {
            string result = string.Empty;
            // Without a definition there is no name to show, so the result is an empty string.
            if (LifecycleDefinition == null)
                return result;

            // With an assignment other than NA, the result is the display name followed by the
            // assignment description in parentheses, such as "Name (description)"; with NA it is
            // the bare display name.
            result = BehaviorAssignmentType != BehaviorAssignmentTypes.NA ?
                $"{LifecycleDefinition.DispName} ({BehaviorAssignmentType.GetDescription()})" :
                LifecycleDefinition.DispName;

            return result;
        }

        public object Clone()
        {
            // Shallow copy: the definition and both lists are shared with the original until Clear
            // or a setter replaces them.
            var clone = MemberwiseClone();
            return clone;
        }
    }
}
