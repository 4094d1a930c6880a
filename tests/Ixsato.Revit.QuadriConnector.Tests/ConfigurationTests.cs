using Autodesk.Revit.DB;
using Autodesk.Revit.Runner;
using Ixsato.Revit.QuadriConnector.Core;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.Services;
using Xunit;

namespace Ixsato.Revit.QuadriConnector.Tests;

/// <summary>
/// The models configurations of a document, as the Add, Rename, Save, Open and Remove commands handle them.
/// </summary>
public class ConfigurationTests : IDisposable
{
    private readonly string _directory = Path.Combine(Path.GetTempPath(), "quadri-connector-" + Guid.NewGuid().ToString("N"));
    private readonly Document _document;

    public ConfigurationTests()
    {
        Directory.CreateDirectory(_directory);
        var model = Path.Combine(_directory, "model.rvtx");
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.rvtx"), model);
        _document = new Runner().OpenModel(model);
    }

    public void Dispose() => Directory.Delete(_directory, true);

    [Fact]
    public void AConfigurationIsSavedRenamedAndReopened()
    {
        var service = _document.ModelsConfigurationService();
        var added = (ModelsConfigurationDataFile)service.GetDefaultModelsConfigurationDataFactory(_document).CreateModelsConfigurationData(_document, "First");
        service.SelectedConfiguration = added;
        added.ModelsConfiguration.Add(new ModelConfiguration { DocumentGuid = added.MainDocumentGuid, Categories = { new SerializableCategoryLod { Id = -2000011, LodValue = 2 } } });

        added.Name = "Renamed";
        added.Save();
        var savedAs = Path.Combine(_directory, "copy" + DiskModelsConfigurationDataFactory.FileExtension);
        added.SaveAs(savedAs);
        var reopened = service.GetModelsConfigurationDataFactory<ModelsConfigurationDataFileFactory>(_document).Open(_document, savedAs);

        Assert.Equal("Renamed", reopened.Name);
        Assert.Equal(added.Id, reopened.Id);
        Assert.Same(_document, reopened.Document);
        Assert.Equal(added.MainDocumentGuid, reopened.DocumentGuid(_document));
        Assert.Equal(2, reopened.DocumentGuidModelsConfiguration(reopened.MainDocumentGuid).GetValueOrDefault(reopened.MainDocumentGuid).Categories.Single().LodValue);
    }

    [Fact]
    public void RemovingAConfigurationDeletesItsFileAndLeavesTheDocumentsConfigurations()
    {
        var service = _document.ModelsConfigurationService();
        var factory = service.GetDefaultModelsConfigurationDataFactory(_document);
        var kept = factory.CreateModelsConfigurationData(_document, "Kept");
        var removed = (ModelsConfigurationDataFile)factory.CreateModelsConfigurationData(_document, "Removed");
        Assert.Equal(new[] { "Kept", "Removed" }, service.ConfigurationCollection.Select(c => c.Name));

        factory.RemoveModelsConfigurationData(removed);

        Assert.False(File.Exists(removed.Path));
        Assert.Equal(new[] { kept }, service.ConfigurationCollection);
    }
}
