namespace Ixsato.Revit.QuadriConnector.Core
{
    /// <summary>
    /// Strings of the connector (ribbon, steps, messages), read from the embedded Resources.resx.
    /// </summary>
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal Resources()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new global::System.Resources.ResourceManager("Ixsato.Revit.QuadriConnector.Core.Resources", typeof(Resources).Assembly);

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>"Quadri"</summary>
        public static string RibbonTab => ResourceManager.GetString("RibbonTab", Culture);

        /// <summary>"Quadri"</summary>
        public static string RibbonPanel_Quadri => ResourceManager.GetString("RibbonPanel_Quadri", Culture);

        /// <summary>"Models configuration"</summary>
        public static string RibbonPanel_Configuration => ResourceManager.GetString("RibbonPanel_Configuration", Culture);

        /// <summary>"Help"</summary>
        public static string RibbonPanel_About => ResourceManager.GetString("RibbonPanel_About", Culture);

        /// <summary>"Export"</summary>
        public static string ExportCommand_Text => ResourceManager.GetString("ExportCommand_Text", Culture);

        /// <summary>"Import"</summary>
        public static string ImportCommand_Text => ResourceManager.GetString("ImportCommand_Text", Culture);

        /// <summary>"Add template"</summary>
        public static string AddTemplateCommand_Text => ResourceManager.GetString("AddTemplateCommand_Text", Culture);

        /// <summary>"Configuration:"</summary>
        public static string ComboBoxConfigurationLabel_Text => ResourceManager.GetString("ComboBoxConfigurationLabel_Text", Culture);

        /// <summary>"Add"</summary>
        public static string AddCommand_Text => ResourceManager.GetString("AddCommand_Text", Culture);

        /// <summary>"Open"</summary>
        public static string OpenCommand_Text => ResourceManager.GetString("OpenCommand_Text", Culture);

        /// <summary>"Save"</summary>
        public static string SaveCommand_Text => ResourceManager.GetString("SaveCommand_Text", Culture);

        /// <summary>"Rename"</summary>
        public static string RenameCommand_Text => ResourceManager.GetString("RenameCommand_Text", Culture);

        /// <summary>"Remove"</summary>
        public static string RemoveCommand_Text => ResourceManager.GetString("RemoveCommand_Text", Culture);

        /// <summary>"Configure"</summary>
        public static string ConfigureCommand_Text => ResourceManager.GetString("ConfigureCommand_Text", Culture);

        /// <summary>"About"</summary>
        public static string AboutCommand_Text => ResourceManager.GetString("AboutCommand_Text", Culture);

        /// <summary>"Connect to Quadri"</summary>
        public static string ConnectNovapointStep_Name => ResourceManager.GetString("ConnectNovapointStep_Name", Culture);

        /// <summary>"Disconnect from Quadri"</summary>
        public static string DisconnectNovapointStep_Name => ResourceManager.GetString("DisconnectNovapointStep_Name", Culture);

        /// <summary>"Initialize the export"</summary>
        public static string InitializeQuadriStep_Name => ResourceManager.GetString("InitializeQuadriStep_Name", Culture);

        /// <summary>"Generate the geometry features"</summary>
        public static string GenerateGeometryFeatureStep_Name => ResourceManager.GetString("GenerateGeometryFeatureStep_Name", Culture);

        /// <summary>"Generate the parameter features"</summary>
        public static string GenerateParameterFeatureStep_Name => ResourceManager.GetString("GenerateParameterFeatureStep_Name", Culture);

        /// <summary>"Write the features to the Quadri task"</summary>
        public static string FinalizeQuadriStep_Name => ResourceManager.GetString("FinalizeQuadriStep_Name", Culture);

        /// <summary>"Convert the geometry"</summary>
        public static string ConvertGeometryStep_Name => ResourceManager.GetString("ConvertGeometryStep_Name", Culture);

        /// <summary>"Add the geometry to Revit"</summary>
        public static string AddGeometryToRevitStep_Name => ResourceManager.GetString("AddGeometryToRevitStep_Name", Culture);

        /// <summary>"Can't connect to Quadri. Please ensure the Quadri application is running."</summary>
        public static string AbordException => ResourceManager.GetString("AbordException", Culture);

        /// <summary>"Configuration {0}"</summary>
        public static string NewConfiguration_Name => ResourceManager.GetString("NewConfiguration_Name", Culture);

        /// <summary>"Revit.QuadriConnector"</summary>
        public static string AppName => ResourceManager.GetString("AppName", Culture);
    
        /// <summary>
        /// Strings of the configuration files.
        /// </summary>
        public static class Configuration
        {
            public const string DefaultFileExtension = Ixsato.Revit.QuadriConnector.Core.DB.DiskModelsConfigurationDataFactory.FileExtension;

            public static string OpenConfigurationWindow_Filter => $"Models configuration (*{DefaultFileExtension})|*{DefaultFileExtension}";
        }
    }
}
