/*
 * Assembly-level attribute that declares a dockable panel. It names the control type to build, the
 * pane id and the title, which is read from a static resource property. It also gives the pane's
 * editor interaction and the thread used for initialization. The control type comes either
 * directly as a Type or as assembly and type names, which DockablePanelType resolves on first
 * read. Constructors without a guid argument generate a new random id each time the attribute is
 * instantiated.
 */
using System;

namespace Ixsato.Revit.UI.DockablePanel
{
    /// <summary>
    /// Obtention des ressources avec des constructeurs spécifiques
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true, Inherited = false)]
    public class RevitDockablePanelAttribute : Attribute
    {
        /// <summary>
        /// The Type constructors fill this. The name constructors leave it null until
        /// DockablePanelType resolves it.
        /// </summary>
        Type _dockablePanelType;

        /// <summary>
        /// Guid.NewGuid runs on every instantiation, so this overload never gives the pane a stable
        /// id across loads.
        /// </summary>
        public RevitDockablePanelAttribute(Type dockablePanelType,
                               Type panelTitleResourcesType, string panelTitleResourcesStaticProperty)
            : this(dockablePanelType, Guid.NewGuid().ToString(), panelTitleResourcesType, panelTitleResourcesStaticProperty)
        { }

        /// <summary>
        /// Defaults to KeepAlive. RevitDockablePanelContainer casts this value directly to Revit's
        /// EditorInteractionType.
        /// </summary>
        public PanelInteractionType PanelInteractionType { get; set; } = 
            PanelInteractionType.KeepAlive;

        /// <summary>
        /// Defaults to AsynchroneThread. RevitDockablePanelContainer converts it to an invoke type
        /// when it resolves the panel type.
        /// </summary>
        public InitiatlizeThreadType InitiatlizeThreadType { get; set; } = 
            InitiatlizeThreadType.AsynchroneThread;

        /// <summary>
        /// Any null argument throws ArgumentNullException. The title is read here at once, so a
        /// resource property name that isn't found fails when the attribute is created, not when
        /// the panel is shown.
        /// </summary>
        public RevitDockablePanelAttribute(Type dockablePanelType, string guid,
                                           Type panelTitleResourcesType, string panelTitleResourcesStaticProperty)
        {
            if (panelTitleResourcesType == null)
                throw new ArgumentNullException(nameof(panelTitleResourcesType));
            if (panelTitleResourcesStaticProperty == null)
                throw new ArgumentNullException(nameof(panelTitleResourcesStaticProperty));

            _dockablePanelType = dockablePanelType ?? throw new ArgumentNullException(nameof(dockablePanelType));

            // new Guid(string) throws FormatException when the string isn't a valid GUID.
            PanelId = new Guid(guid ?? throw new ArgumentNullException(nameof(guid)));

            PanelTitle = _getResource(panelTitleResourcesType ?? throw new ArgumentNullException(nameof(panelTitleResourcesType)),
                                      panelTitleResourcesStaticProperty ?? throw new ArgumentNullException(nameof(panelTitleResourcesStaticProperty)));
        }

        public RevitDockablePanelAttribute(string dockablePanelAssemblyName, string dockablePanelTypeName,
                                           Type panelTitleResourcesType, string panelTitleResourcesStaticProperty)
            : this(dockablePanelAssemblyName, dockablePanelTypeName, Guid.NewGuid().ToString(), panelTitleResourcesType, panelTitleResourcesStaticProperty)
        { }

        /// <summary>
        /// Only the names are stored. No assembly is loaded and no type is resolved here.
        /// </summary>
        public RevitDockablePanelAttribute(string dockablePanelAssemblyName, string dockablePanelTypeName, string guid,
                                           Type panelTitleResourcesType, string panelTitleResourcesStaticProperty)
        {
            if (panelTitleResourcesType == null && panelTitleResourcesStaticProperty == null)
                throw new ArgumentNullException(nameof(panelTitleResourcesStaticProperty));

            DockablePanelAssemblyName = dockablePanelAssemblyName ??
                                        throw new ArgumentNullException(nameof(dockablePanelAssemblyName));

            DockablePanelTypeName = dockablePanelTypeName ??
                                    throw new ArgumentNullException(nameof(dockablePanelTypeName));

            PanelId = new Guid(guid ?? throw new ArgumentNullException(nameof(guid)));

            PanelTitle = _getResource(panelTitleResourcesType ??
                            throw new ArgumentNullException(nameof(panelTitleResourcesType)),
                            panelTitleResourcesStaticProperty ??
                            throw new ArgumentNullException(nameof(panelTitleResourcesStaticProperty)));
        }

        public string DockablePanelAssemblyName { get; }
        public string DockablePanelTypeName { get; }
        public Type DockablePanelType
        {
            get
            {
                // The names are joined into an assembly-qualified name, so "Ns.MyPanel" and
                // "MyAddin" give "Ns.MyPanel, MyAddin". Type.GetType returns null when nothing
                // matches, which leaves the field null, so the next read tries again.
                if (_dockablePanelType == null)
                    _dockablePanelType = Type.GetType(DockablePanelTypeName + ", " + DockablePanelAssemblyName);
                return _dockablePanelType;
            }
        }
        public Guid PanelId { get; }
        public string PanelTitle { get; }

        /// <summary>
        /// Public and non-public static properties are both searched, so internal resource
        /// properties can supply the title. The value is cast to string. A name that isn't found
        /// makes GetProperty return null, and the GetValue call then throws NullReferenceException.
        /// </summary>
        string _getResource(Type ResourceType, string PropertyName)
        {
            return (string)ResourceType.GetProperty(PropertyName, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
                                       .GetValue(null);
        }
    }
}
