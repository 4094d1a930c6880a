using System.Reflection;
using System.Windows;

[assembly: AssemblyTitle("Ixsato.Licence.UI.WPF")]
// LicenceControl, LicencePanel and WindowLicence take their default templates from Themes/Generic.xaml.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
