/*
 * Assembly-level attribute declaring a ribbon item that sits in a multi-row group; it may appear
 * many times on one assembly and is not inherited. Both constructors pass everything to the base
 * RevitRibbonItemAttribute. One takes the item type directly, and the other names it by assembly,
 * type name and generator type.
 */
using Ixsato.Core;
using System;

namespace Ixsato.Revit.UI.Ribbon
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true, Inherited = false)]
    public sealed class RevitMultiRowGroupRibbonItemAttribute : RevitRibbonItemAttribute
    {
        /// <summary>
        /// Empty string unless set as a named argument.
        /// </summary>
        public string GroupName { get; set; } = String.Empty;

        public RevitMultiRowGroupRibbonItemAttribute(Type ribbonElementType, Type tabTitleResourcesType, string tabTitleResourcesStaticProperty, Type panelTitleResourcesType, string panelTitleResourcesStaticProperty) : base(ribbonElementType, tabTitleResourcesType, tabTitleResourcesStaticProperty, panelTitleResourcesType, panelTitleResourcesStaticProperty)
        {

        }

        public RevitMultiRowGroupRibbonItemAttribute(String assemblyName, String typeName, GeneratorType generatorType, Type tabTitleResourcesType, string tabTitleResourcesStaticProperty, Type panelTitleResourcesType, string panelTitleResourcesStaticProperty) : base(assemblyName, typeName, generatorType, tabTitleResourcesType, tabTitleResourcesStaticProperty, panelTitleResourcesType, panelTitleResourcesStaticProperty)
        {

        }
        
        /// <summary>
        /// Defaults to 0 when not set as a named argument.
        /// </summary>
        public int Row { get; set; }
    }
}
