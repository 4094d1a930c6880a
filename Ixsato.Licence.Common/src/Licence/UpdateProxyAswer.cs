using System;

namespace Ixsato.Licence.Common.Licence
{
  /// <summary>
  /// Antwort auf die Aktualisierung eines Netzwerklizenz-Proxy
  /// </summary>
  public class UpdateProxyAswer
  {
    #region Fields

    #endregion

    #region Constructors

    /// <summary>
    /// Only the factory methods can construct this, and private setters keep a returned answer from
    /// being altered afterwards.
    /// </summary>
    private UpdateProxyAswer()
    {
    }

    #endregion

    #region Properties

    /// <summary>
    /// Ob fehlerfrei abgespeichert wurde
    /// </summary>
    public bool SuccessfullyUpdated { get; private set; } = true;

    /// <summary>
    /// Ausnahme während des Speichervorgangs aufgetreten
    /// </summary>
    public Exception Exception { get; private set; }

    #endregion

    #region Public Methods

    /// <summary>
    /// Eine positive Antwort auf die Aktualisierung
    /// </summary>
    /// <returns>Die positive Antwort</returns>
    public static UpdateProxyAswer CreateValid()
    {
      UpdateProxyAswer answer = new UpdateProxyAswer();
      return answer;
    }

    /// <summary>
    /// Eine negative Antwort auf die Aktualisierung
    /// </summary>
    /// <param name="exception">Die Ausnahme</param>
    /// <returns>Die negative Antwort</returns>
    public static UpdateProxyAswer CreateInvalid(Exception exception)
    {
      // The failure answer is a valid answer with its flag cleared; without the next line it would
      // still report a successful update.
      UpdateProxyAswer answer = CreateValid();
      answer.SuccessfullyUpdated = false;
      // Stored without a null check, so a failed proxy update can hold a null Exception; check
      // SuccessfullyUpdated.
      answer.Exception = exception;
      return answer;
    }

    #endregion
  }
}
