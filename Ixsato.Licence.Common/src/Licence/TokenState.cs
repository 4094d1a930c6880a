/*
 * Named token states; Undefined is the default value zero.
 */
namespace Ixsato.Licence.Common.Licence
{
    public enum TokenState
    {
        Undefined,
        NotLoaded,
        WaitCheck,
        Valid,
        Paused,
        Failed
    }
}
