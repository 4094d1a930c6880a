/*
 * Inventor BOM export settings: which BOM view and structured level to export, the output file
 * type, the property columns, whether virtual components are included, an item delimiter and a
 * GetBomExtension string. The constructor tags the module as InventorBom and sets the update mode,
 * the VaultInventorServer publisher, the STRUCTURED view, CSV output and first-level-only
 * structure. Because XmlSerializer only overwrites elements it finds, these values stay in place
 * whenever stored XML leaves the matching elements out.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.PropertiesSelector;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class SerializableInventorBomConfiguration : SerializableBaseSpecificConfiguration
    {
        public SerializableInventorBomConfiguration()
        {
            UpdateInventorDocumentType = UpdateInventorDocumentTypes.UpdateDocuments;
            InventorPublishingApplication = InventorPublishingApplications.VaultInventorServer;
            PublishingModule = PublishModuleTypes.InventorBom;

            ViewToExport = BomViewToExport.STRUCTURED;
            OutputFileType = BomOutputFileType.CSV;
            BomColumns = BomColumns;
            ExportVirtualComponents = ExportVirtualComponents;

            StructuredViewLevel = BomStructuredViewLevel.StructuredViewFirstLevelOnly;
            ItemDelimiter = ItemDelimiter;
            GetBomExtension = GetBomExtension;
        }

        [XmlElement("UpdateInventorDocumentType")]
        public UpdateInventorDocumentTypes UpdateInventorDocumentType { get; set; }

        [XmlElement("PublishApplication")]
        public InventorPublishingApplications InventorPublishingApplication { get; set; }

        [XmlElement("ViewToExport")]
        public BomViewToExport ViewToExport { get; set; }

        [XmlElement("OutputFileType")]
        public BomOutputFileType OutputFileType { get; set; }

        /// <summary>
        /// XmlElement on a list writes each InventorPropertyInfo as a repeated BomColumns element
        /// directly inside this configuration, with no wrapping element.
        /// </summary>
        [XmlElement("BomColumns")]
        public List<InventorPropertyInfo> BomColumns { get; set; }

        [XmlElement("ExportVirtualComponents")]
        public bool ExportVirtualComponents { get; set; }

        [XmlElement("StructuredViewLevel")]
        public BomStructuredViewLevel StructuredViewLevel { get; set; }

        [XmlElement("ItemDelimiter")]
        public string ItemDelimiter { get; set; }

        [XmlElement("GetBomExtension")]
        public string GetBomExtension { get; set; }
    }
}
