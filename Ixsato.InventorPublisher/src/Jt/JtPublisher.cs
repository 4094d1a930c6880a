/*
 * Holds the request and JT configuration shared by the desktop and server JT publishers. At
 * construction it rejects a missing request or configuration, and a missing server when the
 * configuration selects one. It also turns the configuration into the translator's option map.
 * Subclasses set ExportOptions to a new map and then call SetExportOptions before translating.
 */
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Inventor;
using System;

namespace Ixsato.InventorPublisher.Jt
{
    /// <summary>
    /// Shared JT state, validation and option mapping for both the desktop and the server publisher.
    /// </summary>
    public class JtPublisher : CommonInventorPublisher
    {
        /// <summary>
        /// Each Publishing call replaces this with a new map before SetExportOptions fills it.
        /// </summary>
        internal NameValueMap ExportOptions { get; set; }
        internal PublishingRequest PublishingRequest { get; private set; }
        internal InventorJtSpecificConfiguration SpecificConfiguration { get; private set; }

        public JtPublisher(InventorPublisherCore inventorPublisherCore, PublishingRequest publishingRequest, InventorJtSpecificConfiguration specificConfiguration)
            : base(inventorPublisherCore)
        {
            PublishingRequest = publishingRequest;
            SpecificConfiguration = specificConfiguration;
            // Runs after the base constructor, so InvServer from the base class is already set; a
            // publisher with invalid input is never returned.
            InitializeComponents();
        }

        private void InitializeComponents()
        {
            try
            {
                if (PublishingRequest == null)
                {
                    throw new ArgumentNullException(Properties.Resources.PublishingRequestIsNULL);
                }

                if (SpecificConfiguration == null)
                {
                    throw new ArgumentNullException(Properties.Resources.SpecificConfigurationIsNULL);
                }

                // Only the server case is checked; a configuration selecting the desktop
                // application passes without any check of InvApp.
                if (SpecificConfiguration.InventorPublishingApplication == InventorPublishingApplications.InventorServer && InvServer == null)
                {
                    throw new ArgumentNullException(Properties.Resources.InventorServerIsNULL);
                }
            }
            catch (Exception ex)
            {
                // Every failure above reaches callers as a plain Exception, not as
                // ArgumentNullException. Its message holds the type name, the method name and the
                // inner message.
                throw new Exception(string.Format(Properties.Resources.InitializationError, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Fills the new, empty ExportOptions: the stored configuration file when one is used, else the configured
        /// content, structure and version. Enums are passed as their integer values.
        /// </summary>
        internal void SetExportOptions()
        {
            InvPublisherCore.VPCCore.VPLogger.Log(Properties.Resources.SetExportOptions, System.Diagnostics.TraceLevel.Verbose);

            // A configuration file overrides everything else: the map gets this one entry and the
            // other settings are ignored.
            if (SpecificConfiguration.UseConfigurationFile)
            {
                ExportOptions.Add("ConfigurationFile", SpecificConfiguration.ConfigurationFile);
                return;
            }

            // Otherwise the map ends with ten entries, which the translator reads by these exact
            // key names.
            ExportOptions.Add("Version", (int)SpecificConfiguration.Version);
            ExportOptions.Add("OutputFileType", (int)SpecificConfiguration.OutputFileType);
            ExportOptions.Add("FileStructure", (int)SpecificConfiguration.FileStructure);
            ExportOptions.Add("JTBrep", SpecificConfiguration.JTBrep);
            ExportOptions.Add("XTBrep", SpecificConfiguration.XTBrep);
            ExportOptions.Add("Sketches", SpecificConfiguration.Sketches);
            ExportOptions.Add("WorkPlanes", SpecificConfiguration.WorkPlanes);
            ExportOptions.Add("WorkAxes", SpecificConfiguration.WorkAxes);
            ExportOptions.Add("WorkPoints", SpecificConfiguration.WorkPoints);
            ExportOptions.Add("ProductManufacturingInformation", SpecificConfiguration.ProductManufacturingInformation);
        }
    }
}
