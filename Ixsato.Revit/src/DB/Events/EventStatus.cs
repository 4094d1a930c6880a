/*
 * Event outcome codes: Failed is -1, Succeeded 0, Cancelled 1.
 */
namespace Ixsato.Revit.DB.Events
{
    public enum EventStatus
    {
        Failed = -1,
        Succeeded = 0,
        Cancelled = 1
    }
}
