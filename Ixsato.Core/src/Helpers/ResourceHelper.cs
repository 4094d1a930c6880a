/*
 * Opens a manifest resource embedded in the calling assembly, with a name built as assembly name,
 * optional directory and resource name joined by dots, e.g. Asm.Resources.a.txt.
 */
using System.IO;
using System.Reflection;
using System.Text;

namespace Ixsato.Core.Helpers;

public static class ResourceHelper
{
    public static Stream GetResourceStream(string resourceName, string directory = "Resources")
    {
        var assembly = Assembly.GetCallingAssembly();

        var sb = new StringBuilder(assembly.GetName().Name);
        if (!string.IsNullOrWhiteSpace(directory))
            sb.Append($".{directory}");
        sb.Append($".{resourceName}");

        return assembly.GetManifestResourceStream(sb.ToString());
    }
}
