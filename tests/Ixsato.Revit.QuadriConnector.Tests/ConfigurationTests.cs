/*
 * Tests how a document's models configurations are created, selected, edited, saved to files,
 * reopened and removed, each test on a fresh copy of the sample model that Dispose deletes. The
 * service taken from the document holds the collection and the selected configuration. Factories
 * add entries to it and remove them, while the commands' static helpers act on whatever is
 * selected. Edits go through EditConfigurationContext and the category and workset view models.
 * _saveAndReopen reads the file back, so assertions check what was stored rather than the object
 * in memory.
 */
using Autodesk.Revit.DB;
using Ixsato.Revit.QuadriConnector.Core;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.Services;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow.ElementFilterControl;
using Ixsato.Revit.QuadriConnector.Commands.Configuration;
using Xunit;

namespace Ixsato.Revit.QuadriConnector.Tests;

/// <summary>
/// The models configurations of a document, as the Add, Rename, Save, Open and Remove commands handle them.
/// </summary>
public class ConfigurationTests : IDisposable
{
    /// <summary>
    /// xUnit creates a new instance for each test, so each test gets its own copied model folder
    /// and document.
    /// </summary>
    private readonly SampleModel _model = new();
    private Document _document => _model.Document;

    /// <summary>
    /// Deleting the folder also removes every configuration file the test saved into it.
    /// </summary>
    public void Dispose() => _model.Dispose();

    [Fact]
    public void AConfigurationIsSavedRenamedAndReopened()
    {
        var service = _document.ModelsConfigurationService();
        // The cast gives access to SaveAs and Path, which the test uses on the file-backed
        // configuration.
        var added = (ModelsConfigurationDataFile)service.GetDefaultModelsConfigurationDataFactory(_document).CreateModelsConfigurationData(_document, "First");
        // RenameCommand.Rename acts on the selected configuration, so the selection has to come
        // first.
        service.SelectedConfiguration = added;
        // This entry gives the saved file a category to read back, and the LOD value 2 is what the
        // last assertion expects.
        added.ModelsConfiguration.Add(new ModelConfiguration { DocumentGuid = added.MainDocumentGuid, Categories = { new SerializableCategoryLod { Id = -2000011, LodValue = 2 } } });

        Assert.True(RenameCommand.Rename(_document, "Renamed"));
        var savedAs = Path.Combine(_model.Folder, "copy" + DiskModelsConfigurationDataFactory.FileExtension);
        added.SaveAs(savedAs);
        // Open attaches the copy to the same document, which is why its id, document and main
        // document GUID match the added configuration.
        var reopened = OpenCommand.Open(_document, savedAs);

        Assert.Equal("Renamed", reopened.Name);
        Assert.Equal(added.Id, reopened.Id);
        Assert.Same(_document, reopened.Document);
        Assert.Equal(added.MainDocumentGuid, reopened.DocumentGuid(_document));
        // This resolves the model configuration keyed by the main document GUID and checks that
        // its single category kept LOD 2 through rename, save and open.
        Assert.Equal(2, reopened.DocumentGuidModelsConfiguration(reopened.MainDocumentGuid).GetValueOrDefault(reopened.MainDocumentGuid).Categories.Single().LodValue);
    }

    [Fact]
    public void RemovingAConfigurationOrAnOpenedOneLeavesTheDocumentsConfigurations()
    {
        var service = _document.ModelsConfigurationService();
        var factory = service.GetDefaultModelsConfigurationDataFactory(_document);
        var kept = factory.CreateModelsConfigurationData(_document, "Kept");
        var removed = (ModelsConfigurationDataFile)factory.CreateModelsConfigurationData(_document, "Removed");
        // Creating through the factory also adds to the service's collection, in creation order.
        Assert.Equal(new[] { "Kept", "Removed" }, service.ConfigurationCollection.Select(c => c.Name));

        var elsewhere = Path.Combine(_model.Folder, "elsewhere.qcfg");
        // This configuration is saved outside the default folder and brought in through Open, so
        // it belongs to the file factory rather than the default one.
        new ModelsConfigurationDataFile(_document) { Name = "Opened" }.SaveAs(elsewhere);
        var opened = OpenCommand.Open(_document, elsewhere);

        factory.RemoveModelsConfigurationData(removed);
        // The opened configuration is removed through the factory of its own type.
        service.GetModelsConfigurationDataFactory<ModelsConfigurationDataFileFactory>(_document).RemoveModelsConfigurationData(opened);

        // Removing a configuration deletes its backing file, not just the collection entry.
        Assert.False(File.Exists(removed.Path));
        // Only Kept remains, and the collection is compared element by element with the same
        // instance.
        Assert.Equal(new[] { kept }, service.ConfigurationCollection);
    }

    /// <summary>
    /// A new configuration, selected, in the context the edit window gets.
    /// </summary>
    private EditConfigurationContext _editNewConfiguration()
    {
        var service = _document.ModelsConfigurationService();
        // The configuration is selected before the context is built, since the view models and
        // commands read the selected one.
        service.SelectedConfiguration = service.GetDefaultModelsConfigurationDataFactory(_document).CreateModelsConfigurationData(_document, "Edited");
        return new EditConfigurationContext(service.SelectedConfiguration);
    }

