/*
 * Reports a named view of a given view type that was not found, and keeps the name in ViewName.
 */
using Autodesk.Revit.DB;
using System;

namespace Ixsato.Revit.Exceptions
{
    public class ViewNotFoundException : Exception
    {
        /// <summary>
        /// The name fills {0} and the type fills {1}.
        /// </summary>
        public ViewNotFoundException(string viewName, ViewType viewType) : base(string.Format(Properties.Resources.ViewNotFoundException, viewName, viewType))
        {
            ViewName = viewName;
        }

        public string ViewName { get; }
    }
}
