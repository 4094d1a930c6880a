/*
 * Returns a shared static set of Revit category types, handing out the stored set itself, so every
 * caller sees and changes the same instance.
 */
using System.Collections.Generic;

using Autodesk.Revit.DB;

namespace Ixsato.Revit.QuadriConnector.Core.Helpers;

public static class ConfigurationHelper
{
  #region Static Fields

  private static SortedSet<CategoryType> _validCategoryTypes;

  #endregion

  #region Public methods

  public static ISet<CategoryType> GetValidCategoryTypes() => _validCategoryTypes;

  #endregion
}
