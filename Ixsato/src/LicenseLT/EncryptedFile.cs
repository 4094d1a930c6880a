namespace Ixsato.LicenseLT
{
    /// <summary>
    /// Base of the files a licence manager keeps encrypted; it names the user they belong to.
    /// </summary>
    public abstract class EncryptedFile
    {
        public string UserName { get; set; }
    }
}
