using System;
using System.Runtime.CompilerServices;

namespace Ixsato.Licence.Services.Exceptions
{
    /// <summary>
    /// Represents the error struct returned by the API in the body of the response 
    /// </summary>
    public class ApiServerResponseException
    {
        /// <summary>
        /// This is the only member, and it stays null until it is set.
        /// </summary>
        private ApiServerErrorException _error;

        /// <summary>
        /// Error description
        /// </summary>
        public ApiServerErrorException Error
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get => _error;

            [MethodImpl( MethodImplOptions.NoInlining )]
            set => _error = value;
        }
    }

    /// <summary>
    /// Unlike ApiResponseException, this has no status code, and Code is free text rather than an
    /// ExceptionType.
    /// </summary>
    public class ApiServerErrorException
    {
        private String _code;
        private String _message;
        /// <summary>
        /// Held as a single string, not a structured object, so any tracking values are only
        /// available as text.
        /// </summary>
        private String _innerError;

        /// <summary>
        /// Server error code 
        /// </summary>
        /// <example>
        /// InvalidAuthenticationToken
        /// BadArgument
        /// Request_ResourceNotFound
        /// </example>
        public String Code
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get => _code;

            [MethodImpl( MethodImplOptions.NoInlining )]
            set => _code = value;
        }

        /// <summary>
        /// Server Error message produced by the resource owner. Should not be use in user message
        /// </summary>
        public String Message
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get => _message;

            [MethodImpl( MethodImplOptions.NoInlining )]
            set => _message = value;
        }

        /// <summary>
        /// Inner error of the request. Inner error SHOULD contain request-id and date properties for tracking purposes.
        /// </summary>
        public String InnerError
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get => _innerError;

            [MethodImpl( MethodImplOptions.NoInlining )]
            set => _innerError = value;
        }
    }
}
