/*
 * Describes an element reached through a RevitLinkInstance, with its document and transform; the
 * covariant generic form hides Element with a typed T.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB
{
    public interface ILinkElement
    {
        LinkElementId LinkElementId { get; }
        Document Document { get; }
        RevitLinkInstance RevitLinkInstance { get; }
        Element Element { get; }
        Transform Transform { get; }
    }

    public interface ILinkElement<out T> : ILinkElement
        where T : Element
    {
        new T Element { get; }
    }
}
