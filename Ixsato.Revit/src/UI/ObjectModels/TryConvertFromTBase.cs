/*
 * Try-pattern conversion from TBase to T; both out values may be null.
 */
using System.Collections.Generic;

namespace Ixsato.Revit.UI.ObjectModels
{
    public delegate bool TryConvertFromTBase<TBase, T>(TBase value,
        out T? convertValue, out IList<IErrorInfo>? errorList);
}