    private ModelsConfigurationDataFile _saveAndReopen(EditConfigurationContext context)
    {
        // _save writes the context's edits to the configuration's file, and reopening from Path
        // proves they were stored.
        ConfigureCommand._save(context);
        var reopened = ModelsConfigurationDataFile.Open(_document, ((ModelsConfigurationDataFile)context.ModelsConfigurationData).Path);
        // Selecting the reopened instance makes later view models see the stored state rather than
        // the edited object.
        _document.ModelsConfigurationService().SelectedConfiguration = reopened;
        return reopened;
    }

    [Fact]
    public void AConfigurationEditedInTheEditWindowIsSavedAndReopenedWithTheEdits()
    {
        var context = _editNewConfiguration();
        var categories = new DocumentsCategoryVM(context).GetChildItems().OfType<CategoryVM>().ToList();
        var structure = new DocumentsWorksetVM(context).GetChildItems().OfType<WorksetVM>().Single();
        // The sample model lists two categories in this order, and a new configuration shows its
        // one workset unticked.
        Assert.Equal(new[] { "Floors", "Walls" }, categories.Select(c => c.Header));
        Assert.False(structure.IsChecked);

        categories.Single(c => c.Header == "Floors").IsChecked = false;
        categories.Single(c => c.Header == "Walls").LodValue = 3;
        structure.IsChecked = true;
        structure.LodValue = 2;
        context.ConfigurationName = "Walls and structure";
        var reopened = _saveAndReopen(context);

        var model = reopened.ModelsConfiguration.GetValueOrDefault(reopened.MainDocumentGuid);
        Assert.Equal("Walls and structure", reopened.Name);
        // Floors, once unticked, is not stored at all, while Walls is stored with its id and the
        // LOD set in the view model: 3 becomes 3.0.
        Assert.Equal(new[] { (-2000011L, 3.0) }, model.Categories.Select(c => (c.Id, c.LodValue)));
        Assert.Equal(2, model.Worksets.Single().LodValue);
        var reopenedContext = new EditConfigurationContext(reopened);
        Assert.Equal(new[] { "Walls" }, new DocumentsCategoryVM(reopenedContext).GetChildItems().OfType<CategoryVM>().Select(c => c.Header));
        // IsChecked is a nullable bool, so the expected array is typed bool? to match.
        Assert.Equal(new bool?[] { true }, new DocumentsWorksetVM(reopenedContext).GetChildItems().OfType<WorksetVM>().Select(w => w.IsChecked));
    }

    [Fact]
    public void WithTheElementFilterOffEveryCategoryIsListedAndCheckedAsTheDefaultAllSays()
    {
        var context = _editNewConfiguration();
        // With the category filter off, every category is listed and ticked, even though parameter
        // filtering is switched on.
        context.IsElementFilterWithCategory = false;
        context.ModelsConfigurationData.ParameterFilterIsActivate = true;

        var categories = new DocumentsCategoryVM(context).GetChildItems().OfType<CategoryVM>().ToList();

        Assert.Equal(new[] { "Floors", "Walls" }, categories.Select(c => c.Header));
        Assert.All(categories, c => Assert.True(c.IsChecked));
    }

    [Fact]
    public void UncheckingACategoryGroupKeepsAllItsCategoriesOutOfTheExport()
    {
        var context = _editNewConfiguration();
        var modelCategories = new DocumentsCategoryVM(context).GetChildItems().OfType<CategoryTypeVM>().Single(t => t.CategoryType == CategoryType.Model);

        // Unticking the group cascades to each of its categories, which the next line checks
        // before saving.
        modelCategories.IsChecked = false;
        Assert.All(modelCategories.Items, c => Assert.False(c.IsChecked));
        var reopened = _saveAndReopen(context);

        // No categories are stored, and reopening lists none, so the cascade reached the file.
        Assert.Empty(reopened.ModelsConfiguration.Single().Categories);
        Assert.Empty(new DocumentsCategoryVM(new EditConfigurationContext(reopened)).GetChildItems().OfType<CategoryVM>());
    }

    [Fact]
    public void ACancelledEditIsDroppedForTheStoredConfiguration()
    {
        var context = _editNewConfiguration();
        // Building the view model fills the configuration with its ticked categories, so the save
        // below stores both of them; that is the count of 2 checked at the end.
        new DocumentsCategoryVM(context);
        ConfigureCommand._save(context);
        // This untick happens after the save, so it remains an unsaved edit.
        new DocumentsCategoryVM(context).GetChildItems().OfType<CategoryVM>().First().IsChecked = false;
        var service = _document.ModelsConfigurationService();

        // Discarding replaces the edited object with a fresh one from storage.
        ConfigureCommand._discard(service, context.ModelsConfigurationData);

        Assert.NotSame(context.ModelsConfigurationData, service.SelectedConfiguration);
        // The collection holds only the new instance, so the edited one is gone from it.
        Assert.Equal(new[] { service.SelectedConfiguration }, service.ConfigurationCollection);
        Assert.Equal(2, service.SelectedConfiguration.ModelsConfiguration.Single().Categories.Count);
    }
}
