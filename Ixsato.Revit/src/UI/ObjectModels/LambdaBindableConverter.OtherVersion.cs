/*
 * Converter whose two conversion steps are passed in as delegates rather than written as
 * overrides, so a BindableConverter can be set up inline. The delegate types match the abstract
 * method signatures and are called as they are. Validate isn't overridden, so only the delegates'
 * own errors are ever reported.
 */
using System;
using System.Collections.Generic;

namespace Ixsato.Revit.UI.ObjectModels
{
    public delegate bool TryConvertFromTBase<TBase, T>(TBase value, out T convertValue, out IList<IErrorInfo> errorList);
    public delegate bool TryConvertToTBase<TBase, T>(T value, out TBase convertValue, out IList<IErrorInfo> errorList);

    public sealed class LambdaBindableConverter<TBase, T> : BindableConverter<TBase, T>
    {
        public TryConvertFromTBase<TBase, T> TryConvertFromTBaseDelegate { get; }
        public TryConvertToTBase<TBase, T> TryConvertToTBaseDelegate { get; }

        public LambdaBindableConverter(TryConvertFromTBase<TBase, T> tryConvertFromTBaseDelegate, TryConvertToTBase<TBase, T> tryConvertToTBaseDelegate,
                                       Func<TBase> get, Action<TBase> set = null) : base(get, set)
        {
            // Both delegates are required at construction. The setter stays optional, as in the
            // base class.
            TryConvertFromTBaseDelegate = tryConvertFromTBaseDelegate ?? throw new ArgumentNullException(nameof(tryConvertFromTBaseDelegate));
            TryConvertToTBaseDelegate = tryConvertToTBaseDelegate ?? throw new ArgumentNullException(nameof(tryConvertToTBaseDelegate));
        }

        protected override bool TryConvertFromTBase(TBase value, out T convertValue, out IList<IErrorInfo> errorList)
        {
            // The delegate must assign both out parameters. Its return value and error list go
            // straight into the base Value logic.
            return TryConvertFromTBaseDelegate(value, out convertValue, out errorList);
        }

        protected override bool TryConvertToTBase(T value, out TBase convertValue, out IList<IErrorInfo> errorList)
        {
            return TryConvertToTBaseDelegate(value, out convertValue, out errorList);
        }
    }
}
