/*
 * Event data for an abort, carrying either a message or an exception; each constructor sets one
 * and leaves the other null.
 */
using System;

namespace Ixsato.Revit.QuadriConnector.Core.Exceptions
{
  public class AbortEventArgs : EventArgs
  {
    public AbortEventArgs(string message)
    {
      this.Message = message;
    }

    public AbortEventArgs(Exception exception)
    {
      this.Exception = exception;
    }

    public string Message { get; private set; }

    public Exception Exception { get; private set; }
  }

}
