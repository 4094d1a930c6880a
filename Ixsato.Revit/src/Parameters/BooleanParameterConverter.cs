/*
 * Converts Yes/No parameters to the strings "True" and "False" and back.
 */
using Ixsato.Revit.DB;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.Parameters;

[ParameterConverter(10)]
internal class BooleanParameterConverter : IParameterConverter
{
    public string GetValue(Parameter parameter)
    {
        // Any integer other than 1, including 0, reads as "False".
        return parameter.AsInteger() == 1 ? "True" : "False";
    }

    public bool SetValue(Parameter parameter, string value)
    {
        // The match is exact and case-sensitive: "true" returns false and leaves the parameter
        // unchanged.
        switch (value)
        {
            case "False":
                parameter.Set(0);
                break;
            case "True":
                parameter.Set(1);
                break;
            default:
                return false;
        }
        return true;
    }

    public bool IsReadOnly(Parameter parameter)
    {
        return parameter.IsReadOnly;
    }

    public bool IsValidConverter(Parameter parameter)
    {
        // Applies only to parameters whose data type is the Yes/No spec.
        return parameter.Definition.GetDataType() == SpecTypeId.Boolean.YesNo;
    }
}
