/*
 * Chooses and builds the AutoCAD publisher for one publishing job. GetPublisher switches on the
 * core's publish module type and hands DWG and PDF jobs to their helper. Each helper reads the
 * request's specific configuration as its own configuration type, then picks a publisher class
 * from the configured publishing application. It passes the core, the request and that
 * configuration to the publisher's constructor. A helper that fails throws a new exception whose
 * text names the class and method, the source entity, the configuration and the original message.
 */
using Ixsato.VaultPublisherConfiguration;

namespace Ixsato.AutoCadPublisher
{
    class PublisherFactory
    {
        internal Interfaces.IAutoCadPublisher GetPublisher(AutoCadPublisherCore acPublisherCore,
                                                           VaultPublisherConfiguration.PublishingRequest publishingRequest)
        {
            Interfaces.IAutoCadPublisher retval = null;
            try
            {
                // The module type alone picks the helper. Raster and any other module type throw
                // an ArgumentException whose text holds the module's description, so only DWG and
                // PDF jobs get a publisher.
                switch (acPublisherCore.PublishModuleType)
                {
                    case VaultPublisherConfiguration.Enums.PublishModuleTypes.AUTO_CAD_DWG:
                        retval = GetAutoCadDwgPublisher(acPublisherCore, publishingRequest);
                        break;
                    case VaultPublisherConfiguration.Enums.PublishModuleTypes.AUTO_CAD_PDF:
                        retval = GetAutoCadPdfPublisher(acPublisherCore, publishingRequest);
                        break;
                    case VaultPublisherConfiguration.Enums.PublishModuleTypes.AUTO_CAD_RASTER:
                    default:
                        throw new ArgumentException(string.Format(Properties.Resources.PublisherFactory_GetPublisher_ThePublicationModuleIsNotSupportedByAutoCadPublisher,
                                                                  acPublisherCore.PublishModuleType.GetDescription()));
                }
                return retval;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Return Publisher object for AutoCAD Dwg publish
        /// </summary>
        /// <param name="acPublisherCore"></param>
        /// <param name="publishingRequest"></param>
        /// <returns></returns>
        private Interfaces.IAutoCadPublisher GetAutoCadDwgPublisher
        (AutoCadPublisherCore acPublisherCore,
            VaultPublisherConfiguration.PublishingRequest publishingRequest)
        {
            Interfaces.IAutoCadPublisher retval = null;
            try
            {
                //Get the specific configuration for the publisher
                var evbera = publishingRequest.PublishingSettingConfig.BaseSpecificConfig as VaultPublisherConfiguration.CentralConfig.AutoCadDwgSpecificConfiguration;
                // The `as` cast gives null when the request carries a specific configuration of
                // another kind. No publisher is then built and the method returns null, so callers
                // must expect a null result as well as exceptions.
                if (evbera != null)
                {
                    switch (evbera.PublishingApplication)
                    {
                        case VaultPublisherConfiguration.Enums.AutoCadPublishingApplications.AUTOCAD_COM:
                            retval = new Dwg.DwgAutoCadPublisher(acPublisherCore, publishingRequest, evbera);
                            break;
                        // Both console applications use the same DWG publisher class. This differs
                        // from the PDF helper, where the TrueView console has its own publisher.
                        case VaultPublisherConfiguration.Enums.AutoCadPublishingApplications.ACCORECONSOL_EXE:
                        case VaultPublisherConfiguration.Enums.AutoCadPublishingApplications.TRUEVIEWCORECONSOLE:
                            retval = new Dwg.DwgAcCoreConsolePublisher(acPublisherCore, publishingRequest, evbera);
                            break;
                        default:
                            break;
                    }
                }
                return retval;
            }
            catch (Exception ex)
            {
                // The message starts from a resource format filled with the runtime class name and
                // the name of this method. GetCurrentMethod is called inside the catch block, so
                // it reports this helper rather than GetPublisher.
                string message =
                    string.Format(Properties.Resources.PublisherFactory_GetAutoCadDwgPublisher_CanNotGetAutoCadDwgPublisher,
                                  GetType().Name,
                                  System.Reflection.MethodBase.GetCurrentMethod()!.Name);

                // A null request makes the cast line throw a NullReferenceException, which also
                // lands in this catch. This check keeps the message from failing a second time on
                // that null. For example, a request for entity "A.dwg" under configuration
                // "Standard" adds both names to the text.
                if (publishingRequest != null)
                {
                    message += string.Format(Properties.Resources.PublisherFactory_GetAutoCadDwgPublisher_forEntityInConfiguration,
                                             publishingRequest.SourceEntityItem, publishingRequest.PublishingSettingConfig.DisplayName);
                }
                // The original exception's text is appended after a period and a line break. Only
                // its text is kept: the new exception has no inner exception, so callers see the
                // combined message alone.
                message += string.Format(".\r\n{0}", ex.Message);
                throw new Exception(message);
            }
        }

        /// <summary>
        /// Return Publisher object for AutoCAD Pdf publish
        /// </summary>
        /// <param name="acPublisherCore"></param>
        /// <param name="publishingRequest"></param>
        /// <returns></returns>
        private Interfaces.IAutoCadPublisher GetAutoCadPdfPublisher
        (AutoCadPublisherCore acPublisherCore,
            VaultPublisherConfiguration.PublishingRequest publishingRequest)
        {
            Interfaces.IAutoCadPublisher retval = null;
            try
            {
                //Get the specific configuration for the publisher
                var evbera = publishingRequest.PublishingSettingConfig.BaseSpecificConfig as VaultPublisherConfiguration.CentralConfig.AutoCadPdfSpecificConfiguration;
                if (evbera != null)
                {
                    switch (evbera.PublishingApplication)
                    {
                        case VaultPublisherConfiguration.Enums.AutoCadPublishingApplications.AUTOCAD_COM:
                            retval = new Pdf.PdfAutoCadPublisher(acPublisherCore, publishingRequest, evbera);
                            break;
                        case VaultPublisherConfiguration.Enums.AutoCadPublishingApplications.ACCORECONSOL_EXE:
                            retval = new Pdf.PdfAcCoreConsolePublisher(acPublisherCore, publishingRequest, evbera);
                            break;
                        // The TrueView console gets its own PDF publisher class from a separate
                        // namespace. The AutoCAD console uses the general console PDF publisher.
                        case VaultPublisherConfiguration.Enums.AutoCadPublishingApplications.TRUEVIEWCORECONSOLE:
                            retval = new Pdf.TrueViewCoreConsole.PdfAutoCadPublisher2(acPublisherCore, publishingRequest, evbera);
                            break;
                    }
                }
                return retval;
            }
            catch (Exception ex)
            {
                string message =
                    string.Format(Properties.Resources.PublisherFactory_GetAutoCadPdfPublisher_CanNotGetAutoCadPdfPublisher,
                                  GetType().Name,
                                  System.Reflection.MethodBase.GetCurrentMethod()!.Name);

                // The DWG resource text for the entity and configuration suffix is used here too,
                // so DWG and PDF failures word that part alike.
                if (publishingRequest != null)
                {
                    message += string.Format(Properties.Resources.PublisherFactory_GetAutoCadDwgPublisher_forEntityInConfiguration,
                                             publishingRequest.SourceEntityItem, publishingRequest.PublishingSettingConfig.DisplayName);
                }
                message += string.Format(".\r\n{0}", ex.Message);

                throw new Exception(message);
            }
        }

        /// <summary>
        /// Return Publisher object for AutoCAD Raster image publish
        /// </summary>
        /// <param name="acPublisherCore"></param>
        /// <param name="publishingRequest"></param>
        /// <returns></returns>
        private Interfaces.IAutoCadPublisher GetAutoCadRasterPublisher
        (AutoCadPublisherCore acPublisherCore,
            VaultPublisherConfiguration.PublishingRequest publishingRequest)
        {
            // This method never returns. It throws NotImplementedException with a resource message
            // whenever it is called.
            throw new NotImplementedException(Properties.Resources.PublisherFactory_GetAutoCadRasterPublisher_AutoCADRasterIsNotImplemented);
        }
    }
}
