/*
 * Three part modes valued one to three; a default zero names none.
 */
namespace Ixsato.Revit.QuadriConnector.Core.DB
{

    public enum ExportPartMode
    {
        Original = 1,
        Elements = 2,
        Both = 3,
    }

}
