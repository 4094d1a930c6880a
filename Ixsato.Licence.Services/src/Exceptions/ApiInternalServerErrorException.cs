/*
 * Builds exceptions for HTTP 500 errors. Each kind has a private overload that wraps a given
 * response and carries an ExceptionFactory attribute naming its ExceptionType. It also has a
 * public overload that fills a new response with status 500 and the caller's text, then passes it
 * to the private one.
 */
using System.Net;
using System.Runtime.CompilerServices;

namespace Ixsato.Licence.Services.Exceptions
{
    /// <summary>
    /// Represent a 500 http error returned by the license management api
    /// </summary>
    public class ApiInternalServerErrorException : ApiException
    {
        private ApiInternalServerErrorException( ApiResponseException response ) : base( response )
        {
        }

        #region Exceptions factories

        [ExceptionFactory( ExceptionType.InternalServerErrorException_Default )]
        private static ApiInternalServerErrorException Default( ApiResponseException response )
        {
            return new( response );
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public static ApiInternalServerErrorException Default( string message = null ) =>
            Default( new ApiResponseException() { StatusCode = HttpStatusCode.InternalServerError, Message = message } );

        [ExceptionFactory( ExceptionType.InternalServerErrorException_MethodError )]
        private static ApiInternalServerErrorException MethodError( ApiResponseException response )
        {
            return new( response );
        }

        /// <summary>
        /// When methodName is omitted the compiler fills in the calling member's name. Called from
        /// GetUser with "db down", the response has Message "db down" and Datas { "methodName":
        /// "GetUser" }. Type is not set on this response.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public static ApiInternalServerErrorException MethodError( string description, [CallerMemberName] string methodName = default ) =>
            MethodError( new ApiResponseException()
            {
                StatusCode = HttpStatusCode.InternalServerError,
                Message = description,
                Datas = new()
                {
                    { nameof( methodName ), methodName }
                }
            } );

        #endregion
    }
}
