namespace Ixsato.Core.ServiceManagers;

/// <summary>
///   This is an enum that defines the different modes of factory for creating service instances.
/// </summary>
public enum ServiceFactoryMode
{
  /// <summary>
  ///   Service managed as a singleton.
  /// </summary>
  Singleton,

  /// <summary>
  ///   Service returned as object instance.
  /// </summary>
  Instance,

  /// <summary>
  ///   Service managed as a singleton created on demand.
  /// </summary>
  Delayed,

  /// <summary>
  ///   Service returned as static instance.
  /// </summary>
  StaticMethod,

  /// <summary>
  ///   Service returned as an implementation.
  /// </summary>
  Implementation,

  /// <summary>
  ///   Service built by its constructor and kept as a singleton.
  /// </summary>
  Constructor = Singleton,

  /// <summary>
  ///   Service returned by its static factory method.
  /// </summary>
  StaticMethodDefaultConstructorFallback = StaticMethod
}
