/*
 * Wraps a Revit element together with a wrapper of its document and its id, both captured once at
 * construction. The constructor rejects a null or already invalid element with an exception, while
 * the implicit cast from T maps either case to null instead. IsValidObject checks both the
 * document and the element, since either can stop being valid after the wrapper is made.
 */
using System;
using Autodesk.Revit.DB;
using Ixsato;

namespace Ixsato.Revit.DB
{
    public partial class ElementWrapper<T> where T : Element
    {
        #region Fields

        private DocumentWrapper _documentWrapper;
        private T _element;
        /// <summary>
        /// Cached at construction, so Id is returned without touching the element.
        /// </summary>
        private ElementId _id;

        #endregion

        #region Constructors

        public ElementWrapper(T element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            if (!element.IsValidObject)
            {
                throw new ArgumentException("element");
            }

            _documentWrapper = new DocumentWrapper(element.Document);
            _element = element;
            _id = element.Id;
        }

        #endregion

        #region Casts

        public static implicit operator ElementWrapper<T>(T element)
        {
            if (element == null)
            {
                return null;
            }

            if (!element.IsValidObject)
            {
                return null;
            }

            return new ElementWrapper<T>(element);
        }

        public static implicit operator T(ElementWrapper<T> elementWrapper)
        {
            if (elementWrapper == null)
            {
                return null;
            }

            return elementWrapper.Element;
        }

        #endregion

        #region Properties

        public Document Document
        {
            // Relies on DocumentWrapper converting implicitly to Document.
            get { return _documentWrapper; }
        }

        public ElementId Id
        {
            get { return _id; }
        }

        public bool IsValidObject
        {
            get
            {
                // Document is checked first, so the element is only queried while its document is
                // still valid.
                return Document.IsValidObject && Element.IsValidObject;
            }
        }

        #endregion
    }
}
