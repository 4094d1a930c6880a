using Ixsato.Revit.QuadriConnector.Commands.About;
using Ixsato.Revit.QuadriConnector.Commands.Configuration;
using Ixsato.Revit.QuadriConnector.Commands.Export;
using Ixsato.Revit.QuadriConnector.Commands.Import;
using Ixsato.Revit.QuadriConnector.Commands.Quadri;
using Ixsato.Revit.UI.Ribbon;

using Res = Ixsato.Revit.QuadriConnector.Core.Resources;

// The connector's ribbon: one tab, a Quadri panel (export, import, template), a models configuration panel (label, combo box
// and the configuration commands) and a help panel. RevitRibbonService.Initialize() (called from OnStartup) reads them.
[assembly: RevitSimpleRibbonItem(typeof(ExportCommand), typeof(Res), nameof(Res.RibbonTab), typeof(Res), nameof(Res.RibbonPanel_Quadri), RibbonCommandId = "Export", Priority = 10)]
[assembly: RevitSimpleRibbonItem(typeof(ImportCommand), typeof(Res), nameof(Res.RibbonTab), typeof(Res), nameof(Res.RibbonPanel_Quadri), RibbonCommandId = "Import", Priority = 20)]
[assembly: RevitSimpleRibbonItem(typeof(AddTemplateCommand), typeof(Res), nameof(Res.RibbonTab), typeof(Res), nameof(Res.RibbonPanel_Quadri), RibbonCommandId = "AddTemplate", Priority = 30)]
[assembly: RevitSimpleRibbonItem(typeof(ComboBoxConfigurationLabel), typeof(Res), nameof(Res.RibbonTab), typeof(Res), nameof(Res.RibbonPanel_Configuration), RibbonCommandId = "ConfigurationLabel", Priority = 40)]
[assembly: RevitSimpleRibbonItem(typeof(ComboBoxConfiguration), typeof(Res), nameof(Res.RibbonTab), typeof(Res), nameof(Res.RibbonPanel_Configuration), RibbonCommandId = "Configuration", Priority = 41)]
[assembly: RevitSimpleRibbonItem(typeof(AddCommand), typeof(Res), nameof(Res.RibbonTab), typeof(Res), nameof(Res.RibbonPanel_Configuration), RibbonCommandId = "Add", Priority = 42)]
[assembly: RevitSimpleRibbonItem(typeof(OpenCommand), typeof(Res), nameof(Res.RibbonTab), typeof(Res), nameof(Res.RibbonPanel_Configuration), RibbonCommandId = "Open", Priority = 43)]
[assembly: RevitSimpleRibbonItem(typeof(SaveCommand), typeof(Res), nameof(Res.RibbonTab), typeof(Res), nameof(Res.RibbonPanel_Configuration), RibbonCommandId = "Save", Priority = 44)]
[assembly: RevitSimpleRibbonItem(typeof(RenameCommand), typeof(Res), nameof(Res.RibbonTab), typeof(Res), nameof(Res.RibbonPanel_Configuration), RibbonCommandId = "Rename", Priority = 45)]
[assembly: RevitSimpleRibbonItem(typeof(RemoveCommand), typeof(Res), nameof(Res.RibbonTab), typeof(Res), nameof(Res.RibbonPanel_Configuration), RibbonCommandId = "Remove", Priority = 46)]
[assembly: RevitSimpleRibbonItem(typeof(ConfigureCommand), typeof(Res), nameof(Res.RibbonTab), typeof(Res), nameof(Res.RibbonPanel_Configuration), RibbonCommandId = "Configure", Priority = 47)]
[assembly: RevitSimpleRibbonItem(typeof(AboutCommand), typeof(Res), nameof(Res.RibbonTab), typeof(Res), nameof(Res.RibbonPanel_About), RibbonCommandId = "About", Priority = 90)]
