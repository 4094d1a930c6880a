/*
 * Assembly-level attribute, usable many times per assembly, that declares a dockable panel. It
 * records the panel's control type, given either directly or by assembly and type name, a GUID,
 * and a title read at construction from a static string property of a resources type. The
 * constructors without a GUID use Guid.NewGuid(), so PanelId stays the same across attribute
 * instances only when a GUID string is given.
 */
using System;
using System.Reflection;

namespace Ixsato.Revit.UI.DockablePanel
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true, Inherited = false)]
    public class RevitDockablePanelAttribute : Attribute
    {
        private Type _dockablePanelType;

        public RevitDockablePanelAttribute(Type dockablePanelType,
                                    Type panelTitleResourcesType,
                                    string panelTitleResourcesStaticProperty) :
            this(dockablePanelType, Guid.NewGuid().ToString(), panelTitleResourcesType, panelTitleResourcesStaticProperty)
        {
        }

        /// <summary>
        /// Defaults to KeepAlive. The container turns this into Revit's EditorInteractionType with
        /// a numeric cast, so the values of the two enums must line up.
        /// </summary>
        public PanelInteractionType PanelInteractionType { get; set; } = PanelInteractionType.KeepAlive;

        /// <summary>
        /// Defaults to AsynchroneThread. The container maps it to the invoke mode it uses to
        /// resolve the panel type and run that type's static constructor.
        /// </summary>
        public InitiatlizeThreadType InitiatlizeThreadType { get; set; } = InitiatlizeThreadType.AsynchroneThread;

        public RevitDockablePanelAttribute(Type dockablePanelType,
                                     string guid,
                                     Type panelTitleResourcesType,
                                     string panelTitleResourcesStaticProperty)
        {
            if (panelTitleResourcesType == null)
            {
                throw new ArgumentNullException(nameof(panelTitleResourcesType));
            }

            if (panelTitleResourcesStaticProperty == null)
            {
                throw new ArgumentNullException(nameof(panelTitleResourcesStaticProperty));
            }

            _dockablePanelType = dockablePanelType ?? throw new ArgumentNullException(nameof(dockablePanelType));

            // Guid.Parse throws FormatException for text that is not a GUID, so a bad value fails
            // when the attribute is constructed.
            PanelId = Guid.Parse(guid ?? throw new ArgumentNullException(nameof(guid)));
            PanelTitle = _getResource(panelTitleResourcesType ?? throw new ArgumentNullException(nameof(panelTitleResourcesType)), panelTitleResourcesStaticProperty ?? throw new ArgumentNullException(nameof(panelTitleResourcesStaticProperty)));
        }

        public RevitDockablePanelAttribute(string dockablePanelAssemblyName,
            string dockablePanelTypeName,
            Type panelTitleResourcesType,
            string panelTitleResourcesStaticProperty)
            : this(dockablePanelAssemblyName, dockablePanelTypeName, Guid.NewGuid().ToString(), panelTitleResourcesType, panelTitleResourcesStaticProperty)
        {
        }

        public RevitDockablePanelAttribute(string dockablePanelAssemblyName,
            string dockablePanelTypeName,
            string guid,
            Type panelTitleResourcesType,
            string panelTitleResourcesStaticProperty)
        {
            // This check throws only when both resource arguments are null. A single null argument
            // is still rejected by the checks where PanelTitle is set.
            if (panelTitleResourcesType == null && panelTitleResourcesStaticProperty == null)
            {
                throw new ArgumentNullException(nameof(panelTitleResourcesStaticProperty));
            }

            DockablePanelAssemblyName = dockablePanelAssemblyName ?? throw new ArgumentNullException(nameof(dockablePanelAssemblyName));
            DockablePanelTypeName = dockablePanelTypeName ?? throw new ArgumentNullException(nameof(dockablePanelTypeName));

            PanelId = Guid.Parse(guid ?? throw new ArgumentNullException(nameof(guid)));
            PanelTitle = _getResource(panelTitleResourcesType ?? throw new ArgumentNullException(nameof(panelTitleResourcesType)), panelTitleResourcesStaticProperty ?? throw new ArgumentNullException(nameof(panelTitleResourcesStaticProperty)));
        }

        public string DockablePanelAssemblyName { get; }

        public string DockablePanelTypeName { get; }

        /// <summary>
        /// The Type constructors set this directly. For the name constructors it is resolved on
        /// first read from an assembly-qualified name such as "My.Panels.Panel, MyPlugin". A failed
        /// lookup returns null and is tried again on the next read.
        /// </summary>
        public Type DockablePanelType
        {
            get
            {
                if (_dockablePanelType == null)
                {
                    _dockablePanelType = System.Type.GetType($"{DockablePanelTypeName}, {DockablePanelAssemblyName}");
                }

                return _dockablePanelType;
            }
        }

        public Guid PanelId { get; }

        public string PanelTitle { get; }

        /// <summary>
        /// Looks up a public or non-public static property by name and reads it with a null target.
        /// The value is cast to string, so a property of another type throws InvalidCastException.
        /// </summary>
        private string _getResource(Type ResourceType, string PropertyName) => (string)ResourceType.GetProperty(PropertyName, BindingFlags.Public | BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
    }
}
