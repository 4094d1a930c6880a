/*
 * Converts any Revit parameter to and from a plain string according to its storage type, and acts
 * as the catch-all converter in the ParameterConverter lookup. Both GetValue and SetValue switch
 * the thread culture to en-US for the length of the call and restore it in a finally block. As a
 * result, numbers are formatted and parsed with a period as the decimal separator whatever the
 * user's locale. Doubles with a measurable spec are converted between Revit internal units and the
 * parameter's unit.
 */
using System;
using System.Globalization;
using System.Threading;
using Ixsato.Revit.Extensions;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB
{
	/// <summary>
	/// Priority 0 places it after the priority-10 converters, and because IsValidConverter accepts
	/// every parameter, it is chosen whenever no higher-priority converter matches.
	/// </summary>
	[ParameterConverter(0)]
	class GenericParameterConverter : IParameterConverter
	{
		public string GetValue(Parameter parameter)
		{
			object value = null;
			Element element;
			var oldCulture = CultureInfo.CurrentCulture;
			var enUsCulture = new CultureInfo("en-US");
			Thread.CurrentThread.CurrentCulture = enUsCulture;
			try
			{
				switch (parameter.StorageType)
				{
					case StorageType.Double:
						value = parameter.AsDouble();
						// Example: a length stored internally as 1.0 foot, with a metre unit id,
						// becomes 0.3048 before it is formatted.
						if (parameter.IsMeasurableSpec())
							value = UnitUtils.ConvertFromInternalUnits((double) value, parameter.GetUnitTypeId());
						break;
					case StorageType.Integer:
						value = parameter.AsInteger();
						break;
					case StorageType.ElementId:
						// An invalid id leaves value null and yields an empty string; an id whose
						// element cannot be found does the same.
						if (parameter.AsElementId() != ElementId.InvalidElementId)
						{
							element = parameter.Element.Document.GetElement(parameter.AsElementId());
							if (element != null)
								value = element.Name;
						}

						break;
					case StorageType.None:
						break;
					case StorageType.String:
						value = parameter.AsValueString();
						if (value == null)
							value = parameter.AsString();
						break;
				}

				if (value != null)
				{
					if (parameter.Definition is InternalDefinition definition)
					{
						// View discipline is stored as an integer, so the boxed int is turned into
						// the ViewDiscipline member name instead of the raw number.
						if (definition.BuiltInParameter.Equals(BuiltInParameter.VIEW_DISCIPLINE))
						{
							value = ((ViewDiscipline)value).ToString();
						}
					}
				}

				return value == null ? string.Empty : value.ToString();
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = oldCulture;
			}
		}
		public bool SetValue(Parameter parameter, string value)
		{
			object newValue = null;
			var oldCulture = CultureInfo.CurrentCulture;
			var enUsCulture = new CultureInfo("en-US");
			Thread.CurrentThread.CurrentCulture = enUsCulture;
			try
			{
				switch (parameter.StorageType)
				{
					case StorageType.Double:
						// Parsing uses the en-US culture set above, so the text "2.5" parses as
						// 2.5; text that does not parse leaves the parameter unchanged and returns
						// false.
						if (double.TryParse(value, out var doubleParameterValue))
						{
							// Input is read in the parameter's unit and converted back to internal
							// units, the inverse of GetValue.
							if(parameter.IsMeasurableSpec())
								doubleParameterValue = UnitUtils.ConvertToInternalUnits(doubleParameterValue, parameter.GetUnitTypeId());
							parameter.Set(doubleParameterValue);
							return true;
						}
						return false;
					case StorageType.Integer:
						if (int.TryParse(value, out var integerParameterValue))
						{
							parameter.Set(integerParameterValue);
							return true;
						}
						return false;
					case StorageType.ElementId:
						// Element-id parameters cannot be set from text through this converter, so
						// they report failure.
						return false;
					case StorageType.String:
						newValue = value;
						parameter.Set((string)newValue);
						return true;
					case StorageType.None:
					default:
						return false;
				}
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = oldCulture;
			}
		}
		/// <summary>
		/// Only integer, double and string parameters can be writable through this converter; every
		/// other storage type is reported as read-only.
		/// </summary>
		public bool IsReadOnly(Parameter parameter)
		{
			switch (parameter.StorageType)
			{
				case StorageType.Integer:
				case StorageType.Double:
				case StorageType.String:
					return parameter.IsReadOnly;
				default:
					return true;
			}
		}
		public bool IsValidConverter(Parameter parameter)
		{
			return true;
		}
	}
}
