/*
 * Chooses whether the level of detail is set by elements or by project.
 */
namespace Ixsato.Revit.QuadriConnector.Core.DB
{

    public enum LevelOfDetailType
    {
        ByElements = 1,
        ByProject = 2,
    }

}
