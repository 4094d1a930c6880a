/*
 * Folds any number of Revit change types into one by concatenating them pairwise, left to right,
 * starting from the first.
 */
using Autodesk.Revit.DB;
using System.Linq;

namespace Ixsato.Revit.Helpers
{
    public static class ChangeTypeHelper
    {
        public static ChangeType Concatenate(params ChangeType[] changeTypes)
        {
            // With no arguments, FirstOrDefault yields null and the loop never runs, so null is
            // returned.
            ChangeType resultType = changeTypes.FirstOrDefault();
            for (int i = 1; i < changeTypes.Length; i++)
            {
                resultType = ChangeType.ConcatenateChangeTypes(resultType, changeTypes[i]);
            }
            return resultType;
        }
    }
}
