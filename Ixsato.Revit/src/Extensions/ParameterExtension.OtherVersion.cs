namespace Ixsato.Revit.Extensions
{
    using Autodesk.Revit.DB;
    using Ixsato.Revit.DB;
    using ParameterType = Ixsato.Revit.DB.ParameterType;
    using DisplayUnitType = Ixsato.Revit.DB.DisplayUnitType;

    /// <summary>
    /// Extends the <see cref="Parameter"/> class with useful methods
    /// </summary>
    public static class ParameterExtension
    {
        #region Methods

        /// <summary>
        /// Returns whether the <paramref name="parameter"/> has a DisplayUnitType
        /// </summary>
        /// <param name="parameter">The <see cref="Parameter"/> to check</param>
        /// <returns><c>true</c> when the <paramref name="parameter"/> has a DisplayUnitType, otherwise <c>false</c></returns>
        public static bool HasDisplayUnitType(this Parameter parameter)
        {
            // Classification goes by the definition's data type mapped onto the add-in's own
            // ParameterType, not by the parameter value.
            var type = parameter.Definition.GetDataType();
            switch (type.ToInternalParameterType())
            {
                // These types always carry a display unit.
                case ParameterType.Number:
                case ParameterType.Length:
                case ParameterType.Area:
                case ParameterType.Volume:
                case ParameterType.Angle:
                case ParameterType.Force:
                case ParameterType.LinearForce:
                case ParameterType.AreaForce:
                case ParameterType.Moment:
                    return true;
                default:
                    // Every mapped type whose numeric value is above 100 is also counted as having
                    // a display unit.
                    return (int)type.ToInternalParameterType() > 100;
            }
        }

        /// <summary>
        /// Gets the <see cref="DisplayUnitType"/> of original <paramref name="parameter"/>
        /// </summary>
        /// <param name="parameter">The original <see cref="Parameter"/></param>
        /// <returns>The <see cref="Parameter"/> DisplayUnitType</returns>
        public static DisplayUnitType GetDisplayUnitType(this Parameter parameter)
        {
            // Reads the unit from the parameter's unit type id, so this is meant for parameters
            // where HasDisplayUnitType is true.
            return parameter.GetUnitTypeId().ToInternalDisplayUnitType();
        }

        #endregion
    }
}
