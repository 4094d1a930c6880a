/*
 * Lets the user pick a configuration file and confirm it. FilePathMoreCommand opens a file dialog
 * that suggests the document's title plus the default configuration extension inside the project
 * folder, and stores the chosen file in SelectedPath. OpenCommand confirms with a true
 * DialogResult, while CancelCommand closes without setting one. SelectedPath stays null until the
 * file dialog returns OK.
 */
using Autodesk.Revit.DB;

using Ixsato.Core.ObjectModels;
using Ixsato.Revit.QuadriConnector.Core.Services;
using Ixsato.UI.WPF.Windows;
using Ixsato.UI.WPF;
using static Ixsato.Revit.QuadriConnector.Core.Resources;

namespace Ixsato.Revit.QuadriConnector.Core.UI.Windows
{
    /// <summary>
    /// Interaction logic for OpenConfigurationWindow.xaml
    /// </summary>
    public partial class OpenConfigurationWindow : Window
    {
        // Private
        private IModelsConfigurationService _modelsConfigurationService = null;
        /// <summary>
        /// Kept to build the suggested file name and the starting folder of the file dialog.
        /// </summary>
        private Document _document = null;
        private string _selectedPath = null;
        private CommandHandler _cancelCommand;
        private CommandHandler _openCommand;
        private CommandHandler _filePathMoreCommand;

        // Properties
        public string SelectedPath
        {
            get => _selectedPath;
            private set { _selectedPath = value; }
        }

        // Constructor
        internal OpenConfigurationWindow(Document document)
        {
            InitializeComponent();
            this._document = document;
            // The configuration service comes from an extension method on the Revit document;
            // _initialize stores it and creates the commands.
            this._initialize(document.ModelsConfigurationService());
        }

        // Commands

        public CommandHandler CancelCommand => _cancelCommand;
        public CommandHandler OpenCommand => _openCommand;
        public CommandHandler FilePathMoreCommand => _filePathMoreCommand;

        #region Events
        private void _initialize(IModelsConfigurationService modelsConfigurationService)
        {
            _modelsConfigurationService = modelsConfigurationService;
            // All three commands share _canExecute, which always returns true, so none of them is
            // ever disabled.
            _openCommand = new CommandHandler(this._openExecute, this._canExecute);
            _cancelCommand = new CommandHandler(_cancelExecute, _canExecute);
            _filePathMoreCommand = new CommandHandler(_filePathMoreExecute, _canExecute);
        }

        private void _openExecute(object param)
        {
            // Confirming sets DialogResult to true before closing, which is the only difference
            // from the cancel path.
            this.DialogResult = true;
            Close();
        }

        private void _cancelExecute(object param)
        {
            this.Close();
        }

        private bool _canExecute(object param)
        {
            return true;
        }

        private void _filePathMoreExecute(object param)
        {
            System.Windows.Forms.OpenFileDialog projectPathDialog = new System.Windows.Forms.OpenFileDialog();
            projectPathDialog.Filter = Core.Resources.Configuration.OpenConfigurationWindow_Filter;
            // The suggestion is the document title followed by DefaultFileExtension, the same
            // pattern the save window uses.
            projectPathDialog.FileName = $"{_document.Title}{Core.Resources.Configuration.DefaultFileExtension}";
            projectPathDialog.InitialDirectory = _document.ProjectPath();
            if (System.IO.File.Exists(projectPathDialog.FileName))
            {
                projectPathDialog.FileName = System.IO.Path.GetFileName(projectPathDialog.FileName);
            }
            // Cancelling the file dialog keeps any earlier SelectedPath and leaves this window
            // open; only OK replaces it with the chosen file.
            if (projectPathDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            // Default behavior
            SelectedPath = projectPathDialog.FileName;
        }
        #endregion
    }
}
