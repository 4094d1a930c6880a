/*
 * Compares and orders Revit element ids by the result of the Value() extension, so one class
 * serves as both an equality comparer and a sort comparer; the constructor is private, so callers
 * share the single instance exposed through Instance.
 */
using System.Collections.Generic;

using Autodesk.Revit.DB;

using Ixsato.Revit.Extensions;

namespace Ixsato.Revit.Comparers
{
   public class ElementIdComparer : IEqualityComparer<ElementId>, IComparer<ElementId>
   {
      private static ElementIdComparer _instance;
      public static ElementIdComparer Instance
      {
         get
         {
            if (_instance == null) { _instance = new ElementIdComparer(); }
            return _instance;
         }
      }

      private ElementIdComparer()
      {
      }

      bool IEqualityComparer<ElementId>.Equals(ElementId x, ElementId y)
      {
         return EqualsElement(x, y);
      }

      int IEqualityComparer<ElementId>.GetHashCode(ElementId obj)
      {
         if (obj == null)
         {
            return -1;
         }
         return obj.GetHashCode();
      }

      int IComparer<ElementId>.Compare(ElementId x, ElementId y)
      {
         // Nulls sort first: Compare(null, id) gives -1, Compare(id, null) gives 1, and two nulls
         // tie at 0.
         if (x == null && y == null)
         {
            return 0;
         }
         if (x == null)
         {
            return -1;
         }
         if (y == null)
         {
            return 1;
         }
         return x.Value().CompareTo(y.Value());
      }

      public static bool EqualsElement(ElementId x, ElementId y)
      {
         // Two nulls are equal and a single null never is; otherwise ids with the same Value()
         // match even when they are different objects.
         if (x == null && y == null)
         {
            return true;
         }
         if (x == null || y == null)
         {
            return false;
         }
         if (x.Value() == y.Value())
         {
            return true;
         }
         return false;
      }
   }
}
