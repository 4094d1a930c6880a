/*
 * Marks a method with the ExceptionType it builds; the value, passed in as code, is fixed at
 * construction and read back through Type.
 */
using System;
using System.Runtime.CompilerServices;

namespace Ixsato.Licence.Services.Exceptions
{
    [AttributeUsage( AttributeTargets.Method )]
    public class ExceptionFactoryAttribute : Attribute
    {
        private readonly ExceptionType _type;
        public ExceptionType Type => _type;

        [MethodImpl( MethodImplOptions.NoInlining )]
        public ExceptionFactoryAttribute( ExceptionType code )
        {
            _type = code;
        }
    }
}
