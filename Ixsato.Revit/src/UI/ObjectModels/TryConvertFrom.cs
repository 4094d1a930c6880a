/*
 * Try-pattern conversion from TBase to T; success is returned, and errors come back through an out
 * list.
 */
using System.Collections.Generic;

namespace Ixsato.Revit.UI.ObjectModels
{
    public delegate bool TryConvertFromTBase<TBase, T>(TBase value, out T convertValue, out IList<IErrorInfo> errorList);
}
