/*
 * Reverse try-pattern conversion from T to TBase, with an optional error list.
 */
using System.Collections.Generic;

namespace Ixsato.Revit.UI.ObjectModels
{
    public delegate bool TryConvertToTBase<TBase, T>(T value,
        out TBase? convertValue, out IList<IErrorInfo>? errorList);
}
