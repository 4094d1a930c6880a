/*
 * Shows the view discipline parameter as localized text from ParameterConverterResources and maps
 * that text back to the stored integer. It claims only parameters whose built-in id is
 * VIEW_DISCIPLINE, and its priority of 10 puts it ahead of the generic converter.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB
{
	[ParameterConverter(10)]
	class ViewDisciplineParameterConverter : IParameterConverter
	{
		public string GetValue(Parameter parameter)
		{
			// The stored integer is cast to ViewDiscipline; values outside the six named cases
			// give null rather than a number.
			switch ((ViewDiscipline)parameter.AsInteger())
			{
				case ViewDiscipline.Architectural:
					return ParameterConverterResources.ViewDiscipline_Architectural;
				case ViewDiscipline.Structural:
					return ParameterConverterResources.ViewDiscipline_Structural;
				case ViewDiscipline.Mechanical:
					return ParameterConverterResources.ViewDiscipline_Mechanical;
				case ViewDiscipline.Electrical:
					return ParameterConverterResources.ViewDiscipline_Electrical;
				case ViewDiscipline.Plumbing:
					return ParameterConverterResources.ViewDiscipline_Plumbing;
				case ViewDiscipline.Coordination:
					return ParameterConverterResources.ViewDiscipline_Coordination;
				default:
					return null;
			}
		}

		public bool SetValue(Parameter parameter, string value)
		{
			ViewDiscipline newValue;
			// Matching is an exact, case-sensitive comparison against the resource strings, so
			// only text exactly like what GetValue produces round-trips. Anything else returns
			// false without writing.
			if (ParameterConverterResources.ViewDiscipline_Architectural == value)
				newValue = ViewDiscipline.Architectural;
			else if (ParameterConverterResources.ViewDiscipline_Structural == value)
				newValue = ViewDiscipline.Structural;
			else if (ParameterConverterResources.ViewDiscipline_Mechanical == value)
				newValue = ViewDiscipline.Mechanical;
			else if (ParameterConverterResources.ViewDiscipline_Electrical == value)
				newValue = ViewDiscipline.Electrical;
			else if (ParameterConverterResources.ViewDiscipline_Plumbing == value)
				newValue = ViewDiscipline.Plumbing;
			else if (ParameterConverterResources.ViewDiscipline_Coordination == value)
				newValue = ViewDiscipline.Coordination;
			else
				return false;
			// The result of Parameter.Set is discarded, so true is returned once the text has
			// matched.
			parameter.Set((int)newValue);
			return true;
		}

		public bool IsReadOnly(Parameter parameter)
		{
			// Reported as read-only for every parameter, independently of what SetValue does.
			return true;
		}

		public bool IsValidConverter(Parameter parameter)
		{
			return parameter.Definition is InternalDefinition { BuiltInParameter: BuiltInParameter.VIEW_DISCIPLINE };
		}
	}
}
