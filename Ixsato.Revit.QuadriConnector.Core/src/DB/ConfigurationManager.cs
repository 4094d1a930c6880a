using Ixsato.Revit.QuadriConnector.Core.Services;

namespace Ixsato.Revit.QuadriConnector.Core.DB
{
    /// <summary>
    /// The models configuration the views edit: the selected configuration of the document the models configuration
    /// service is on (the active document, or the one a command last switched it to).
    /// </summary>
    public static class ConfigurationManager
    {
        public static ModelsConfigurationData CurrentConfiguration => DocumentExtension.CurrentModelsConfigurationService.SelectedConfiguration;
    }
}
