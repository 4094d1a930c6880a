namespace Ixsato.Licence.Database.Models
{
    /// <summary>
    /// Language of a user or an organization.
    /// </summary>
    public enum Language
    {
        English,
        German,
        French
    }
}
