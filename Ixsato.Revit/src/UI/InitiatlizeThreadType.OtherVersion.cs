/*
 * Three thread choices, numbered from zero, with MainThread as the default.
 */
namespace Ixsato.Revit.UI
{
    public enum InitiatlizeThreadType
    {
        MainThread,
        WorkThread,
        AsynchroneThread,
    }
}
