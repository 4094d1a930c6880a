using Ixsato.Core.ServiceManagers.Attributes;

using System;

namespace Ixsato.Core.ServiceManagers;

/// <summary>
///   This interface defines the behavior of a service object that can be retrieved and managed by a
///   service manager.
/// </summary>
interface IServiceObject
{
  #region Properties

  /// <summary>
  ///   Gets a value indicating whether this instance is instanciated.
  /// </summary>
  /// <value>True if instanciated, otherwise false.</value>
  bool Instanciated { get; }

  /// <summary>
  ///   Gets the attributes.
  /// </summary>
  /// <value>The attributes a</value>
  IServiceAttribute? Attribute { get; }

  #endregion Properties

  #region Methods

  /// <summary>
  ///   Get the service instance.
  /// </summary>
  /// <returns>
  ///   The service instance.
  ///   If the service could not be instantiate, return <see langword="null" />reference (Nothing
  ///   in VisualBasic).
  /// </returns>
  object? GetInstance(object[]? args = null);

  /// <summary>
  ///   Register an instance for this service.
  /// </summary>
  /// <param name="instance">The instance passed to the service.</param>
  void RegisterInstance(object instance);

  #endregion Methods
}
