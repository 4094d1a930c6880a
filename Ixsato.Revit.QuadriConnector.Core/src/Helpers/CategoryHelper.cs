/*
 * Collects the model-type categories of a document's category settings into a new list, so
 * annotation and other non-model categories are left out.
 */
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;

namespace Ixsato.Revit.QuadriConnector.Core.Helpers;

public static class CategoryHelper
{
  public static List<Category> MainUsedCategories(Document document) => document.Settings.Categories
    .Cast<Category>()
    .Where(c => c.CategoryType == CategoryType.Model)
    .ToList();
}
