/*
 * Three export choices valued one to three; no member is zero.
 */
namespace Ixsato.Revit.QuadriConnector.Core.DB
{

    public enum Export3DType
    {
        Model = 1,
        AllDefZones = 2,
        ListDefZones = 3,
    }

}
