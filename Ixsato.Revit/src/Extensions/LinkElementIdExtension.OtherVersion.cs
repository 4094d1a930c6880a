namespace Ixsato.Revit.Extensions
{
    using Autodesk.Revit.DB;

    /// <summary>
    /// Extends the <see cref="LinkElementId" /> class with useful methods
    /// </summary>
    public static class LinkElementIdExtension
    {
        #region Methods

        /// <summary>
        /// Returns whether link element id is a link element
        /// </summary>
        /// <param name="linkElementId">The <see cref="LinkElementId" /> to check</param>
        /// <returns>
        ///   <c>true</c> if link element id links to a link element, otherwise <c>false</c>
        /// </returns>
        public static bool IsLinkElement(this LinkElementId linkElementId)
        {
            // Without this check an id with neither host nor link id would count as a link
            // element.
            if (linkElementId.IsInvalid()) return false;
            // A valid id without a host element id can only point into a link instance.
            return (linkElementId.HostElementId == ElementId.InvalidElementId);
        }

        /// <summary>
        /// Returns whether link element id is an invalid link element
        /// </summary>
        /// <param name="linkElementId">The <see cref="LinkElementId" /> to check</param>
        /// <returns>
        ///   <c>true</c> if link element id is an invalid element, otherwise <c>false</c>
        /// </returns>
        public static bool IsInvalid(this LinkElementId linkElementId)
        {
            // Invalid only when both ids are unset; if either one is set, the id refers to
            // something.
            return (linkElementId.HostElementId == ElementId.InvalidElementId) &&
                   (linkElementId.LinkInstanceId == ElementId.InvalidElementId);
        }

        /// <summary>
        /// Returns whether link element id is a host element
        /// </summary>
        /// <param name="linkElementId">The <see cref="LinkElementId" /> to check</param>
        /// <returns>
        ///   <c>true</c> if link element id links to a host element, otherwise <c>false</c>
        /// </returns>
        public static bool IsHostElement(this LinkElementId linkElementId)
        {
            // The host id check alone would already reject invalid ids; the explicit check keeps
            // the three classifiers in line with each other.
            if (linkElementId.IsInvalid()) return false;
            return (linkElementId.HostElementId != ElementId.InvalidElementId);
        }

        #endregion
    }
}
