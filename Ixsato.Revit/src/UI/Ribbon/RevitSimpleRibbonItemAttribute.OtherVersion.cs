/*
 * Assembly-level attribute that registers one ribbon item per instance, and an assembly may carry
 * many of them. It adds nothing to the base attribute and only exposes its two constructors. One
 * takes a Type, which fixes the generator kind to Auto. The other takes assembly and type names
 * together with an explicit generator kind.
 */
using System;

namespace Ixsato.Revit.UI.Ribbon
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true, Inherited = false)]
    public sealed class RevitSimpleRibbonItemAttribute : RevitRibbonItemAttribute
    {
        public RevitSimpleRibbonItemAttribute(Type ribbonElementType,
                                               Type tabTitleResourcesType, string tabTitleResourcesStaticProperty,
                                              Type panelTitleResourcesType, string panelTitleResourcesStaticProperty)
            : base(ribbonElementType, tabTitleResourcesType, tabTitleResourcesStaticProperty, panelTitleResourcesType, panelTitleResourcesStaticProperty)
        { }

        public RevitSimpleRibbonItemAttribute(string assemblyName, string typeName, GeneratorType generatorType,
                                              Type tabTitleResourcesType, string tabTitleResourcesStaticProperty,
                                              Type panelTitleResourcesType, string panelTitleResourcesStaticProperty)
            : base(assemblyName, typeName, generatorType, tabTitleResourcesType, tabTitleResourcesStaticProperty, panelTitleResourcesType, panelTitleResourcesStaticProperty)
        { }
    }
}
