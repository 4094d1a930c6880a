using System.Reflection;
using System.Windows;

[assembly: AssemblyTitle("Ixsato.UI.WPF")]
// The default styles of the controls (Themes/Generic.xaml) are in this assembly.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
