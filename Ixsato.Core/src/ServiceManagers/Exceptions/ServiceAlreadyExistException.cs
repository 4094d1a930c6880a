/*
 * Signals that a contract already has an implementation registered for it.
 */
using System;

namespace Ixsato.Core.ServiceManagers.Exceptions
{
    public class ServiceAlreadyExistException : Exception
    {
        public ServiceAlreadyExistException(string contractName)
            : base(string.Format("An other implementation is already registered for the same contract")) { }
    }
}
