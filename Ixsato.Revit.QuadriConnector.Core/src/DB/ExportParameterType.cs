/*
 * Two parameter choices; ListParameters gets the value two by following AllParameters.
 */
namespace Ixsato.Revit.QuadriConnector.Core.DB
{
    public enum ExportParameterType
    {
        AllParameters = 1,
        ListParameters,
    }

}
