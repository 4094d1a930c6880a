using System;

namespace Ixsato.Licence.Common.Licence
{
  /// <summary>
  /// Antwort einer Proxy-Sicherung
  /// </summary>
  public class SaveProxyAswer
  {
    #region Fields

    #endregion

    #region Constructors

    /// <summary>
    /// Construction goes only through the factories, so SuccessfullySaved defaults to true unless
    /// CreateInvalid clears it.
    /// </summary>
    private SaveProxyAswer()
    {
    }

    #endregion

    #region Properties

    /// <summary>
    /// Ob fehlerfrei abgespeichert wurde
    /// </summary>
    public bool SuccessfullySaved { get; private set; } = true;

    /// <summary>
    /// Ausnahme während des Speichervorgangs aufgetreten
    /// </summary>
    public Exception Exception { get; private set; }

    #endregion

    #region Public Methods

    /// <summary>
    /// Eine positive Antwort auf die Proxy-Sicherung
    /// </summary>
    /// <returns>Die positive Antwort</returns>
    static public SaveProxyAswer CreateValid()
    {
      SaveProxyAswer answer = new SaveProxyAswer();
      return answer;
    }

    /// <summary>
    /// Eine negative Antwort auf die Proxy-Sicherung
    /// </summary>
    /// <param name="exception">Die Ausnahme</param>
    /// <returns>Die negative Antwort</returns>
    static public SaveProxyAswer CreateInvalid(Exception exception)
    {
      // Starts from the positive answer; clearing SuccessfullySaved afterwards is the only thing
      // that makes it negative, so these two steps must stay together.
      SaveProxyAswer answer = CreateValid();
      answer.SuccessfullySaved = false;
      // The exception is taken without a null check, so a failed save may have a null Exception
      // and SuccessfullySaved has to be checked instead.
      answer.Exception = exception;
      return answer;
    }

    #endregion
  }
}
