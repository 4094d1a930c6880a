using System.Windows.Threading;
using Ixsato.Core.Step;

namespace Ixsato.Revit.QuadriConnector.Core.DB
{
  public abstract class StateStepBase : Ixsato.Core.Step.StateStepBase
  {
    /// <summary>
    /// Kept so steps can marshal work back onto the UI thread.
    /// </summary>
    protected StateStepBase(Dispatcher uIDispatcher)
    {
      UIDispatcher = uIDispatcher;
    }

    public Dispatcher UIDispatcher { get; }

    /// <summary>
    /// Set by the connect steps once the connection is made.
    /// </summary>
    public bool IsConnected { get; set; }

    public RefPointType BasePoint { get; set; }
  }
}
