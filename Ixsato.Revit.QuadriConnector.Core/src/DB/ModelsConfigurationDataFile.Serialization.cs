using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using Autodesk.Revit.DB;

namespace Ixsato.Revit.QuadriConnector.Core.DB
{
    /// <summary>
    /// Constructors of the file configuration, and the XML form of its private document guids.
    /// </summary>
    public partial class ModelsConfigurationDataFile
    {
        /// <summary>
        /// For the XML serializer.
        /// </summary>
        public ModelsConfigurationDataFile()
        {
        }

        public ModelsConfigurationDataFile(Document document) : base(document)
        {
            _mainDocumentGuid = Guid.NewGuid();
            _documentGuidByRevitLinkTypeId = new Dictionary<long, Guid>();
        }

        public Guid MainDocumentGuid
        {
            get => _mainDocumentGuid;
            set => _mainDocumentGuid = value;
        }

        /// <summary>
        /// The document guid of each Revit link type, as pairs (the dictionary itself has no XML form).
        /// </summary>
        [XmlArrayItem("Link")]
        public DocumentGuidEntry[] DocumentGuidByRevitLinkTypeId
        {
            get => (_documentGuidByRevitLinkTypeId ?? new Dictionary<long, Guid>())
                .Select(kvp => new DocumentGuidEntry { RevitLinkTypeId = kvp.Key, DocumentGuid = kvp.Value }).ToArray();
            set => _documentGuidByRevitLinkTypeId = (value ?? Array.Empty<DocumentGuidEntry>()).ToDictionary(e => e.RevitLinkTypeId, e => e.DocumentGuid);
        }

        public class DocumentGuidEntry
        {
            [XmlAttribute]
            public long RevitLinkTypeId { get; set; }

            [XmlAttribute]
            public Guid DocumentGuid { get; set; }
        }
    }
}
