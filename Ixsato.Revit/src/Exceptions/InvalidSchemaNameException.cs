/*
 * Reports an invalid schema name with a fixed resource message and no format arguments.
 */
using System;

namespace Ixsato.Revit.Exceptions
{
    public class InvalidSchemaNameException : Exception
    {
        public InvalidSchemaNameException() : base(string.Format(Properties.Resources.InvalidSchemaNameException))
        {
        }
    }
}
