using System;

using Ixsato.Core.Collections.Generic;

using Autodesk.Revit.DB;

namespace Ixsato.Revit.QuadriConnector.Core.DB
{
    /// <summary>
    /// Creates and removes the models configurations of one document; the service creates one instance of each
    /// factory that carries a <see cref="ModelsConfigurationDataFactoryAttribute"/>, passing it the attribute.
    /// </summary>
    public abstract class ModelsConfigurationDataFactory
    {
        private readonly ObservableCollection<ModelsConfigurationData> _collection = new ObservableCollection<ModelsConfigurationData>();

        private Document _document;

        protected ModelsConfigurationDataFactory(ModelsConfigurationDataFactoryAttribute attribute)
        {
            Attribute = attribute;
        }

        public ModelsConfigurationDataFactoryAttribute Attribute { get; }

        /// <summary>
        /// Set by the service right after construction; the factory initializes itself then.
        /// </summary>
        protected Document Document
        {
            get => _document;
            set
            {
                _document = value;
                _initialize();
            }
        }

        public IObservableCollection<ModelsConfigurationData> Collection => _collection;

        protected abstract void _initialize();

        public abstract ModelsConfigurationData CreateModelsConfigurationData(Document document, string configurationName);

        public abstract void RemoveModelsConfigurationData(ModelsConfigurationData modelsConfigurationData);
    }

    /// <summary>
    /// Names the configuration type a factory creates.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ModelsConfigurationDataFactoryAttribute : Attribute
    {
        public ModelsConfigurationDataFactoryAttribute(Type modelsConfigurationDataType)
        {
            ModelsConfigurationDataType = modelsConfigurationDataType;
        }

        public Type ModelsConfigurationDataType { get; }
    }
}
