/*
 * Decides whether two Revit documents count as the same by comparing only their hash codes, for
 * use with sets, dictionaries and LINQ calls that take an IEqualityComparer.
 */
using System.Collections.Generic;

using Autodesk.Revit.DB;

namespace Ixsato.Revit.Comparers
{
   public class DocumentComparer : IEqualityComparer<Document>
   {
      private static DocumentComparer _instance;
      public static DocumentComparer Instance
      {
         get
         {
            // The shared instance is created on the first read of Instance and reused after that;
            // the public constructor still allows separate instances.
            if (_instance == null)
            {
               _instance = new DocumentComparer();
            }
            return _instance;
         }
      }

      public DocumentComparer()
      {
      }

      bool IEqualityComparer<Document>.Equals(Document x, Document y)
      {
         return EqualsDocument(x, y);
      }

      int IEqualityComparer<Document>.GetHashCode(Document obj)
      {
         if (obj is null)
         {
            return -1;
         }
         return obj.GetHashCode();
      }

      public static bool EqualsDocument(Document x, Document y)
      {

         // Two nulls are equal and a single null is not; otherwise equal hash codes alone decide
         // the result.
         if (x is null && y is null)
         {
            return true;
         }
         if (x is null || y is null)
         {
            return false;
         }
         if (x.GetHashCode() == y.GetHashCode())
         {
            return true;
         }
         return false;
      }
   }
}
