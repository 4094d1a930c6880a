namespace Ixsato.Revit.UI.ObjectModels
{
    /// <summary>
    /// Implementaion par la classe de message d'erreurs liés pour
    /// un controle binder dans l'IHM
    /// </summary>
    public interface IErrorInfo
    {
        string Message { get; }
    }

    /// <summary>
    /// Used both for text that does not parse and for values outside the allowed range.
    /// </summary>
    public class InvalidParseErrorInfo : IErrorInfo
    {
        public string Message => "Invalid parse";
    }
}
