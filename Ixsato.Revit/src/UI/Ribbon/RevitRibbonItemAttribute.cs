/*
 * Base attribute describing one ribbon item: the RevitRibbonItem type behind it, tab and panel
 * titles read from static string properties of resources types, and how its ribbon control is
 * generated. The Type constructor records the type's simple assembly name and full name and sets
 * GeneratorType to Auto. The name constructor resolves the type only when RibbonItemType is first
 * read. GetGenerator turns GeneratorType into a generator object.
 */
using System;
using System.Reflection;

namespace Ixsato.Revit.UI.Ribbon
{
    public class RevitRibbonItemAttribute : Attribute
    {
        private Type _ribbonItemType;

        protected RevitRibbonItemAttribute(Type ribbonItemType,
                               Type tabTitleResourcesType,
                               string tabTitleResourcesStaticProperty,
                               Type panelTitleResourcesType,
                               string panelTitleResourcesStaticProperty)
        {
            _ribbonItemType = ribbonItemType ?? throw new ArgumentNullException(nameof(ribbonItemType));
            // Stores the simple assembly name and full type name, so both constructors expose the
            // same pair of names.
            RibbonItemAssemblyName = RibbonItemType.Assembly.GetName().Name;
            RibbonItemTypeName = RibbonItemType.FullName;
            GeneratorType = GeneratorType.Auto;
            TabTitle = _getResource(tabTitleResourcesType ?? throw new ArgumentNullException(nameof(tabTitleResourcesType)), tabTitleResourcesStaticProperty ?? throw new ArgumentNullException(nameof(tabTitleResourcesStaticProperty)));
            PanelTitle = _getResource(panelTitleResourcesType ?? throw new ArgumentNullException(nameof(panelTitleResourcesType)), panelTitleResourcesStaticProperty ?? throw new ArgumentNullException(nameof(panelTitleResourcesStaticProperty)));
        }

        public RevitRibbonItemAttribute(string ribbonItemAssemblyName,
            string ribbonItemTypeName,
            GeneratorType generatorType,
            Type tabTitleResourcesType,
            string tabTitleResourcesStaticProperty,
            Type panelTitleResourcesType,
            string panelTitleResourcesStaticProperty)
        {
            RibbonItemAssemblyName = ribbonItemAssemblyName ?? throw new ArgumentNullException(nameof(ribbonItemAssemblyName));
            RibbonItemTypeName = ribbonItemTypeName ?? throw new ArgumentNullException(nameof(ribbonItemTypeName));
            GeneratorType = generatorType;
            TabTitle = _getResource(tabTitleResourcesType ?? throw new ArgumentNullException(nameof(tabTitleResourcesType)), tabTitleResourcesStaticProperty ?? throw new ArgumentNullException(nameof(tabTitleResourcesStaticProperty)));
            PanelTitle = _getResource(panelTitleResourcesType ?? throw new ArgumentNullException(nameof(panelTitleResourcesType)), panelTitleResourcesStaticProperty ?? throw new ArgumentNullException(nameof(panelTitleResourcesStaticProperty)));
        }

        public string RibbonItemAssemblyName { get; }

        public string RibbonItemTypeName { get; }

        public Type RibbonItemType
        {
            get
            {
                if (_ribbonItemType == null)
                {
                    // Type.GetType with an assembly-qualified name such as "My.Items.Button,
                    // MyPlugin" returns null when the lookup fails, and a null result is tried
                    // again on the next read.
                    _ribbonItemType = System.Type.GetType($"{RibbonItemTypeName}, {RibbonItemAssemblyName}");
                }

                return _ribbonItemType;
            }
        }

        public InitiatlizeThreadType InitiatlizeThreadType { get; set; } = InitiatlizeThreadType.AsynchroneThread;

        public GeneratorType GeneratorType { get; }

        public string RibbonCommandId { get; set; }

        public string TabTitle { get; }

        public string PanelTitle { get; }

        public int Priority { get; set; } = int.MaxValue;

        internal Assembly OriginAssembly { get; set; }
        /// <summary>
        /// Reads a public or non-public static property by name with a null target and casts the
        /// value to string. A missing property leads to NullReferenceException, and a property of
        /// another type leads to InvalidCastException.
        /// </summary>
        private string _getResource(Type ResourceType, string PropertyName) => (string)ResourceType.GetProperty(PropertyName, BindingFlags.Public | BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);

        internal RevitRibbonItemGenerator GetGenerator()
        {
            // The three built-in kinds map straight to their generators. Auto and any other value
            // fall through to the RevitRibbonItemGeneratorAttribute on the item type.
            switch (GeneratorType)
            {
                case GeneratorType.PushButton:
                    return new RevitPushButtonGenerator();
                case GeneratorType.Combobox:
                    return new RevitComboboxGenerator();
                case GeneratorType.Label:
                    return new RevitLabelGenerator();
            }

            // This GetCustomAttribute overload searches base classes, so a generator declared on a
            // base item class also applies to its subclasses. Activator.CreateInstance needs the
            // creator type to have a public parameterless constructor.
            var creatorType = RibbonItemType.GetCustomAttribute<RevitRibbonItemGeneratorAttribute>().CreatorType;
            return (RevitRibbonItemGenerator)Activator.CreateInstance(creatorType);
        }
    }
}
