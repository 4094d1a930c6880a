using System;

using Ixsato.Core.ServiceManagers.Events;

namespace Ixsato.Core.ServiceManagers;

/// <summary>
///   This interface defines a transient service that can be stopped.
/// </summary>
public interface ITransientService
{
  #region Events

  /// <summary>
  ///   Called when the service was stopped.
  /// </summary>
  event EventHandler<ServiceStoppedEventArgs> Stopped;

  #endregion Events
}
