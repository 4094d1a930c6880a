/*
 * Attribute with no arguments that can be applied once per assembly and is not inherited.
 */
using System;

namespace Ixsato.Core.Attributes
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false,
    Inherited = false)]
    public sealed class ServiceProviderAttribute : Attribute
    {
        public ServiceProviderAttribute()
        {
            
        }
    }
}
