/*
 * Exception types for the connector: a base type that carries a message, and two subtypes whose
 * texts come from Resources. InvalidTaskException fills its template with the task name and guid
 * as arguments 0 and 1.
 */
using Ixsato.Quadri.Exceptions;
using System;

namespace Ixsato.Quadri.TaskConnector.Exceptions
{
    public class IxsatoQuadriException: Exception
    {
        public IxsatoQuadriException(string message) : base(message) { }
    }

    public class CantConnectToQuadriException : IxsatoQuadriException {
        public CantConnectToQuadriException() : base(Resources.CantConnectToQuadriException) { }
    }

    public class InvalidTaskException: IxsatoQuadriException {
        public InvalidTaskException(string taskName, string taskGuid) : base(string.Format(Resources.InvalidTaskException, taskName, taskGuid)) {
        }
    }
}
