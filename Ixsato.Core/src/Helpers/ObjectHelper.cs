using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Ixsato.Core.Helpers;

/// <summary>
/// Classe d'usage génériques sur les objects
/// </summary>
[DebuggerStepThrough]
public static class ObjectHelper
{
    #region GetProperty

    /// <summary>
    /// Récupère une valeur à partir d'un champ de sauvegarde
    /// </summary>
    /// <param name="backingField">Champ de sauvegarde</param>
    /// <param name="initializer">Initialisation de la valeur</param>
    /// <param name="shouldInitialize">indique si la condition met à jour la valeur ou non</param>
    /// <param name="onInitialized">Evènement lors de l'initialisation de la valeur</param>
    /// <returns>Valeur stockée</returns>
    public static T GetProperty<T>(ref T backingField, System.Func<T> initializer, System.Func<bool> shouldInitialize = null, ValueChangedEventHandler<T> onInitialized = null)
    {
        // With no shouldInitialize, a null backing field triggers initialization; for a
        // non-nullable value type the field is never null, so the initializer never runs unless
        // shouldInitialize is given.
        bool init = shouldInitialize != null && shouldInitialize() || (shouldInitialize == null && backingField == null);

        // The local copy is passed by ref, so resetting it to false in the overload does not
        // affect the caller's condition.
        return GetProperty(ref backingField, initializer, ref init, onInitialized);
    }

    /// <summary>
    /// Récupère une valeur à partir d'un champ de sauvegarde
    /// </summary>
    /// <param name="backingField">Champ de sauvegarde</param>
    /// <param name="initializer">Initialisation de la valeur</param>
    /// <param name="shouldInitialize">indique si la condition met à jour la valeur ou non (lecture / écriture)</param>
    /// <param name="onInitialized">Evènement lors de l'initialisation de la valeur</param>
    /// <returns>Valeur stockée</returns>
    public static T GetProperty<T>(ref T backingField, System.Func<T> initializer, ref bool shouldInitialize, ValueChangedEventHandler<T> onInitialized = null)
    {
        // The flag is cleared after the initializer runs, so a caller-owned flag makes the
        // initializer run once until the caller sets it again.
        if (shouldInitialize)
        {
            // The previous value is kept so onInitialized fires only when the initializer produced
            // a different value.
            T oldvalue = backingField;

            // If the initializer throws, the flag stays true and the backing field keeps its old
            // value, so the next read retries.
            backingField = initializer();
            shouldInitialize = false;
            // Equality uses the default comparer for T; a reference type without overridden Equals
            // compares by reference.
            if (!EqualityComparer<T>.Default.Equals(backingField, oldvalue) &&
                onInitialized != null)
            {
                onInitialized(backingField);
            }
        }
        return backingField;
    }

    #endregion GetProperty

    #region SetProperty

    /// <summary>
    /// Définit une valeur et appelle des actions si cette valeur est changée
    /// </summary>
    /// <param name="backingField">Champ de sauvegarde</param>
    /// <param name="newValue">Nouvelle valeur</param>
    /// <param name="onChanged">Action lors du changement</param>
    /// <param name="beforeChanges">Action avant le changement</param>
    /// <param name="validateValue">Valide la nouvelle valeur</param>
    /// <param name="comparer">Comparateur entre les valeurs actuelles et les nouvelles</param>
    [DebuggerStepThrough]
    public static void SetProperty<T>(ref T backingField, T newValue, ValueChangedEventHandler<T> onChanged = null, ValueChangedEventHandler<T> beforeChanges = null, ValidateValueEventHandler<T> validateValue = null, EqualityComparer<T> comparer = null)
    {
        // The comparison happens before validation, so a value equal to the current one is neither
        // validated nor notified.
        if (!(comparer ?? EqualityComparer<T>.Default).Equals(backingField, newValue))
        {
            // The validator may replace newValue through its out parameter; returning false
            // discards the change with no callbacks.
            if (validateValue == null || validateValue(newValue, out newValue))
            {
                // beforeChanges receives the value still stored, onChanged the value just stored.
                beforeChanges?.Invoke(backingField);
                // The replacement from the validator is stored even if it equals the current
                // value, and onChanged still fires.
                backingField = newValue;
                onChanged?.Invoke(backingField);
            }
        }
    }

