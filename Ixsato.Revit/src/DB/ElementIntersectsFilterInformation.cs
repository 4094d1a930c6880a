/*
 * Groups the intersection filter wrappers under one base, restricting T to ElementIntersectsFilter
 * types and adding no state of its own.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB
{
    public abstract class ElementIntersectsFilterInformation<T> : ElementFilterInformation<T>
        where T : ElementIntersectsFilter
    {
        protected ElementIntersectsFilterInformation(T elementFilter)
            : base(elementFilter)
        {
        }
    }
}
