using System;
using System.Collections.Generic;
using System.Linq;

namespace Ixsato.Revit.QuadriConnector.Core.DB
{
    /// <summary>
    /// The model configurations of the documents of one export, one per document guid.
    /// </summary>
    [Serializable]
    public class ModelsConfiguration : List<ModelConfiguration>
    {
        public ModelConfiguration GetValueOrDefault(Guid documentGuid) => this.FirstOrDefault(c => c.DocumentGuid == documentGuid);
    }

    /// <summary>
    /// What is exported of one document: the categories and worksets, each with its level of detail.
    /// </summary>
    [Serializable]
    public class ModelConfiguration
    {
        public Guid DocumentGuid { get; set; }

        public LevelOfDetailType LevelOfDetailType { get; set; } = LevelOfDetailType.ByElements;

        public List<SerializableCategoryLod> Categories { get; set; } = new List<SerializableCategoryLod>();

        public List<SerializableWorksetLod> Worksets { get; set; } = new List<SerializableWorksetLod>();
    }
}
