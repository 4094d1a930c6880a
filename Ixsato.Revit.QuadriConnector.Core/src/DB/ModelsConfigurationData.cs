using System;
using System.ComponentModel;
using System.Xml.Serialization;

using Autodesk.Revit.DB;

using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow.ElementFilterControl;

namespace Ixsato.Revit.QuadriConnector.Core.DB
{
    /// <summary>
    /// A named models configuration of a Revit document: for each document of the export (the host and its links,
    /// known by guid), which categories and worksets are exported and at which level of detail.
    /// </summary>
    [Serializable]
    public abstract class ModelsConfigurationData : INotifyPropertyChanged, ICloneable
    {
        #region Fields

        [NonSerialized]
        protected Document _document;

        [NonSerialized]
        protected bool _modified;

        private string _name;

        private DocumentLodType _documentLodType = DocumentLodType.LodDefinedInAllCategories;

        private double _defaultLodValue;

        private string _fieldName;

        private bool _elementFilterIsActivate = true;

        private ElementFilterType _defaultElementFilter = ElementFilterType.All;

        private bool _parameterFilterIsActivate;

        #endregion

        #region Constructors

        protected ModelsConfigurationData()
        {
        }

        protected ModelsConfigurationData(Document document)
        {
            _document = document;
            _modified = true;
        }

        #endregion

        #region Properties

        public Guid Id { get; set; } = Guid.NewGuid();

        public string Name
        {
            get => _name;
            set
            {
                if (_name == value)
                    return;

                _name = value;
                _modified = true;
                OnPropertyChanged(nameof(Name));
            }
        }

        /// <summary>
        /// The configuration of the documents, stored under the guid of the main document.
        /// </summary>
        public ModelsConfiguration ModelsConfiguration { get; set; } = new ModelsConfiguration();

        /// <summary>
        /// Where the level of detail of the exported elements comes from (edited on the element filter page).
        /// </summary>
        public DocumentLodType DocumentLodType { get => _documentLodType; set => _set(ref _documentLodType, value); }

        /// <summary>
        /// The level of detail given to categories and worksets that the configuration holds no value for.
        /// </summary>
        public double DefaultLodValue { get => _defaultLodValue; set => _set(ref _defaultLodValue, value); }

        /// <summary>
        /// The parameter whose value gives the level of detail when it is written inside a property.
        /// </summary>
        public string FieldName { get => _fieldName; set => _set(ref _fieldName, value); }

        /// <summary>
        /// With the element filter activated, each category or workset is exported as the model configurations say;
        /// else <see cref="DefaultElementFilter"/> holds for all of them.
        /// </summary>
        public bool ElementFilterIsActivate { get => _elementFilterIsActivate; set => _set(ref _elementFilterIsActivate, value); }

        public ElementFilterType DefaultElementFilter { get => _defaultElementFilter; set => _set(ref _defaultElementFilter, value); }

        public bool ParameterFilterIsActivate { get => _parameterFilterIsActivate; set => _set(ref _parameterFilterIsActivate, value); }

        [XmlIgnore]
        public Document Document => _document;

        #endregion

        #region Methods

        protected abstract bool _documentGuidExist(Document document);

        protected abstract Guid _getDocumentGuid(Document document);

        protected abstract bool _setBimviewGuid(Document document, Guid guid);

        public Guid DocumentGuid(Document document) => document != null && _documentGuidExist(document) ? _getDocumentGuid(document) : Guid.Empty;

        public Guid DocumentGuid(RevitLinkType revitLinkType) => DocumentGuid(revitLinkType.GetLinkedDocument());

        public ModelsConfiguration DocumentGuidModelsConfiguration(Guid mainDocumentGuid) => ModelsConfiguration;

        /// <summary>
        /// The model configuration of the document of the given guid, created when the configuration has none yet;
        /// the configuration counts as modified, since its caller edits what it returns.
        /// </summary>
        public ModelConfiguration GetOrAddModelConfiguration(Guid documentGuid)
        {
            _modified = true;
            var modelConfiguration = ModelsConfiguration.GetValueOrDefault(documentGuid);
            if (modelConfiguration is null)
                ModelsConfiguration.Add(modelConfiguration = new ModelConfiguration { DocumentGuid = documentGuid });
            return modelConfiguration;
        }

        private void _set<T>(ref T field, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (System.Collections.Generic.EqualityComparer<T>.Default.Equals(field, value))
                return;

            field = value;
            _modified = true;
            OnPropertyChanged(propertyName);
        }

        public abstract void Save();

        public abstract object Clone();

        #endregion

        #region INotifyPropertyChanged

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
