/*
 * Attribute for fields only that records an integer code, fixed at construction and read back
 * through Code.
 */
using System;
using System.Runtime.CompilerServices;

namespace Ixsato.Licence.Services.Exceptions
{
    [AttributeUsage(AttributeTargets.Field)]
    public class DefaultExceptionTypeAttribute: Attribute
    {
        private readonly int _code;
        public int Code => _code;

        [MethodImpl( MethodImplOptions.NoInlining )]
        public DefaultExceptionTypeAttribute( int code )
        {
            _code = code;
        }
    }
}
