/*
 * Maps Revit and project enum values to display strings from LabelHelperResources. Each overload
 * is a switch with one case per supported value, and most overloads return String.Empty for any
 * other value.
 */
using Ixsato.Revit.DB;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.Helpers;

public class LabelHelper
{
    /// <summary>
    /// Only Occurence and Type have labels; any other value gives String.Empty.
    /// </summary>
    public static string GetLabelFor(ParameterApplicationType parameterApplicationType) =>
        parameterApplicationType switch
        {
            ParameterApplicationType.Occurence => LabelHelperResources.ParameterApplicationType_Occurence,
            ParameterApplicationType.Type => LabelHelperResources.ParameterApplicationType_Type,
            _ => String.Empty
        };

    /// <summary>
    /// Model, Annotation, Internal and AnalyticalModel have labels, and any other category type
    /// gives an empty string.
    /// </summary>
    public static string GetLabelFor(CategoryType categoryType) =>
        categoryType switch
        {
            CategoryType.Model => LabelHelperResources.CategoryType_Model,
            CategoryType.Annotation => LabelHelperResources.CategoryType_Annotation,
            CategoryType.Internal => LabelHelperResources.CategoryType_Internal,
            CategoryType.AnalyticalModel => LabelHelperResources.CategoryType_AnalyticalModel,
            _ => String.Empty
        };

    /// <summary>
    /// Unlike the other overloads, the fallback is a resource label. StorageType.None and any
    /// unlisted value both get StorageType_None.
    /// </summary>
    public static string GetLabelFor(StorageType storageType) =>
        storageType switch
        {
            StorageType.Double => LabelHelperResources.StorageType_Double,
            StorageType.ElementId => LabelHelperResources.StorageType_ElementId,
            StorageType.Integer => LabelHelperResources.StorageType_Integer,
            StorageType.String => LabelHelperResources.StorageType_String,
            _ => LabelHelperResources.StorageType_None
        };

    /// <summary>
    /// Only Views, Sheets and Schedules organizations have labels.
    /// </summary>
    public static string GetLabelFor(BrowserOrganizationType browserOrganizationType) =>
        browserOrganizationType switch
        {
            BrowserOrganizationType.Views => LabelHelperResources.BrowserOrganizationType_Views,
            BrowserOrganizationType.Sheets => LabelHelperResources.BrowserOrganizationType_Sheets,
            BrowserOrganizationType.Schedules => LabelHelperResources.BrowserOrganizationType_Schedules,
            _ => String.Empty
        };
}
