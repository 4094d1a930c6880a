namespace Ixsato.Quadri.TaskConnector.Geometry.Interfaces
{
    /// <summary>
    /// Marks a geometry that may be a corner of a triangle (TriangleBase).
    /// </summary>
    public interface ITriangulableGeometry
    {
    }
}
