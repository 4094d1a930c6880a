/*
 * On Mono, replaces TableLayoutPanel's LayoutSettings property with one that copies the column and
 * row styles onto the panel; on other runtimes it changes nothing. Register runs as a module
 * initializer and wraps the type's current description provider in Provider. Provider returns a
 * Descriptor that lists the usual properties with LayoutSettings swapped for StylesProperty. Code
 * that sets properties through TypeDescriptor, as applying form resources does, then reaches
 * StylesProperty.SetValue. Because Register is a module initializer, the provider is in place
 * before code in this assembly builds a form.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace System.Runtime.CompilerServices
{
    /// <summary>Marks a method the runtime calls when the assembly loads (declared here for net48).</summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace Ixsato.VaultPublisherConfiguration.Forms
{
    /// <summary>
    /// The forms' resources give each TableLayoutPanel its column and row styles as LayoutSettings.
    /// Mono's TableLayoutPanel refuses such settings, so where it runs the styles are applied to the
    /// panel instead.
    /// </summary>
    internal static class TableLayoutResources
    {
        [ModuleInitializer]
        internal static void Register()
        {
            // Type.GetType returns null for a name it can't resolve, and Mono.Runtime exists only
            // under Mono, so on the .NET Framework nothing is registered.
            if (Type.GetType("Mono.Runtime") == null)
            {
                return;
            }
            // The new provider wraps the one registered so far, so every other property still
            // comes from it.
            TypeDescriptor.AddProvider(new Provider(TypeDescriptor.GetProvider(typeof(TableLayoutPanel))), typeof(TableLayoutPanel));
        }

        private sealed class Provider(TypeDescriptionProvider parent) : TypeDescriptionProvider(parent)
        {
            /// <summary>
            /// Every descriptor request, for the type or for an instance, gets the parent's
            /// descriptor wrapped in Descriptor.
            /// </summary>
            public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance) =>
                new Descriptor(base.GetTypeDescriptor(objectType, instance));
        }

        private sealed class Descriptor(ICustomTypeDescriptor parent) : CustomTypeDescriptor(parent)
        {
            public override PropertyDescriptorCollection GetProperties() => Replace(base.GetProperties());

            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes) => Replace(base.GetProperties(attributes));

            /// <summary>
            /// Builds a read-only collection of the same size and order, swapping only the property
            /// named LayoutSettings; a collection without it keeps the same contents.
            /// </summary>
            private static PropertyDescriptorCollection Replace(PropertyDescriptorCollection properties)
            {
                var list = new PropertyDescriptor[properties.Count];
                for (int i = 0; i < properties.Count; i++)
                {
                    list[i] = properties[i].Name == nameof(TableLayoutPanel.LayoutSettings) ? new StylesProperty(properties[i]) : properties[i];
                }
                return new PropertyDescriptorCollection(list, true);
            }
        }

        /// <summary>Setting the layout settings copies their column and row styles to the panel.</summary>
        private sealed class StylesProperty(PropertyDescriptor original) : PropertyDescriptor(original)
        {
            /// <summary>
            /// The name and attributes come from the original descriptor, so callers see the same
            /// LayoutSettings property; only writing behaves differently.
            /// </summary>
            public override Type ComponentType => original.ComponentType;
            /// <summary>
            /// Reported as writable so that setters reach SetValue.
            /// </summary>
            public override bool IsReadOnly => false;
            public override Type PropertyType => original.PropertyType;
            public override bool CanResetValue(object component) => false;
            public override object GetValue(object component) => original.GetValue(component);
            public override void ResetValue(object component) { }
            /// <summary>
            /// Never serialized and never reset, so serializers skip this property.
            /// </summary>
            public override bool ShouldSerializeValue(object component) => false;

            public override void SetValue(object component, object value)
            {
                // Any other component or value, including null, is ignored without error.
                if (component is not TableLayoutPanel panel || value is not TableLayoutSettings settings)
                {
                    return;
                }
                // Existing styles are dropped first, so the panel ends with exactly the settings'
                // styles; each one is rebuilt from its SizeType and its Width or Height.
                panel.ColumnStyles.Clear();
                foreach (ColumnStyle style in settings.ColumnStyles)
                {
                    panel.ColumnStyles.Add(new ColumnStyle(style.SizeType, style.Width));
                }
                panel.RowStyles.Clear();
                foreach (RowStyle style in settings.RowStyles)
                {
                    panel.RowStyles.Add(new RowStyle(style.SizeType, style.Height));
                }
                // Counts only grow. A panel with ColumnCount 3 and two column styles keeps 3,
                // while four styles raise it to 4.
                panel.ColumnCount = Math.Max(panel.ColumnCount, settings.ColumnStyles.Count);
                panel.RowCount = Math.Max(panel.RowCount, settings.RowStyles.Count);
            }
        }
    }
}
