/*
 * Reports a missing graphics style, formatting its name into a resource message.
 */
using System;

namespace Ixsato.Revit.Exceptions
{
    public class GraphicsStyleNotFoundException : Exception
    {
        public GraphicsStyleNotFoundException(string GraphicsStyleName) : base(string.Format(Properties.Resources.GraphicsStyleNotFoundException, GraphicsStyleName))
        {
        }
    }
}
