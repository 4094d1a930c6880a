/*
 * Service base class bound to the configuration core of a PackAndGoCore.
 */
using VPCS = Ixsato.VaultPublisherConfiguration.Services;

namespace Ixsato.PackAndGo
{

    public class PackAngGoService : VPCS.BaseService
    {
        /// <summary>
        /// pagCore must not be null, because its VPCCore is read when calling the base constructor.
        /// </summary>
        public PackAngGoService(PackAndGoCore pagCore) : base(pagCore.VPCCore) { }

    }
}
