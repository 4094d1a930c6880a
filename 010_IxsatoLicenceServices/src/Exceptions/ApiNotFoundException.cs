using System.Net;
using System.Runtime.CompilerServices;

namespace Ixsato.Licence.Services.Exceptions
{
    /// <summary>
    /// Represent a 404 http error returned by the license management api
    /// </summary>
    public class ApiNotFoundException : ApiException
    {
        #region Exceptions factories

        /// <summary>
        /// Private overload reached from Default(string); its ExceptionFactory tag links it to
        /// NotFoundException_Default.
        /// </summary>
        [ExceptionFactory( ExceptionType.NotFoundException_Default )]
        private static ApiNotFoundException Default( ApiResponseException response )
        {
            return null;
        }

        /// <summary>
        /// Unlike the 500 variant, message has no default and must be passed. The response carries
        /// status 404 and leaves Type and Datas unset.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public static ApiNotFoundException Default( string message ) =>
           Default( new ApiResponseException() { StatusCode = HttpStatusCode.NotFound, Message = message } );

        /// <summary>
        /// These parameterless factories take no message or data. Each case is told apart only by
        /// the ExceptionType in its tag, so that value must match the case being reported.
        /// </summary>
        [ExceptionFactory( ExceptionType.NotFoundException_ActionExpired )]
        public static ApiNotFoundException ActionExpired()
        {
            return null;
        }

        [ExceptionFactory( ExceptionType.NotFoundException_InvalidApiKeyName )]
        public static ApiNotFoundException InvalidApiKeyName()
        {
            return null;
        }

        [ExceptionFactory( ExceptionType.NotFoundException_InvalidApplicationId )]
        public static ApiNotFoundException InvalidApplicationId()
        {
            return null;
        }

        [ExceptionFactory( ExceptionType.NotFoundException_InvalidGroupId )]
        public static ApiNotFoundException InvalidGroupId()
        {
            return null;
        }

        [ExceptionFactory( ExceptionType.NotFoundException_InvalidHardwareId )]
        public static ApiNotFoundException InvalidHardwareId()
        {
            return null;
        }

        [ExceptionFactory( ExceptionType.NotFoundException_InvalidOrderId )]
        public static ApiNotFoundException InvalidOrderId()
        {
            return null;
        }

        [ExceptionFactory( ExceptionType.NotFoundException_InvalidOrganizationId )]
        public static ApiNotFoundException InvalidOrganizationId()
        {
            return null;
        }

        [ExceptionFactory( ExceptionType.NotFoundException_InvalidPackageId )]
        public static ApiNotFoundException InvalidPackageId()
        {
            return null;
        }

        /// <summary>
        /// Used when a user lookup finds nothing, as in the example on ApiException.
        /// </summary>
        [ExceptionFactory( ExceptionType.NotFoundException_InvalidUserId )]
        public static ApiNotFoundException InvalidUserId()
        {
            return null;
        }

        [ExceptionFactory( ExceptionType.NotFoundException_LicenceExpired )]
        public static ApiNotFoundException LicenceExpired()
        {
            return null;
        }

        [ExceptionFactory( ExceptionType.NotFoundException_NoLicence )]
        public static ApiNotFoundException NoLicence()
        {
            return null;
        }

        [ExceptionFactory( ExceptionType.NotFoundException_PackageApplicationLink )]
        public static ApiNotFoundException PackageApplicationLink()
        {
            return null;
        }

        #endregion
    }
}
