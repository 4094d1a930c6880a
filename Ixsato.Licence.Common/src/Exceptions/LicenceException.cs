/*
 * An Exception type marked with IException and nothing more. Since it declares no constructors,
 * callers cannot attach a message or an inner exception.
 */
using System;

namespace Ixsato.Licence.Common.Exceptions
{
    public class LicenceException : Exception, IException
    {
    }
}
