/*
 * A bare Exception subclass carrying the IException marker. The lack of declared constructors
 * means instances never hold a custom message or inner exception.
 */
using System;

namespace Ixsato.Licence.Common.Exceptions
{
    public class UnknownException : Exception, IException
    {
    }
}
