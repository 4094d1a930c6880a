using System.Runtime.CompilerServices;

namespace Ixsato.Licence.Services.Models
{
    /// <summary>
    /// Credentials of a user signing in with the licence service's own accounts.
    /// </summary>
    public class Authenticate
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Authenticate()
        {
        }

        public string UserName { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string Password { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
}
