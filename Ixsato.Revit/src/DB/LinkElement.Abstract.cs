/*
 * Presents an element from either the host document or a linked Revit model through one
 * ILinkElement, keeping the link instance so that coordinates can be mapped into the host. The
 * factory reads the LinkElementId, fetches the element from the host or from the link's document,
 * and builds a LinkElement<T> closed over the element's runtime type by reflection. Its properties
 * have internal setters, so they are filled in only here, right after construction.
 */
using Ixsato.Revit.Extensions;
using Autodesk.Revit.DB;
using System;

namespace Ixsato.Revit.DB;

public abstract class LinkElement : ILinkElement
{
    #region Static

    /// <summary>
    /// Closes LinkElement&lt;&gt; over the runtime type: a Wall yields LinkElement&lt;Wall&gt;, so
    /// a cast to ILinkElement&lt;Wall&gt; succeeds.
    /// </summary>
    static LinkElement CreateInstance(Type type)
    {
        return (LinkElement)Activator.CreateInstance(typeof(LinkElement<>).MakeGenericType(type))!;
    }

    /// <summary>
    /// Null arguments throw; a missing element or an unavailable link document gives false with a
    /// null result.
    /// </summary>
    internal static bool TryCreateLinkElement(Document document, LinkElementId linkElementId, out ILinkElement? linkElement)
    {
        LinkElement? result = null;

        if (document == null) throw new ArgumentNullException(nameof(document));
        if (linkElementId == null) throw new ArgumentNullException(nameof(linkElementId));

        if (linkElementId.IsHostElement())
        {
            var element = document.GetElement(linkElementId.HostElementId);
            if (element is object)
            {
                result = CreateInstance(element.GetType());
                result.LinkElementId = linkElementId;
                result.Document = document;
                result.Element = element;
            }
        }
        else if (linkElementId.IsLinkElement())
        {
            // A direct cast, so an id naming an element of another type throws instead of
            // returning false.
            var revitLinkInstance = (RevitLinkInstance)document.GetElement(linkElementId.LinkInstanceId);
            if (revitLinkInstance.TryGetDocument(out var document2))
            {
                var element = document2.GetElement(linkElementId.LinkedElementId);
                if (element is object)
                {
                    result = CreateInstance(element.GetType());
                    result.LinkElementId = linkElementId;
                    // Document remains the host document even though Element belongs to the linked
                    // document.
                    result.Document = document;
                    result.RevitLinkInstance = revitLinkInstance;
                    result.Element = element;
                }
            }
        }

        linkElement = result;

        return linkElement is not null;
    }

    #endregion Static

    #region Ctors

    internal LinkElement()
    {
    }

    #endregion Ctors

    #region Properies

    public LinkElementId LinkElementId { get; internal set; } = null!;
    public Document Document { get; internal set; } = null!;
    public RevitLinkInstance? RevitLinkInstance { get; internal set; }
    public Element Element { get; internal set; } = null!;

    /// <summary>
    /// The link instance's transform maps linked coordinates into the host model, and host elements
    /// get Identity.
    /// </summary>
    public Transform Transform
    {
        get
        {
            if (RevitLinkInstance is object)
            {
                return RevitLinkInstance.GetTransform();
            }
            return Transform.Identity;
        }
    }

    #endregion Properies
}
