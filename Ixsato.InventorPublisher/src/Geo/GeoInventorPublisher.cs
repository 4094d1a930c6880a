/*
 * Publishes a sheet-metal part through the Inventor translator add-in registered under
 * TranslatorsIds.GeoTranslatorId, using the desktop application. Publishing opens the source with
 * the configured options, runs the sheet-metal check and document updates, and looks up the
 * translator. It then prepares a file-browse translation context, a fresh export-option map filled
 * by SetExportOptions, an empty data medium and empty add-in options. All of these go to
 * ExecutePublishingByTranslator. The finally block closes the document unsaved and quits the
 * application after success or failure.
 */
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Inventor;
using System;

namespace Ixsato.InventorPublisher.Geo
{
    public class GeoInventorPublisher : GeoPublisher
    {
        public GeoInventorPublisher(InventorPublisherCore inventorPublisherCore, PublishingRequest publishingRequest, InventorGeoSpecificConfiguration specificConfiguration)
            : base(inventorPublisherCore, publishingRequest, specificConfiguration)
        {
        }

        public override void Publishing()
        {
            Document document = null;
            try
            {
                InvPublisherCore.UpdatedTempPublishingFullFileNames.Clear();
                NameValueMap modelOpenOptions = InvApp.TransientObjects.CreateNameValueMap();
                SetModelOpenOptions(ref modelOpenOptions, SpecificConfiguration);

                InvPublisherCore.VPCCore.VPLogger.Log(string.Format(Properties.Resources.OpeningDocument, PublishingRequest.SourceFullFileName), System.Diagnostics.TraceLevel.Verbose);

                document = InvApp.Documents.OpenWithOptions(PublishingRequest.SourceFullFileName, modelOpenOptions, true);

                IsDocumentSheetMetalPart(document);
                UpdateDocumentBySpecificSettings(document, SpecificConfiguration);

                // The as-cast turns an add-in that is not a translator into null, which is
                // reported with the not-installed message.
                TranslatorAddIn translatorAddin = InvApp.ApplicationAddIns.get_ItemById(TranslatorsIds.GeoTranslatorId) as TranslatorAddIn;
                if (translatorAddin == null)
                {
                    throw new Exception(Properties.Resources.PublishingGeoTranslatorIsNotInstalled);
                }

                TranslationContext context = InvApp.TransientObjects.CreateTranslationContext();
                context.Type = IOMechanismEnum.kFileBrowseIOMechanism;

                // The map must exist before SetExportOptions runs, because that method adds
                // entries to it. When the configuration does not select stored publish settings,
                // the map stays empty.
                ExportOptions = InvApp.TransientObjects.CreateNameValueMap();
                SetExportOptions();

                DataMedium dataMedium = InvApp.TransientObjects.CreateDataMedium();
                NameValueMap addInOptions = InvApp.TransientObjects.CreateNameValueMap();

                ExecutePublishingByTranslator(translatorAddin, PublishingRequest, document, context, ExportOptions, dataMedium, addInOptions);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.ErrorDuringPublishingGeoFileByInventorApplication, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
            finally
            {
                if (document != null)
                {
                    document.Close(true);
                }

                InvApp?.Quit();
            }
        }
    }
}
