using Ixsato.Core.Extensions;
using Ixsato.Quadri.TaskConnector.Model;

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

        #endregion
    }
}
