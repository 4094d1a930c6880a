/*
 * Adds no members beyond Exception and IException. Having only the default constructor, it can
 * carry no custom message or inner exception.
 */
using System;

namespace Ixsato.Licence.Common.Exceptions
{
    public class ConnectionException : Exception, IException
    {
    }
}
