/*
 * Lazily fills a null backing field from the initializer on first access, then returns the stored
 * value on later reads.
 */
using System;

namespace Ixsato
{
   internal class Class
   {
      public static T GetProperty<T>(ref T backingField, Func<T> initializer)
      {
         if (backingField == null)
         {
            return backingField = initializer();
         }

         return backingField;
      }
   }
}
