/*
 * Adds no behaviour to Exception beyond implementing IException. Only the implicit constructor is
 * available, so no message or inner exception can be supplied.
 */
using System;

namespace Ixsato.Licence.Common.Exceptions
{
    public class ServiceErrorException : Exception, IException
    {
    }
}
