/*
 * Point contract: three coordinates of type T plus a HasZ flag.
 */
namespace Ixsato.Quadri.TaskConnector.Geometry.Interfaces
{
    interface IPointBase<T>
    {
        T X { get; set; }
        T Y { get; set; }
        T Z { get; set; }
        bool HasZ { get; set; }
    }
}
