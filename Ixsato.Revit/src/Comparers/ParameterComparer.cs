/*
 * Treats two Revit parameters as equal when their Id values match through the Value() extension,
 * and hashes a parameter by its Id; callers share one instance through Instance.
 */
using System.Collections.Generic;

using Autodesk.Revit.DB;

using Ixsato.Revit.Extensions;

namespace Ixsato.Revit.Comparers
{
   public class ParameterComparer : IEqualityComparer<Parameter>
   {
      private static ParameterComparer _instance;
      public static ParameterComparer Instance
      {
         get
         {
            if (_instance == null)
            {
               _instance = new ParameterComparer();
            }
            return _instance;
         }
      }

      private ParameterComparer()
      {
      }

      bool IEqualityComparer<Parameter>.Equals(Parameter x, Parameter y)
      {
         return EqualsParameter(x, y);
      }

      int IEqualityComparer<Parameter>.GetHashCode(Parameter obj)
      {
         if (obj is null)
         {
            return -1;
         }
         // Hashing the Id rather than the Parameter object ties the hash to the same Id that
         // EqualsParameter compares.
         return obj.Id.GetHashCode();
      }

      public static bool EqualsParameter(Parameter x, Parameter y)
      {
         // Two nulls are equal and a single null is not, matching the -1 hash that GetHashCode
         // gives a null parameter.
         if (x is null && y is null)
         {
            return true;
         }
         if (x is null || y is null)
         {
            return false;
         }
         if (x.Id.Value() == y.Id.Value())
         {
            return true;
         }
         return false;
      }
   }
}
