/*
 * Named token kinds; Undefined is the default value zero.
 */
namespace Ixsato.Licence.Common.Licence
{
    public enum TokenType
    {
        Undefined,
        Trial,
        WebToken
    }
}
