/*
 * Marks a class as a parameter converter and gives its priority; ParameterConverter tries higher
 * values first.
 */
using System;

namespace Ixsato.Revit.DB
{
	[AttributeUsage(AttributeTargets.Class)]
	public class ParameterConverterAttribute : Attribute
	{
		#region FIELDS

		private readonly int _Priority;

		#endregion FIELDS

		#region PROPERTIES

		public int Priority => _Priority;

		#endregion PROPERTIES

		#region CONSTRUCTORS

		public ParameterConverterAttribute(int priority)
		{
			_Priority = priority;
		}
		#endregion CONSTRUCTORS
	}
}
