/*
 * Holds the shared state and helpers for both DWG publishers. The constructor stores the request
 * and configuration and validates them. SetExportOptions writes an AutoCAD options ini file and
 * registers its path in ExportOptions under the Export_Acad_IniFile key for the translator.
 * UpdateTempPublishingFullFileNames runs after the export: it unzips the output folder, opens the
 * source drawing through apprentice services, and returns one expected file name per sheet. The
 * Yes/No string properties provide the values written into the ini file.
 */
using System;
using Inventor;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Services;
using Ixsato.VaultPublisherConfiguration;

namespace Ixsato.InventorPublisher.InventorDrawingToAutoCad
{
    public class DwgPublisher : CommonInventorPublisher
    {
        /// <summary>
        /// The base constructor runs first, so the core is available before InitializeComponents
        /// checks the server.
        /// </summary>
        public DwgPublisher(InventorPublisherCore inventorPublisherCore, PublishingRequest publishingRequest, InventorDrawingToAutoCadSpecificConfiguration specificConfiguration) : base(inventorPublisherCore)
        {
            PublishingRequest = publishingRequest;

            SpecificConfiguration = specificConfiguration;
            InitializeComponents();
        }

        /// <summary>
        /// The ArgumentNullException values thrown here are caught by the same try and rethrown as
        /// a plain Exception carrying the InitializationError message.
        /// </summary>
        private void InitializeComponents()
        {
            try
            {
                if (PublishingRequest is null)
                {
                    throw new ArgumentNullException(Properties.Resources.PublishingRequestIsNULL);
                }
                if (SpecificConfiguration is null)
                {
                    throw new ArgumentNullException(Properties.Resources.SpecificConfigurationIsNULL);
                }

                // The server instance is checked only when the configuration selects Inventor
                // Server; with the application it may be null.
                if (SpecificConfiguration.InventorPublishingApplication == InventorPublishingApplications.InventorServer)
                {
                    if (InvServer is null) { throw new ArgumentNullException(Properties.Resources.InventorServerIsNULL); }

                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.InitializationError, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        internal void SetExportOptions()
        {
            InvPublisherCore.VPCCore.VPLogger.Log(Properties.Resources.SetExportOptions, System.Diagnostics.TraceLevel.Verbose);

            // The file is written before its path is added to the map, so the translator reads the
            // finished file.
            SaveOptionFile();

            ExportOptions.Add("Export_Acad_IniFile", SpecificConfiguration.OptionsFullFileName);
        }

        private void SaveOptionFile()
        {
            try
            {
                FolderLibrary.LocalFolderAvailable(SpecificConfiguration.OptionsFullFileName, true);

                // The false argument overwrites any existing file, and Encoding.Unicode writes
                // UTF-16 with a byte-order mark.
                StreamWriter tw = new(SpecificConfiguration.OptionsFullFileName, false, System.Text.Encoding.Unicode);

                // When the configuration method matches neither branch, the file is still created
                // but stays empty.
                if (SpecificConfiguration.DwgDxfPublicationConfigMethods == DwgDxfPublicationConfigurationMethods.VaultPublisherSettings)
                {
                    tw.WriteLine("[EXPORT SELECT OPTIONS]");
                    // For example, a configured version of 2018 produces the line "AUTOCAD
                    // VERSION=AutoCAD 2018".
                    tw.WriteLine("AUTOCAD VERSION=AutoCAD " + SpecificConfiguration.AutoCadDwgDxfVersion);
                    tw.WriteLine("CREATE AUTOCAD MECHANICAL=" + IsAutoCadMechanical);
                    // The customize flag reuses the mechanical Yes/No value instead of having a
                    // setting of its own.
                    tw.WriteLine("USE CUSTOMIZE=" + IsAutoCadMechanical);
                    tw.WriteLine("DESTINATION DXF=" + IsDxfFile);
                }
                else if (SpecificConfiguration.DwgDxfPublicationConfigMethods == DwgDxfPublicationConfigurationMethods.InventorPreferenceFile)
                {
                    // The stored preference text is written verbatim with Write, so no trailing
                    // newline is added.
                    tw.Write(SpecificConfiguration.InventorDwgDxfOption.Options);
                }

                tw.Close();
            }

            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.ErrorSavingDwgOptionFile, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, SpecificConfiguration.OptionsFullFileName, ex.Message));
            }
        }

