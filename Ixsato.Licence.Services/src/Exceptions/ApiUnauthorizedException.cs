/*
 * Builds exceptions for HTTP 401 errors. Most factories take no arguments and pass NewResponse the
 * ExceptionType that their attribute names. InvalidTargetUserRole differs: its public form builds
 * a 401 response carrying the rejected roles. It then hands that response to a private,
 * attribute-tagged overload that wraps whatever response it receives.
 */
using Ixsato.Licence.Database.Enums;
using System.Net;
using System.Runtime.CompilerServices;

namespace Ixsato.Licence.Services.Exceptions
{
    /// <summary>
    /// Represent a 401 http error returned by the license management api
    /// </summary>
    public class ApiUnauthorizedException : ApiException
    {
        /// <summary>
        /// Private so only these factories construct it; the response goes straight to the
        /// ApiException constructor.
        /// </summary>
        private ApiUnauthorizedException( ApiResponseException response ) : base( response )
        {
        }

        #region Exceptions factories

        /// <summary>
        /// The ExceptionType in the attribute and in the NewResponse call must match, as in the
        /// other parameterless factories.
        /// </summary>
        [ExceptionFactory( ExceptionType.UnauthorizedException_Default )]
        public static ApiUnauthorizedException Default()
        {
            return new( NewResponse( ExceptionType.UnauthorizedException_Default ) );
        }

        [ExceptionFactory( ExceptionType.UnauthorizedException_AllLicenceAreUsed )]
        public static ApiUnauthorizedException AllLicenceAreUsed()
        {
            return new( NewResponse( ExceptionType.UnauthorizedException_AllLicenceAreUsed ) );
        }

        [ExceptionFactory( ExceptionType.UnauthorizedException_CredentialsError )]
        public static ApiUnauthorizedException CredentialsError()
        {
            return new( NewResponse( ExceptionType.UnauthorizedException_CredentialsError ) );
        }

        [ExceptionFactory( ExceptionType.UnauthorizedException_InvalidConnectionType )]
        public static ApiUnauthorizedException InvalidConnectionType()
        {
            return new( NewResponse( ExceptionType.UnauthorizedException_InvalidConnectionType ) );
        }

        [ExceptionFactory( ExceptionType.UnauthorizedException_DeviceLimit )]
        public static ApiUnauthorizedException DeviceLimit()
        {
            return new( NewResponse( ExceptionType.UnauthorizedException_DeviceLimit ) );
        }

        [ExceptionFactory( ExceptionType.UnauthorizedException_OrderLimitLicence )]
        public static ApiUnauthorizedException OrderLimitLicence()
        {
            return new( NewResponse( ExceptionType.UnauthorizedException_OrderLimitLicence ) );
        }

        /// <summary>
        /// The roles array is stored as-is under the key "unexpectedRoles". With two roles, Datas
        /// holds that one key mapped to a two-element array; with no arguments the array is empty
        /// rather than null. Message and Type are not set.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public static ApiUnauthorizedException InvalidTargetUserRole( params RoleType[] unexpectedRoles ) =>
            _invalidTargetUserRole( new() { StatusCode = HttpStatusCode.Unauthorized, Datas = new() { { nameof( unexpectedRoles ), unexpectedRoles } } } );

        /// <summary>
        /// Takes the single ApiResponseException argument that ApiException's factory invocation
        /// passes.
        /// </summary>
        [ExceptionFactory( ExceptionType.UnauthorizedException_InvalidTargetUserRole )]
        private static ApiUnauthorizedException _invalidTargetUserRole( ApiResponseException response )
        {
            return new( response );
        }

        #endregion
    }
}
