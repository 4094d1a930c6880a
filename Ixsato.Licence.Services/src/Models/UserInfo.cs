/*
 * Holds a user's id and mail as settable strings. Exists is get-only, and nothing in this class
 * assigns it, so it is false after construction.
 */
using System;
using System.Runtime.CompilerServices;

namespace Ixsato.Licence.Services.Models
{
    [Serializable]
    public class UserInfo
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserInfo()
        {
        }

        public string Id { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string Mail { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public bool Exists { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
