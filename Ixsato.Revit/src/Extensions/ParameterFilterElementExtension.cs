/*
 * Creates a copy of a parameter filter in the same document under the template's name plus a copy
 * suffix. If names with that suffix already exist, it appends a number one higher than the largest
 * found. The new filter keeps the template's categories and, when there is one, its element
 * filter.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Ixsato.Revit.Extensions;

/// <summary>
/// A static class to extend <see cref="ParameterFilterElement"/>.
/// </summary>
public static class ParameterFilterElementExtension
{
  /// <summary>
  /// Copies a <see cref="ParameterFilterElement"/>.
  /// </summary>
  /// <param name="templateFilter"></param>
  /// <returns>The copy of the given <see cref="ParameterFilterElement"/>.</returns>
  public static ParameterFilterElement Duplicate(this ParameterFilterElement templateFilter)
  {
    ICollection<ElementId> categories = templateFilter.GetCategories();

    string destFilterName = $"{templateFilter.Name}{ParameterFilterElementExtensionResources.CopySuffix}";
    // Matches the suffixed name alone or followed only by digits. A bare match counts as 0, so if
    // the suffixed name exists alone and with 3 appended, the values are 0 and 3 and 4 is
    // appended.
    var regexCopySuffix = new Regex($"^{Regex.Escape(destFilterName)}(?<number>[\\d]*)$");

    IEnumerable<int> count = new FilteredElementCollector(templateFilter.Document)
        .OfClass(typeof(ParameterFilterElement))
        .Select(e => regexCopySuffix.Match(e.Name) switch
        {
          { Success: true } match => match.Groups["number"] switch
          {
            { Value.Length: > 0 } group => int.Parse(group.Value, CultureInfo.InvariantCulture),
            _ => (int?)0
          },
          _ => null
        })
        .Where(@int => @int.HasValue)
        .Select(@int => @int!.Value)
        ;

    if (count.Any())
    {
      destFilterName = $"{destFilterName}{(count.Max() + 1)}";
    }

    ElementFilter filter = templateFilter.GetElementFilter();
    // The overload without a filter is used when the template has no element filter.
    ParameterFilterElement newFilter = filter switch
    {
      null => ParameterFilterElement.Create(templateFilter.Document, destFilterName, categories),
      _ => ParameterFilterElement.Create(templateFilter.Document, destFilterName, categories, filter)
    };

    return newFilter;
  }
}
