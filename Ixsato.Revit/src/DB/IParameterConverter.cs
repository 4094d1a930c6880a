/*
 * Contract for reading and writing a Revit parameter as text, with read-only and applicability
 * checks.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB
{
    public interface IParameterConverter
    {
        string GetValue(Parameter parameter);

        bool SetValue(Parameter parameter, string value);

        bool IsReadOnly(Parameter parameter);

        bool IsValidConverter(Parameter parameter);
    }
}
