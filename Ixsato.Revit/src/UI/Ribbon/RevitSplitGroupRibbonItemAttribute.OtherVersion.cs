/*
 * Assembly-level attribute for a ribbon item placed in a group named by GroupName. Otherwise it
 * carries the same data as the base attribute and exposes the same two constructors: one taking a
 * Type with the Auto generator kind, the other taking assembly and type names with an explicit
 * kind.
 */
using System;

namespace Ixsato.Revit.UI.Ribbon
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true, Inherited = false)]
    public sealed class RevitSplitGroupRibbonItemAttribute : RevitRibbonItemAttribute
    {
        /// <summary>
        /// Empty unless set by a named argument, so by default it is never null.
        /// </summary>
        public string GroupName { get; set; } = string.Empty;

        public RevitSplitGroupRibbonItemAttribute(Type ribbonElementType,
                                               Type tabTitleResourcesType, string tabTitleResourcesStaticProperty,
                                              Type panelTitleResourcesType, string panelTitleResourcesStaticProperty)
            : base(ribbonElementType, tabTitleResourcesType, tabTitleResourcesStaticProperty, panelTitleResourcesType, panelTitleResourcesStaticProperty)
        { }

        public RevitSplitGroupRibbonItemAttribute(string assemblyName, string typeName, GeneratorType generatorType,
                                              Type tabTitleResourcesType, string tabTitleResourcesStaticProperty,
                                              Type panelTitleResourcesType, string panelTitleResourcesStaticProperty)
            : base(assemblyName, typeName, generatorType, tabTitleResourcesType, tabTitleResourcesStaticProperty, panelTitleResourcesType, panelTitleResourcesStaticProperty)
        { }
    }
}
