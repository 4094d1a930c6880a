/*
 * Two export modes valued one and two; a default zero names neither.
 */
namespace Ixsato.Revit.QuadriConnector.Core.DB
{

    public enum ExportMode
    {
        Basic = 1,
        Expert = 2,
    }

}
