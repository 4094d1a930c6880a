using System.Diagnostics;

namespace Ixsato.AutoCadPublisher;

/// <summary>
/// Process.Kill(bool) of newer frameworks, which .NET Framework 4.8 lacks.
/// </summary>
internal static class ProcessExtensions
{
    /// <summary>
    /// Ends the process. .NET Framework has no way to end its child processes, so only the process itself ends.
    /// </summary>
    internal static void Kill(this Process process, bool entireProcessTree) => process.Kill();
}
