/*
 * Minimal error contract carrying only a read-only message string.
 */
namespace Ixsato.Revit.UI.ObjectModels
{
    public interface IErrorInfo
    {
        string Message { get; }
    }
}
