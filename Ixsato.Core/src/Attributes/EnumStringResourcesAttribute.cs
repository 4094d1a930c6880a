/*
 * Attaches one type, fixed at construction and exposed read-only, to an enum; at most once per
 * enum.
 */
using System;

namespace Ixsato.Core.Attributes
{
    [AttributeUsage(AttributeTargets.Enum, AllowMultiple = false)]
    public class EnumStringResourcesAttribute : Attribute
    {
        public EnumStringResourcesAttribute(Type resourceType)
        {
            // The type is stored as passed, with no null check.
            ResourceType = resourceType;
        }


        public Type ResourceType { get; }
    }
}
