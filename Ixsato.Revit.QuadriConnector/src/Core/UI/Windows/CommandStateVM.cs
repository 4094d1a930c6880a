using System.ComponentModel;
using System.Windows.Threading;

namespace Ixsato.Revit.QuadriConnector.Core.UI.Windows
{
  /// <summary>
  /// State of a running ribbon command, shared with the window it opens on the UI dispatcher.
  /// </summary>
  public class CommandStateVM : INotifyPropertyChanged
  {
    private Ixsato.Core.CommandState _commandState;

    public CommandStateVM(Dispatcher dispatcher)
    {
      Dispatcher = dispatcher;
    }

    public Dispatcher Dispatcher { get; }

    public Ixsato.Core.CommandState CommandState
    {
      get => _commandState;
      set
      {
        if (_commandState == value)
          return;

        _commandState = value;
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CommandState)));
      }
    }

    public event PropertyChangedEventHandler PropertyChanged;
  }
}
