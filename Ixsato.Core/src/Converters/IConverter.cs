namespace Ixsato.Core.Converters;

/// <summary>
///   Converter interface.
/// </summary>
/// <typeparam name="TBase">The base type.</typeparam>
/// <typeparam name="TConverted">The converted type.</typeparam>
public interface IConverter<TBase, TConverted>
{
  /// <summary>
  ///   Converts.
  /// </summary>
  /// <param name="objectBase">The base.</param>
  /// <returns>The converted.</returns>
  TConverted Convert(TBase objectBase);
}
