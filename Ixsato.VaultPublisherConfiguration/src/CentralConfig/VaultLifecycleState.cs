/*
 * Wraps one Vault lifecycle state. Its behavior assignment is read from the state's default flag
 * rather than stored, and ToString uses that assignment to decide the label.
 */
using Autodesk.Connectivity.WebServices;
using System;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class VaultLifecycleState : ICloneable
    {
        public VaultLifecycleState()
        {
            LifeCycleState = null;
        }

        /// <summary>
        /// Lifecycle State definition of Lifecycle definition
        /// </summary>
        public LfCycState LifeCycleState { get; set; }

        /// <summary>
        /// Behavior assignment the Lifecycle State
        /// </summary>
        public BehaviorAssignmentTypes BehaviorAssignmentType
        {
            get
            {
                if (LifeCycleState == null)
                    return BehaviorAssignmentTypes.NA;

                // Only two results are possible: Default when the state has IsDflt set, and NA
                // otherwise or when no state is assigned.
                return LifeCycleState.IsDflt ?
                    BehaviorAssignmentTypes.Default :
                    BehaviorAssignmentTypes.NA;
            }
        }

        /// <summary>
        /// Clear configuration of Lifecycle State
        /// </summary>
        public void Clear()
        {
            LifeCycleState = null;
        }

        public override string ToString()
        {
            string result = string.Empty;
            if (LifeCycleState == null)
                return result;

            // A default state shows as its display name with the Default description in
            // parentheses; any other state shows its bare display name.
            result = BehaviorAssignmentType != BehaviorAssignmentTypes.NA ?
                $"{LifeCycleState.DispName} ({BehaviorAssignmentType.GetDescription()})" :
                LifeCycleState.DispName;

            return result;
        }

        public object Clone()
        {
            var clone = MemberwiseClone();
            return clone;
        }
    }
}
