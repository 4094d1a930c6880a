using Ixsato.Core.Collections.Generic;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ixsato.Core.Extensions;

/// <summary>
/// Extensions de classes <see cref="IEnumerable{T}"/> couramment utilisées
/// </summary>
public static class EnumerableExtension
{
    #region ContainsExactly

    /// <summary>
    /// Vérifie que la collection contient un certains nombre d'éléments
    /// </summary>
    /// <typeparam name="T">Type des éléments de la collection</typeparam>
    /// <param name="collection">Collection vérifiée</param>
    /// <param name="count">Nombre d'éléments attendus</param>
    /// <returns>Vrai si le nombre d'élément est correct</returns>
    public static bool ContainsExactly<T>(this IEnumerable<T> collection, int count)
    {
        int i = 0;
        foreach (T item in collection)
        {
            i++;

            // On compare à chaque incrémentation, le nombre attendus au cas où la collection en contiendrait plus que prévu.
            // On préfère arrêter la boucle au fur et à mesure pour éviter les délais dans les collections très grandes ou les collections à générations on demand
            if (count < i)
                return false;
        }
        // A negative count always gives false, since i is never negative.
        return i == count;
    }

    /// <summary>
    /// Vérifie que la collection contient un certains nombre d'éléments
    /// </summary>
    /// <typeparam name="T">Type des éléments de la collection</typeparam>
    /// <param name="collection">Collection vérifiée</param>
    /// <param name="predicate">Condition à vérifier</param>
    /// <param name="count">Nombre d'éléments attendus</param>
    /// <returns>Vrai si le nombre d'élément est correct</returns>
    public static bool ContainsExactly<T>(this IEnumerable<T> collection, Func<T, bool> predicate, int count)
    {
        int i = 0;
        foreach (T item in collection.Where(v => predicate(v)))
        {
            i++;

            // On compare à chaque incrémentation, le nombre attendus au cas où la collection en contiendrait plus que prévu.
            // On préfère arrêter la boucle au fur et à mesure pour éviter les délais dans les collections très grandes ou les collections à générations on demand
            if (count < i)
                return false;
        }
        return i == count;
    }

    /// <summary>
    /// Vérifie que la collection ne contient qu'un seul élément
    /// </summary>
    /// <typeparam name="T">Type des éléments de la collection</typeparam>
    /// <param name="collection">Collection vérifiée</param>
    /// <returns>Vrai si le nombre d'élément est correct</returns>
    public static bool ContainsSingle<T>(this IEnumerable<T> collection) => collection.ContainsExactly(1);

    /// <summary>
    /// Vérifie que la collection ne contient qu'un seul élément
    /// </summary>
    /// <typeparam name="T">Type des éléments de la collection</typeparam>
    /// <param name="collection">Collection vérifiée</param>
    /// <param name="predicate">Condition à vérifier</param>
    /// <returns>Vrai si le nombre d'élément est correct</returns>
    public static bool ContainsSingle<T>(this IEnumerable<T> collection, Func<T, bool> predicate) => collection.ContainsExactly(predicate, 1);

    #endregion ContainsExactly

    #region GetMaxOrDefault

    /// <summary>
    /// Recherche l'élément ayant la plus grande profondeur sur prédicat donné
    /// </summary>
    /// <typeparam name="T">Type des éléments de la collection</typeparam>
    /// <param name="collection">Collection explorée</param>
    /// <param name="predicate">Prédicat de recherche</param>
    /// <returns>élément ayant la plus grande profondeur</returns>
    public static T GetMax<T>(this IEnumerable<T> collection, Func<T, double> predicate)
        => collection.OrderByDescending(item => predicate(item)).First();

    /// <summary>
    /// Recherche l'élément ayant la plus grande profondeur sur prédicat donné
    /// </summary>
    /// <typeparam name="T">Type des éléments de la collection</typeparam>
    /// <param name="collection">Collection explorée</param>
    /// <param name="predicate">Prédicat de recherche</param>
    /// <returns>élément ayant la plus grande profondeur</returns>
    public static T GetMaxOrDefault<T>(this IEnumerable<T> collection, Func<T, double> predicate)
        => collection.OrderByDescending(item => predicate(item)).FirstOrDefault();

