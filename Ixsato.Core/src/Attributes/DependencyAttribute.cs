/*
 * Marks parameters as dependencies with an IsRequired flag, and pairs a dependency instance with
 * the contract type it should satisfy; the generic form takes that type from its type argument.
 */
using System;

namespace Ixsato.Core.Attributes
{
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class DependencyAttribute : Attribute
    {
        public bool IsRequired { get; set; }
    }

    public class Dependency
    {
        private readonly object _instance;

        private readonly Type _contractType;
        public Type ContractType
        {
            get { return _contractType; }
        }

        public object Instance
        {
            get { return _instance; }
        }

        public Dependency(object dependencyInstance, Type contractType)
        {
            _instance = dependencyInstance;
            _contractType = contractType;
        }
    }

    /// <summary>
    /// Dependency&lt;Foo&gt;(x) records typeof(Foo) as ContractType; the constructor does not check
    /// x against it.
    /// </summary>
    public sealed class Dependency<T> : Dependency
    {
        public Dependency(object dependencyInstance)
            : base(dependencyInstance, typeof (T))
        {
        }
    }
}