    /// <summary>
    /// Définit une valeur et appelle des actions si cette valeur est changée
    /// </summary>
    /// <param name="backingField">Champ de sauvegarde</param>
    /// <param name="newValue">Nouvelle valeur</param>
    /// <param name="onChanged">Action lors du changement</param>
    /// <param name="validateValue">Valide la nouvelle valeur</param>
    /// <param name="comparer">Comparateur entre les valeurs actuelles et les nouvelles</param>
    [DebuggerStepThrough]
    public static void SetProperty<T>(ref T backingField, T newValue, OldValueChangedEventHandler<T> onChanged, ValidateValueEventHandler<T> validateValue = null, EqualityComparer<T> comparer = null)
    {
        // The old value is captured before delegating, because the inner overload only hands the
        // new value to its callback.
        T old = backingField;
        // onChanged is wrapped without a null check, so a null handler throws only when the value
        // actually changes.
        SetProperty(ref backingField, newValue, v => onChanged(old, v), null, validateValue, comparer);
    }
    #endregion SetProperty

    #region ExtensionSetterGetter

    /// <summary>
    /// Does nothing with the given value
    /// </summary>
    public static void Init(object value) { }

    #endregion ExtensionSetterGetter

    #region Define/UndefineIfNot

    /// <summary>
    /// Define if value are null
    /// </summary>
    /// <returns>True if command is valid</returns>
    /// <remarks>Command is valid when value are defined</remarks>
    public static bool DefineIfNotDefined(ref bool isDefined)
    {
        // Returns true only on the false-to-true transition, so it can guard one-time work.
        if (!isDefined)
        {
            isDefined = true;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Define if value are null
    /// </summary>
    /// <returns>True if command is valid</returns>
    /// <remarks>Command is valid when value are defined</remarks>
    public static bool DefineIfNotDefined<T>(ref T isDefined, T value)
    {
        // For a non-nullable value type the field is never null, so this always returns false.
        if (isDefined == null)
        {
            isDefined = value;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Define if value are null
    /// </summary>
    /// <returns>True if command is valid</returns>
    /// <remarks>Command is valid when value are defined</remarks>
    public static bool DefineIfNotDefined<T>(ref T isDefined, System.Func<T> getValue)
    {
        // getValue is only called when the field is null, so an expensive factory costs nothing
        // once defined.
        if (isDefined == null)
        {
            isDefined = getValue();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Define if value are null
    /// </summary>
    /// <returns>True if command is valid</returns>
    /// <remarks>Command is valid when value are defined</remarks>
    public static bool DefineIfNotDefined(ref bool isDefined, System.Action action)
    {
        // The action runs before the flag is set; if it throws, the flag stays false and the next
        // call retries.
        if (!isDefined)
        {
            action();
            isDefined = true;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Undefine if value are not null
    /// </summary>
    /// <returns>True if command is valid</returns>
    /// <remarks>Command is valid when value are not undefined</remarks>
    public static bool UndefineIfDefined(ref bool isDefined)
    {
        if (isDefined)
        {
            isDefined = false;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Undefine if value are not null
    /// </summary>
    /// <remarks>Command is valid when value are not undefined</remarks>
    public static void UndefineIfDefined(ref bool isDefined, System.Action action)
    {
        // The flag is cleared only after the action completes; an exception leaves it set.
        if (isDefined)
        {
            action();
            isDefined = false;
        }
    }

    /// <summary>
    /// Undefine if value are not null
    /// </summary>
    /// <returns>True if command is valid</returns>
    /// <remarks>Command is valid when value are not undefined</remarks>
    public static bool UndefineIfDefined<T>(ref T isDefined)
    {
        // Resets to default(T), which is null for reference types and nullable value types.
        if (isDefined != null)
        {
            isDefined = default;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Passes the current value to the action before clearing the field, so the action can dispose
    /// or detach it.
    /// </summary>
    public static bool UndefineIfDefined<T>(ref T isDefined, System.Action<T> action)
    {
        if (isDefined != null)
        {
            // If the action throws, the field keeps its value.
            action(isDefined);
            isDefined = default;
            return true;
        }
        return false;
    }

    #endregion Define/Undefine

    #region SwapReferences

    /// <summary>
    /// Déplace les références
    /// </summary>
    /// <typeparam name="T">Type de l'objet</typeparam>
    /// <param name="left">Première référence</param>
    /// <param name="right">Deuxième référence</param>
    public static void SwapReferences<T>(ref T left, ref T right)
    {
        var temp = left;
        left = right;
        right = temp;
    }

    #endregion SwapReferences

    #region AsEnumerable

    /// <summary>
    /// Yields lazily over the params array, so changes to a passed array before enumeration are
    /// visible.
    /// </summary>
    public static IEnumerable<T> AsEnumerable<T>(params T[] objects)
    {
        foreach (var obj in objects)
            yield return obj;
    }

    public static T[] AsArray<T>(params T[] objects)
        => AsEnumerable(objects).ToArray();

    public static List<T> AsList<T>(params T[] objects)
        => AsEnumerable(objects).ToList();

    #endregion AsEnumerable
}
