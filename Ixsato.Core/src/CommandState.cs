namespace Ixsato.Core
{
    /// <summary>
    /// State of a command while it runs.
    /// </summary>
    public enum CommandState
    {
        None,
        Process,
        Completed,
        Aborted,
    }
}
