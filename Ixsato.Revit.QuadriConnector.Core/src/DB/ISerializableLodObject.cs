/*
 * Lets any implementing object expose a readable and writable LodValue as a double.
 */
namespace Ixsato.Revit.QuadriConnector.Core.DB
{

    public interface ISerializableLodObject
    {
        double LodValue { get; set; }
    }

}
