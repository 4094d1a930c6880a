/*
 * Turns a pair of caller-supplied delegates into a BindableConverter, so a one-off conversion can
 * be defined inline without a subclass. Both conversion methods pass their arguments and out
 * values through unchanged.
 */
using System;
using System.Collections.Generic;

namespace Ixsato.Revit.UI.ObjectModels
{
    public sealed class LambdaBindableConverter<TBase, T> : BindableConverter<TBase, T>
    {
        public TryConvertFromTBase<TBase, T> TryConvertFromTBaseDelegate { get; }

        public TryConvertToTBase<TBase, T> TryConvertToTBaseDelegate { get; }

        /// <summary>
        /// Both conversion delegates are required and throw ArgumentNullException when null. The
        /// set delegate is optional and defaults to null.
        /// </summary>
        public LambdaBindableConverter(TryConvertFromTBase<TBase, T> tryConvertFromTBaseDelegate, TryConvertToTBase<TBase, T> tryConvertToTBaseDelegate, Func<TBase> get, Action<TBase> set = null) : base(get, set)
        {
            TryConvertFromTBaseDelegate = tryConvertFromTBaseDelegate ?? throw new ArgumentNullException(nameof(tryConvertFromTBaseDelegate));
            TryConvertToTBaseDelegate = tryConvertToTBaseDelegate ?? throw new ArgumentNullException(nameof(tryConvertToTBaseDelegate));
        }

        protected override bool TryConvertFromTBase(TBase value, out T convertValue, out IList<IErrorInfo> errorList)
        {
            return TryConvertFromTBaseDelegate(value, out convertValue, out errorList);
        }

        protected override bool TryConvertToTBase(T value, out TBase convertValue, out IList<IErrorInfo> errorList)
        {
            return TryConvertToTBaseDelegate(value, out convertValue, out errorList);
        }
    }
}
