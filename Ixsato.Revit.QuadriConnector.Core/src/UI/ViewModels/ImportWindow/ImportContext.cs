/*
 * Holds the import choices for one Revit document, which goes to the ImportExportContext base.
 * Grouping and level of detail are plain fields behind get/set properties, and the setters raise
 * no change event.
 */
using Ixsato.Core.Extensions;
using Ixsato.Revit.QuadriConnector.Core.DB;

namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.ImportWindow
{
    /// <summary>
    /// Import settings. The level of detail is a plain double with no range check.
    /// </summary>
    public class ImportContext : ImportExportContext
    {
        #region Fields

        private bool _groupByTask;
        private double _lodValue;

        #endregion

        #region Constructor

        public ImportContext(Autodesk.Revit.DB.Document document) : base(document)
        {
        }
        #endregion
        #region Properties

        public bool GroupByTask
        {
            get => _groupByTask;
            set => _groupByTask = value;
        }

        public double LodValue
        {
            get => _lodValue;
            set => _lodValue = value;
        }

        /// <summary>
        /// Fixed to Import for every instance, with no setter, so it cannot be changed.
        /// </summary>
        public OperationType OperationType => OperationType.Import;

        #endregion
    }
}
