using System;

namespace Ixsato.Revit.QuadriConnector.Core.Exceptions
{
  /// <summary>
  /// An exception thrown to abort a running export or import.
  /// </summary>
  public partial class AbortException: Exception
  {
  }
}