    /// <summary>
    /// Recherche l'élément ayant la plus petite profondeur sur prédicat donné
    /// </summary>
    /// <typeparam name="T">Type des éléments de la collection</typeparam>
    /// <param name="collection">Collection explorée</param>
    /// <param name="predicate">Prédicat de recherche</param>
    /// <returns>élément ayant la plus petite profondeur</returns>
    public static T GetMin<T>(this IEnumerable<T> collection, Func<T, double> predicate)
        => collection.OrderBy(item => predicate(item)).First();

    /// <summary>
    /// Recherche l'élément ayant la plus petite profondeur sur prédicat donné
    /// </summary>
    /// <typeparam name="T">Type des éléments de la collection</typeparam>
    /// <param name="collection">Collection explorée</param>
    /// <param name="predicate">Prédicat de recherche</param>
    /// <returns>élément ayant la plus petite profondeur</returns>
    public static T GetMinOrDefault<T>(this IEnumerable<T> collection, Func<T, double> predicate)
        => collection.OrderBy(item => predicate(item)).FirstOrDefault();

    /// <summary>
    /// Recherche la plus grande profondeur sur prédicat donné
    /// </summary>
    /// <typeparam name="T">Type des éléments de la collection</typeparam>
    /// <param name="collection">Collection explorée</param>
    /// <param name="predicate">Prédicat de recherche</param>
    /// <returns>la plus grande profondeur</returns>
    public static double? MaxOrDefault<T>(this IEnumerable<T> collection, Func<T, double> predicate)
        => collection.Select(item => predicate(item)).OrderByDescending(item => item).Select(item => new double?(item)).FirstOrDefault();

    /// <summary>
    /// Recherche la plus petite profondeur sur prédicat donné
    /// </summary>
    /// <typeparam name="T">Type des éléments de la collection</typeparam>
    /// <param name="collection">Collection explorée</param>
    /// <param name="predicate">Prédicat de recherche</param>
    /// <returns>la plus petite profondeur</returns>
    public static double? MinOrDefault<T>(this IEnumerable<T> collection, Func<T, double> predicate)
        => collection.Select(item => predicate(item)).OrderBy(item => item).Select(item => new double?(item)).FirstOrDefault();
    #endregion GetMaxOrDefault

    public static IObservableCollection<T> ToObservable<T>(this IEnumerable<T> collection)
        => collection.ToObservable(null);

    public static IObservableCollection<T> ToObservable<T>(this IEnumerable<T> collection, IDisposeToken disposeToken)
        => new ObservableCollection<T>(collection, disposeToken);
    #region ThrowIfOutOfRange

    /// <summary>
    /// Vérifie la validité des pages à utiliser
    /// </summary>
    /// <param name="source">Collection à énumérer</param>
    /// <param name="maxLength">Index maximum à ne pas dépasser</param>
    /// <param name="parameterName">Nom du paramètre à vérifier</param>
    /// <exception cref="ArgumentOutOfRangeException">Si l'index demandé est incorrect</exception>
    public static void ThrowIfOutOfRange<T>(this IEnumerable<T> source, int maxLength, string parameterName = "")
    {
        int index = 0;
        foreach (T item in source)
        {
            index++;
            // Throws once more than maxLength items are counted; exactly maxLength is accepted.
            if (maxLength < index)
                throw new ArgumentOutOfRangeException(parameterName);
        }
    }
    #endregion ThrowIfOutOfRange

    public static int IndexOf<T>(this IEnumerable<T> obj, T value)
        => obj.Select<T, int>((item, i) => EqualityComparer<T>.Default.Equals(item, value) ? i : -1).Where(i => i >= 0).DefaultIfEmpty(-1).First();
}
