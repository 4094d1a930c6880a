using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Reflection;
using Ixsato.Licence.Services.Common.Exceptions;

namespace Ixsato.Licence.Services.Exceptions
{
    /// <summary>
    /// Maps an API error response to the typed exception whose factory carries its <see cref="ExceptionType"/>.
    /// </summary>
    public abstract partial class ApiException
    {
        static ApiException()
        {
            // Every [ExceptionFactory] method of the exception classes of this assembly, public or private.
            _exceptionFactories = typeof( ApiException ).Assembly.GetTypes()
                .Where( type => typeof( ApiException ).IsAssignableFrom( type ) )
                .SelectMany( type => type.GetMethods( BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
                .Select( method => (method, attribute: method.GetCustomAttribute<ExceptionFactoryAttribute>()) )
                .Where( factory => factory.attribute != null )
                .ToDictionary( factory => factory.attribute.Type, factory => factory.method );
        }

        protected ApiException( ApiResponseException response ) : base( response.Message ?? GetText( response.Type ) )
        {
            _response = response;
            _statusCode = response.StatusCode;
            _code = response.Type;
            _datas = response.Datas;
        }

        /// <summary>
        /// The response of a factory: the status of the type's prefix and the type's text formatted with args.
        /// </summary>
        protected static ApiResponseException NewResponse( ExceptionType type, params object[] args )
        {
            string prefix = type.ToString().Split( '_' )[0];
            var status = typeof( ExceptionType ).GetField( prefix + "_Default" ).GetCustomAttribute<DefaultExceptionTypeAttribute>().Code;
            string text = GetText( type );
            return new ApiResponseException()
            {
                StatusCode = (HttpStatusCode) status,
                Type = type,
                Message = text is null || args.Length == 0 ? text : string.Format( CultureInfo.CurrentCulture, text, args )
            };
        }

        /// <summary>
        /// A response whose type has no factory gets the default type of its status code, and a status
        /// without one that of the internal server error.
        /// </summary>
        private static ApiException GetApiException( ApiResponseException response )
        {
            if ( !TryGetExceptionFactory( response.Type, out MethodInfo factoryMethod )
                 && !TryGetExceptionFactory( DefaultType( response.StatusCode ), out factoryMethod ) )
                TryGetExceptionFactory( ExceptionType.InternalServerErrorException_Default, out factoryMethod );

            // A factory that takes no response builds its own; the response's class is created with the response instead.
            return factoryMethod.GetParameters().Length == 1
                ? _createInstance( factoryMethod, response )
                : (ApiException) Activator.CreateInstance( factoryMethod.DeclaringType, BindingFlags.Instance | BindingFlags.NonPublic, null, new Object[] { response }, null );
        }

        private static ExceptionType DefaultType( HttpStatusCode statusCode ) =>
            typeof( ExceptionType ).GetFields( BindingFlags.Static | BindingFlags.Public )
                .Where( field => field.GetCustomAttribute<DefaultExceptionTypeAttribute>()?.Code == (int) statusCode )
                .Select( field => (ExceptionType) field.GetValue( null ) )
                .FirstOrDefault();

        private static string GetText( ExceptionType type ) => ApiExceptions.ResourceManager?.GetString( type.ToString(), ApiExceptions.Culture );
    }
}
