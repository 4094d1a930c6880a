namespace Ixsato.Quadri.TaskConnector.Geometry.Interfaces
{
    /// <summary>
    /// Marks a geometry that may stand in a multi-set (MultiSetBase).
    /// </summary>
    public interface IMultiSetableGeometry
    {
    }
}
