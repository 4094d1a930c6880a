/*
 * Names where initialization runs: main, work or asynchronous thread.
 */
namespace Ixsato.Revit.UI
{
    public enum InitiatlizeThreadType
    {
        MainThread,
        WorkThread,
        AsynchroneThread
    }
}
