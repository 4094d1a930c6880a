/*
 * Shows the wall location line parameter (WALL_KEY_REF_PARAM) as localized text from
 * ParameterConverterResources and converts that text back to the stored integer. With priority 10
 * it takes precedence over the generic converter, but only for that parameter.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB
{
	[ParameterConverter(10)]
	class WallLocationlineParameterConverter : IParameterConverter
	{
		public string GetValue(Parameter parameter)
		{
			// Integer values outside the six named cases give an empty string here, whereas the
			// view discipline converter returns null.
			switch ((WallLocationLine)parameter.AsInteger())
			{
				case WallLocationLine.WallCenterline:
					return ParameterConverterResources.WallLocationLine_WallCenterline;
				case WallLocationLine.CoreCenterline:
					return ParameterConverterResources.WallLocationLine_CoreCenterline;
				case WallLocationLine.FinishFaceExterior:
					return ParameterConverterResources.WallLocationLine_FinishFaceExterior;
				case WallLocationLine.FinishFaceInterior:
					return ParameterConverterResources.WallLocationLine_FinishFaceInterior;
				case WallLocationLine.CoreExterior:
					return ParameterConverterResources.WallLocationLine_CoreExterior;
				case WallLocationLine.CoreInterior:
					return ParameterConverterResources.WallLocationLine_CoreInterior;
				default:
					return string.Empty;
			}
		}

		public bool SetValue(Parameter parameter, string value)
		{
			WallLocationLine newValue;
			// Comparison is exact and case-sensitive, so input must match a resource string
			// character for character; anything else returns false without touching the parameter.
			if (ParameterConverterResources.WallLocationLine_WallCenterline == value)
				newValue = WallLocationLine.WallCenterline;
			else if (ParameterConverterResources.WallLocationLine_CoreCenterline == value)
				newValue = WallLocationLine.CoreCenterline;
			else if (ParameterConverterResources.WallLocationLine_FinishFaceExterior == value)
				newValue = WallLocationLine.FinishFaceExterior;
			else if (ParameterConverterResources.WallLocationLine_FinishFaceInterior == value)
				newValue = WallLocationLine.FinishFaceInterior;
			else if (ParameterConverterResources.WallLocationLine_CoreExterior == value)
				newValue = WallLocationLine.CoreExterior;
			else if (ParameterConverterResources.WallLocationLine_CoreInterior == value)
				newValue = WallLocationLine.CoreInterior;
			else
				return false;
			// Unlike the view discipline converter, this returns the result of Parameter.Set, so a
			// write that Revit rejects reports false.
			return parameter.Set((int)newValue);
		}

		public bool IsReadOnly(Parameter parameter)
		{
			// Reported as read-only for every parameter, independently of what SetValue does.
			return true;
		}

		public bool IsValidConverter(Parameter parameter)
		{
			return parameter.Definition is InternalDefinition { BuiltInParameter: BuiltInParameter.WALL_KEY_REF_PARAM };
		}
	}
}
