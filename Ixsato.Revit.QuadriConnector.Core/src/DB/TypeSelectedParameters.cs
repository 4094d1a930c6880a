/*
 * Parameter selection choices; NoneSelectParameter is zero and makes the export steps select
 * nothing.
 */
namespace Ixsato.Revit.QuadriConnector.Core.DB
{

    public enum TypeSelectedParameters
    {
        NoneSelectParameter = 0,
        ListSelectParameter = 1,
        AllSelectParameter = 2,
    }

}
