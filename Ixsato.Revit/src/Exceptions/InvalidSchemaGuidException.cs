/*
 * Reports an invalid schema GUID with a fixed resource message and no format arguments.
 */
using System;

namespace Ixsato.Revit.Exceptions
{
    public class InvalidSchemaGuidException : Exception
    {
        public InvalidSchemaGuidException() : base(string.Format(Properties.Resources.InvalidSchemaGuidException))
        {
        }
    }
}
