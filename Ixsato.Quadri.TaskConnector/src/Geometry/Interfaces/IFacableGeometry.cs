namespace Ixsato.Quadri.TaskConnector.Geometry.Interfaces
{
    /// <summary>
    /// Marks a geometry that may be a vertex of a face (FaceBase).
    /// </summary>
    public interface IFacableGeometry
    {
    }
}
