using System;

namespace Ixsato.Licence.Common.Licence
{
  /// <summary>
  /// Antwort auf die Rückgabe einer Ausleihe einer Netzwerklizenz
  /// </summary>
  public class ReleaseBorrowShareLicenceAswer
  {
    #region Fields

    #endregion

    #region Constructors

    /// <summary>
    /// Private so that only the two factory methods build answers; the private setters keep each
    /// result unchanged once it has been returned.
    /// </summary>
    private ReleaseBorrowShareLicenceAswer()
    {
    }

    #endregion

    #region Properties

    /// <summary>
    /// Anzeige, ob es erfolgreich war.
    /// </summary>
    public bool SuccessfullyRelease { get; private set; } = true;

    /// <summary>
    /// Die aufgetretene Ausnahme
    /// </summary>
    public Exception Exception { get; private set; }

    #endregion

    #region Public Methods

    /// <summary>
    /// Create a valid aswer
    /// </summary>
    static public ReleaseBorrowShareLicenceAswer CreateValid()
    {
      return new ReleaseBorrowShareLicenceAswer();
    }

    /// <summary>
    /// Create an invalid aswer
    /// </summary>
    /// <param name="exception">The exception</param>
    static public ReleaseBorrowShareLicenceAswer CreateInvalid(Exception exception)
    {
      // Reuses the valid construction and then overrides it, so SuccessfullyRelease must be set to
      // false before the answer leaves this method.
      ReleaseBorrowShareLicenceAswer aswer = CreateValid();
      aswer.SuccessfullyRelease = false;
      // Null is accepted, so a failed release can carry no exception; SuccessfullyRelease alone
      // reliably shows failure.
      aswer.Exception = exception;
      return aswer;
    }

    #endregion
  }
}
