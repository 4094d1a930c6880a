using System;

namespace Ixsato.Licence.Common.Licence
{
  /// <summary>
  /// Antwort einer Ausleihe einer Netzwerklizenz
  /// </summary>
  public class BorrowShareLicenceAswer
  {
    #region Fields

    #endregion

    #region Constructors

    /// <summary>
    /// The constructor is private, so CreateValid and CreateInvalid are the only ways to obtain an
    /// answer, and its fields can never be changed afterwards.
    /// </summary>
    private BorrowShareLicenceAswer()
    {
    }

    #endregion

    #region Properties

    /// <summary>
    /// Report that the share licence was borrowed
    /// </summary>
    public bool SuccessfullyBorrow { get; private set; } = true;

    /// <summary>
    /// If there was an exception
    /// </summary>
    public Exception Exception { get; private set; }

    #endregion

    #region Public Methods

    /// <summary>
    /// Creates a valid answer
    /// </summary>
    static public BorrowShareLicenceAswer CreateValid()
    {
      return new BorrowShareLicenceAswer();
    }

    /// <summary>
    /// Creates an invalid answer (with an exeption)
    /// </summary>
    /// <param name="exception">The exeption</param>
    static public BorrowShareLicenceAswer CreateInvalid(Exception exception)
    {
      // An invalid answer starts as a valid one; SuccessfullyBorrow has to be cleared here,
      // otherwise the failure would be reported as a success.
      BorrowShareLicenceAswer aswer = CreateValid();
      aswer.SuccessfullyBorrow = false;
      // A null exception is stored as given, so callers should check SuccessfullyBorrow rather
      // than whether Exception is null.
      aswer.Exception = exception;
      return aswer;
    }

    #endregion
  }
}
