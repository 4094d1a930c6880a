/*
 * Base attribute describing one ribbon item. It holds the item type, either as a Type or as
 * assembly and type names resolved on first read, and the tab and panel titles, read from static
 * resource properties. It also holds a priority, an initialization thread type and the generator
 * kind. GetGenerator turns the generator kind into the object that builds the item. A kind without
 * its own case falls back to the generator named by a RevitRibbonItemGeneratorAttribute on the
 * item type. Both constructors read the titles at once, so a wrong resource reference fails when
 * the attribute is created.
 */
using System;
using System.Reflection;

namespace Ixsato.Revit.UI.Ribbon
{
    public class RevitRibbonItemAttribute : Attribute
    {
        Type _ribbonItemType;

        public InitiatlizeThreadType InitiatlizeThreadType { get; set; } = 
            InitiatlizeThreadType.AsynchroneThread;
        /// <summary>
        /// Defaults to int.MaxValue unless set by a named argument.
        /// </summary>
        public int Priority { get; set; } = int.MaxValue;

        /// <summary>
        /// Nécessaire pour accéder aux ressources internes à Revit.Core
        /// </summary>
        /// <param name="ribbonItemType"></param>
        /// <param name="tabTitleResourcesType"></param>
        /// <param name="tabTitleResourcesStaticProperty"></param>
        /// <param name="panelTitleResourcesType"></param>
        /// <param name="panelTitleResourcesStaticProperty"></param>
        protected RevitRibbonItemAttribute(Type ribbonItemType,
                                Type tabTitleResourcesType, string tabTitleResourcesStaticProperty,
                                Type panelTitleResourcesType, string panelTitleResourcesStaticProperty)
        {
            // Stored first, so RibbonItemType returns it without any name lookup and the lines
            // below can derive the names from it.
            _ribbonItemType = ribbonItemType ??
                                throw new ArgumentNullException(nameof(ribbonItemType));

            // Example: a type Ns.MyCommand in assembly MyAddin gives the names "MyAddin" and
            // "Ns.MyCommand".
            RibbonItemAssemblyName = RibbonItemType.Assembly.GetName().Name;
            RibbonItemTypeName = RibbonItemType.FullName;
            // Fixed to Auto here. Only the name constructor lets the caller choose the generator
            // kind.
            GeneratorType = GeneratorType.Auto;

            TabTitle = _getResource(tabTitleResourcesType ??
                            throw new ArgumentNullException(nameof(tabTitleResourcesType)),
                            tabTitleResourcesStaticProperty ??
                            throw new ArgumentNullException(nameof(tabTitleResourcesStaticProperty)));

            PanelTitle = _getResource(panelTitleResourcesType ??
                        throw new ArgumentNullException(nameof(panelTitleResourcesType)),
                        panelTitleResourcesStaticProperty ??
                            throw new ArgumentNullException(nameof(panelTitleResourcesStaticProperty)));
        }

        /// <summary>
        /// The names are stored as given. The Type is resolved only when RibbonItemType is first
        /// read.
        /// </summary>
        public RevitRibbonItemAttribute(string ribbonItemAssemblyName, string ribbonItemTypeName,
                                        GeneratorType generatorType,
                                        Type tabTitleResourcesType, string tabTitleResourcesStaticProperty,
                                        Type panelTitleResourcesType, string panelTitleResourcesStaticProperty)
        {
            RibbonItemAssemblyName = ribbonItemAssemblyName ??
                                        throw new ArgumentNullException(nameof(ribbonItemAssemblyName));

            RibbonItemTypeName = ribbonItemTypeName ??
                                    throw new ArgumentNullException(nameof(ribbonItemTypeName));

            GeneratorType = generatorType;

            TabTitle = _getResource(tabTitleResourcesType ??
                            throw new ArgumentNullException(nameof(tabTitleResourcesType)),
                            tabTitleResourcesStaticProperty ??
                            throw new ArgumentNullException(nameof(tabTitleResourcesStaticProperty)));

            PanelTitle = _getResource(panelTitleResourcesType ??
                        throw new ArgumentNullException(nameof(panelTitleResourcesType)),
                        panelTitleResourcesStaticProperty ??
                            throw new ArgumentNullException(nameof(panelTitleResourcesStaticProperty)));
        }

        public string RibbonItemAssemblyName { get; }
        public string RibbonItemTypeName { get; }

        public Type RibbonItemType
        {
            get
            {
                if (_ribbonItemType == null)
                {
                    // Looked up as "TypeName, AssemblyName". A null result isn't cached, so every
                    // read tries again until the type is found.
                    _ribbonItemType = Type.GetType(RibbonItemTypeName + ", " + RibbonItemAssemblyName);
                }
                return _ribbonItemType;
            }
        }

        public GeneratorType GeneratorType { get; }
        public string RibbonCommandId { get; set; }
        public string TabTitle { get; }
        public string PanelTitle { get; }
        internal Assembly OriginAssembly { get; set; }

        #region private method
        string _getResource(Type ResourceType, string PropertyName)
        {
            // Non-public static properties are included so internal resource properties can supply
            // titles. An unknown property name makes GetProperty return null, and the GetValue
            // call then throws NullReferenceException.
            return (string)ResourceType.GetProperty(PropertyName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                                        .GetValue(null);
        }
        #endregion

        internal RevitRibbonItemGenerator GetGenerator()
        {
            // A new generator is created on every call, so no generator state is shared between
            // calls.
            switch (GeneratorType)
            {
                case GeneratorType.PushButton:
                    return new RevitPushButtonGenerator();
                case GeneratorType.Combobox:
                    return new RevitComboboxGenerator();
                case GeneratorType.Label:
                    return new RevitLabelGenerator();
                default:
                    // Inherited attributes are included, matching the attribute's Inherited =
                    // true. If the item type has no such attribute, reading CreatorType throws
                    // NullReferenceException. The named type needs a parameterless constructor and
                    // must derive from RevitRibbonItemGenerator.
                    var customGeneratorAttribute = RibbonItemType.GetCustomAttribute<RevitRibbonItemGeneratorAttribute>();
                    var generator = (RevitRibbonItemGenerator)Activator.CreateInstance(customGeneratorAttribute.CreatorType);
                    return generator;
            }
        }
    }
}