        internal List<string> UpdateTempPublishingFullFileNames()
        {
            try
            {
                var updatedTempPublishingFullFileNames = new List<string>();

                // The folder and the base name for every result are taken from the first temporary
                // file name of the request.
                string OutputFolder = Path.GetDirectoryName(PublishingRequest.TempPublishingFullFileNames.First());  // Zielpfad 
                InvPublisherCore.VPCCore.FileServices.UnzipPublishedFiles(OutputFolder);

                InventorApprenticeServices invApprentice = new();
                invApprentice.OpenDocument(PublishingRequest.SourceFullFileName);
                var countOfSheetsInDrawing = invApprentice.GetCoutOfSheets();
                var listOfSheetsInDrawing = invApprentice.GetSheetNames(SheetNameExtensions.PrefixListNo_SheetName);



                // With several sheets, each name is built as base_sheet plus the extension. For
                // example, a first temp name of C:\t\A100.dwg and a sheet named Front gives
                // C:\t\A100_Front.dwg. The form that includes the list number is used when a sheet
                // name is duplicated.
                if (countOfSheetsInDrawing > 1)
                {
                    for (int i = 0; i < invApprentice.GetCoutOfSheets(); i++)
                    {
                        var dir = Path.GetDirectoryName(PublishingRequest.TempPublishingFullFileNames.First());
                        var publishFileName = $"{Path.GetFileNameWithoutExtension(PublishingRequest.TempPublishingFullFileNames.First())}_{(listOfSheetsInDrawing[i].IsExistDuplicateSheetName ? listOfSheetsInDrawing[i].NormalizedListNameWithListNumber : listOfSheetsInDrawing[i].NormalizedListNameWithoutListNumber)}{Path.GetExtension(PublishingRequest.TempPublishingFullFileNames.First())}";
                        var pubFullFileName = Path.Combine(dir, publishFileName);

                        updatedTempPublishingFullFileNames.Add(pubFullFileName);
                    }


                }
                else if (countOfSheetsInDrawing == 1)
                {
                    // With one sheet, the request's own list is returned as-is. With zero sheets,
                    // the result stays empty.
                    updatedTempPublishingFullFileNames = PublishingRequest.TempPublishingFullFileNames;
                }

                invApprentice.CloseApprenticeServer();

                return updatedTempPublishingFullFileNames;
            }

            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.ErrorUpdatingTemporaryFileName, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Set by each publisher just before SetExportOptions adds the ini-file entry.
        /// </summary>
        internal NameValueMap ExportOptions { get; set; }

        internal PublishingRequest PublishingRequest { get; private set; }

        internal InventorDrawingToAutoCadSpecificConfiguration SpecificConfiguration { get; private set; }

        /// <summary>
        /// Returns "Yes" only when the configured extension equals .dwg, ignoring case.
        /// </summary>
        string IsDwgFile
        {
            get
            {
                if (!SpecificConfiguration.GetExtension.Equals(".dwg", StringComparison.OrdinalIgnoreCase))
                {
                    return "No";
                }
                return "Yes";
            }
        }
        /// <summary>
        /// Returns "Yes" only for a .dxf extension, ignoring case. This value is written to the
        /// DESTINATION DXF line of the options file.
        /// </summary>
        string IsDxfFile
        {
            get
            {
                if (!SpecificConfiguration.GetExtension.Equals(".dxf", StringComparison.OrdinalIgnoreCase))
                {
                    return "No";
                }
                return "Yes";
            }
        }

        /// <summary>
        /// Converts the mechanical flag to the "Yes" or "No" text that the options file expects.
        /// </summary>
        string IsAutoCadMechanical
        {
            get
            {
                if (!SpecificConfiguration.IsAutoCadMechanical)
                {
                    return "No";
                }
                return "Yes";
            }
        }
    }
}
