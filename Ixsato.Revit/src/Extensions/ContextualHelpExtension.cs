/*
 * Copies a Revit ContextualHelp into a new instance of the same help type, carrying over its help
 * path and, for CHM help, its topic as well.
 */
using Autodesk.Revit.UI;

namespace Ixsato.Revit.Extensions;

public static class ContextualHelpExtension
{
    public static ContextualHelp? Clone(this ContextualHelp? contextualHelp)
    {
        if (contextualHelp is null) return null;
        switch (contextualHelp.HelpType)
        {
            // None ignores the source path and is rebuilt with an empty string.
            case ContextualHelpType.None:
                return new ContextualHelp(ContextualHelpType.None, string.Empty);
            case ContextualHelpType.ChmFile:
                // ChmFile is the only case that also copies HelpTopicUrl; the other types pass
                // just HelpPath.
                return new ContextualHelp(ContextualHelpType.ChmFile, contextualHelp.HelpPath) { HelpTopicUrl = contextualHelp.HelpTopicUrl };
            case ContextualHelpType.Url:
                return new ContextualHelp(ContextualHelpType.Url, contextualHelp.HelpPath);
            case ContextualHelpType.ContextId:
                return new ContextualHelp(ContextualHelpType.ContextId, contextualHelp.HelpPath);
            // Any help type not listed above yields null, the same result as a null input.
            default:
                return null;
        }
    }
}
