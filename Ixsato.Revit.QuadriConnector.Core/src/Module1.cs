/*
 * Sets the assembly metadata and, in a module initializer that the runtime calls before any other
 * code in this module runs, starts logging and sets the Quadri integrated server port range and
 * port.
 */
using System.Reflection;
using Ixsato.Revit.QuadriConnector.Core.IO;
using Ixsato.Revit.QuadriConnector.Properties;
using Ixsato.Revit.QuadriConnector.Quadri;

[assembly: AssemblyCompany("Example Systems GmbH")]
[assembly: AssemblyCopyright("2024, Example Author")]
[assembly: AssemblyFileVersion("3.9.1.12")]
[assembly: AssemblyInformationalVersion("3.9.1.12, of 21.11.2023")]
[assembly: AssemblyProduct("Revit.QuadriConnector")]
[assembly: AssemblyTitle("Revit.QuadriConnector")]
[assembly: AssemblyTrademark("QuadriToolbox+")]
[assembly: AssemblyVersion("3.9.1.12")]

internal class Module1
{
    [global::System.Runtime.CompilerServices.ModuleInitializer]
    internal static void Initializer()
    {
        Log.Initialize(Resources.AppName, Resources.AppVersion, true, false);
        // The chosen port, 4299, is the same number as the end value written in this range.
        QuadriManager.IntegratedServerPortRange = 4201..4299;
        QuadriManager.IntegratedServerPort = 4299;
    }
}
