using Autodesk.Revit.UI;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Ixsato.Revit.Extensions
{
    public static class UIApplicationExtension
    {
        private const string _fieldItemsNameDictionary = "m_ItemsNameDictionary";


        /// <summary>
        /// Returns the dictionary with all the ribbons and panels
        /// </summary>
        /// <param name="uiApplication"></param>
        /// <returns>Ribbon tab and panel dictionary. Key=1st Tier Tab, Key=2nd Tier Tab.</returns>
        public static Dictionary<string, Dictionary<string, RibbonPanel>> GetItemsNameDictionary(this UIApplication uiApplication)
        {
            // Reads a non-public static field by reflection; both the name and the exact generic
            // type must match, or null is returned.
            FieldInfo fieldReflection = typeof(UIApplication)
                .GetFields(BindingFlags.NonPublic | BindingFlags.Static)
                .FirstOrDefault(f => f.Name == _fieldItemsNameDictionary
                    && f.FieldType == typeof(Dictionary<string, Dictionary<string, RibbonPanel>>));

            // The field is static, so the uiApplication argument passed to GetValue is ignored.
            if (fieldReflection != null)
                return fieldReflection.GetValue(uiApplication) as
                    Dictionary<string, Dictionary<string, RibbonPanel>>;

            return null;
        }
    }
}
