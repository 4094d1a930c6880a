using System;
using System.Runtime.CompilerServices;

namespace Ixsato.Licence.Services.Models
{
    /// <summary>
    /// Represent an encoded token by Public Key Cryptography RSA.
    /// </summary>
    [Serializable]
    public class Token
    {
        /// <summary>
        /// Parameterless constructor lets serializers create the object before filling its
        /// properties.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Token()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Ixsato.Licence.Services.Models.Token"></see> class.
        /// </summary>
        /// <param name="userId">Identifier of user.</param>
        /// <param name="userMail">Mail of user.</param>
        /// <param name="expirationDate">Expiration's date of token.</param>
        /// <param name="isAccepted">Determine if GDPR is accepted by user.</param>
        /// <param name="privateToken">Token coded by private key in byte array.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Token(string userId, string userMail, DateTime expirationDate, bool isAccepted, byte[] privateToken)
        {
            // Assigns each argument unchanged; none is checked for null or validity here.
            UserId = userId;
            UserMail = userMail;
            // Stored with the DateTimeKind the caller gave, so comparisons against the current
            // time must use the same kind.
            ExpirationDate = expirationDate;
            IsAccepted = isAccepted;
            // Stores the caller's array reference, so later writes to that array show through
            // PrivateToken.
            PrivateToken = privateToken;
        }

        /// <summary>
        /// Identifier of user.
        /// </summary>
        public string UserId { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Mail of user.
        /// </summary>
        public string UserMail { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Expiration's date of token.
        /// </summary>
        public DateTime ExpirationDate { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Determine if GDPR is accepted by user.
        /// </summary>
        public bool IsAccepted { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Token coded by private key in byte array.
        /// </summary>
        public byte[] PrivateToken { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
}
