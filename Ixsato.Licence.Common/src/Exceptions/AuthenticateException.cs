/*
 * An Exception subclass that adds only the IException marker. Only the implicit parameterless
 * constructor exists, so no message or inner exception can be passed.
 */
using System;

namespace Ixsato.Licence.Common.Exceptions
{
    public class AuthenticateException : Exception, IException
    {
    }
}
