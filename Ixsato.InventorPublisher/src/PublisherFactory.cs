/*
 * Chooses and constructs the publisher object for one publishing request. GetPublisher reads the
 * module type from the core and hands off to one builder per output format. Each builder checks
 * that the request's specific configuration has that format's configuration type, then picks a
 * publisher class from the configuration's publishing application setting. The core, the request
 * and the typed configuration go unchanged into that publisher's constructor. Builders log at
 * verbose level on success and turn any failure into a plain Exception whose message names the
 * entity and configuration; GetPublisher lets those pass through as they are.
 */
using Ixsato.InventorPublisher.Bom;
using Ixsato.InventorPublisher.Dxf;
using Ixsato.InventorPublisher.Geo;
using Ixsato.InventorPublisher.InventorDrawingToAutoCad;
using Ixsato.InventorPublisher.Interfaces;
using Ixsato.InventorPublisher.Jt;
using Ixsato.InventorPublisher.Pdf;
using Ixsato.InventorPublisher.Raster;
using Ixsato.InventorPublisher.Sat;
using Ixsato.InventorPublisher.Step;
using Ixsato.InventorPublisher.Stl;
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using System;
using System.Diagnostics;
using System.Reflection;

namespace Ixsato.InventorPublisher
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of requests, and calls on it share no
    /// state. The publisher type comes from two inputs only: the module type on the core and the
    /// specific configuration inside the request.
    /// </summary>
    internal class PublisherFactory
    {
        /// <summary>
        /// Returns the publisher for the core's module type, or null when a builder could not
        /// produce one. For example, a core with InventorStep and a request whose configuration is
        /// an InventorStepSpecificConfiguration set to InventorServer yields a
        /// StepInventorServerPublisher. A null result is returned as it is, with no exception and
        /// no log entry from this method, so callers must check it before use.
        /// </summary>
        internal IInventorPublisher GetPublisher(InventorPublisherCore invenorPublisherCore, PublishingRequest publishingRequest)
        {
            // Stays null unless the chosen builder sets it, and null is also what the method
            // returns in that case.
            IInventorPublisher inventorPublisher = (IInventorPublisher)null;
            try
            {
                // Logged before the switch, so the verbose log shows the attempt even when the
                // builder or the default case throws.
                invenorPublisherCore.VPCCore.VPLogger.Log(Properties.Resources.ObtainigInventorPublisher, TraceLevel.Verbose);
                // The switch uses the module type on the core, not anything in the request. A
                // request whose configuration belongs to another format therefore reaches the
                // wrong builder, whose type check fails and makes it return null.
                switch (invenorPublisherCore.PublishModuleType)
                {
                    case PublishModuleTypes.InventorDrawingToAutoCad:
                        inventorPublisher = this.GetInventorDrawingToAutoCadPublisher(invenorPublisherCore, publishingRequest);
                        break;
                    case PublishModuleTypes.InventorDxf:
                        inventorPublisher = this.GetInventorDxfPublisher(invenorPublisherCore, publishingRequest);
                        break;
                    case PublishModuleTypes.InventorPdf:
                        inventorPublisher = this.GetInventorPdfPublisher(invenorPublisherCore, publishingRequest);
                        break;
                    case PublishModuleTypes.InventorRaster:
                        inventorPublisher = this.GetInventorRasterPublisher(invenorPublisherCore, publishingRequest);
                        break;
                    case PublishModuleTypes.InventorSat:
                        inventorPublisher = this.GetInventorSatPublisher(invenorPublisherCore, publishingRequest);
                        break;
                    case PublishModuleTypes.InventorStep:
                        inventorPublisher = this.GetInventorStepPublisher(invenorPublisherCore, publishingRequest);
                        break;
                    case PublishModuleTypes.InventorStl:
                        inventorPublisher = this.GetInventorStlPublisher(invenorPublisherCore, publishingRequest);
                        break;
                    case PublishModuleTypes.InventorJt:
                        inventorPublisher = this.GetInventorJtPublisher(invenorPublisherCore, publishingRequest);
                        break;
                    case PublishModuleTypes.InventorBom:
                        inventorPublisher = this.GetInventorBomPublisher(invenorPublisherCore, publishingRequest);
                        break;
                    case PublishModuleTypes.InventorGeo:
                        inventorPublisher = this.GetInventorGeoPublisher(invenorPublisherCore, publishingRequest);
                        break;
                    case PublishModuleTypes.InventorPdf3d:
                        break;
                    // Any module type without a case, including values added to the enum later,
                    // ends up here. The message uses the type's description text rather than its
                    // enum name.
                    default:
                        throw new ArgumentException(string.Format(Properties.Resources.ThePublicationModuleIsNotSupportedByInventorPublisher, invenorPublisherCore.PublishModuleType.GetDescription()));
                }
                return inventorPublisher;
            }
            catch (Exception ex)
            {
                // A bare rethrow keeps the original exception object and its stack trace. Builder
                // failures therefore reach the caller as the wrapped Exception the builder
                // created, and an unsupported type reaches it as the ArgumentException.
                throw;
            }
        }

        /// <summary>
        /// Builds the publisher for drawing-to-AutoCAD output. It needs an
        /// InventorDrawingToAutoCadSpecificConfiguration and returns a DwgInventorPublisher or a
        /// DwgInventorServerPublisher, depending on the configured application. The builders below
        /// follow the same shape; only the configuration type, the publisher classes and the error
        /// resource change.
        /// </summary>
        private IInventorPublisher GetInventorDrawingToAutoCadPublisher(
          InventorPublisherCore invenorPublisherCore,
          PublishingRequest publishingRequest)
        {
            IInventorPublisher inventorPublisher = (IInventorPublisher)null;
            try
            {
                // If the specific configuration is any other type, or is null, the pattern test
                // fails and the method returns null without logging. A null request or a null
                // PublishingSettingConfig instead throws a NullReferenceException here, which the
                // catch below turns into the wrapped error.
                if (publishingRequest.PublishingSettingConfig.BaseSpecificConfig is InventorDrawingToAutoCadSpecificConfiguration drawingToAutoCadSpecificConfig)
                {
                    // The application value decides between the two implementations. A value that
                    // matches neither case leaves the result null.
                    switch (drawingToAutoCadSpecificConfig.InventorPublishingApplication)
                    {
                        case InventorPublishingApplications.Inventor:
                            inventorPublisher = (IInventorPublisher)new DwgInventorPublisher(invenorPublisherCore, publishingRequest, drawingToAutoCadSpecificConfig);
                            break;
                        case InventorPublishingApplications.InventorServer:
                            inventorPublisher = (IInventorPublisher)new DwgInventorServerPublisher(invenorPublisherCore, publishingRequest, drawingToAutoCadSpecificConfig);
                            break;
                    }
                    // The success entry is written only when an object was actually built. It
                    // records both the module type description and the application description.
                    if (inventorPublisher != null)
                        invenorPublisherCore.VPCCore.VPLogger.Log(string.Format(Properties.Resources.ObtainigInventorPublisherWasSuccessful, invenorPublisherCore.PublishModuleType.GetDescription(), drawingToAutoCadSpecificConfig.InventorPublishingApplication.GetDescription()), TraceLevel.Verbose);
                }
                return inventorPublisher;
            }
            catch (Exception ex)
            {
                // The message starts with the format-specific resource, filled with the runtime
                // class name and the name of this method. For a failure in the DXF builder, for
                // instance, those would be PublisherFactory and GetInventorDxfPublisher.
                string message = string.Format(Properties.Resources.CanNotGetPublisherForInventorDrawingToAutoCad, this.GetType().Name, MethodBase.GetCurrentMethod().Name);
                // With a null request the entity and configuration part is left out. The request's
                // setting configuration is then read as a ConfigIdentification to get its display
                // name.
                if (publishingRequest != null)
                    message += string.Format(Properties.Resources.forEntityInConfiguration, publishingRequest.SourceEntityItem, ((ConfigIdentification)publishingRequest.PublishingSettingConfig).DisplayName);
                // The original message is added on a new line after a period, for example "…in
                // configuration X.\r\nObject reference not set…".
                string str = message + string.Format(".\r\n{0}", ex.Message);
                // Only the text of the caught exception is kept: its type, stack trace and inner
                // exceptions are not attached to the new Exception.
                throw new Exception(str);
            }
        }

        /// <summary>
        /// Same flow as the DWG builder, for DXF output. It needs an
        /// InventorDxfSpecificConfiguration and builds DxfInventorPublisher or
        /// DxfInventorServerPublisher.
        /// </summary>
        private IInventorPublisher GetInventorDxfPublisher(
          InventorPublisherCore invenorPublisherCore,
          PublishingRequest publishingRequest)
        {
            IInventorPublisher inventorPublisher = (IInventorPublisher)null;
            try
            {
                // A mismatched configuration type returns null silently, which GetPublisher hands
                // on as its own result.
                if (publishingRequest.PublishingSettingConfig.BaseSpecificConfig is InventorDxfSpecificConfiguration dxfSpecificConfig)
                {
                    switch (dxfSpecificConfig.InventorPublishingApplication)
                    {
                        case InventorPublishingApplications.Inventor:
                            inventorPublisher = (IInventorPublisher)new DxfInventorPublisher(invenorPublisherCore, publishingRequest, dxfSpecificConfig);
                            break;
                        case InventorPublishingApplications.InventorServer:
                            inventorPublisher = (IInventorPublisher)new DxfInventorServerPublisher(invenorPublisherCore, publishingRequest, dxfSpecificConfig);
                            break;
                    }
                    if (inventorPublisher != null)
                        invenorPublisherCore.VPCCore.VPLogger.Log(string.Format(Properties.Resources.ObtainigInventorPublisherWasSuccessful, invenorPublisherCore.PublishModuleType.GetDescription(), dxfSpecificConfig.InventorPublishingApplication.GetDescription()), TraceLevel.Verbose);
                }
                return inventorPublisher;
            }
            catch (Exception ex)
            {
                // Uses the DXF-specific error resource, so the text shows which format's publisher
                // could not be obtained.
                string message = string.Format(Properties.Resources.CanNotGetPublisherForInventorDxf, this.GetType().Name, MethodBase.GetCurrentMethod().Name);
                if (publishingRequest != null)
                    message += string.Format(Properties.Resources.forEntityInConfiguration, publishingRequest.SourceEntityItem, ((ConfigIdentification)publishingRequest.PublishingSettingConfig).DisplayName);
                string str = message + string.Format(".\r\n{0}", ex.Message);
                throw new Exception(str);
            }
        }

        /// <summary>
        /// Builds the PDF publisher from an InventorPdfSpecificConfiguration: PdfInventorPublisher
        /// for the Inventor application, PdfInventorServerPublisher for the server application.
        /// </summary>
        private IInventorPublisher GetInventorPdfPublisher(
          InventorPublisherCore invenorPublisherCore,
          PublishingRequest publishingRequest)
        {
            IInventorPublisher inventorPublisher = (IInventorPublisher)null;
            try
            {
                // Only this one configuration class is accepted for PDF.
                if (publishingRequest.PublishingSettingConfig.BaseSpecificConfig is InventorPdfSpecificConfiguration pdfSpecificConfig)
                {
                    switch (pdfSpecificConfig.InventorPublishingApplication)
                    {
                        case InventorPublishingApplications.Inventor:
                            inventorPublisher = (IInventorPublisher)new PdfInventorPublisher(invenorPublisherCore, publishingRequest, pdfSpecificConfig);
                            break;
                        case InventorPublishingApplications.InventorServer:
                            inventorPublisher = (IInventorPublisher)new PdfInventorServerPublisher(invenorPublisherCore, publishingRequest, pdfSpecificConfig);
                            break;
                    }
                    if (inventorPublisher != null)
                        invenorPublisherCore.VPCCore.VPLogger.Log(string.Format(Properties.Resources.ObtainigInventorPublisherWasSuccessful, invenorPublisherCore.PublishModuleType.GetDescription(), pdfSpecificConfig.InventorPublishingApplication.GetDescription()), TraceLevel.Verbose);
                }
                return inventorPublisher;
            }
            catch (Exception ex)
            {
                // Exceptions thrown by either PDF publisher constructor are caught here too, so
                // constructor errors also arrive with the entity and configuration context added.
                string message = string.Format(Properties.Resources.CanNotGetPublisherForInventorPdf, this.GetType().Name, MethodBase.GetCurrentMethod().Name);
                if (publishingRequest != null)
                    message += string.Format(Properties.Resources.forEntityInConfiguration, publishingRequest.SourceEntityItem, ((ConfigIdentification)publishingRequest.PublishingSettingConfig).DisplayName);
                string str = message + string.Format(".\r\n{0}", ex.Message);
                throw new Exception(str);
            }
        }

        /// <summary>
        /// Builds the raster publisher. The InventorRasterSpecificConfiguration object is passed
        /// through to the constructor, so the publisher reads its own settings from it.
        /// </summary>
        private IInventorPublisher GetInventorRasterPublisher(
          InventorPublisherCore invenorPublisherCore,
          PublishingRequest publishingRequest)
        {
            IInventorPublisher inventorPublisher = (IInventorPublisher)null;
            try
            {
                // A missing or differently typed configuration gives null, not an error.
                if (publishingRequest.PublishingSettingConfig.BaseSpecificConfig is InventorRasterSpecificConfiguration rasterSpecificConfig)
                {
                    switch (rasterSpecificConfig.InventorPublishingApplication)
                    {
                        case InventorPublishingApplications.Inventor:
                            inventorPublisher = (IInventorPublisher)new RasterInventorPublisher(invenorPublisherCore, publishingRequest, rasterSpecificConfig);
                            break;
                        case InventorPublishingApplications.InventorServer:
                            inventorPublisher = (IInventorPublisher)new RasterInventorServerPublisher(invenorPublisherCore, publishingRequest, rasterSpecificConfig);
                            break;
                    }
                    if (inventorPublisher != null)
                        invenorPublisherCore.VPCCore.VPLogger.Log(string.Format(Properties.Resources.ObtainigInventorPublisherWasSuccessful, invenorPublisherCore.PublishModuleType.GetDescription(), rasterSpecificConfig.InventorPublishingApplication.GetDescription()), TraceLevel.Verbose);
                }
                return inventorPublisher;
            }
            catch (Exception ex)
            {
                // Raster-specific error resource, formatted like the other builders.
                string message = string.Format(Properties.Resources.CanNotGetPublisherForInventorRaster, this.GetType().Name, MethodBase.GetCurrentMethod().Name);
                if (publishingRequest != null)
                    message += string.Format(Properties.Resources.forEntityInConfiguration, publishingRequest.SourceEntityItem, ((ConfigIdentification)publishingRequest.PublishingSettingConfig).DisplayName);
                string str = message + string.Format(".\r\n{0}", ex.Message);
                throw new Exception(str);
            }
        }

        /// <summary>
        /// Builds the SAT publisher from an InventorSatSpecificConfiguration, picking
        /// SatInventorPublisher or SatInventorServerPublisher from the application setting.
        /// </summary>
        private IInventorPublisher GetInventorSatPublisher(
          InventorPublisherCore invenorPublisherCore,
          PublishingRequest publishingRequest)
        {
            IInventorPublisher inventorPublisher = (IInventorPublisher)null;
            try
            {
                // Pattern test and binding in one step, so the typed configuration exists only
                // inside this block.
                if (publishingRequest.PublishingSettingConfig.BaseSpecificConfig is InventorSatSpecificConfiguration satSpecificConfig)
                {
                    switch (satSpecificConfig.InventorPublishingApplication)
                    {
                        case InventorPublishingApplications.Inventor:
                            inventorPublisher = (IInventorPublisher)new SatInventorPublisher(invenorPublisherCore, publishingRequest, satSpecificConfig);
                            break;
                        case InventorPublishingApplications.InventorServer:
                            inventorPublisher = (IInventorPublisher)new SatInventorServerPublisher(invenorPublisherCore, publishingRequest, satSpecificConfig);
                            break;
                    }
                    if (inventorPublisher != null)
                        invenorPublisherCore.VPCCore.VPLogger.Log(string.Format(Properties.Resources.ObtainigInventorPublisherWasSuccessful, invenorPublisherCore.PublishModuleType.GetDescription(), satSpecificConfig.InventorPublishingApplication.GetDescription()), TraceLevel.Verbose);
                }
                return inventorPublisher;
            }
            catch (Exception ex)
            {
                // SAT-specific error text, followed by the same entity, configuration and
                // inner-message suffix.
                string message = string.Format(Properties.Resources.CanNotGetPublisherForInventorSat, this.GetType().Name, MethodBase.GetCurrentMethod().Name);
                if (publishingRequest != null)
                    message += string.Format(Properties.Resources.forEntityInConfiguration, publishingRequest.SourceEntityItem, ((ConfigIdentification)publishingRequest.PublishingSettingConfig).DisplayName);
                string str = message + string.Format(".\r\n{0}", ex.Message);
                throw new Exception(str);
            }
        }

        /// <summary>
        /// Builds the STEP publisher from an InventorStepSpecificConfiguration, choosing the
        /// desktop or server implementation.
        /// </summary>
        private IInventorPublisher GetInventorStepPublisher(
          InventorPublisherCore invenorPublisherCore,
          PublishingRequest publishingRequest)
        {
            IInventorPublisher inventorPublisher = (IInventorPublisher)null;
            try
            {
                // If the type does not match, nothing is built or logged.
                if (publishingRequest.PublishingSettingConfig.BaseSpecificConfig is InventorStepSpecificConfiguration stepSpecificConfig)
                {
                    switch (stepSpecificConfig.InventorPublishingApplication)
                    {
                        case InventorPublishingApplications.Inventor:
                            inventorPublisher = (IInventorPublisher)new StepInventorPublisher(invenorPublisherCore, publishingRequest, stepSpecificConfig);
                            break;
                        case InventorPublishingApplications.InventorServer:
                            inventorPublisher = (IInventorPublisher)new StepInventorServerPublisher(invenorPublisherCore, publishingRequest, stepSpecificConfig);
                            break;
                    }
                    if (inventorPublisher != null)
                        invenorPublisherCore.VPCCore.VPLogger.Log(string.Format(Properties.Resources.ObtainigInventorPublisherWasSuccessful, invenorPublisherCore.PublishModuleType.GetDescription(), stepSpecificConfig.InventorPublishingApplication.GetDescription()), TraceLevel.Verbose);
                }
                return inventorPublisher;
            }
            catch (Exception ex)
            {
                // STEP error resource; this one uses the CanNotGetPublisher… naming without "For".
                string message = string.Format(Properties.Resources.CanNotGetPublisherInventorStep, this.GetType().Name, MethodBase.GetCurrentMethod().Name);
                if (publishingRequest != null)
                    message += string.Format(Properties.Resources.forEntityInConfiguration, publishingRequest.SourceEntityItem, ((ConfigIdentification)publishingRequest.PublishingSettingConfig).DisplayName);
                string str = message + string.Format(".\r\n{0}", ex.Message);
                throw new Exception(str);
            }
        }

        /// <summary>
        /// Builds the STL publisher from an InventorStlSpecificConfiguration, choosing
        /// StlInventorPublisher or StlInventorServerPublisher.
        /// </summary>
        private IInventorPublisher GetInventorStlPublisher(
          InventorPublisherCore invenorPublisherCore,
          PublishingRequest publishingRequest)
        {
            IInventorPublisher inventorPublisher = (IInventorPublisher)null;
            try
            {
                // A mismatched configuration type returns null.
                if (publishingRequest.PublishingSettingConfig.BaseSpecificConfig is InventorStlSpecificConfiguration stlSpecificConfig)
                {
                    switch (stlSpecificConfig.InventorPublishingApplication)
                    {
                        case InventorPublishingApplications.Inventor:
                            inventorPublisher = (IInventorPublisher)new StlInventorPublisher(invenorPublisherCore, publishingRequest, stlSpecificConfig);
                            break;
                        case InventorPublishingApplications.InventorServer:
                            inventorPublisher = (IInventorPublisher)new StlInventorServerPublisher(invenorPublisherCore, publishingRequest, stlSpecificConfig);
                            break;
                    }
                    if (inventorPublisher != null)
                        invenorPublisherCore.VPCCore.VPLogger.Log(string.Format(Properties.Resources.ObtainigInventorPublisherWasSuccessful, invenorPublisherCore.PublishModuleType.GetDescription(), stlSpecificConfig.InventorPublishingApplication.GetDescription()), TraceLevel.Verbose);
                }
                return inventorPublisher;
            }
            catch (Exception ex)
            {
                // STL-specific error resource, with the class and method names filled in.
                string message = string.Format(Properties.Resources.CanNotGetPublisherInventorStl, this.GetType().Name, MethodBase.GetCurrentMethod().Name);
                if (publishingRequest != null)
                    message += string.Format(Properties.Resources.forEntityInConfiguration, publishingRequest.SourceEntityItem, ((ConfigIdentification)publishingRequest.PublishingSettingConfig).DisplayName);
                string str = message + string.Format(".\r\n{0}", ex.Message);
                throw new Exception(str);
            }
        }

        /// <summary>
        /// Builds the JT publisher from an InventorJtSpecificConfiguration, choosing
        /// JtInventorPublisher or JtInventorServerPublisher.
        /// </summary>
        private IInventorPublisher GetInventorJtPublisher(
          InventorPublisherCore invenorPublisherCore,
          PublishingRequest publishingRequest)
        {
            IInventorPublisher inventorPublisher = (IInventorPublisher)null;
            try
            {
                // A mismatched configuration type gives null here as well.
                if (publishingRequest.PublishingSettingConfig.BaseSpecificConfig is InventorJtSpecificConfiguration jtSpecificConfig)
                {
                    switch (jtSpecificConfig.InventorPublishingApplication)
                    {
                        case InventorPublishingApplications.Inventor:
                            inventorPublisher = (IInventorPublisher)new JtInventorPublisher(invenorPublisherCore, publishingRequest, jtSpecificConfig);
                            break;
                        case InventorPublishingApplications.InventorServer:
                            inventorPublisher = (IInventorPublisher)new JtInventorServerPublisher(invenorPublisherCore, publishingRequest, jtSpecificConfig);
                            break;
                    }
                    if (inventorPublisher != null)
                        invenorPublisherCore.VPCCore.VPLogger.Log(string.Format(Properties.Resources.ObtainigInventorPublisherWasSuccessful, invenorPublisherCore.PublishModuleType.GetDescription(), jtSpecificConfig.InventorPublishingApplication.GetDescription()), TraceLevel.Verbose);
                }
                return inventorPublisher;
            }
            catch (Exception ex)
            {
                // JT-specific error resource for the wrapped exception.
                string message = string.Format(Properties.Resources.CanNotGetPublisherInventorJt, this.GetType().Name, MethodBase.GetCurrentMethod().Name);
                if (publishingRequest != null)
                    message += string.Format(Properties.Resources.forEntityInConfiguration, publishingRequest.SourceEntityItem, ((ConfigIdentification)publishingRequest.PublishingSettingConfig).DisplayName);
                string str = message + string.Format(".\r\n{0}", ex.Message);
                throw new Exception(str);
            }
        }

        /// <summary>
        /// Builds the BOM publisher from an InventorBomSpecificConfiguration, choosing
        /// BomInventorPublisher or BomInventorServerPublisher.
        /// </summary>
        private IInventorPublisher GetInventorBomPublisher(
          InventorPublisherCore invenorPublisherCore,
          PublishingRequest publishingRequest)
        {
            IInventorPublisher inventorPublisher = (IInventorPublisher)null;
            try
            {
                // The configuration must be the BOM type; anything else returns null.
                if (publishingRequest.PublishingSettingConfig.BaseSpecificConfig is InventorBomSpecificConfiguration bomSpecificConfig)
                {
                    switch (bomSpecificConfig.InventorPublishingApplication)
                    {
                        case InventorPublishingApplications.Inventor:
                            inventorPublisher = (IInventorPublisher)new BomInventorPublisher(invenorPublisherCore, publishingRequest, bomSpecificConfig);
                            break;
                        case InventorPublishingApplications.InventorServer:
                            inventorPublisher = (IInventorPublisher)new BomInventorServerPublisher(invenorPublisherCore, publishingRequest, bomSpecificConfig);
                            break;
                    }
                    if (inventorPublisher != null)
                        invenorPublisherCore.VPCCore.VPLogger.Log(string.Format(Properties.Resources.ObtainigInventorPublisherWasSuccessful, invenorPublisherCore.PublishModuleType.GetDescription(), bomSpecificConfig.InventorPublishingApplication.GetDescription()), TraceLevel.Verbose);
                }
                return inventorPublisher;
            }
            catch (Exception ex)
            {
                // BOM-specific error resource, with the entity and configuration added when the
                // request is known.
                string message = string.Format(Properties.Resources.CanNotGetPublisherInventorBOM, this.GetType().Name, MethodBase.GetCurrentMethod().Name);
                if (publishingRequest != null)
                    message += string.Format(Properties.Resources.forEntityInConfiguration, publishingRequest.SourceEntityItem, ((ConfigIdentification)publishingRequest.PublishingSettingConfig).DisplayName);
                string str = message + string.Format(".\r\n{0}", ex.Message);
                throw new Exception(str);
            }
        }

        /// <summary>
        /// Builds the Geo publisher from an InventorGeoSpecificConfiguration. Only the Inventor
        /// application case constructs an object (GeoInventorPublisher); every other application
        /// value leaves the result null.
        /// </summary>
        private IInventorPublisher GetInventorGeoPublisher(
            InventorPublisherCore invenorPublisherCore,
            PublishingRequest publishingRequest)
        {
            IInventorPublisher inventorPublisher = (IInventorPublisher)null;
            try
            {
                // A mismatched configuration type returns null silently.
                if (publishingRequest.PublishingSettingConfig.BaseSpecificConfig is InventorGeoSpecificConfiguration geoSpecificConfig)
                {
                    switch (geoSpecificConfig.InventorPublishingApplication)
                    {
                        case InventorPublishingApplications.Inventor:
                            inventorPublisher = (IInventorPublisher)new GeoInventorPublisher(invenorPublisherCore, publishingRequest, geoSpecificConfig);
                            break;
                        case InventorPublishingApplications.InventorServer:
                            break;
                    }

                    // No success entry is logged when the result stayed null.
                    if (inventorPublisher != null)
                        invenorPublisherCore.VPCCore.VPLogger.Log(string.Format(Properties.Resources.ObtainigInventorPublisherWasSuccessful, invenorPublisherCore.PublishModuleType.GetDescription(), geoSpecificConfig.InventorPublishingApplication.GetDescription()), TraceLevel.Verbose);
                }
                return inventorPublisher;
            }
            catch (Exception ex)
            {
                // Geo-specific error resource, formatted the same way as the other builders.
                string message = string.Format(Properties.Resources.CanNotGetPublisherForInventorGeo, this.GetType().Name, MethodBase.GetCurrentMethod().Name);
                if (publishingRequest != null)
                    message += string.Format(Properties.Resources.forEntityInConfiguration, publishingRequest.SourceEntityItem, ((ConfigIdentification)publishingRequest.PublishingSettingConfig).DisplayName);
                string str = message + string.Format(".\r\n{0}", ex.Message);
                throw new Exception(str);
            }
        }
    }
}
