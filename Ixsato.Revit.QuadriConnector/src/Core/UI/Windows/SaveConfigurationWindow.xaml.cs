/*
 * Confirms where a configuration file is saved. The constructor presets SelectedPath to the
 * document title plus the default configuration extension, and FilePathMoreCommand lets the user
 * choose another path in a save dialog. SaveCommand or a successful pick set a true DialogResult,
 * while Cancel calls PersistenceGridView.Cancel and closes without one.
 */
using Autodesk.Revit.DB;

using Ixsato.Core.ObjectModels;
using Ixsato.Revit.QuadriConnector.Core.DB;
using static Ixsato.Revit.QuadriConnector.Core.Resources;
using Ixsato.Revit.QuadriConnector.Core.UI.Controls;
using Ixsato.UI.WPF;
using Ixsato.UI.WPF.Windows;

namespace Ixsato.Revit.QuadriConnector.Core.UI.Windows
{
    /// <summary>
    /// Interaction logic for SaveConfigurationWindow.xaml
    /// </summary>
    public partial class SaveConfigurationWindow : Window
    {
        // Private
        private ModelsConfigurationDataFile _configurationDataFile = null;
        private string _selectedPath = null;
        private CommandHandler _cancelCommand;
        private CommandHandler _saveCommand;
        private CommandHandler _filePathMoreCommand;

        // Properties
        public string SelectedPath
        {
            get => _selectedPath;
            private set { _selectedPath = value; }
        }

        // Constructor
        internal SaveConfigurationWindow(ModelsConfigurationDataFile modelsConfigurationDataFile)
        {
            InitializeComponent();
            this._configurationDataFile = modelsConfigurationDataFile;
            // All three commands reuse _saveCanExecute, which always returns true, so none of them
            // is ever disabled.
            _cancelCommand = new CommandHandler(_cancelExecute, _saveCanExecute);
            _saveCommand = new CommandHandler(_saveExecute, _saveCanExecute);
            _filePathMoreCommand = new CommandHandler(_filePathMoreExecute, _saveCanExecute);
            _initialzeSelectedPath();
        }

        private void _initialzeSelectedPath()
        {
            // Runs in the constructor, so SelectedPath holds a bare file name, not a full path,
            // before the window is shown.
            SelectedPath = _getFileNameFromDocument(_configurationDataFile.Document);
        }

        private string _getFileNameFromDocument(Document document)
        {
            // Title followed by DefaultFileExtension; the same name also seeds the save dialog.
            return $"{document.Title}{Core.Resources.Configuration.DefaultFileExtension}";
        }

        // Commands

        public CommandHandler CancelCommand => _cancelCommand;

        private void _cancelExecute(object parameter)
        {
            // Cancel leaves DialogResult unset, unlike Save and a successful pick.
            PersistenceGridView.Cancel();
            Close();
        }
        public CommandHandler SaveCommand => _saveCommand;

        private bool _saveCanExecute(object parameter)
        { return true; }

        private void _saveExecute(object parameter)
        {
            this.DialogResult = true;
            Close();
        }
        public CommandHandler FilePathMoreCommand => _filePathMoreCommand;

        private void _filePathMoreExecute(object parameter)
        {
            System.Windows.Forms.SaveFileDialog projectPathDialog = new System.Windows.Forms.SaveFileDialog();
            projectPathDialog.Filter = Core.Resources.Configuration.OpenConfigurationWindow_Filter;

            projectPathDialog.FileName = _getFileNameFromDocument(_configurationDataFile.Document);

            if (System.IO.File.Exists(projectPathDialog.FileName))
            {
                projectPathDialog.FileName = System.IO.Path.GetFileName(projectPathDialog.FileName);
            }
            // A cancelled save dialog returns here, keeps the preset SelectedPath and leaves this
            // window open.
            if (projectPathDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            // A successful pick counts as confirming, the same as SaveCommand. SelectedPath then
            // takes the full path returned by the save dialog.
            this.DialogResult = true;

            // Someone wants to persist the project
            SelectedPath = projectPathDialog.FileName;
        }
    }
}
