/*
 * Kinds of ribbon control to generate, with Auto as a further choice.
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
