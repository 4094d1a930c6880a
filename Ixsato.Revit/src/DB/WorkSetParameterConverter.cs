/*
 * Shows a workset parameter (ELEM_PARTITION_PARAM) by workset name, and sets it by looking the
 * name up among the document's worksets.
 */
using System.Linq;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB
{
	[ParameterConverter(10)]
	class WorkSetParameterConverter : IParameterConverter
	{
		public string GetValue(Parameter parameter)
		{
			var worksetInt = parameter.AsInteger();
			if (worksetInt == WorksetId.InvalidWorksetId.IntegerValue)
				return string.Empty;
			// First throws if no workset in the document has the stored id, whereas SetValue uses
			// FirstOrDefault and returns false.
			return new FilteredWorksetCollector(parameter.Element.Document)
				.First(w => w.Id.IntegerValue == worksetInt).Name;
		}
		public bool SetValue(Parameter parameter, string value)
		{
			if (string.IsNullOrEmpty(value))
				return false;
			// Names must match exactly, and the first workset found with that name is used.
			var ws = new FilteredWorksetCollector(parameter.Element.Document)
				.FirstOrDefault(w => w.Name == value);
			if (ws == null)
				return false;
			return parameter.Set(ws.Id.IntegerValue);
		}
		public bool IsReadOnly(Parameter parameter)
		{
			return true;
		}
		public bool IsValidConverter(Parameter parameter)
		{
			return parameter.Definition is InternalDefinition { BuiltInParameter: BuiltInParameter.ELEM_PARTITION_PARAM };
		}
	}
}
