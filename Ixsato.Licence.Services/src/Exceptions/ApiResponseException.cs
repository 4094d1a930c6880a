/*
 * Holds an error body for the API: a message, an HTTP status, an ExceptionType and a bag of extra
 * named values. All of these are plain mutable properties with no validation. The ApiException
 * factories fill one in and hand it to the exception they construct.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Runtime.CompilerServices;

namespace Ixsato.Licence.Services.Exceptions
{
    /// <summary>
    /// Represents the error struct returned by the API in the body of the response 
    /// </summary>
    public class ApiResponseException
    {
        private String _message;
        private HttpStatusCode _statusCode;
        private ExceptionType _type;
        private Dictionary<String, Object> _datas;

        public String Message
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get => _message;

            [MethodImpl( MethodImplOptions.NoInlining )]
            set => _message = value;
        }

        public HttpStatusCode StatusCode
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get => _statusCode;

            [MethodImpl( MethodImplOptions.NoInlining )]
            set => _statusCode = value;
        }

        public ExceptionType Type
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get => _type;

            [MethodImpl( MethodImplOptions.NoInlining )]
            set => _type = value;
        }

        /// <summary>
        /// The setter stores the caller's dictionary itself, so later changes to it show through
        /// this property.
        /// </summary>
        public Dictionary<String, Object> Datas
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get => _datas;

            [MethodImpl( MethodImplOptions.NoInlining )]
            set => _datas = value;
        }

        /// <summary>
        /// Copies only the message; StatusCode and Type stay at their default zero values and Datas
        /// stays null. A null ex throws NullReferenceException.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public static ApiResponseException FromException( Exception ex ) => new() { Message = ex.Message };
    }
}
