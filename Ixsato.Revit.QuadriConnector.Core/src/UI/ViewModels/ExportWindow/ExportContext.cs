/*
 * Holds the export choices for one Revit document, whose handling is left to the
 * ImportExportContext base. Each setting is a plain field behind a get/set property, and the
 * setters store values as given, with no checks and no change event.
 */
using Ixsato.Core.Extensions;
using Ixsato.Revit.QuadriConnector.Core.DB;

namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.ExportWindow
{
    /// <summary>
    /// Export settings: the chosen model configuration and whether all elements are deleted.
    /// </summary>
    public class ExportContext : ImportExportContext
    {
        #region Fields

        private ModelsConfigurationData _modelsConfigurationData;
        private bool _deleteAllElements;

        #endregion

        #region Constructor

        public ExportContext(Autodesk.Revit.DB.Document document) : base(document)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Starts at the type's default until a caller assigns it.
        /// </summary>
        public ModelsConfigurationData ModelsConfigurationData
        {
            get => _modelsConfigurationData;
            set => _modelsConfigurationData = value;
        }

        public bool DeleteAllElements
        {
            get => _deleteAllElements;
            set => _deleteAllElements = value;
        }
        #endregion
    }
}
