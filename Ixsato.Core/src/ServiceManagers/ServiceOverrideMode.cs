namespace Ixsato.Core.ServiceManagers;

/// <summary>
///   Describe the expected behavior of a service when an other service is returned for the same
///   contract type.
/// </summary>
/// <seealso cref="Attributes.IServiceAttribute" />
public enum ServiceOverrideMode
{
  /// <summary>
  ///   A runtime exception is thrown when overriding is detected.
  /// </summary>
  None,

  /// <summary>
  ///   No operation when overriding is detected.
  /// </summary>
  Silent,

  /// <summary>
  ///   Allow service overriding for service contract.
  /// </summary>
  Allow
}
