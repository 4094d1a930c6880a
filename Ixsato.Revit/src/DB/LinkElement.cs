/*
 * Typed form whose interface Element casts the stored element to T.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB;

public sealed class LinkElement<T> : LinkElement, ILinkElement<T>
    where T : Element
{
    T ILinkElement<T>.Element => (T)Element;
}
