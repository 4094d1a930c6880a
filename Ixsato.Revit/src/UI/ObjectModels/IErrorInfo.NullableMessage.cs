/*
 * A single error entry carrying a Message text that may be null.
 */
namespace Ixsato.Revit.UI.ObjectModels
{
    public interface IErrorInfo
    {
        string? Message { get; }
    }
}
