using Ixsato.Revit.DB;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.Extensions
{
    /// <summary>
    /// Extensions that map a parameter definition's data type onto the add-in's own unit and
    /// parameter enums.
    /// </summary>
    public static class DefinitionExtension
    {
        /// <summary>
        /// Invokes the DataType property of the Autodesk.Revit.DB.Definition, then the TypeOfData property
        /// of the Autodesk.Revit.DB.ForgeTypeId it returns to determine the internal type of the parameter.
        /// </summary>
        /// <param name="ParameterDefinition"></param>
        /// <returns></returns>
        public static Ixsato.Revit.DB.UnitType GetUnitType(this Definition ParameterDefinition)
        {
            // The mapping depends on GetDataType, so definitions without a measurable type rely on
            // whatever ToInternalUnitType returns for them.
            return ParameterDefinition.GetDataType().ToInternalUnitType();
        }

        /// <summary>
        /// Invokes the DataType property of the Autodesk.Revit.DB.Definition, then the TypeOfData property
        /// of the Autodesk.Revit.DB.ForgeTypeId it returns to determine the internal type of the parameter.
        /// </summary>
        /// <param name="ParameterDefinition"></param>
        /// <returns></returns>
        public static Ixsato.Revit.DB.ParameterType GetParameterType(this Definition ParameterDefinition)
        {
            // This is the same lookup as GetUnitType, but it maps to the parameter type enum
            // instead.
            return ParameterDefinition.GetDataType().ToInternalParameterType();
        }
    }
}
