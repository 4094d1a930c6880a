using Ixsato.InventorPublisher.Properties;
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.PropertiesSelector;
using Ixsato.VaultPublisherConfiguration.Services;
using Inventor;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using Document = Inventor.Document;
using Path = System.IO.Path;

namespace Ixsato.InventorPublisher.Bom
{
    /// <summary>
    /// Class BomPublisher.
    /// </summary>
    public class BomPublisher : CommonInventorPublisher
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BomPublisher"/> class.
        /// </summary>
        /// <param name="inventorPublisherCore">The inventor publisher core.</param>
        /// <param name="publishingRequest">The publishing request.</param>
        /// <param name="specificConfiguration">The specific configuration.</param>
        internal BomPublisher(InventorPublisherCore inventorPublisherCore,
            PublishingRequest publishingRequest,
            InventorBomSpecificConfiguration specificConfiguration)
            : base(inventorPublisherCore)
        {
            PublishingRequest = publishingRequest;
            SpecificConfiguration = specificConfiguration;

            InitializeComponents();
        }

        /// <summary>
        ///     Checks the required components.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">
        /// </exception>
        private void InitializeComponents()
        {
            try
            {
                // These checks run in the constructor, so a publisher is never created without a
                // request and configuration.
                if (PublishingRequest == null)
                {
                    throw new
                        ArgumentNullException(Resources.PublishingRequestIsNULL);
                }
                if (SpecificConfiguration == null)
                {
                    throw new
                        ArgumentNullException(Resources.SpecificConfigurationIsNULL);
                }
                // An Inventor Server instance is required only when the configuration selects
                // Inventor Server.
                if (SpecificConfiguration.InventorPublishingApplication == InventorPublishingApplications.InventorServer
                    && InvServer == null)
                {
                    throw new
                        ArgumentNullException(Resources.InventorServerIsNULL);
                }
            }
            catch (Exception ex)
            {
                // Each check's message is wrapped into the InitializationError text, together with
                // the type and method name.
                throw new
                    Exception(String.Format(Resources.InitializationError,
                        GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Gets or sets the export options.
        /// </summary>
        /// <value>The export options.</value>
        internal NameValueMap ExportOptions { get; set; }

        /// <summary>
        /// Sets the export options.
        /// </summary>
        internal void SetExportOptions()
        {
            InvPublisherCore.VPCCore.VPLogger.Log(Resources.SetExportOptions,
                System.Diagnostics.TraceLevel.Verbose);

            // Enum settings are stored as their integer values. ExportOptions must be assigned
            // before this call.
            ExportOptions.Add("OutputFileType", (int)SpecificConfiguration.OutputFileType);
            ExportOptions.Add("ViewToExport", (int)SpecificConfiguration.ViewToExport);
            ExportOptions.Add("BomColumns", SpecificConfiguration.BomColumns);
            ExportOptions.Add("ExportVirtualComponents", SpecificConfiguration.ExportVirtualComponents);
            ExportOptions.Add("StructuredViewLevel", (int)SpecificConfiguration.StructuredViewLevel);
            ExportOptions.Add("ItemDelimiter", SpecificConfiguration.ItemDelimiter);
        }


        /// <summary>
        /// Gets or sets the specific configuration.
        /// </summary>
        /// <value>The specific configuration.</value>
        public InventorBomSpecificConfiguration SpecificConfiguration { get; set; }

        /// <summary>
        /// Gets or sets the publishing request.
        /// </summary>
        /// <value>The publishing request.</value>
        public PublishingRequest PublishingRequest { get; set; }

        /// <summary>
        /// Publishes the BOM based on the provided Inventor document.
        /// </summary>
        /// <param name="document">The Inventor document from which the BOM will be published. Must represent an assembly
        /// document that contains BOM data.</param>
        public void PublishBom(Document document)
        {
            try
            {
                // Cleared first so the list only holds files produced by this publication.
                InvPublisherCore.UpdatedTempPublishingFullFileNames.Clear();
                // The model check runs before any document settings are applied.
                IsDocumentInventorModel(document);

                UpdateDocumentBySpecificSettings(document, SpecificConfiguration);   

                // The 'as' cast gives null for a non-assembly document. The resulting exception is
                // caught below and rethrown as a general exception.
                var bom = (document as AssemblyDocument).ComponentDefinition.BOM;
                // Level and delimiter are set before StructuredViewEnabled, so the structured view
                // is built with these options. A null ItemDelimiter falls back to ".", giving item
                // numbers such as "1.2".
                bom.StructuredViewFirstLevelOnly = (SpecificConfiguration.StructuredViewLevel == BomStructuredViewLevel.FirstLevel);
                bom.StructuredViewDelimiter = SpecificConfiguration.ItemDelimiter ?? ".";
                bom.StructuredViewEnabled = true;

                // The structured view is the default. It is replaced only when the parts-only view
                // is requested, and that view must be enabled before it can be found in BOMViews.
                BOMView bomView = bom.BOMViews.OfType<BOMView>().FirstOrDefault(x => x.ViewType == BOMViewTypeEnum.kStructuredBOMViewType);
                if (SpecificConfiguration.ViewToExport == BomViewToExport.PartsOnlyViewType)
                {
                    bom.PartsOnlyViewEnabled = true;
                    bomView = bom.BOMViews.OfType<BOMView>().FirstOrDefault(x => x.ViewType == BOMViewTypeEnum.kPartsOnlyBOMViewType);
                }

                // If the requested view type is not found, nothing is exported and no file is
                // written for any target.
                if (bomView == null) return;
                Export(bomView);
            }
            catch (Exception ex)
            {
                throw new
                    Exception(string.Format("{0}.{1}: Error in BOM publication: {2}", GetType().Name,
                        MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Exports the specified BOM view.
        /// </summary>
        /// <param name="bomView">The BOM view to construct.</param>
        private void Export(BOMView bomView)
        {
            foreach (string tempPublishingFullFileName in PublishingRequest.TempPublishingFullFileNames)
            {
                var tempFile = GetTempFileName(tempPublishingFullFileName, SpecificConfiguration.GetBomExtension);
                // The old file is removed before writing, because the CSV writer opens its file in
                // append mode.
                CleanTempFile(tempFile);

                FolderLibrary.LocalFolderAvailable(tempFile, true);

                // Without configured columns the view is exported natively as an Excel file. With
                // columns, the extension decides: "csv" goes to the CSV writer, and every other
                // extension goes to the XML writer.
                if (SpecificConfiguration.BomColumns == null)
                {
                    bomView.Export(tempFile, FileFormatEnum.kMicrosoftExcelFormat);
                }
                else
                {
                    if (SpecificConfiguration.GetBomExtension == "csv")
                    {
                        ExportToCsv(bomView, tempFile);
                    }
                    else
                    {
                        ExportToXml(bomView, tempFile);
                    }
                }
            }
        }

        /// <summary>
        /// Exports the BOM view to a CSV file.
        /// </summary>
        /// <param name="bomView">The BOM view.</param>
        /// <param name="fileName">Name of the file.</param>
        private void ExportToCsv(BOMView bomView, string fileName)
        {
            try
            {
                // Opened in append mode (true), so the file starts empty only because
                // CleanTempFile ran first. Fields are joined with ";".
                using (StreamWriter writer = new(fileName, true, Encoding.UTF8))
                {
                    // The header uses display names, while the rows below are looked up by
                    // PropertyName, PropertySetGuid and BomPropertyType.
                    var line = String.Join(";", SpecificConfiguration.BomColumns.Select(c => c.PropertyDisplayName));
                    writer.WriteLine(line);

                    foreach (BOMRow row in bomView.BOMRows)
                    {
                        // Top-level rows start at level 1, and each recursion adds 1.
                        ExportBOMRowToCsv(row, writer, 1);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new
                    Exception(String.Format("{0}.{1}: Error in BOM CSV publication: {2}", GetType().Name,
                        MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Exports the BOM row to CSV.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="writer">The writer.</param>
        /// <param name="level">The level.</param>
        private void ExportBOMRowToCsv(BOMRow row, StreamWriter writer, int level)
        {
            // Returning here also drops all child rows of a skipped virtual row.
            if (!SpecificConfiguration.ExportVirtualComponents && IsVirtualComponent(row))
            {
                return;
            }

            var line = string.Join(";", SpecificConfiguration.BomColumns.Select(c => 
                GetProperty(row, c.PropertySetGuid, c.PropertyName, c.BomPropertyType)
                ));
            writer.WriteLine(line);

            // In CSV, children are written only for AllLevels. Rows are flattened in depth-first
            // order right after their parent.
            if (SpecificConfiguration.StructuredViewLevel == BomStructuredViewLevel.AllLevels)
            {
                if (row.ChildRows == null)
                    return;

                foreach (BOMRow child in row.ChildRows.Cast<BOMRow>())
                {
                    ExportBOMRowToCsv(child, writer, level + 1);
                }
            }
        }

        /// <summary>
        /// Exports the BOM view to an XML file.
        /// </summary>
        /// <param name="bomView">The BOM view.</param>
        /// <param name="fileName">Name of the file.</param>
        public void ExportToXml(BOMView bomView, string fileName)
        {
            XmlWriterSettings settings = new()
            {
                Indent = true,
                Encoding = Encoding.UTF8
            };
            try
            {
                using (XmlWriter writer = XmlWriter.Create(fileName, settings))
                {
                    writer.WriteStartDocument();
                    // The document always has exactly one root element, even when no rows are
                    // written.
                    writer.WriteStartElement("root");

                    foreach (BOMRow row in bomView.BOMRows)
                    {
                        // Top-level rows start at level 1, nested under the single "root" element.
                        ExportBOMRowToXml(writer, row, 1);
                    }

                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }
            }
            catch (Exception ex)
            {
                throw new
                    Exception(string.Format("{0}.{1}: Error in BOM XML publication: {2}", GetType().Name,
                        MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Exports the BOM row to an XML format.
        /// </summary>
        /// <param name="writer">The XML writer.</param>
        /// <param name="row">The BOM row (BOMRow).</param>
        /// <param name="level">The depth level of the row in the hierarchy.</param>
        private void ExportBOMRowToXml(XmlWriter writer, BOMRow row, int level)
        {
            if (!SpecificConfiguration.ExportVirtualComponents && IsVirtualComponent(row))
            {
                return;
            }

            writer.WriteStartElement("row");

            foreach (InventorPropertyInfo column in SpecificConfiguration.BomColumns)
            {
                var value = GetProperty(row, column.PropertySetGuid, column.PropertyName, column.BomPropertyType);
                // The element name comes from PropertyName, not the display name. For example, "2
                // Qty Unit" becomes "_2_Qty_Unit".
                var safeName = MakeSafeXmlName(column.PropertyName);

                // A null value is written as an empty element, so every row has one element per
                // configured column.
                writer.WriteElementString(safeName, value ?? "");
            }

            // In XML, child rows are always written when present, whatever StructuredViewLevel
            // says. Each child becomes a nested "row" element inside its parent.
            if (row.ChildRows != null)
            {
                foreach (BOMRow child in row.ChildRows)
                {
                    ExportBOMRowToXml(writer, child, level + 1);
                }
            }

            writer.WriteEndElement();
        }
    
        /// <summary>
        /// Replaces the spaces with underscores.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>string.</returns>
        private string ReplaceSpaces(string input)
        {
            // Only the space character is replaced; other whitespace is left as is.
            return input.Replace(" ", "_");
        }
        /// <summary>
        /// Makes the name of the safe XML.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>string.</returns>
        private string MakeSafeXmlName(string input)
        {
            // A null or empty name becomes "_", so every column still gets a valid element.
            if (string.IsNullOrEmpty(input))
                return "_";
            // Must not start with a digit
            if (char.IsDigit(input[0]))
                input = "_" + input;
            // Replace any illegal characters with "_"
            var sb = new System.Text.StringBuilder(input.Length);
            foreach (char c in input)
            {
                // Characters that are legal in an NCName but not as a first character (such as '-'
                // or '.') are kept. Only a leading digit is prefixed above.
                if (System.Xml.XmlConvert.IsNCNameChar(c)) // IsNCNameChar = valid one-char XML name  
                    sb.Append(c);
                else
                    sb.Append('_');
            }
            return sb.ToString();
        }
        /// <summary>
        /// Determines whether [is virtual component] BOMRow.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <returns><c>true</c> if [is virtual component] [the specified row]; otherwise, <c>false</c>.</returns>
        private bool IsVirtualComponent(BOMRow row)
        {
            // Inventor collections are 1-based, so index 1 is the first component definition of
            // the row.
            return (row.ComponentDefinitions[1] is VirtualComponentDefinition);
        }

        /// <summary>
        /// Gets the name of the temporary file.
        /// </summary>
        /// <param name="targetFileName">Name of the target file.</param>
        /// <param name="fileExtension">The file extension.</param>
        /// <returns>System.String.</returns>
        private static string GetTempFileName(string targetFileName, string fileExtension)
        {
            var tempFileName = Path.GetFileNameWithoutExtension(targetFileName);
            var directoryName = Path.GetDirectoryName(targetFileName);
            // The target's folder and base name are kept and only the extension is swapped. For
            // example, "C:\out\A.pdf" with "csv" gives "C:\out\A.csv".
            return Path.Combine(directoryName, $"{tempFileName}.{fileExtension}");
        }

        /// <summary>
        /// Gets the property and casts to the right type
        /// </summary>
        /// <param name="row"></param>
        /// <param name="propertyName"></param>
        /// <param name="bomPropertyType"></param>
        /// <returns></returns>
        private string GetProperty(BOMRow row, string? propertySet, string propertyName, BomPropertyType bomPropertyType)
        {
            if (row == null)
                return string.Empty;

            try
            {
                // An unknown property type gives an empty cell. Any exception thrown while reading
                // also gives an empty cell, so one unreadable property does not stop the export.
                switch (bomPropertyType)
                {
                    case BomPropertyType.InventorProperty:
                        return GetIPropertyValue(row, propertySet, propertyName);
                    case BomPropertyType.BomProperty:
                        return GetBomPropertyValue(row, propertyName);
                    case BomPropertyType.VaultPropety:
                        return GetVaultPropertyValue(row, propertyName);
                }
                return string.Empty;
            }
            catch
            {
                return string.Empty;
            }

        }

        /// <summary>
        /// ItemQuantity is how much it appears in the assembly
        /// UnitQuantity is how much are you consuming of that assembly
        /// For example, a pencil, if ItemQuantity is 1, UnitQuantity is 6,
        /// it means that you have 1 pencil in the assembly (let's say, a first order "what do we have"),
        /// and you consume 6 of them (a second order "what do we need").
        /// </summary>
        /// <param name="row"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        private static string GetBomPropertyValue(BOMRow row, string propertyName)
        {
            if (row == null)
                return string.Empty;

            // Names must match exactly, including case. Any other name gives an empty string.
            return propertyName switch
            {
                // How many times a component is in the assembly
                "Qty Item" => row.ItemQuantity.ToString(),

                // How much do you use of the component
                "Qty Unit" => (row.ComponentDefinitions[1].BOMQuantity.UnitQuantity?.ToString()) ?? "",

                // TotalQuantity isn't used in flatPattern, just in Bom.
                "Qty Total" => (row.TotalQuantity?.ToString()) ?? "",

                "Item" => (row.ItemNumber?.ToString()) ?? "",
                _ => "",
            };
        }

        /// <summary>
        /// Gets the I property value.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>string.</returns>
        private static string GetIPropertyValue(BOMRow row, string propertySet, string propertyName)
        {
            if (row == null)
                return string.Empty;

            try
            {
                // Only the first component definition of the row is read, using the 1-based index.
                // A virtual definition has no document, so its own PropertySets are used.
                var def = row.ComponentDefinitions[1];

                // Virtual component case
                if (def is VirtualComponentDefinition vcompDef)
                {
                    // Virtual component properties (created in Manage tab)
                    return vcompDef.PropertySets
                            [propertySet]
                            [propertyName]
                            ?.Value?.ToString() ?? string.Empty;

                }

                // Regular document case
                if (def.Document is Document doc)
                {
                    return doc.PropertySets
                        [propertySet]
                        [propertyName]
                        ?.Value?.ToString() ?? string.Empty;
                }
                return string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the vault property value.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>string.</returns>
        private string GetVaultPropertyValue(BOMRow row, string propertyName)
        {
            if (row == null)
                return string.Empty;

            string value = string.Empty;
            try
            {
                // Get the file name from the BOMRow
                if (row.ReferencedFileDescriptor != null)
                {
                    // Vault is queried by file name alone; the folder part of the path is dropped.
                    var fileName = Path.GetFileName(row.ReferencedFileDescriptor.FullFileName);

                    // Get the property value from Vault
                    value = InvPublisherCore.VPCCore.FileServices.GetPropertyValueByFileName(fileName, propertyName);
                    return FixEncoding(value);
                }
            }
            catch (Exception ex)
            {
                // Unlike the other lookups, a Vault failure is rethrown, and this exception is not
                // caught by GetProperty's catch.
                throw new Exception($"Error getting Vault properties in {GetType().Name}.{MethodBase.GetCurrentMethod().Name}: {ex.Message}", ex);
            }
            // Reached when the row has no referenced file, in which case value is still
            // string.Empty.
            return value ?? string.Empty;

        }

        private static string FixEncoding(string brokenText)
        {
            if (string.IsNullOrEmpty(brokenText)) return string.Empty;

            // The text is encoded with Encoding.Default and then decoded as UTF-8. Null or empty
            // input returns string.Empty.
            byte[] bytes = Encoding.Default.GetBytes(brokenText);
            string fixedText = Encoding.UTF8.GetString(bytes);

            return fixedText;
        }
    }
}
