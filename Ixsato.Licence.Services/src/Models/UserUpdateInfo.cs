/*
 * Pairs the id of the user to update with the UserSettings to apply; both properties are null
 * until set.
 */
using System.Runtime.CompilerServices;

namespace Ixsato.Licence.Services.Models
{
    public class UserUpdateInfo
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserUpdateInfo()
        {
        }

        public string TargetUserId { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public UserSettings Settings { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
}
