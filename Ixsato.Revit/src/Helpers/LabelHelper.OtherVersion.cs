using Autodesk.Revit.DB;
using Ixsato.Revit.DB;

namespace Ixsato.Revit.Helpers
{
    /// <summary>
    /// An extended Helper for certain <see cref="Autodesk.Revit.DB">Revit Enumerations</see>.
    /// </summary>
    public class LabelHelper
    {
        /// <summary>
        /// Get the Label as a string for <see cref="ParameterApplicationType"/>.
        /// </summary>
        /// <param name="parameterApplicationType"><see cref="ParameterApplicationType"/>.</param>
        /// <returns>A string representation of <see cref="ParameterApplicationType"/>.</returns>
        public static string GetLabelFor(
            ParameterApplicationType parameterApplicationType)
        {
            // Values not listed give an empty string.
            switch (parameterApplicationType)
            {
                case ParameterApplicationType.Occurence:
                    return LabelHelperResources.ParameterApplicationType_Occurence;

                case ParameterApplicationType.Type:
                    return LabelHelperResources.ParameterApplicationType_Type;

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Get the Label as a string for <see cref="CategoryType"/>.
        /// </summary>
        /// <param name="categoryType"><see cref="CategoryType"/>.</param>
        /// <returns>A string representation of <see cref="CategoryType"/>.</returns>
        public static string GetLabelFor(
            CategoryType categoryType)
        {
            switch (categoryType)
            {
                case CategoryType.Model:
                    return LabelHelperResources.CategoryType_Model;

                case CategoryType.Annotation:
                    return LabelHelperResources.CategoryType_Annotation;

                case CategoryType.Internal:
                    return LabelHelperResources.CategoryType_Internal;

                case CategoryType.AnalyticalModel:
                    return LabelHelperResources.CategoryType_AnalyticalModel;

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Get the Label as a string for <see cref="StorageType"/>.
        /// </summary>
        /// <param name="storageType"><see cref="StorageType"/>.</param>
        /// <returns>A string representation of <see cref="StorageType"/>.</returns>
        public static string GetLabelFor(
            StorageType storageType)
        {
            // Any value other than the four listed, including None, is labelled with the None
            // text.
            switch (storageType)
            {
                case StorageType.Double:
                    return LabelHelperResources.StorageType_Double;

                case StorageType.ElementId:
                    return LabelHelperResources.StorageType_ElementId;

                case StorageType.Integer:
                    return LabelHelperResources.StorageType_Integer;

                case StorageType.String:
                    return LabelHelperResources.StorageType_String;

                default:
                    return LabelHelperResources.StorageType_None;
            }
        }

        /// <summary>
        /// Get the Label as a string for <see cref="BrowserOrganizationType"/>.
        /// </summary>
        /// <param name="browserOrganizationType"><see cref="BrowserOrganizationType"/>.</param>
        /// <returns>A string representation of <see cref="BrowserOrganizationType"/>.</returns>
        public static string GetLabelFor(
            BrowserOrganizationType browserOrganizationType)
        {
            // Unlisted values fall through the switch to the empty string below.
            switch (browserOrganizationType)
            {
                case BrowserOrganizationType.Views:
                    return LabelHelperResources.BrowserOrganizationType_Views;

                case BrowserOrganizationType.Sheets:
                    return LabelHelperResources.BrowserOrganizationType_Sheets;

                case BrowserOrganizationType.Families:
                    return LabelHelperResources.BrowserOrganizationType_Families;

                case BrowserOrganizationType.Schedules:
                    return LabelHelperResources.BrowserOrganizationType_Schedules;
            }

            return string.Empty;
        }
    }
}
