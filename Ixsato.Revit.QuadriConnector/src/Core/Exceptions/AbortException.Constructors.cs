/*
 * Lets an AbortException be raised with or without a message.
 */
namespace Ixsato.Revit.QuadriConnector.Core.Exceptions
{
  public partial class AbortException
  {
    public AbortException()
    {
    }

    public AbortException(string message) : base(message)
    {
    }
  }
}
