using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.Services;
using Inventor;
using ApplicationAddIn = Inventor.ApplicationAddIn;

namespace Ixsato.InventorPublisher
{
    /// <summary>
    /// Interface IInventorApplicationServer
    /// </summary>
    internal interface IInventorApplicationServer
    {
        /// <summary>
        /// Gets or sets the start timeout.
        /// </summary>
        int StartTimeout { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [start visible].
        /// </summary>
        /// <value><c>true</c> if [start visible]; otherwise, <c>false</c>.</value>
        bool StartVisible { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [silent mode].
        /// </summary>
        /// <value><c>true</c> if [silent mode]; otherwise, <c>false</c>.</value>
        bool SilentMode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [use existing instance].
        /// </summary>
        /// <value><c>true</c> if [use existing instance]; otherwise, <c>false</c>.</value>
        bool UseExistingInstance { get; set; }
    }
}
