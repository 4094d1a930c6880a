using System.Runtime.CompilerServices;

// The tests run the export and import steps (internal) as the step generators chain them.
[assembly: InternalsVisibleTo("Ixsato.Revit.QuadriConnector.Tests")]
