using System;
using System.Linq;
using System.Reflection;

using Ixsato.Core.Attributes;

namespace Ixsato.Core;

/// <summary>
/// Display texts of enum members: the static string property of the enum's EnumStringResources type named after the
/// member, or the member's name when the enum has no such type or property.
/// </summary>
public static class EnumHelper
{
    public static string GetDescription(Enum value)
    {
        var resourceType = value.GetType().GetCustomAttribute<EnumStringResourcesAttribute>()?.ResourceType;
        var property = resourceType?.GetProperty(value.ToString(), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
        return property?.GetValue(null) as string ?? value.ToString();
    }

    /// <summary>
    /// The member of the enum type whose display text is the given one; null when none has it.
    /// </summary>
    public static object GetEnumByDescription(Type enumType, string description)
        => Enum.GetValues(enumType).Cast<Enum>().FirstOrDefault(v => GetDescription(v) == description);
}
