using System;
using System.ComponentModel;
using System.Xml.Serialization;

using Autodesk.Revit.DB;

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

        [XmlIgnore]
        public Document Document => _document;

        [XmlIgnore]
        public bool IsModified => _modified;

        #endregion

        #region Methods

        protected abstract bool _documentGuidExist(Document document);

        protected abstract Guid _getDocumentGuid(Document document);

        protected abstract bool _setBimviewGuid(Document document, Guid guid);

        public Guid DocumentGuid(Document document) => document != null && _documentGuidExist(document) ? _getDocumentGuid(document) : Guid.Empty;

        public Guid DocumentGuid(RevitLinkType revitLinkType) => DocumentGuid(revitLinkType.GetLinkedDocument());

        public ModelsConfiguration DocumentGuidModelsConfiguration(Guid mainDocumentGuid) => ModelsConfiguration;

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
