using Autodesk.Revit.DB;

namespace Ixsato.Revit.QuadriConnector.Core
{
    /// <summary>
    /// The level of detail a document's configuration gives its categories.
    /// </summary>
    public interface ICategoryInformation
    {
        double GetCategoryLod(Category category);
    }
}
