/*
 * Wraps one Vault revision sequence and shows its display name, or an empty string when none is
 * set.
 */
using Autodesk.Connectivity.WebServices;
using System;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class VaultRevisionSequence : ICloneable
    {

        /// <summary>
        /// Revision Sequence of Revision Scheme definition
        /// </summary>
        public RevSeq RevisionSequence { get; set; }

        public object Clone()
        {
            var clone = MemberwiseClone();
            return clone;
        }

        public override string ToString()
        {
            var result = string.Empty;
            if (RevisionSequence == null)
                return result;

            result = RevisionSequence == null ? "" : RevisionSequence.DispName;

            return result;
        }
    }
}
