/*
 * Base for services that share one PublisherConfigurationCore, passed in at construction.
 */
namespace Ixsato.VaultPublisherConfiguration.Services
{
    public class BaseService
    {
        public BaseService(PublisherConfigurationCore vpcCore)
        {
            VPCCore = vpcCore;
        }

        public PublisherConfigurationCore VPCCore { get; set; }

    }
}
