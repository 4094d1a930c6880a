namespace Ixsato.Revit.QuadriConnector.Resources.Command.UI.Views.ConfigurationWindow
{
    /// <summary>
    /// The outcome of reading a value of the configuration: found (OK), or not stored yet.
    /// </summary>
    public enum AsyncResult
    {
        OK,
        NotFound,
    }
}
