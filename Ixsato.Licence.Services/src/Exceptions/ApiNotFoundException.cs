/*
 * Builds exceptions for HTTP 404 errors. Default comes in two overloads: a private one that wraps
 * any ApiResponseException it is given, and a public one that first builds a 404 response from a
 * message. Every other factory takes no arguments and builds its response through NewResponse from
 * one fixed ExceptionType. Each factory is tagged with ExceptionFactory, which ties it to the
 * ExceptionType it produces.
 */
using System.Net;
using System.Runtime.CompilerServices;

namespace Ixsato.Licence.Services.Exceptions
{
    /// <summary>
    /// Represent a 404 http error returned by the license management api
    /// </summary>
    public class ApiNotFoundException : ApiException
    {
        /// <summary>
        /// Private, so instances come only from the factories below; the response goes straight to
        /// the ApiException constructor.
        /// </summary>
        private ApiNotFoundException( ApiResponseException response ) : base( response )
        {
        }

        #region Exceptions factories

        /// <summary>
        /// Wraps a response built elsewhere, such as by the public Default(string) below. It has
        /// the one-ApiResponseException parameter shape that ApiException's factory invocation
        /// passes.
        /// </summary>
        [ExceptionFactory( ExceptionType.NotFoundException_Default )]
        private static ApiNotFoundException Default( ApiResponseException response )
        {
            return new( response );
        }

        /// <summary>
        /// Sets status 404 and the message, while Datas stays null and Type keeps its default. The
        /// argument is an ApiResponseException, so the call binds to the private overload above
        /// rather than calling itself.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public static ApiNotFoundException Default( string message ) =>
           Default( new ApiResponseException() { StatusCode = HttpStatusCode.NotFound, Message = message } );

        /// <summary>
        /// Parameterless factories like this one carry no message. Each passes NewResponse the same
        /// ExceptionType value its attribute names, and the two must be kept in step when a case is
        /// added or renamed.
        /// </summary>
        [ExceptionFactory( ExceptionType.NotFoundException_ActionExpired )]
        public static ApiNotFoundException ActionExpired()
        {
            return new( NewResponse( ExceptionType.NotFoundException_ActionExpired ) );
        }

        [ExceptionFactory( ExceptionType.NotFoundException_InvalidApiKeyName )]
        public static ApiNotFoundException InvalidApiKeyName()
        {
            return new( NewResponse( ExceptionType.NotFoundException_InvalidApiKeyName ) );
        }

        [ExceptionFactory( ExceptionType.NotFoundException_InvalidApplicationId )]
        public static ApiNotFoundException InvalidApplicationId()
        {
            return new( NewResponse( ExceptionType.NotFoundException_InvalidApplicationId ) );
        }

        [ExceptionFactory( ExceptionType.NotFoundException_InvalidGroupId )]
        public static ApiNotFoundException InvalidGroupId()
        {
            return new( NewResponse( ExceptionType.NotFoundException_InvalidGroupId ) );
        }

        [ExceptionFactory( ExceptionType.NotFoundException_InvalidHardwareId )]
        public static ApiNotFoundException InvalidHardwareId()
        {
            return new( NewResponse( ExceptionType.NotFoundException_InvalidHardwareId ) );
        }

        [ExceptionFactory( ExceptionType.NotFoundException_InvalidOrderId )]
        public static ApiNotFoundException InvalidOrderId()
        {
            return new( NewResponse( ExceptionType.NotFoundException_InvalidOrderId ) );
        }

        [ExceptionFactory( ExceptionType.NotFoundException_InvalidOrganizationId )]
        public static ApiNotFoundException InvalidOrganizationId()
        {
            return new( NewResponse( ExceptionType.NotFoundException_InvalidOrganizationId ) );
        }

        [ExceptionFactory( ExceptionType.NotFoundException_InvalidPackageId )]
        public static ApiNotFoundException InvalidPackageId()
        {
            return new( NewResponse( ExceptionType.NotFoundException_InvalidPackageId ) );
        }

        [ExceptionFactory( ExceptionType.NotFoundException_InvalidUserId )]
        public static ApiNotFoundException InvalidUserId()
        {
            return new( NewResponse( ExceptionType.NotFoundException_InvalidUserId ) );
        }

        [ExceptionFactory( ExceptionType.NotFoundException_LicenceExpired )]
        public static ApiNotFoundException LicenceExpired()
        {
            return new( NewResponse( ExceptionType.NotFoundException_LicenceExpired ) );
        }

        [ExceptionFactory( ExceptionType.NotFoundException_NoLicence )]
        public static ApiNotFoundException NoLicence()
        {
            return new( NewResponse( ExceptionType.NotFoundException_NoLicence ) );
        }

        /// <summary>
        /// Follows the same pattern as the factories above: the ExceptionType in the attribute and
        /// in the NewResponse call must match.
        /// </summary>
        [ExceptionFactory( ExceptionType.NotFoundException_PackageApplicationLink )]
        public static ApiNotFoundException PackageApplicationLink()
        {
            return new( NewResponse( ExceptionType.NotFoundException_PackageApplicationLink ) );
        }

        #endregion
    }
}
