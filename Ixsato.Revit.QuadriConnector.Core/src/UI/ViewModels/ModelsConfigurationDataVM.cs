/*
 * Wraps a ModelsConfigurationData as a ribbon combobox item whose DisplayText follows the
 * configuration's Name, refreshed whenever the configuration reports a Name change.
 */
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Quadri;
using Ixsato.Revit.UI.Ribbon;

namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels
{
    public class ModelsConfigurationDataVM : RevitComboboxItem
    {
        private readonly ModelsConfigurationData _configurationData;

        public ModelsConfigurationDataVM(ModelsConfigurationData configurationData)
        {
            _configurationData = configurationData;
            _configurationData.PropertyChanged += ConfigurationData_PropertyChanged;
            // Runs after subscribing, so the text is set from the current Name and later renames
            // keep it current.
            Initialize();
        }

        private void Initialize()
        {
            _updateDisplayName();
        }

        #region Properties

        public ModelsConfigurationData ConfigurationData => _configurationData;

        #endregion Properties

        #region Events

        private void _updateDisplayName()
        {
            DisplayText = _configurationData.Name;
        }

        private void ConfigurationData_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Changes to any other property leave DisplayText as it is.
            if (e.PropertyName == nameof(ModelsConfigurationData.Name))
            {
                _updateDisplayName();
            }
        }


        #endregion Events
    }
}
