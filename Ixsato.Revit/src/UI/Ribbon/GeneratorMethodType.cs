/*
 * Internal choice between two ribbon generation routes: Revit API UI or AdWindows.
 */
namespace Ixsato.Revit.UI.Ribbon
{
    internal enum GeneratorMethodType
    {
        RevitAPIUI_Generator,
        AdWindows_Generator
    }
}
