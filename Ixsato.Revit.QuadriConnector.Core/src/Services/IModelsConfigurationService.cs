/*
 * Contract for the service that holds models configurations: the selected one and the full
 * collection, both for its own Document and for any given document, plus factories for
 * configuration data. It raises property change notifications. The export steps read
 * SelectedConfiguration.
 */
using System.ComponentModel;
using Ixsato.Core.Collections.Generic;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.QuadriConnector.Core.Services
{
    public interface IModelsConfigurationService : INotifyPropertyChanged
    {
        Document Document { get; }

        ModelsConfigurationData SelectedConfiguration { get; set; }

        IReadOnlyObservableCollection<ModelsConfigurationData> ConfigurationCollection { get; }

        ModelsConfigurationData GetSelectedConfiguration(Document document);

        void SetSelectedConfiguration(Document document, ModelsConfigurationData modelsConfigurationData);

        IReadOnlyObservableCollection<ModelsConfigurationData> GetConfigurationCollection(Document document);

        ModelsConfigurationDataFactory GetDefaultModelsConfigurationDataFactory(Document document);

        T GetModelsConfigurationDataFactory<T>(Document document) where T: ModelsConfigurationDataFactory;
    }
}
