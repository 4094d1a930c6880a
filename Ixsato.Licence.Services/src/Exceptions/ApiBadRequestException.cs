/*
 * Creates bad-request exceptions only through static factory methods, because the sole constructor
 * is private and just forwards an ApiResponseException to the ApiException base. Each factory
 * hands an ExceptionType, and sometimes a format argument, to the inherited NewResponse and wraps
 * the result. Where extra context is needed, a public overload first builds the response and fills
 * its Datas. It then delegates to a private overload of the same name that carries the
 * ExceptionFactory attribute. Each ExceptionType used here has the same name as a string key in
 * the ApiExceptions resources.
 */
using System.Runtime.CompilerServices;
using Ixsato.Licence.Database.Enums;
using Ixsato.Licence.Services.Common.Exceptions;

namespace Ixsato.Licence.Services.Exceptions
{
    /// <inheritdoc />
    public class ApiBadRequestException : ApiException
    {
        /// <summary>
        /// Private, so instances come only from the factories in this class.
        /// </summary>
        private ApiBadRequestException(ApiResponseException response) : base(response)
        {
        }

        /// <summary>
        /// CallerMemberName makes the compiler supply the calling member's name when methodName is
        /// omitted; an explicit argument overrides it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiBadRequestException ArgumentInvalid(string paramName, [CallerMemberName] string methodName = null)
        {
            // paramName is passed after the type, lining up with the single {0} placeholder in the
            // ArgumentInvalid resource string.
            var response = NewResponse(ExceptionType.BadRequestException_ArgumentInvalid, paramName);
            // nameof yields the literal keys. For example, ArgumentInvalid("orderId") called from
            // a member named GetOrder stores paramName = orderId and methodName = GetOrder in a
            // freshly created collection.
            response.Datas = new() { { nameof(paramName), paramName }, { nameof(methodName), methodName } };
            // Overload resolution picks the private ArgumentInvalid(ApiResponseException), not
            // this method, because the argument is a response rather than a string.
            return ArgumentInvalid(response);
        }

