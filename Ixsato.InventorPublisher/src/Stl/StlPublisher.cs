/*
 * Base for STL exports. The constructor stores the request and STL configuration and checks them.
 * SetExportOptions copies ten STL settings into ExportOptions for the desktop and server
 * publishers, each of which assigns a new map before calling it.
 */
using System;

using Inventor;

using Ixsato.VaultPublisherConfiguration;

namespace Ixsato.InventorPublisher.Stl
{
     public class StlPublisher: CommonInventorPublisher
     {
          #region Constructors and Destructors
          /// <summary>
          /// The constructor is internal, so only code in this assembly can create or derive an STL
          /// publisher even though the class is public. The base constructor runs before the
          /// checks.
          /// </summary>
          internal StlPublisher(InventorPublisherCore inventorPublisherCore, PublishingRequest publishingRequest, Ixsato.VaultPublisherConfiguration.CentralConfig.InventorStlSpecificConfiguration specificConfiguration)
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

          internal void SetExportOptions()
          {
               InvPublisherCore.VPCCore.VPLogger.Log(Ixsato.InventorPublisher.Properties.Resources.SetExportOptions, System.Diagnostics.TraceLevel.Verbose);

               // These four settings are cast to int, so the map holds numeric values rather than
               // the configuration's own types.
               ExportOptions.Add("OutputFileType", (int)SpecificConfiguration.OutputFileType);
               ExportOptions.Add("ExportUnits", (int)SpecificConfiguration.ExportUnits);
               ExportOptions.Add("ExportFileStructure", (int)SpecificConfiguration.ExportFileStructure);
               ExportOptions.Add("Resolution", (int)SpecificConfiguration.Resolution);

               // These values go in without a cast and keep whatever type the configuration holds.
               ExportOptions.Add("SurfaceDeviation", SpecificConfiguration.SurfaceDeviation);
               ExportOptions.Add("NormalDeviation", SpecificConfiguration.NormalDeviation);
               ExportOptions.Add("MaxEdgeLength", SpecificConfiguration.MaxEdgeLength);
               ExportOptions.Add("AspectRatio", SpecificConfiguration.AspectRatio);
               ExportOptions.Add("AllowMoveMeshNode", SpecificConfiguration.AllowMoveMeshNode);

               ExportOptions.Add("ExportColor", SpecificConfiguration.ExportColor);
          }

          internal NameValueMap ExportOptions { get; set; }

          internal PublishingRequest PublishingRequest { get; private set; }
          internal Ixsato.VaultPublisherConfiguration.CentralConfig.InventorStlSpecificConfiguration SpecificConfiguration { get; private set; }

     }
}
