/*
 * Marks a parameter as a dependency and records whether it is required.
 */
using System;

namespace Ixsato
{
   [AttributeUsage(AttributeTargets.Parameter)]
   public sealed class DependencyAttribute : Attribute
   {
      public bool IsRequired { get; set; }
   }
}
