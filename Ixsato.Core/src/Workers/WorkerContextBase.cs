using System.Threading;

namespace Ixsato.Core.Workers
{
    /// <summary>
    /// A base class for every worker - but also can be a serializable class
    /// </summary>
    public abstract class WorkerContextBase : IWorkContext
    {
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="token"></param>
        protected WorkerContextBase(CancellationToken? token = null)
        {
            // A null token becomes CancellationToken.None, which is never cancelled.
            Token = token ?? default;
        }
        /// <summary>
        /// copy-ctor
        /// </summary>
        /// <param name="other"></param>
        protected WorkerContextBase(IWorkContext other)
        {
            // The token is shared, so cancelling the source also cancels this context.
            Token = other.Token;
        }

        /// <inheritdoc />
        public CancellationToken Token { get; set; }
    }
}
