using System.ComponentModel;
using System.Runtime.InteropServices.ComTypes;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using System.Data.Common;
using Autodesk.Revit.DB;
using Ixsato.Quadri.TaskConnector.Model;
using Ixsato.Core.Extensions;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.ExportWindow;

namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow
{
    /// <summary>
    /// Holds the documents of one model configuration for the edit window.
    /// </summary>
    public class EditConfigurationContext : INotifyPropertyChanged
    {
        #region Fields

        private readonly RevitDocumentInformation _mainDocument;
        private readonly RevitDocumentInformation[] _documents;

        private string _configurationName;

        #endregion

        #region Constructors

        public EditConfigurationContext(ModelsConfigurationData modelsConfigurationData)
        {
            _mainDocument = modelsConfigurationData.MainDocument;
            _documents = modelsConfigurationData.AllDocuments;

        }

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Properties

        #region Mains

        public string ConfigurationName
        {
            get => _configurationName;
            set
            {
                _configurationName = value;
                OnPropertyChanged(nameof(ConfigurationName));
            }
        }

        public RevitDocumentInformation MainDocument => _mainDocument;

        public RevitDocumentInformation[] Documents => _documents;

        /// <summary>
        /// A new configuration is built from the main document on every read, so two reads give two
        /// different objects.
        /// </summary>
        public ModelsConfiguration Configuration => new ModelsConfiguration(_mainDocument);

        #endregion

        #region CoordinateSystem

        #endregion

        #endregion

        #region Methods

        #region OnPropertyChanged

        /// <summary>
        /// Invoke PropertyChanged event
        /// </summary>
        private void OnPropertyChanged(params string[] propertiesNames)
        {
            // The handler is copied first, so a listener that unsubscribes part way through does
            // not cause a null call.
            var pc = PropertyChanged;
            if (pc != null)
            {
                // One event is raised for each name given, in order.
                foreach (var propertyName in propertiesNames)
                {
                    pc(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }

        #endregion

        #endregion       
    }
}
