/*
 * Asks the user for a new configuration name, which NewNameConfiguration carries. Pressing Enter
 * in the text box or clicking the valid button closes the window with a true DialogResult. The
 * cancel button first calls PersistenceGridView.Cancel and then closes without setting one.
 */
using Autodesk.Revit.DB;

using Ixsato.Core.ObjectModels;
using System.Windows;
using System.Windows.Input;
using Ixsato.UI.WPF.Windows;

using Ixsato.Revit.QuadriConnector.Core.Services;

using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.UI.Controls;

namespace Ixsato.Revit.QuadriConnector.Core.UI.Windows
{
    /// <summary>
    /// Interaction logic for RenameConfigurationWindow.xaml
    /// </summary>
    public partial class RenameConfigurationWindow : Ixsato.UI.WPF.Windows.Window, System.ComponentModel.INotifyPropertyChanged
    {
        // Private
        private IModelsConfigurationService _modelsConfigurationService = null;
        private ModelsConfigurationDataFileFactory _configurationFactory = null;
        private Document _document = null;
        private string _newNameConfiguration = null;

        // Properties
        public string NewNameConfiguration
        {
            // A plain backing field; the setter raises no PropertyChanged, so a bound view is not
            // told about values assigned from code.
            get => _newNameConfiguration;
            set { _newNameConfiguration = value; }
        }

        // Constructor
        internal RenameConfigurationWindow(Document document)
        {
            InitializeComponent();
            this._document = document;
            this._initialize(document.ModelsConfigurationService());
        }

        private void _initialize(IModelsConfigurationService modelsConfigurationService)
        {
            _modelsConfigurationService = modelsConfigurationService;
        }

        #region Events
        private void btn_Valid_Click(object sender, RoutedEventArgs e)
        {
            // Same outcome as pressing Enter in the text box: DialogResult true, then close.
            this.DialogResult = true;
            Close();
        }

        private void btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel runs PersistenceGridView.Cancel before closing and leaves DialogResult unset,
            // unlike the confirm paths.
            PersistenceGridView.Cancel();
            Close();
        }
        // Check on E nter is pressed
        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter confirms; the event is not marked handled, and other keys reach the text
            // box unchanged.
            if (e.Key == System.Windows.Input.Key.Enter)
            {
                this.DialogResult = true;
                Close();
            }
        }
        #endregion

        #region INotifyPropertyChanged
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
