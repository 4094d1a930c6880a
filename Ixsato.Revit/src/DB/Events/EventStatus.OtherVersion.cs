/*
 * Outcome of an event; Succeeded is zero, so it is the default value.
 */
namespace Ixsato.Revit.DB.Events
{
    public enum EventStatus
    {
        Failed = -1,
        Succeeded = 0,
        Cancelled = 1,
    }
}
