/*
 * Holds the state of the window that edits one configuration and hands it to the window's tree
 * nodes. The constructor splits the edited ModelsConfigurationData into a main document and the
 * full document array through RevitDocumentInformation.Generate, and copies the configuration
 * name. Node view models such as CategoriesTypesVM and CategoryTypeVM read MainDocument and
 * Documents from it to build their children. The filter flags are read and written straight
 * through to the edited data object.
 */
using System.ComponentModel;
using System.Runtime.InteropServices.ComTypes;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using System.Data.Common;
using Autodesk.Revit.DB;
using Ixsato.Core.Extensions;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.ExportWindow;

namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow
{
    public class EditConfigurationContext : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Both document fields are filled only by Generate in the constructor and never
        /// reassigned, so MainDocument, Documents and Configuration stay fixed for the lifetime of
        /// the context.
        /// </summary>
        private readonly RevitDocumentInformation _mainDocument;
        private readonly RevitDocumentInformation[] _documents;

        private string _configurationName;

        #endregion

        #region Constructors

        public EditConfigurationContext(ModelsConfigurationData modelsConfigurationData)
        {
            ModelsConfigurationData = modelsConfigurationData;
            RevitDocumentInformation.Generate(modelsConfigurationData, out _mainDocument, out _documents);
            // The name is copied, so setting ConfigurationName changes only this field and raises
            // PropertyChanged; modelsConfigurationData.Name is not touched by this class.
            _configurationName = modelsConfigurationData.Name;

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
        /// The models configuration of the documents, shared by all of them.
        /// </summary>
        public ModelsConfiguration Configuration => _mainDocument.ModelsConfiguration;

        /// <summary>
        /// The configuration the window edits.
        /// </summary>
        public ModelsConfigurationData ModelsConfigurationData { get; }

        #endregion

        #region ElementFilter

        /// <summary>
        /// Whether the categories and worksets are filtered one by one (else all of them are exported, or none).
        /// </summary>
        public bool IsElementFilterWithCategory
        {
            get => ModelsConfigurationData.ElementFilterIsActivate;
            set => ModelsConfigurationData.ElementFilterIsActivate = value;
        }

        public bool IsElementFilterWithWorkset
        {
            get => ModelsConfigurationData.ElementFilterIsActivate;
            set => ModelsConfigurationData.ElementFilterIsActivate = value;
        }

        public bool IsExpertMode { get; set; }

        public ExportPartMode ExportPartMode { get; set; } = ExportPartMode.Original;

        /// <summary>
        /// The two flags are views of one ExportPartMode value. IsPartOriginal is true for any mode
        /// other than Elements, and IsPartElement is true for any mode other than Original. Setting
        /// IsPartElement to true stores Elements, which makes IsPartOriginal read false; setting
        /// either flag to false picks the other mode.
        /// </summary>
        public bool IsPartOriginal
        {
            get => ExportPartMode != ExportPartMode.Elements;
            set => ExportPartMode = value ? ExportPartMode.Original : ExportPartMode.Elements;
        }

        public bool IsPartElement
        {
            get => ExportPartMode != ExportPartMode.Original;
            set => ExportPartMode = value ? ExportPartMode.Elements : ExportPartMode.Original;
        }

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
            // The handler is read once into a local, so the null test and every call use the same
            // delegate list. An empty name array raises nothing, and names are raised in the order
            // given.
            var pc = PropertyChanged;
            if (pc != null)
            {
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
