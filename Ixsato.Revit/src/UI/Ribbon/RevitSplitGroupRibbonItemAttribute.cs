/*
 * Assembly-level attribute declaring a ribbon item that belongs to a split group, any number per
 * assembly. It offers the base attribute's two constructor forms and adds GroupName.
 */
using System;
using System.Runtime;

namespace Ixsato.Revit.UI.Ribbon
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true, Inherited = false)]
    public sealed class RevitSplitGroupRibbonItemAttribute : RevitRibbonItemAttribute
    {
        public RevitSplitGroupRibbonItemAttribute(Type ribbonElementType, Type tabTitleResourcesType, string tabTitleResourcesStaticProperty, Type panelTitleResourcesType, string panelTitleResourcesStaticProperty) : base(ribbonElementType, tabTitleResourcesType, tabTitleResourcesStaticProperty, panelTitleResourcesType, panelTitleResourcesStaticProperty)
        {
        }

        public RevitSplitGroupRibbonItemAttribute(string assemblyName, string typeName, GeneratorType generatorType, Type tabTitleResourcesType, string tabTitleResourcesStaticProperty, Type panelTitleResourcesType, string panelTitleResourcesStaticProperty) : base(assemblyName, typeName, generatorType, tabTitleResourcesType, tabTitleResourcesStaticProperty, panelTitleResourcesType, panelTitleResourcesStaticProperty)
        {
        }

        /// <summary>
        /// Defaults to an empty string rather than null, so readers can compare it without a null
        /// check.
        /// </summary>
        public string GroupName { get; set; } = string.Empty;
    }
}
