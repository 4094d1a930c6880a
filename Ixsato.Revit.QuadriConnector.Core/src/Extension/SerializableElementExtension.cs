/*
 * Copies Revit categories, parameters, worksets and elements into serializable records and stores
 * their ids as strings. Both level-of-detail methods read the active view type through
 * SkeletonConverter.UiDocument, which must therefore have an active view when they are called.
 */
using System;
using System.Linq;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.Utils;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using AddInIds = Ixsato.Revit.QuadriConnector.Core.AddInId;

namespace Ixsato.Revit.QuadriConnector.Core.Extension;

public static class SerializableElementExtension
{
    public static SerializableCategory CreateCategory(Category category)
    {
        return new SerializableCategory
        (
            category.Id.ToLongString(),
            category.Name,
            (int)category.CategoryType,
            (int)category.BuiltInCategory
        );
    }

    public static SerializableCategoryLod CreateCategoryLod(Category category)
    {
        var elementLod = category.GetLodByView(SkeletonConverter.UiDocument.ActiveView.ViewType);
        
        return new SerializableCategoryLod
        (
            (int)category.BuiltInCategory,
            (int)category.CategoryType,
            category.Id.ToLongString(),
            category.Name,
            elementLod.ToInt()
        );
    }

    /// <summary>
    /// The data type id is read from the definition, so the parameter needs a definition.
    /// </summary>
    public static SerializableParameter CreateParameter(Parameter parameter)
    {
        return new SerializableParameter
        (
            parameter.Id.ToLongString(),
            parameter.Definition.Name,
            parameter.Definition.GetDataType().TypeId
        );
    }

    /// <summary>
    /// A level below Medium for the active view type is raised to Medium by comparing the enum's
    /// integer values.
    /// </summary>
    public static SerializableWorksetLod CreateWorksetLod(Workset workset)
    {
        //Should at least be Medium

        return new SerializableWorksetLod
        (
            workset.Name,
            Math.Max((int)workset.GetLodByView(SkeletonConverter.UiDocument.ActiveView.ViewType),
                (int)LevelOfDetail.Medium)
        );
    }

    /// <summary>
    /// An element without the definition parameter gets zone 0.
    /// </summary>
    public static SerializableDefinitionZone CreateDefinitionZone(Element element)
    {
        return new SerializableDefinitionZone
        (
            element.Id.ToLongString(),
            element.Name,
            element.FindParameter(AddInIds.DefinitionZeheParam)?.AsInteger() ?? 0
        );
    }
}
