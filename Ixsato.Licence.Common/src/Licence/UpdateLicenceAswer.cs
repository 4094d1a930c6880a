using System;

namespace Ixsato.Licence.Common.Licence
{
  /// <summary>
  /// Antwort auf die Aktualisierung einer Netzwerklizenz
  /// </summary>
  public class UpdateLicenceAswer
  {
    #region Fields

    #endregion

    #region Constructors

    /// <summary>
    /// The private constructor restricts creation to CreateValid and CreateInvalid, and the private
    /// setters make each answer read-only to callers.
    /// </summary>
    private UpdateLicenceAswer()
    {
    }

    #endregion

    #region Properties

    /// <summary>
    ///   Ob fehlerfrei abgespeichert wurde
    /// </summary>
    public bool SuccessfullyUpdated { get; private set; } = true;

    /// <summary>
    ///   Ausnahme während des Speichervorgangs aufgetreten
    /// </summary>
    public Exception Exception { get; private set; }

    #endregion

    #region Public Methods

    /// <summary>
    ///   Eine positive Antwort auf die Aktualisierung
    /// </summary>
    /// <returns>Die positive Antwort</returns>
    public static UpdateLicenceAswer CreateValid()
    {
      UpdateLicenceAswer answer = new UpdateLicenceAswer();
      return answer;
    }

    /// <summary>
    ///   Eine negative Antwort auf die Aktualisierung
    /// </summary>
    /// <param name="exception">Die Ausnahme</param>
    /// <returns>Die negative Antwort</returns>
    public static UpdateLicenceAswer CreateInvalid(Exception exception)
    {
      // CreateInvalid builds on CreateValid, so any default added there is inherited here; only
      // SuccessfullyUpdated and Exception are overwritten.
      UpdateLicenceAswer answer = CreateValid();
      answer.SuccessfullyUpdated = false;
      // Null is not rejected, so SuccessfullyUpdated, not a null Exception, is the dependable
      // failure signal.
      answer.Exception = exception;
      return answer;
    }

    #endregion
  }
}
