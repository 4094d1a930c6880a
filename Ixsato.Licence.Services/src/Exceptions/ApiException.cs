using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Ixsato.Licence.Services.Exceptions
{
    /// <summary>
    /// The root of all Api related exceptions
    /// </summary>
    /// <example>
    /// In the service you can use the Exception factories like this:
    /// <code>
    ///   var user = dao.GetUser();
    ///   if (user is null)
    ///      throw ApiNotFoundException.InvalidUserId();
    /// </code>
    /// if the API does not return a valid <see cref="ApiResponseException"/> you can get the error message like this:
    /// <code>
    ///   if (exception is ApiException ex)
    ///   {
    ///       Console.WriteLine($"ERROR {ex.Message ?? "Unknown error"}");
    ///   }
    /// </code>
    /// </example>
    public abstract partial class ApiException : Exception
    {
        private readonly ApiResponseException _response;
        private readonly HttpStatusCode _statusCode;
        private readonly ExceptionType _code;
        private readonly Dictionary<String, Object> _datas;
        private static Dictionary<ExceptionType, MethodInfo> _exceptionFactories;

        /// <summary>
        /// The response returned by the API request
        /// </summary>
        protected ApiResponseException Response
        {
            // Falls back to CreateResponse when no response was kept. The result is not stored, so
            // every read calls CreateResponse again.
            [MethodImpl( MethodImplOptions.NoInlining )]
            get => _response ?? CreateResponse();
        }

        /// <summary>
        /// The http status code returned by the API request
        /// </summary>
        public HttpStatusCode StatusCode
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get => _statusCode;
        }

        /// <summary>
        /// The numeric <see cref="ExceptionType"/> part the returned by the API in the <see cref="ApiResponseException.Type"/> property.
        /// </summary>
        public virtual ExceptionType ExceptionType
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get => _code;
        }

        /// <summary>
        /// Give access to the properties of the response
        /// </summary>
        public virtual Dictionary<String, Object> Datas
        {
            // Returns a copy with the same key comparer, so callers cannot change _datas, though
            // the values are shared. Without _datas, the response's Datas is exposed only for
            // status 100 (Continue); any other status gives null.
            [MethodImpl( MethodImplOptions.NoInlining )]
            get => _datas is null ? (HttpStatusCode.Continue == StatusCode ? _response?.Datas : default) : new( _datas, _datas.Comparer );
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public virtual ApiResponseException CreateResponse()
        {
            return null;
        }

        #region Exceptions factories

        /// <summary>
        /// Only the status code and the message are set; Type keeps its default value.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public static ApiException Default( HttpStatusCode code, string message ) => GetApiException( new ApiResponseException()
        {
            StatusCode = code,
            Message = message
        } );

        [MethodImpl( MethodImplOptions.NoInlining )]
        public static ApiException FromResponse( ApiResponseException response ) => GetApiException( response );
        #endregion

        #region special helpers
        /// <summary>
        /// Gives false and a null factoryMethod when no factory is registered for exceptionType.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        internal static bool TryGetExceptionFactory( ExceptionType exceptionType, out MethodInfo factoryMethod )
        {
            return _exceptionFactories.TryGetValue( exceptionType, out factoryMethod );
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        private static ApiException _createInstance( MethodInfo factoryMethod, ApiResponseException response )
        {
            try
            {
                // A static factory is invoked with no target, and an instance factory is invoked
                // on response itself. Either way response is the only argument, so a factory must
                // take exactly one ApiResponseException parameter.
                return factoryMethod.IsStatic ? factoryMethod.Invoke( null, new Object[] { response } ) as ApiException
                                              : factoryMethod.Invoke( response, new Object[] { response } ) as ApiException;
            }
            catch ( Exception exception )
            {
                // Any failure ends in null. Exceptions thrown inside the factory arrive wrapped in
                // TargetInvocationException. A result that is not an ApiException also becomes
                // null through the as cast.
                Debug.Write( exception );
            }
            return default;
        }

        #endregion
    }
}
