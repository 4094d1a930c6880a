using System;
using System.Collections.Generic;
using System.Linq;

namespace Ixsato.Core.Extensions;

/// <summary>
/// Classe d'extension de méthodes sur les Enums
/// </summary>
public static class EnumExtension
{
    /// <summary>
    /// Retourne la collection des valeurs à partir des drapeaux d'une énumération
    /// </summary>
    /// <returns>Collection de valeurs d'énumération</returns>
    public static IEnumerable<T> GetCombination<T>(this T enumValue) where T : Enum
        => Enum.GetValues(typeof(T))
               .Cast<T>()
               .Where(e => !enumValue.Equals(default(T)) && !e.Equals(default(T)) && enumValue.HasFlag(e));
}
