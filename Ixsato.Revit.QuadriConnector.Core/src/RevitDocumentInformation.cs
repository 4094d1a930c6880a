/*
 * Builds the set of documents a models configuration covers, the host document plus its loaded
 * Revit links that have a guid in the configuration, and gives every entry its own guid and the
 * configuration of the main document.
 */
using Ixsato.Quadri.TaskConnector;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Autodesk.Revit.DB;
using System;
using System.Linq;

namespace Ixsato.Revit.QuadriConnector.Core
{
    public partial class RevitDocumentInformation : RevitDocument
    {
        public Guid DocumentGuid { get; private set; }

        public ModelsConfiguration ModelsConfiguration { get; private set; }
        public ModelConfiguration ModelConfiguration => ModelsConfiguration.GetValueOrDefault(DocumentGuid);

        public static void Generate(ModelsConfigurationData modelsConfigurationData, out RevitDocumentInformation mainDocument, out RevitDocumentInformation[] documents)
        {
            // Without configuration data the result is empty and mainDocument ends up null.
            documents = modelsConfigurationData != null ? new[] { new RevitDocumentInformation(modelsConfigurationData.Document) } : Array.Empty<RevitDocumentInformation>();
            var revitLinkTypeCollection = modelsConfigurationData?.Document.FindElements<RevitLinkType>().Where(rlt => 
                rlt.GetExternalFileReference() is { } externalFileReference && externalFileReference.ExternalFileReferenceType == ExternalFileReferenceType.RevitLink && externalFileReference.GetLinkedFileStatus() == LinkedFileStatus.Loaded)
                .Where(rlt => modelsConfigurationData.DocumentGuid(rlt) != Guid.Empty)
                .Select(rlt => rlt.GetLinkedDocument());
            if ((revitLinkTypeCollection?.Any()) == true)
            {
                // Linked documents come first and the host document last; with no qualifying link
                // the host stands alone.
                documents = revitLinkTypeCollection.Select(d => new RevitDocumentInformation(d)).
                    Concat(new[] { new RevitDocumentInformation(modelsConfigurationData.Document) }).ToArray();
            }
            // Prefers the entry for the host document, falling back to the first entry.
            mainDocument = documents.FirstOrDefault(d => d.Document == modelsConfigurationData?.Document) ?? documents.FirstOrDefault();
            if (mainDocument is null)
            {
                return;
            }
            var mainDocumentGuid = modelsConfigurationData.DocumentGuid(mainDocument.Document);
            // One ModelsConfiguration, looked up by the main guid, is shared by every entry;
            // ModelConfiguration then picks each entry's part from it by its own DocumentGuid.
            var modelsConfiguration = modelsConfigurationData.DocumentGuidModelsConfiguration(mainDocumentGuid);
            foreach (var document in documents)
            {
                document.DocumentGuid = modelsConfigurationData.DocumentGuid(document.Document);
                document.ModelsConfiguration = modelsConfiguration;
            }
        }

        internal static Document GetRevitLinkTypeDocument(RevitLinkType revitLinkType)
        {
            return revitLinkType.GetLinkedDocument();
        }
    }
}
