/*
 * Carries a user id and a new password as two plain settable strings, with no checks or
 * transformation; both stay null until assigned.
 */
using System.Runtime.CompilerServices;

namespace Ixsato.Licence.Services.Models
{
    public class ResetUserPassword
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ResetUserPassword()
        {
        }

        public string UserId { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string Password { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
}
