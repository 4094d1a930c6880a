namespace Ixsato.LicenseLT
{
    /// <summary>
    /// What a licence manager knows of the signed-in user's licence.
    /// </summary>
    public class LicenseInfo
    {
        public TokenFileV4 Tokenfile { get; set; }

        /// <summary>
        /// A message for the user.
        /// </summary>
        public class Message
        {
        }
    }
}
