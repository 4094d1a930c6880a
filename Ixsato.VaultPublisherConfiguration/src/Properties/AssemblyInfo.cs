using System.Runtime.CompilerServices;

// Pack and Go sets internal members of the configuration (EntityAssociationsLevelsConfig.EntitClassId).
[assembly: InternalsVisibleTo("Ixsato.PackAndGo")]
[assembly: InternalsVisibleTo("Ixsato.VaultPublisherConfiguration.Tests")]
// The add-in opens the configuration dialog (ConfigForm) and finds the selected files.
[assembly: InternalsVisibleTo("Publisher4VLT")]
