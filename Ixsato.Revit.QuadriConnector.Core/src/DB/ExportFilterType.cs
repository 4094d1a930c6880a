/*
 * Picks workset or category filtering of exported elements; zero matches neither.
 */
namespace Ixsato.Revit.QuadriConnector.Core.DB
{

    public enum ExportFilterType
    {
        WorkSetFilter = 1,
        CategoriesFilter = 2,
    }

}
