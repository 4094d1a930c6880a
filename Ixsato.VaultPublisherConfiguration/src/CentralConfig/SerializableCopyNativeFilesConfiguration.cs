/*
 * Publishing settings for copying native files; the constructor stamps
 * PublishModuleTypes.CopyNativeFiles as PublishingModule and adds no members of its own.
 */
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class SerializableCopyNativeFilesConfiguration : SerializableBaseSpecificConfiguration
    {
        public SerializableCopyNativeFilesConfiguration()
        {
            PublishingModule = PublishModuleTypes.CopyNativeFiles;
        }        
    }
}
