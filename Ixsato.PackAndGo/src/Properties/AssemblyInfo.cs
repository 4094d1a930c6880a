using System.Runtime.CompilerServices;

// The tests drive the dialog's jobs through its internal members.
[assembly: InternalsVisibleTo("Ixsato.PackAndGo.Tests")]
