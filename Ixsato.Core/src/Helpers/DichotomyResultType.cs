namespace Ixsato.Core.Helpers;

/// <summary>
/// This is an enum that defines the different result types for a dichotomy search algorithm.
/// </summary>
public enum DichotomyResultType
{
  /// <summary>
  ///   Value is not found in the collection.
  /// </summary>
  NotFound,

  /// <summary>
  ///   Value is found in the collection.
  /// </summary>
  Value,

  /// <summary>
  ///   Value is found in a range of values in the collection.
  /// </summary>
  RangeValue,

  /// <summary>
  ///   Value is over the maximum value of the collection.
  /// </summary>
  OverMaxValue,

  /// <summary>
  ///   Value is under the minimum value of the collection.
  /// </summary>
  UnderMinValue
}
