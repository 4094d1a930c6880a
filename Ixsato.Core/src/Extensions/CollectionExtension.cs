using Ixsato.Core.Collections.Generic;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Ixsato.Core.Extensions;

/// <summary>
/// Classe d'extension de collections propres au Namespace
/// </summary>
public static class CollectionExtension
{
    /// <summary>
    /// Vérifie si la collection est supérieure à la longueur de référence
    /// </summary>
    /// <param name="collection">collection à évaluer</param>
    /// <param name="length">longueur de référence qui sera comparée</param>
    public static bool CanHandle(this ICollection collection, int length) => (collection?.Count ?? 0) > length;

    /// <summary>
    /// Regroupe les collections dans une collection composite observable
    /// </summary>
    /// <param name="collection">collections à regrouper</param>
    public static IReadOnlyObservableCollection<T> ToComposite<T>(this ICollection<IReadOnlyObservableCollection<T>> collection)
        => new CompositeObservableCollection<T>(collection);

    /// <summary>
    /// Regroupe les collections dans une collection composite observable
    /// </summary>
    /// <param name="collection">collections à regrouper</param>
    /// <param name="disposeToken">jeton de libération</param>
    public static IReadOnlyObservableCollection<T> ToComposite<T>(this ICollection<IReadOnlyObservableCollection<T>> collection, IDisposeToken disposeToken)
        => new CompositeObservableCollection<T>(collection, disposeToken, false);

    /// <summary>
    /// Ajoute l'élément s'il n'est pas déjà présent dans la collection
    /// </summary>
    /// <param name="collection">collection à compléter</param>
    /// <param name="item">élément à ajouter</param>
    /// <returns>vrai si l'élément a été ajouté</returns>
    public static bool TryAdd<T>(this ICollection<T> collection, T item)
    {
        // The Contains check and Add are separate steps, so concurrent callers can both add the
        // same item.
        if (!collection.Contains(item))
        {
            collection.Add(item);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Ajoute les éléments qui ne sont pas déjà présents dans la collection
    /// </summary>
    /// <param name="collection">collection à compléter</param>
    /// <param name="items">éléments à ajouter</param>
    /// <returns>pour chaque élément, vrai s'il a été ajouté</returns>
    public static bool[] TryAddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        => items.Select(i => TryAdd(collection, i)).ToArray();
}
