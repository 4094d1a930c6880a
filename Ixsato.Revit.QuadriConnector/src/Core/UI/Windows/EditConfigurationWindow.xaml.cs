using System.Windows;

using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow;

namespace Ixsato.Revit.QuadriConnector.Core.UI.Windows.EditConfigurationWindow
{
    /// <summary>
    /// Edits a models configuration on the pages of the edit-configuration control; saving or cancelling there closes
    /// the window with that result.
    /// </summary>
    public partial class EditConfigurationWindow : Ixsato.UI.WPF.Windows.Window
    {
        internal EditConfigurationWindow(EditConfigurationContext editConfigurationContext)
        {
            EditConfigurationContext = editConfigurationContext;
            InitializeComponent();
        }

        public EditConfigurationContext EditConfigurationContext { get; }

        private void editConfigurationControl_Save(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void editConfigurationControl_Cancel(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
