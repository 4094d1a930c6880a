/*
 * Reports a class that lacks an expected attribute, formatting the class's full name into a
 * resource message.
 */
using System;

namespace Ixsato.Revit.Exceptions
{
    public class JSonEntityElementAttributeNotFoundException : Exception
    {
        public JSonEntityElementAttributeNotFoundException(Type baseClass) : base(string.Format(Properties.Resources.JSonEntityElementAttributeNotFoundException, baseClass.FullName))
        {
        }
    }
}
