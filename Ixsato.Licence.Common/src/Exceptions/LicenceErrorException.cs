/*
 * Empty Exception subclass tagged with IException. Without declared constructors it is created
 * only with the default one, leaving Message at its framework default.
 */
using System;

namespace Ixsato.Licence.Common.Exceptions
{
    public class LicenceErrorException : Exception, IException
    {
    }
}