        /// <summary>
        /// Same shape as ArgumentInvalid: paramName is the format argument and is also recorded in
        /// Datas together with the caller's name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiBadRequestException ArgumentNull(string paramName, [CallerMemberName] string methodName = null)
        {
            var response = NewResponse(ExceptionType.BadRequestException_ArgumentNull, paramName);
            response.Datas = new() { { nameof(paramName), paramName }, { nameof(methodName), methodName } };
            return ArgumentNull(response);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiBadRequestException InvalidEmail(string email)
        {
            // No format argument is passed, and the InvalidEmail resource string has no
            // placeholder, so the address is carried only in Datas.
            var response = NewResponse(ExceptionType.BadRequestException_InvalidEmail);
            response.Datas = new() { { nameof(email), email } };
            return InvalidEmail(response);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiBadRequestException PackageNotAcceptLicenceType(LicenceType licenceType)
        {
            // The licence type is the format argument for the {0} in the resource string; unlike
            // ArgumentInvalid, no Datas are attached.
            return PackageNotAcceptLicenceType(NewResponse(ExceptionType.BadRequestException_PackageNotAcceptLicenceType, licenceType));
        }

        /// <summary>
        /// Calls the constructor directly and carries no ExceptionFactory attribute, unlike the
        /// parameterless factories that follow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApiBadRequestException UnsupportedApiVersion()
        {
            return new(NewResponse(ExceptionType.BadRequestException_UnsupportedApiVersion));
        }

        /// <summary>
        /// Wraps a response that already exists instead of building one, under the
        /// BadRequestException_Default type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ExceptionFactory(ExceptionType.BadRequestException_Default)]
        private static ApiBadRequestException Default(ApiResponseException response)
        {
            return new(response);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [ExceptionFactory(ExceptionType.BadRequestException_ArgumentInvalid)]
        private static ApiBadRequestException ArgumentInvalid(ApiResponseException response)
        {
            return new(response);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [ExceptionFactory(ExceptionType.BadRequestException_ArgumentNull)]
        private static ApiBadRequestException ArgumentNull(ApiResponseException response)
        {
            return new(response);
        }

        /// <summary>
        /// Each parameterless factory from here on names in its attribute the same ExceptionType it
        /// passes to NewResponse, so the tag and the created response match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ExceptionFactory(ExceptionType.BadRequestException_BorrowLicenceDate)]
        public static ApiBadRequestException BorrowLicenceDate()
        {
            return new(NewResponse(ExceptionType.BadRequestException_BorrowLicenceDate));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [ExceptionFactory(ExceptionType.BadRequestException_BorrowSharedLicenceIsOutOrderExpiration)]
        public static ApiBadRequestException BorrowSharedLicenceIsOutOrderExpiration()
        {
            return new(NewResponse(ExceptionType.BadRequestException_BorrowSharedLicenceIsOutOrderExpiration));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [ExceptionFactory(ExceptionType.BadRequestException_BorrowSharedLicenceIsOutTokenExpiration)]
        public static ApiBadRequestException BorrowSharedLicenceIsOutTokenExpiration()
        {
            return new(NewResponse(ExceptionType.BadRequestException_BorrowSharedLicenceIsOutTokenExpiration));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [ExceptionFactory(ExceptionType.BadRequestException_InvalidAccount)]
        public static ApiBadRequestException InvalidAccount()
        {
            return new(NewResponse(ExceptionType.BadRequestException_InvalidAccount));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [ExceptionFactory(ExceptionType.BadRequestException_InvalidApiKey)]
        public static ApiBadRequestException InvalidApiKey()
        {
            return new(NewResponse(ExceptionType.BadRequestException_InvalidApiKey));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [ExceptionFactory(ExceptionType.BadRequestException_ApiKeyHardwareIdRequired)]
        public static ApiBadRequestException ApiKeyHardwareIdRequired()
        {
            return new(NewResponse(ExceptionType.BadRequestException_ApiKeyHardwareIdRequired));
        }

        /// <summary>
        /// Reached from the public InvalidEmail(string) once Datas holds the address.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ExceptionFactory(ExceptionType.BadRequestException_InvalidEmail)]
        private static ApiBadRequestException InvalidEmail(ApiResponseException response)
        {
            return new(response);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [ExceptionFactory(ExceptionType.BadRequestException_InvalidLanguageCode)]
        public static ApiBadRequestException InvalidLanguageCode()
        {
            return new(NewResponse(ExceptionType.BadRequestException_InvalidLanguageCode));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [ExceptionFactory(ExceptionType.BadRequestException_InvalidLicence)]
        public static ApiBadRequestException InvalidLicence()
        {
            return new(NewResponse(ExceptionType.BadRequestException_InvalidLicence));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [ExceptionFactory(ExceptionType.BadRequestException_InvalidPassword)]
        public static ApiBadRequestException InvalidPassword()
        {
            return new(NewResponse(ExceptionType.BadRequestException_InvalidPassword));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [ExceptionFactory(ExceptionType.BadRequestException_InvalidPasswordCondition)]
        public static ApiBadRequestException InvalidPasswordCondition()
        {
            return new(NewResponse(ExceptionType.BadRequestException_InvalidPasswordCondition));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [ExceptionFactory(ExceptionType.BadRequestException_PackageApplicationLinkAlreadyExist)]
        public static ApiBadRequestException PackageApplicationLinkAlreadyExist()
        {
            return new(NewResponse(ExceptionType.BadRequestException_PackageApplicationLinkAlreadyExist));
        }

        /// <summary>
        /// Reached from the public PackageNotAcceptLicenceType(LicenceType) with a response already
        /// built from the licence type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ExceptionFactory(ExceptionType.BadRequestException_PackageNotAcceptLicenceType)]
        private static ApiBadRequestException PackageNotAcceptLicenceType(ApiResponseException response)
        {
            return new(response);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [ExceptionFactory(ExceptionType.BadRequestException_UserAlreadyExist)]
        public static ApiBadRequestException UserAlreadyExist()
        {
            return new(NewResponse(ExceptionType.BadRequestException_UserAlreadyExist));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [ExceptionFactory(ExceptionType.BadRequestException_InvalidOrderDate)]
        public static ApiBadRequestException InvalidOrderDate()
        {
            return new(NewResponse(ExceptionType.BadRequestException_InvalidOrderDate));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [ExceptionFactory(ExceptionType.BadRequestException_InvalidSubGroup)]
        public static ApiBadRequestException InvalidSubGroup()
        {
            return new(NewResponse(ExceptionType.BadRequestException_InvalidSubGroup));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [ExceptionFactory(ExceptionType.BadRequestException_SubGroupAlreadyExist)]
        public static ApiBadRequestException SubGroupAlreadyExist()
        {
            return new(NewResponse(ExceptionType.BadRequestException_SubGroupAlreadyExist));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [ExceptionFactory(ExceptionType.BadRequestException_SubUserAlreadyExist)]
        public static ApiBadRequestException SubUserAlreadyExist()
        {
            return new(NewResponse(ExceptionType.BadRequestException_SubUserAlreadyExist));
        }


        /// <summary>
        /// The method name differs from its ExceptionType, whose lower-case userAgreement_GDPR
        /// spelling is also the resource key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ExceptionFactory(ExceptionType.BadRequestException_userAgreement_GDPR_NotAccepted)]
        public static ApiBadRequestException UserAgreementNotAccepted()
        {
            return new(NewResponse(ExceptionType.BadRequestException_userAgreement_GDPR_NotAccepted));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [ExceptionFactory(ExceptionType.BadRequestException_InvalidRightAccess)]
        public static ApiBadRequestException InvalidRightAccess()
        {
            return new(NewResponse(ExceptionType.BadRequestException_InvalidRightAccess));
        }
    }
}
