/*
 * Keeps the base factory's collection in step with the .qcfg files in a folder named after the
 * document. Setting the document runs _initialize, which reloads the collection from that folder.
 * Creating a configuration saves it there and adds it; removing one drops it and deletes its file.
 */
using System.IO;
using System.Linq;

using Autodesk.Revit.DB;

namespace Ixsato.Revit.QuadriConnector.Core.DB
{
    /// <summary>
    /// The default factory: the configurations of a document are files in a folder beside the document
    /// ("&lt;document&gt;.configurations"); they are read when the factory gets its document.
    /// </summary>
    [ModelsConfigurationDataFactory(typeof(ModelsConfigurationDataFile))]
    public class DiskModelsConfigurationDataFactory : ModelsConfigurationDataFactory
    {
        public const string FileExtension = ".qcfg";

        public DiskModelsConfigurationDataFactory(ModelsConfigurationDataFactoryAttribute attribute) : base(attribute)
        {
        }

        /// <summary>
        /// Drops the document's extension, so for C:\p\a.rvt the folder is C:\p\a.configurations.
        /// </summary>
        public string DirectoryPath => Document is null ? null : Path.ChangeExtension(Document.PathName, null) + ".configurations";

        protected override void _initialize()
        {
            Collection.Clear();
            // With no document or no folder yet, the collection stays empty.
            if (DirectoryPath is null || !Directory.Exists(DirectoryPath))
                return;

            // Sorting by path keeps the load order stable, and files that Open returns null for
            // are skipped.
            foreach (var path in Directory.GetFiles(DirectoryPath, "*" + FileExtension).OrderBy(p => p))
            {
                var configuration = ModelsConfigurationDataFile.Open(Document, path);
                if (configuration != null)
                    Collection.Add(configuration);
            }
        }

        public override ModelsConfigurationData CreateModelsConfigurationData(Document document, string configurationName)
        {
            Directory.CreateDirectory(DirectoryPath);
            var configuration = new ModelsConfigurationDataFile(document) { Name = configurationName };
            // The file is named after the configuration's Id, so renaming a configuration keeps
            // its file.
            configuration.SaveAs(Path.Combine(DirectoryPath, configuration.Id + FileExtension));
            Collection.Add(configuration);
            return configuration;
        }

        public override void RemoveModelsConfigurationData(ModelsConfigurationData modelsConfigurationData)
        {
            Collection.Remove(modelsConfigurationData);
            // Only file-backed configurations with a set path lose a file on disk.
            if (modelsConfigurationData is ModelsConfigurationDataFile { Path: { } path } && File.Exists(path))
                File.Delete(path);
        }
    }
}
