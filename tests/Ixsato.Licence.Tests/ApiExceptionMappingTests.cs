/*
 * Checks how ApiException picks its subclass. FromResponse chooses by the ExceptionType in the
 * server's answer and keeps the status, message and data of that answer. Default chooses by HTTP
 * status alone, and the named factories give a fixed type, status and message.
 */
using System.Net;
using Ixsato.Licence.Services.Exceptions;
using Xunit;

namespace Ixsato.Licence.Tests;

public class ApiExceptionMappingTests
{
    [Theory]
    [InlineData(ExceptionType.NotFoundException_InvalidUserId, typeof(ApiNotFoundException))]
    [InlineData(ExceptionType.BadRequestException_InvalidEmail, typeof(ApiBadRequestException))]
    public void TheAnsweredTypeChoosesTheExceptionAndKeepsTheAnswer(ExceptionType type, Type expected)
    {
        // The status is BadRequest even for the not-found case, so the ExceptionType alone must
        // decide which subclass is returned.
        var response = new ApiResponseException { StatusCode = HttpStatusCode.BadRequest, Type = type, Message = "from the server", Datas = new() { ["id"] = 4 } };

        var exception = ApiException.FromResponse(response);

        Assert.IsType(expected, exception);
        // The answer's status is kept as given, not replaced by the subclass's usual status.
        Assert.Equal((type, HttpStatusCode.BadRequest, "from the server", 4), (exception.ExceptionType, exception.StatusCode, exception.Message, (int) exception.Datas["id"]));
    }

    [Theory]
    [InlineData(HttpStatusCode.NotFound, typeof(ApiNotFoundException))]
    [InlineData(HttpStatusCode.Forbidden, typeof(ApiInternalServerErrorException))]
    public void WithoutATypeTheStatusChoosesTheException(HttpStatusCode status, Type expected)
    {
        // Forbidden maps to the internal server error subclass, while NotFound gets its own
        // subclass.
        var exception = ApiException.Default(status, "refused");

        Assert.IsType(expected, exception);
        Assert.Equal((status, "refused"), (exception.StatusCode, exception.Message));
    }

    [Fact]
    public void FactoriesGiveTheirTypeStatusAndText()
    {
        var notFound = ApiNotFoundException.InvalidUserId();
        Assert.Equal((ExceptionType.NotFoundException_InvalidUserId, HttpStatusCode.NotFound, "L'utilisateur fourni n'existe pas."), (notFound.ExceptionType, notFound.StatusCode, notFound.Message));

        var invalid = ApiBadRequestException.ArgumentInvalid("licenceId");
        // Datas["methodName"] holds the name of this test method, so ArgumentInvalid records the
        // method that called it.
        Assert.Equal((HttpStatusCode.BadRequest, "Le paramètre licenceId n'est pas valide.", nameof(FactoriesGiveTheirTypeStatusAndText)), (invalid.StatusCode, invalid.Message, invalid.Datas["methodName"]));
    }
}
