/*
 * Static entry point that picks a converter for each parameter and forwards get, set and read-only
 * queries to it. The static constructor scans the executing assembly once for IParameterConverter
 * types that carry ParameterConverterAttribute and have a parameterless constructor. It creates
 * one instance of each and sorts them by descending priority. A lookup returns the first converter
 * whose IsValidConverter accepts the parameter, and falls back to a separate
 * GenericParameterConverter instance if none does.
 */
using System;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB
{
	public static class ParameterConverter
	{

		private static readonly IParameterConverter[] _ParameterConverter;
		private static readonly IParameterConverter _GenericParameterConverter;

		static ParameterConverter()
		{
			_ParameterConverter
				= (from t in Assembly.GetExecutingAssembly().GetTypes()
						where t.GetInterfaces().Contains(typeof(IParameterConverter))
						&& t.GetCustomAttribute(typeof(ParameterConverterAttribute)) != null
						&& t.GetConstructor(Type.EmptyTypes) != null
						orderby((ParameterConverterAttribute)t.GetCustomAttribute(typeof(ParameterConverterAttribute))).Priority descending
						select Activator.CreateInstance(t) as IParameterConverter)
						.ToArray();

			_GenericParameterConverter = new GenericParameterConverter();
		}

		private static IParameterConverter[] ParameterConverterArray => _ParameterConverter;

		#region METHODS

		/// <summary>
		/// Returns strings for the property
		/// </summary>
		/// <param name="parameter">Revit parameter</param>
		public static string GetValue(Parameter parameter)
		{
			// Parameters with no storage return null here before any converter is consulted;
			// IsReadOnly has no such guard.
			if (parameter.StorageType == StorageType.None)
				return null;
			var pc = GetParameterConverter(parameter);
			return pc.GetValue(parameter);
		}

		/// <summary>
		/// Sets the property
		/// </summary>
		/// <param name="parameter">Revit parameter</param>
		public static bool SetValue(Parameter parameter, string value)
		{
			if (parameter.StorageType == StorageType.None)
				return false;
			var pc = GetParameterConverter(parameter);
			return pc.SetValue(parameter, value);
		}

		public static bool IsReadOnly(Parameter parameter)
		{
			var pc = GetParameterConverter(parameter);
			return pc.IsReadOnly(parameter);
		}

		public static IParameterConverter GetParameterConverter(Parameter parameter)
		{
			return (from pc in ParameterConverterArray
					where pc.IsValidConverter(parameter)
					select pc)
						   .DefaultIfEmpty(_GenericParameterConverter)
						   .FirstOrDefault();
		}

		#endregion METHODS

	}
}
