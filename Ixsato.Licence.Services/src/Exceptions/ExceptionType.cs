/*
 * Groups error kinds by the status named before the first underscore. NewResponse takes that
 * prefix and appends "_Default". It then reads the status code from that member's attribute, so
 * each prefix needs such a member. DefaultType goes the other way, from a status code to its
 * marked member. GetApiException uses it when a type has no factory.
 */
using System.Net;

namespace Ixsato.Licence.Services.Exceptions
{
    /// <summary>
    /// Kind of error the API returns in <see cref="ApiResponseException.Type"/>. The prefix names the
    /// http status; each status has one member marked with <see cref="DefaultExceptionTypeAttribute"/>.
    /// Numbering starts at 1, so a response without a type matches no member.
    /// </summary>
    public enum ExceptionType
    {
        /// <summary>
        /// Later members count up from 1, e.g. BadRequestException_ArgumentInvalid is 2, so
        /// inserting a member renumbers every one after it.
        /// </summary>
        BadRequestException_ApiKeyHardwareIdRequired = 1,
        BadRequestException_ArgumentInvalid,
        BadRequestException_ArgumentNull,
        BadRequestException_BorrowLicenceDate,
        BadRequestException_BorrowSharedLicenceIsOutOrderExpiration,
        BadRequestException_BorrowSharedLicenceIsOutTokenExpiration,
        /// <summary>
        /// Its code 400 is the status NewResponse gives every BadRequestException_ member.
        /// </summary>
        [DefaultExceptionType( (int) HttpStatusCode.BadRequest )]
        BadRequestException_Default,
        BadRequestException_InvalidAccount,
        BadRequestException_InvalidApiKey,
        BadRequestException_InvalidEmail,
        BadRequestException_InvalidLanguageCode,
        BadRequestException_InvalidLicence,
        BadRequestException_InvalidOrderDate,
        BadRequestException_InvalidPassword,
        BadRequestException_InvalidPasswordCondition,
        BadRequestException_InvalidRightAccess,
        BadRequestException_InvalidSubGroup,
        BadRequestException_PackageApplicationLinkAlreadyExist,
        BadRequestException_PackageNotAcceptLicenceType,
        BadRequestException_SubGroupAlreadyExist,
        BadRequestException_SubUserAlreadyExist,
        BadRequestException_UnsupportedApiVersion,
        /// <summary>
        /// Only the text before the first underscore is the prefix, so this name still resolves to
        /// BadRequestException_Default.
        /// </summary>
        BadRequestException_userAgreement_GDPR_NotAccepted,
        BadRequestException_UserAlreadyExist,
        /// <summary>
        /// This is the last fallback of GetApiException. A status with no marked member makes
        /// DefaultType return 0, which matches no member and so leads here.
        /// </summary>
        [DefaultExceptionType( (int) HttpStatusCode.InternalServerError )]
        InternalServerErrorException_Default,
        InternalServerErrorException_MethodError,
        NotFoundException_ActionExpired,
        [DefaultExceptionType( (int) HttpStatusCode.NotFound )]
        NotFoundException_Default,
        NotFoundException_InvalidApiKeyName,
        NotFoundException_InvalidApplicationId,
        NotFoundException_InvalidGroupId,
        NotFoundException_InvalidHardwareId,
        NotFoundException_InvalidOrderId,
        NotFoundException_InvalidOrganizationId,
        NotFoundException_InvalidPackageId,
        NotFoundException_InvalidUserId,
        NotFoundException_LicenceExpired,
        NotFoundException_NoLicence,
        NotFoundException_PackageApplicationLink,
        UnauthorizedException_AllLicenceAreUsed,
        UnauthorizedException_CredentialsError,
        [DefaultExceptionType( (int) HttpStatusCode.Unauthorized )]
        UnauthorizedException_Default,
        UnauthorizedException_DeviceLimit,
        UnauthorizedException_InvalidConnectionType,
        UnauthorizedException_InvalidTargetUserRole,
        UnauthorizedException_OrderLimitLicence
    }
}
