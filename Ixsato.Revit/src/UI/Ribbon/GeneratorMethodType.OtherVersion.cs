/*
 * Internal choice between two ribbon generators; RevitAPIUI_Generator is zero and the default.
 */
namespace Ixsato.Revit.UI.Ribbon
{
    enum GeneratorMethodType
    {
        RevitAPIUI_Generator,
        AdWindows_Generator
    }
}
