/*
 * Base for the DXF publishers. It stores the publishing request and DXF configuration passed to
 * its constructor and validates them at once. A derived publisher therefore cannot be built with a
 * null request or configuration, or with the server application selected but no server object.
 * Validation failures surface from the constructor as an Exception naming the runtime type and
 * "InitializeComponents".
 */
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Inventor;
using System;

namespace Ixsato.InventorPublisher.Dxf
{
    public class DxfPublisher : CommonInventorPublisher
    {
        internal NameValueMap ExportOptions { get; set; }
        internal PublishingRequest PublishingRequest { get; private set; }
        internal InventorDxfSpecificConfiguration SpecificConfiguration { get; private set; }

        public DxfPublisher(InventorPublisherCore inventorPublisherCore, PublishingRequest publishingRequest, InventorDxfSpecificConfiguration specificConfiguration)
            : base(inventorPublisherCore)
        {
            PublishingRequest = publishingRequest;
            SpecificConfiguration = specificConfiguration;
            InitializeComponents();
        }

        private void InitializeComponents()
        {
            try
            {
                if (PublishingRequest == null)
                {
                    // The one-argument ArgumentNullException constructor takes a parameter name.
                    // The resource text therefore appears in the wrapped message as that parameter
                    // name, after the standard null-value text.
                    throw new ArgumentNullException(Properties.Resources.PublishingRequestIsNULL);
                }

                if (SpecificConfiguration == null)
                {
                    throw new ArgumentNullException(Properties.Resources.SpecificConfigurationIsNULL);
                }

                if (SpecificConfiguration.InventorPublishingApplication == VaultPublisherConfiguration.Enums.InventorPublishingApplications.WithinInventorServer && InvServer == null)
                {
                    throw new ArgumentNullException(Properties.Resources.ObjectInventorServerIsNULL);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.InitializationError, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }
    }
}
