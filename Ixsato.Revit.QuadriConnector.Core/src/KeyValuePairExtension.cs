using System.Collections.Generic;

namespace Ixsato.Revit.QuadriConnector.Core;

/// <summary>
/// Deconstruction of a dictionary entry (foreach (var (key, value) in dictionary)), which .NET Framework 4.8 lacks.
/// </summary>
internal static class KeyValuePairExtension
{
  internal static void Deconstruct<TKey, TValue>(this KeyValuePair<TKey, TValue> pair, out TKey key, out TValue value)
  {
    key = pair.Key;
    value = pair.Value;
  }
}
