/*
 * An exception type that implements IException and declares no constructors of its own.
 */
using System;

namespace Ixsato.Licence.Common.Exceptions;

public class AuthenticateException : Exception
    , IException
{
}
