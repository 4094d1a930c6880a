using System;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    /// <summary>
    /// One lifecycle transition stored by ids and display names; all values are set by the caller.
    /// </summary>
    public class LifeCycleTransitionItem : ICloneable
    {
        public LifeCycleTransitionItem() { }

        /// <summary>
        ///  Gets or sets the unique display Name of the lifecycle
        /// </summary>
        public string LifeCycleDisplayName { get; set; }

        /// <summary>
        ///  Gets or sets the unique identifier of the lifecycle
        /// </summary>
        public long LifeCycleId { get; set; }

        /// <summary>
        ///  Gets or sets the unique identifier of the transition
        /// </summary>
        public long TransitionId { get; set; }

        /// <summary>
        ///  Gets or sets the unique identifier of the lifecycle state from
        ///  which the transition is leaving
        /// </summary>
        public long FromId { get; set; }

        /// <summary>
        ///  Gets or sets the unique identifier of the lifecycle state to
        ///  which the transition is leaving
        /// </summary>
        public long ToId { get; set; }

        /// <summary>
        ///  Gets or sets the unique display Name of the lifecycle transition
        /// </summary>
        public string TransitionDisplayName { get; set; }

        public override string ToString()
        {
            var itemName = string.Empty;
            // A blank or whitespace transition name shows as empty text.
            if (!string.IsNullOrWhiteSpace(TransitionDisplayName))
                itemName = TransitionDisplayName;

            return itemName;
        }

        public object Clone()
        {
            var clone = MemberwiseClone();
            return clone;
        }
    }
}
