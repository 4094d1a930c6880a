using System.Threading;

namespace Ixsato.Core.Workers;

/// <summary>
///   This interface defines a worker context.
/// </summary>
public interface IWorkContext
{
  #region Properties

  /// <summary>
  ///   Gets the cancellation descriptor token.
  /// </summary>
  /// <value>The token.</value>
  CancellationToken Token { get; set; }

  #endregion Properties
}
