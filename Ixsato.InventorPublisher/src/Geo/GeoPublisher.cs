/*
 * Base for the geo publishers. Its constructor stores and validates the request and geo
 * configuration, and SetExportOptions turns configuration properties into translator export
 * options. SetExportOptions copies properties only when the configuration selects Inventor-stored
 * publish settings. It requires ExportOptions to be created first, as GeoInventorPublisher does.
 * Errors from either method are rethrown as an Exception naming the runtime type and the method.
 */
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Inventor;
using System;

namespace Ixsato.InventorPublisher.Geo
{
    public class GeoPublisher : CommonInventorPublisher
    {
        internal NameValueMap ExportOptions { get; set; }
        internal PublishingRequest PublishingRequest { get; private set; }
        internal InventorGeoSpecificConfiguration SpecificConfiguration { get; private set; }

        public GeoPublisher(InventorPublisherCore inventorPublisherCore, PublishingRequest publishingRequest, InventorGeoSpecificConfiguration specificConfiguration)
            : base(inventorPublisherCore)
        {
            PublishingRequest = publishingRequest;
            SpecificConfiguration = specificConfiguration;
            InitializeComponents();
        }

        private void InitializeComponents()
        {
            // The checks run in order: request, configuration, then the server object, only when
            // the configuration selects Inventor Server. The first failure is wrapped with the
            // InitializationError text.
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

                if (SpecificConfiguration.InventorPublishingApplication == VaultPublisherConfiguration.Enums.InventorPublishingApplications.WithinInventorServer && InvServer == null)
                {
                    throw new ArgumentNullException(Properties.Resources.ObjectInventorServerIsNULL_);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.InitializationError, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        internal void SetExportOptions()
        {
            try
            {
                InvPublisherCore.VPCCore.VPLogger.Log(Properties.Resources.GeoPublisher_SetExportOptions_SetExportOptions, System.Diagnostics.TraceLevel.Verbose);

                // Any other publish type returns early and leaves ExportOptions untouched.
                if (SpecificConfiguration.GeoPublishingType != VaultPublisherConfiguration.Enums.GeoPublishSettingsTypes.InventorStoredPublishSettings)
                {
                    return;
                }

                // Reads every public property of the configuration's runtime type, including
                // inherited ones and those declared on a derived configuration class.
                var specificConfigurationPropertyInfos = SpecificConfiguration.GetType().GetProperties();
                // Only properties that carry no BrowsableAttribute at all are copied. A property
                // marked with the attribute is skipped whether its value is true or false.
                foreach (var specificConfigurationPropertyInfo in specificConfigurationPropertyInfos)
                {
                    // Nicht anzeigbare Eigenschaftseigenschaften überspringen
                    if (specificConfigurationPropertyInfo.GetCustomAttributes(typeof(System.ComponentModel.BrowsableAttribute), true).Length == 0)
                    {
                        string propertyName = specificConfigurationPropertyInfo.Name;

                        object propertyValue = specificConfigurationPropertyInfo.GetValue(SpecificConfiguration, null);

                        // The property name becomes the option key, and its current value, boxed,
                        // becomes the option value.
                        ExportOptions.Add(propertyName, propertyValue);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.ErrorDuringSetGeoExportOptions, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }
    }
}
