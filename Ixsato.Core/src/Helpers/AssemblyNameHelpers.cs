using System.Reflection;

namespace Ixsato.Core.Helpers;

/// <summary>
///   Compares assembly names.
/// </summary>
public static class AssemblyNameHelpers
{
  /// <summary>
  ///   Tells whether the definition matches the requested name: same simple name, and the same
  ///   version, culture and public key token wherever the request gives one.
  /// </summary>
  public static bool AssemblyNameDefinitionIsEqual(AssemblyName requested, AssemblyName definition)
  {
    if (!string.Equals(requested.Name, definition.Name, StringComparison.OrdinalIgnoreCase))
      return false;
    if (requested.Version is not null && requested.Version != definition.Version)
      return false;
    if (requested.CultureName is not null && !string.Equals(requested.CultureName, definition.CultureName ?? "", StringComparison.OrdinalIgnoreCase))
      return false;
    var token = requested.GetPublicKeyToken();
    return token is null || token.Length == 0 || token.SequenceEqual(definition.GetPublicKeyToken() ?? []);
  }
}
