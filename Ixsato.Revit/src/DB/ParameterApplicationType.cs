/*
 * Distinguishes parameters that apply per Occurence from those that apply per Type.
 */
namespace Ixsato.Revit.DB
{
    public enum ParameterApplicationType
    {
        Occurence,
        Type
    }
}
