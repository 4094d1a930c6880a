/*
 * Holds a user's language code as a settable string, which is null until assigned.
 */
using System.Runtime.CompilerServices;

namespace Ixsato.Licence.Services.Models
{
    public class UserSettings
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserSettings()
        {
        }

        public string LanguageCode { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
}
