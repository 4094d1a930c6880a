using System.Collections.Generic;
using System.Linq;

namespace Ixsato.Core.Step;

[Obsolete("Use Workers instead.")]
public abstract class StateStepBase
{
    public bool IsFaulted { get; set; }

    public Exception? Exception { get; set; }

    public IReadOnlyList<Exception> Exceptions => _exceptions.AsReadOnly();

    /// <summary>
    /// Exception keeps the first error ever recorded; later errors only go into Exceptions. The state is faulted from
    /// then on.
    /// </summary>
    public void SetException(Exception exception)
    {
        if (!_exceptions.Any())
            Exception = exception;
        _exceptions.Add(exception);
        IsFaulted = true;
    }

    private readonly List<Exception> _exceptions = [];
}
