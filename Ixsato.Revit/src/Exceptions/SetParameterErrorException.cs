/*
 * Reports an element parameter that could not be set, and keeps the parameter's name in
 * ParameterName.
 */
using Autodesk.Revit.DB;
using System;

namespace Ixsato.Revit.Exceptions
{
    public class SetParameterErrorException : Exception
    {
        /// <summary>
        /// The element id fills {0}, the element name {1} and the parameter {2}.
        /// </summary>
        public SetParameterErrorException(Element element, string parameterName) : base(string.Format(Properties.Resources.SetParameterErrorException, element.Id, element.Name, parameterName))
        {
            ParameterName = parameterName;
        }

        public string ParameterName { get; }
    }
}
