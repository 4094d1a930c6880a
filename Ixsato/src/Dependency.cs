/*
 * Pairs an object instance with the contract type it is registered under; the generic subclass
 * takes that contract type from its type argument.
 */
using System;

namespace Ixsato
{
   public class Dependency
   {
      private Object _instance;
      private Type _contractType;
      
      public Type ContractType => _contractType;

      public Object Instance => _instance;

      public Dependency(Object dependencyInstance, Type contractType)
      {
         _instance = dependencyInstance;
         _contractType = contractType;
      }
   }

   public sealed class Dependency<T> : Dependency
   {
      public Dependency(Object dependencyInstance) : base(dependencyInstance, typeof(T)) { }
   }
}
