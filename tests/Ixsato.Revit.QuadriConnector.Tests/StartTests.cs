/*
 * Starts the add-in once through the runner on a copy of the sample model. The tests check the
 * ribbon it builds, a button run through the runner, template registration in a Quadri model, and
 * the configuration combo box. StartedAddIn is an xUnit class fixture, so every test here shares
 * one started add-in and one document. Configurations one test adds stay visible to the others.
 */
using Autodesk.Revit.UI;
using Ixsato.Revit.QuadriConnector.Commands.Configuration;
using Ixsato.Revit.QuadriConnector.Core.Services;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels;
using Ixsato.Revit.UI.Ribbon;
using Xunit;

namespace Ixsato.Revit.QuadriConnector.Tests;

/// <summary>
/// The add-in started once by the Revit stand-in runner, on a copy of the sample model.
/// </summary>
public sealed class StartedAddIn : SampleModel
{
    /// <summary>
    /// Passing true makes the base start the add-in before it opens the model, so Result holds the
    /// startup result.
    /// </summary>
    public StartedAddIn() : base(true)
    {
    }
}

public class StartTests : IClassFixture<StartedAddIn>
{
    private readonly StartedAddIn _addIn;

    public StartTests(StartedAddIn addIn) => _addIn = addIn;

    [Fact]
    public void OnStartupBuildsTheRibbonWithEveryCommand()
    {
        Assert.Equal(Result.Succeeded, _addIn.Result);
        var tab = Assert.Single(_addIn.Runner.Tabs, t => t.Title == "Quadri");
        var items = tab.Panels.ToDictionary(p => p.Source.Title, p => p.Source.Items.ToList());
        // Panels are expected in this order, keyed by title.
        Assert.Equal(new[] { "Quadri", "Models configuration", "Help" }, items.Keys);
        Assert.Equal(new[] { "Export", "Import", "AddTemplate" }, items["Quadri"].Select(i => i.Id));
        // The Models configuration panel mixes buttons with one label and one combo box, so only
        // buttons are compared by id.
        Assert.Equal(new[] { "Add", "Open", "Save", "Rename", "Remove", "Configure" },
            items["Models configuration"].OfType<Autodesk.Windows.RibbonButton>().Select(i => i.Id));
        Assert.Single(items["Models configuration"].OfType<Autodesk.Windows.RibbonLabel>());
        Assert.Single(items["Models configuration"].OfType<Autodesk.Windows.RibbonCombo>());
        Assert.Equal(new[] { "About" }, items["Help"].Select(i => i.Id));
        Assert.Equal("Add template", items["Quadri"].Single(i => i.Id == "AddTemplate").Text);
    }

    [Fact]
    public void AButtonRunsItsCommandOnTheModelAndTheRunnerPrintsWhatChanged()
    {
        var output = new StringWriter();

        Assert.Equal(0, _addIn.Runner.Run("Add", output));
        // Run returns 0, and the output starts with "Add: Succeeded". Each added file follows on
        // an indented line, here a GUID-named .qcfg file under model.configurations, with either
        // path separator.
        Assert.Matches(@"^Add: Succeeded\r?\n  added file model\.configurations[/\\][-0-9a-f]+\.qcfg", output.ToString());
    }

    [Fact]
    public void AddTemplateRegistersTheTemplateFolderShippedBesideTheAddInInTheQuadriModel()
    {
        // A model with no tasks is enough for registering a template.
        using var quadri = new QuadriModelFolder("<quadri version=\"2.1\" />");

        Assert.Equal(0, _addIn.Runner.Run("AddTemplate", new StringWriter()));
        var template = Assert.Single(System.Xml.Linq.XDocument.Load(Path.Combine(quadri.Path, "model.xml")).Root.Elements("template"));
        // The registered path is the Template folder in the test's base directory, which must
        // contain template.xml.
        Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Template"), (string)template.Attribute("path"));
        Assert.True(File.Exists(Path.Combine((string)template.Attribute("path"), "template.xml")));
    }

    [Fact]
    public void TheConfigurationComboBoxFollowsTheActiveDocumentsConfigurations()
    {
        var service = _addIn.Document.ModelsConfigurationService();
        var factory = service.GetDefaultModelsConfigurationDataFactory(_addIn.Document);
        var first = factory.CreateModelsConfigurationData(_addIn.Document, "First");
        var second = factory.CreateModelsConfigurationData(_addIn.Document, "Second");
        var comboBox = new RevitRibbonItemContainer<ComboBoxConfiguration>().Item;

        // Selecting in the combo box makes that configuration the service's selection.
        comboBox.SelectedItem = comboBox.Items.Single(i => i.DisplayText == "Second");
        second.Name = "Renamed";

        Assert.Same(second, service.SelectedConfiguration);
        Assert.True(comboBox.IsEnabled);
        // Renaming a configuration is reflected in the combo box's display text.
        Assert.Equal(new[] { "First", "Renamed" }, comboBox.Items.Select(i => i.DisplayText));
        service.SelectedConfiguration = first;
        // Selection also flows the other way: setting it on the service updates the combo box.
        Assert.Same(first, ((ModelsConfigurationDataVM)comboBox.SelectedItem).ConfigurationData);
    }
}
