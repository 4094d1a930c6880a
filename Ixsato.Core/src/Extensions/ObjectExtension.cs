using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;

namespace Ixsato.Core.Extensions
{
    /// <summary>
    /// Extension methods implementing some functionality within the
    /// <see cref="object"/> type.
    /// </summary>
    [PublicAPI]
    public static class ObjectExtension
    {
        /// <summary>
        /// Throws an <see cref="ArgumentNullException"/> if the passed in
        /// value is the <c>null</c> reference.
        /// </summary>
        /// <param name="value">
        /// The value to test.
        /// </param>
        /// <param name="parameterName">
        /// The name of the passed in parameter.
        /// </param>
        [System.Diagnostics.DebuggerStepThrough]
        public static void ThrowIfNull(
            [NoEnumeration] this object value,
            string parameterName)
        {
            // Only the null reference is rejected; default values of value types are boxed and
            // pass.
            if (value == null)
            {
                throw new ArgumentNullException(parameterName);
            }
        }

        /// <summary>
        /// Creates an enumerable type safely wrapping the <paramref name="object"/>.
        /// </summary>
        /// <param name="object">
        /// The object to wrap.
        /// </param>
        /// <typeparam name="T">
        /// The type of the object to wrap.
        /// </typeparam>
        /// <returns>
        /// A wrapper for an enumerable type which wraps the <paramref name="object" />.
        /// </returns>
        public static IEnumerable<T> AsEnumerable<T>(this T @object)
        {
            // Deferred: the value is captured but yielded only when enumerated, and a null value
            // yields one null element rather than an empty sequence.
            yield return @object;
        }

        /// <summary>
        /// Creates an array safely wrapping the <paramref name="object"/>.
        /// </summary>
        /// <param name="object">
        /// The object to wrap.
        /// </param>
        /// <typeparam name="T">
        /// The type of the object to wrap.
        /// </typeparam>
        /// <returns>
        /// A wrapper for an array which wraps the <paramref name="object" />.
        /// </returns>
        public static T[] AsArray<T>(this T @object)
        {
            // Always produces a new one-element array, e.g. 5.AsArray() gives { 5 }.
            return @object.AsEnumerable().ToArray();
        }

        /// <summary>
        /// Creates a list safely wrapping the <paramref name="object"/>.
        /// </summary>
        /// <param name="object">
        /// The object to wrap.
        /// </param>
        /// <typeparam name="T">
        /// The type of the object to wrap.
        /// </typeparam>
        /// <returns>
        /// A wrapper for an list which wraps the <paramref name="object" />.
        /// </returns>
        public static List<T> AsList<T>(this T @object)
        {
            // Always produces a new one-element list that the caller owns and may modify.
            return @object.AsEnumerable().ToList();
        }
    }
}
