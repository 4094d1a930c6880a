/*
 * Assembly-level attribute declaring one simple ribbon item, any number per assembly. It adds
 * nothing to the base attribute and only makes its two constructors public: one takes the item
 * type directly, and the other takes an assembly name, a type name and a generator kind.
 */
using System;

namespace Ixsato.Revit.UI.Ribbon
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true, Inherited = false)]
    public sealed class RevitSimpleRibbonItemAttribute : RevitRibbonItemAttribute
    {
        public RevitSimpleRibbonItemAttribute(Type ribbonElementType, Type tabTitleResourcesType, string tabTitleResourcesStaticProperty, Type panelTitleResourcesType, string panelTitleResourcesStaticProperty) : base(ribbonElementType, tabTitleResourcesType, tabTitleResourcesStaticProperty, panelTitleResourcesType, panelTitleResourcesStaticProperty)
        {
        }

        public RevitSimpleRibbonItemAttribute(string assemblyName, string typeName, GeneratorType generatorType, Type tabTitleResourcesType, string tabTitleResourcesStaticProperty, Type panelTitleResourcesType, string panelTitleResourcesStaticProperty) : base(assemblyName, typeName, generatorType, tabTitleResourcesType, tabTitleResourcesStaticProperty, panelTitleResourcesType, panelTitleResourcesStaticProperty)
        {
        }
    }
}
