/*
 * Base for SAT exports. The constructor stores the publishing request and SAT configuration and
 * checks them once. SetExportOptions fills ExportOptions with the SAT settings for the derived
 * Publishing methods, which assign a new map to ExportOptions first.
 */
using System;

using Inventor;

using Ixsato.VaultPublisherConfiguration;

namespace Ixsato.InventorPublisher.Sat
{
     public class SatPublisher: CommonInventorPublisher
     {
          #region Constructors and Destructors
          public SatPublisher(InventorPublisherCore inventorPublisherCore, PublishingRequest publishingRequest, Ixsato.VaultPublisherConfiguration.CentralConfig.InventorSatSpecificConfiguration specificConfiguration)
               : base(inventorPublisherCore)
          {
               PublishingRequest = publishingRequest;
               SpecificConfiguration = specificConfiguration;
               InitializeComponents();
          }
     #endregion

          /// <summary>
          /// Checks run in order (request, configuration, then server), and the first failure stops
          /// them. The ArgumentNullException is caught by this method's own catch and rethrown as a
          /// plain Exception carrying the InitializationError text.
          /// </summary>
          private void InitializeComponents()
          {
               try
               {
                    if (PublishingRequest == null)
                    {
                         throw new ArgumentNullException(Ixsato.InventorPublisher.Properties.Resources.PublishingRequestIsNULL);
                    }
                    if (SpecificConfiguration == null)
                    {
                         throw new ArgumentNullException(Ixsato.InventorPublisher.Properties.Resources.SpecificConfigurationIsNULL);
                    }
                    // A server is required only when the configuration selects the Server
                    // application; with any other choice a null InvServer passes.
                    if (SpecificConfiguration.InventorPublishingApplication == VaultPublisherConfiguration.Enums.InventorPublishingApplications.Server && InvServer == null)
                    {
                         throw new ArgumentNullException(Ixsato.InventorPublisher.Properties.Resources.InventorServerIsNULL);
                    }
               }
               catch (Exception e)
               {
                    throw new Exception(string.Format(Ixsato.InventorPublisher.Properties.Resources.InitializationError, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, e.Message));
               }
          }

          /// <summary>
          /// ExportOptions must be non-null here, otherwise Add throws NullReferenceException.
          /// </summary>
          internal void SetExportOptions()
          {
               this.InvPublisherCore.VPCCore.VPLogger.Log(Ixsato.InventorPublisher.Properties.Resources.SetExportOptions, System.Diagnostics.TraceLevel.Verbose);
               ExportOptions.Add("IncludeSketches", SpecificConfiguration.IncludeSketches);
          }

          /// <summary>
          /// Settable so that each Publishing can supply a map from the transient objects of the
          /// application it uses.
          /// </summary>
          internal Inventor.NameValueMap ExportOptions { get; set; }
          internal PublishingRequest PublishingRequest { get; private set; }
          internal Ixsato.VaultPublisherConfiguration.CentralConfig.InventorSatSpecificConfiguration SpecificConfiguration { get; private set; }
     }
}
