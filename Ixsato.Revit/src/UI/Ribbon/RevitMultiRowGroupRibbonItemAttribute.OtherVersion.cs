/*
 * Declares an assembly-level attribute, allowed several times per assembly, that registers a
 * ribbon item with tab and panel titles plus a GroupName and a Row. Both constructors only forward
 * to RevitRibbonItemAttribute: one takes the item Type, the other an assembly name, a type name
 * and a GeneratorType.
 */
using System;

namespace Ixsato.Revit.UI.Ribbon;

[AttributeUsage(AttributeTargets.Assembly, Inherited = false, AllowMultiple = true)]
public sealed class RevitMultiRowGroupRibbonItemAttribute : RevitRibbonItemAttribute
{
    #region Public properties

    public string GroupName { get; set; } = string.Empty;

    #endregion

    #region Constructor

    public RevitMultiRowGroupRibbonItemAttribute(
        Type ribbonElementType,
        Type tabTitleResourcesType,
        string tabTitleResourcesStaticProperty,
        Type panelTitleResourcesType,
        string panelTitleResourcesStaticProperty)
        : base(ribbonElementType,
               tabTitleResourcesType, tabTitleResourcesStaticProperty,
               panelTitleResourcesType, panelTitleResourcesStaticProperty)
    {
    }

    public RevitMultiRowGroupRibbonItemAttribute(
        string assemblyName,
        string typeName,
        GeneratorType generatorType,
        Type tabTitleResourcesType,
        string tabTitleResourcesStaticProperty,
        Type panelTitleResourcesType,
        string panelTitleResourcesStaticProperty)
        : base(assemblyName, typeName, generatorType,
               tabTitleResourcesType, tabTitleResourcesStaticProperty,
               panelTitleResourcesType, panelTitleResourcesStaticProperty)
    {
    } 

    #endregion
    /// <summary>
    /// Neither constructor sets this, so it stays 0 unless it is given as a named argument.
    /// </summary>
    public int Row { get; set; }
}
