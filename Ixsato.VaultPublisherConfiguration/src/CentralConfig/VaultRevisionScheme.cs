using System;
using System.Collections.Generic;
using Ixsato.VaultPublisherConfiguration.Enums;
using Autodesk.Connectivity.WebServices;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    /// <summary>
    /// A revision scheme with up to three revision sequences. Clone is shallow, so sequences and
    /// EntityAssignment are shared with the copy.
    /// </summary>
    public class VaultRevisionScheme : ICloneable
    {
        public VaultRevisionScheme()
        {
            // RevisionDefinition and the three sequences are left null until assigned.
            BehaviorAssignmentType = BehaviorAssignmentTypes.NA;
            EntityAssignment = new List<EntityClassIds>();
        }

        /// <summary>
        /// Revision Scheme definition
        /// </summary>
        public RevDef RevisionDefinition { get; set; }

        /// <summary>
        /// Primary Revision Sequence of Revision Scheme definition
        /// </summary>
        public VaultRevisionSequence PrimaryRevision { get; set; }

        /// <summary>
        /// Secondary Revision Sequence of Revision Scheme definition
        /// </summary>
        public VaultRevisionSequence SecondaryRevision { get; set; }

        /// <summary>
        /// Tertiary Revision Sequence of Revision Scheme definition
        /// </summary>
        public VaultRevisionSequence TertiaryRevision { get; set; }

        /// <summary>
        /// Behavior assignment the Revision Scheme definition
        /// </summary>
        public BehaviorAssignmentTypes BehaviorAssignmentType { get; set; }

        /// <summary>
        /// Entity assignment for Revision Scheme definition
        /// </summary>
        public List<EntityClassIds> EntityAssignment { get; set; }

        /// <summary>
        /// Clear configuration of Revision Scheme
        /// </summary>
        public void Clear()
        {
            // Clear nulls all three sequences, so code reading them afterwards must allow for
            // null.
            RevisionDefinition = null;
            PrimaryRevision = null;
            SecondaryRevision = null;
            TertiaryRevision = null;
            BehaviorAssignmentType = BehaviorAssignmentTypes.NA;
            // A new list, not a cleared one, so a clone that shares the old list keeps its
            // entries.
            EntityAssignment = new List<EntityClassIds>();
        }

        public override string ToString()
        {
            var result = string.Empty;
            // A scheme with no definition shows as empty text.
            if (RevisionDefinition == null)
                return result;

            // Any behavior other than NA is appended in brackets after the display name.
            result = BehaviorAssignmentType != BehaviorAssignmentTypes.NA
                ? $"{RevisionDefinition.DispName} ({BehaviorAssignmentType.GetDescription()})"
                : RevisionDefinition.DispName;

            return result;
        }

        public object Clone()
        {
            var clone = MemberwiseClone();
            return clone;
        }
    }
}
