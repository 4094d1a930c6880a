/*
 * Option classes for the copy-native-files, visualization, visualization-update and thumbnail
 * modules. Each one only sets PublishingModule in its constructor and adds no fields, so in the
 * XML it is a SpecificConfig element with an xsi:type naming the class. All four are listed in the
 * XmlInclude attributes of SerializableBaseSpecificConfiguration, which lets the serializer read
 * and write them.
 */
using Ixsato.VaultPublisherConfiguration.Enums;
using System.Xml.Serialization;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class SerializableCopyNativeFilesConfiguration : SerializableBaseSpecificConfiguration
    {
        public SerializableCopyNativeFilesConfiguration()
        {
            PublishingModule = PublishModuleTypes.CopyNativeFiles;
        }
    }

    public class SerializablePublishingVisualizationConfiguration : SerializableBaseSpecificConfiguration
    {
        public SerializablePublishingVisualizationConfiguration()
        {
            // The visualization class is marked with the DeepView module value.
            PublishingModule = PublishModuleTypes.DeepView;
        }
    }

    public class SerializableUpdateVisulationConfiguration : SerializableBaseSpecificConfiguration
    {
        public SerializableUpdateVisulationConfiguration()
        {
            PublishingModule = PublishModuleTypes.UpdateVisualization;
        }
    }

    public class SerializablePublishingThumbnailConfiguration : SerializableBaseSpecificConfiguration
    {
        public SerializablePublishingThumbnailConfiguration()
        {
            PublishingModule = PublishModuleTypes.Thumbnail;
        }
    }
}
