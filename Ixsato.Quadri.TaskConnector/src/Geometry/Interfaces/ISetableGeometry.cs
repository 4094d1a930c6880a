namespace Ixsato.Quadri.TaskConnector.Geometry.Interfaces
{
    /// <summary>
    /// Marks a geometry that may stand in a set (SetBase).
    /// </summary>
    public interface ISetableGeometry
    {
    }
}
