/*
 * Ribbon control kinds to generate; Auto is the last member, value 4.
 */
namespace Ixsato.Revit.UI.Ribbon
{
    public enum GeneratorType
    {
        PushButton,
        Combobox,
        Label,
        Checkbox,
        Auto
    }
}
