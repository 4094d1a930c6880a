/*
 * Gets the UIApplication held in a non-public instance field of a UIControlledApplication by
 * reflection.
 */
using Autodesk.Revit.UI;
using System.Linq;
using System.Reflection;

namespace Ixsato.Revit.Extensions
{
    public static class UIControlledApplicationExtension
    {
        private const string _fieldUIApplication = "m_uiapplication";


        public static UIApplication GetUIApplication(this UIControlledApplication uiControlledApplication)
        {
            FieldInfo fieldReflection = typeof(UIControlledApplication)
                .GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                .FirstOrDefault(f => f.Name == _fieldUIApplication
                    && f.FieldType == typeof(UIApplication));

            // Returns null when no field matches both the name and the UIApplication type.
            if (fieldReflection != null)
                return fieldReflection.GetValue(uiControlledApplication) as UIApplication;

            return null;
        }
    }
}
