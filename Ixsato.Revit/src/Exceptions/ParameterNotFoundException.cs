/*
 * Reports a parameter missing from an element by formatting the element id, element name and
 * parameter name into a resource message, and keeps the names for callers.
 */
using Autodesk.Revit.DB;
using System;

namespace Ixsato.Revit.Exceptions
{
    public class ParameterNotFoundException : Exception
    {
        public ParameterNotFoundException(Element element, string parameterName) : base(string.Format(Properties.Resources.ParameterNotFoundException, element.Id, element.Name, parameterName))
        {
            ParameterName = parameterName;
        }

        /// <summary>
        /// Only this overload fills ElementName; the Element overload leaves it null.
        /// </summary>
        public ParameterNotFoundException(ElementId elementId, string elementName, string parameterName) : base(string.Format(Properties.Resources.ParameterNotFoundException, elementId, elementName, parameterName))
        {
            ElementName = elementName;
            ParameterName = parameterName;
        }

        public string ElementName { get; }

        public string ParameterName { get; }
    }
}
