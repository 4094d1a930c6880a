/*
 * Registers, through its attribute, a factory for file-based configurations that creates none
 * itself: such configurations come only from Open, which passes straight to
 * ModelsConfigurationDataFile.Open and so yields null for a missing file.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.QuadriConnector.Core.DB
{
    [ModelsConfigurationDataFactoryAttribute(typeof(ModelsConfigurationDataFile))]
    public class ModelsConfigurationDataFileFactory : ModelsConfigurationDataFactory
    {
        public ModelsConfigurationDataFileFactory(ModelsConfigurationDataFactoryAttribute attribute) : base(attribute)
        {
        }

        protected override void _initialize()
        {
            
        }

        /// <summary>
        /// Returns null for every request, so callers must open an existing file instead.
        /// </summary>
        public override ModelsConfigurationData CreateModelsConfigurationData(Document document, string configurationName)
        {
            return null;
        }

        /// <summary>
        /// The opened configuration leaves the document's configurations; its file, opened from elsewhere, stays.
        /// </summary>
        public override void RemoveModelsConfigurationData(ModelsConfigurationData modelsConfigurationData)
        {
            Collection.Remove(modelsConfigurationData);
        }

        public ModelsConfigurationDataFile Open(Document document, string path)
        {
            return ModelsConfigurationDataFile.Open(document, path);
        }

        
    }
}
