/*
 * A pair of old and new strings for a text replacement, with internal accessors.
 */
using System;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class ReplaceItem : ICloneable
    {
        public ReplaceItem(string oldValue = "", string newValue = "")
        {
            // Starts both values empty, so a null or empty argument ends up as an empty string,
            // never null.
            OldValue = string.Empty;
            NewValue = string.Empty;

            if (!string.IsNullOrEmpty(oldValue))
                OldValue = oldValue;
            
            if (!string.IsNullOrEmpty(newValue))
                NewValue = newValue;
        }

        internal string OldValue { get; set; }

        internal string NewValue { get; set; }

        public object Clone()
        {
            var clone = MemberwiseClone();
            return clone;
        }
    }
}
