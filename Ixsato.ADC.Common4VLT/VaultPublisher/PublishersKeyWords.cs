namespace Ixsato.ADC.Common4VLT.VaultPublisher
{
    /// <summary>
    /// Names of the job parameters the Vault publisher writes and its job handler reads, and of the
    /// placeholders it puts in temporary file names.
    /// </summary>
    public class PublishersKeyWords
    {
        public const string ConfigNames = "ConfigNames";
        public const string EntityClassId = "EntityClassId";
        public const string EntityId = "EntityId";
        public const string FileVersionId = "FileVersionId";
        public const string SourceEntityClassId = "SourceEntityClassId";
        public const string SourceEntityId = "SourceEntityId";
        public const string PublishingEntityClassId = "PublishingEntityClassId";
        public const string PublishingEntityId = "PublishingEntityId";
        public const string PublishedEntityClassId = "PublishedEntityClassId";
        public const string PublishedEntityIds = "PublishedEntityIds";
        public const string PublishedFullFileNames = "PublishedFullFileNames";
        public const string PromisedFullFileNames = "PromisedFullFileNames";
        public const string TargetFileName = "TargetFileName";
        public const string UseIconWhenThumbVoid = "UseIconWhenThumbVoid";
        public const string TemporaryInventorDrawingNameOfSheet = "[#SheetName#]";
        public const string TemporaryInventorDrawingNumberOfSheet = "[#SheetNumber#]";
    }
}
