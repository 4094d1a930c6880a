/*
 * The reverse conversion, from T back to TBase, reporting errors through errorList.
 */
using System.Collections.Generic;

namespace Ixsato.Revit.UI.ObjectModels
{
    public delegate bool TryConvertToTBase<TBase, T>(T value, out TBase convertValue, out IList<IErrorInfo> errorList);
}
