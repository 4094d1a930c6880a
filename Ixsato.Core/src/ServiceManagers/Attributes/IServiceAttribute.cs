using System;

namespace Ixsato.Core.ServiceManagers.Attributes;

/// <summary>
///   This interface defines the behavior of a service attribute that can be applied to a service
///   class.
/// </summary>
public interface IServiceAttribute
{
  /// <summary>
  ///   <see langword="read-only" />. Gets the service contract type.
  /// </summary>
  /// <value>
  ///   <see langword="null" /> value (Nothing in VisualBasic) represent a <see langword="class" />
  ///   service.
  /// </value>
  Type? ContractType { get; }

  /// <summary>
  ///   Gets or sets a value indicating whether to overload other service with the same contract.
  ///   Used to define service behavior when a concurent service is defined.
  ///   The result of an unproper declaration is unpredicatable.
  /// </summary>
  ServiceOverrideMode OverrideMode { get; set; }

  /// <summary>
  ///   Gets or sets a value indicating whether this instance is auto load service.  Used to define
  ///   service behavior when service initialization.
  /// </summary>
  bool AutoLoad { get; set; }

  /// <summary>
  ///   Gets or sets the property. Setting more than one of the property will result in
  ///   unpredictable service behavior.
  /// </summary>
  ServiceFactoryMode FactoryMode { get; set; }

  /// <summary>
  ///   Gets or sets the name of the factory method.
  /// </summary>
  /// <value>The name of the factory method.</value>
  string FactoryMethodName { get; set; }
}
