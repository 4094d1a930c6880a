/*
 * Opens an Excel workbook through late-bound COM calls and exports it to PDF once per target path.
 * Publishing creates the application, opens the source into WorkBook, then exports either the
 * whole workbook or only the active sheet. OfficeApplication and WorkBook carry state between
 * these steps, so GetApplication must run before OpenDocument, and both must run before any
 * export. Cleanup always closes the workbook without saving and quits Excel, and if either step
 * throws, a kill of every process named Excel is attempted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Ixsato.OfficePublisher.Properties;

namespace Ixsato.OfficePublisher
{
    class ExcelPublisher : BasePublisher
    {
        public ExcelPublisher(bool visibleApplication = false) : base(visibleApplication) { }

        public override void Publishing(PdfOptions pdfOption)
        {
            try
            {
                GetApplication();
                OpenDocument(pdfOption.SourceFullFileName);

                if (pdfOption.OnlyActiveSheets)
                {
                    ExportActiveSheetsToPdf(pdfOption.TargetFullFileNames);
                }
                else
                {
                    ExportToPdf(pdfOption.TargetFullFileNames);
                }
            }
            catch (Exception ex)
            {
                // Only ex.Message is carried into the new exception, prefixed with the class and
                // method names.
                throw new Exception(string.Format(Resources.PdfPublishingErrorFromExcelSheet, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
            finally
            {
                // Cleanup failures never escape: if closing or quitting throws, the kill fallback
                // runs, so any exception raised by the catch above is what propagates.
                try
                {
                    CloseWorkbook();
                    Quit();

                }
                catch (Exception)
                {
                    KillProcesses("Excel");
                }
            }
        }

        private void GetApplication()
        {
            try
            {
                // An unregistered ProgID yields null here, which makes CreateInstance throw into
                // the wrapped error below.
                var excelAppAndWorkbook = Type.GetTypeFromProgID(ExcelApplicationProgId);
                OfficeApplication = Activator.CreateInstance(excelAppAndWorkbook);
                SetProperty(OfficeApplication, "visible", VisibleApplication);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorGettingExcelApplication, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Set by OpenDocument and read by both export methods and CloseWorkbook; CloseWorkbook
        /// returns early while it is still null, as it is when opening failed.
        /// </summary>
        private object WorkBooks { get; set; }
        private object WorkBook { get; set; }

        private void OpenDocument(string sourceFullFileName)
        {
            try
            {
                WorkBooks = GetProperty(OfficeApplication, "Workbooks");

                if (WorkBooks == null)
                {
                    throw new Exception(Resources.InstanceOfObjectWorkbooksIsNULL);
                }

                WorkBook = InvokeMethod(WorkBooks, "Open", new object[] { sourceFullFileName });
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorOpeningSourceExcelSheet, GetType().Name, MethodBase.GetCurrentMethod().Name, sourceFullFileName, ex.Message));
            }
        }
        /// <summary>
        /// Экспортирует все страницы документа Excel в PDF по списоку targetFullFileNames
        /// </summary>
        private void ExportToPdf(List<string> targetFullFileNames)
        {
            try
            {
                // Each target gets its own export of the same workbook. An empty list exports
                // nothing, and the first failing target stops the loop, so later targets are not
                // written.
                targetFullFileNames.ForEach(tffn =>
                {
                    try
                    {
                        if (String.IsNullOrWhiteSpace(tffn))
                        {
                            throw new ArgumentNullException(Resources.PathCanNotBeEmptyForExcelPublishing);
                        }

                        // A target given as a bare file name has an empty directory part, so
                        // CreateDirectory throws and that target fails.
                        if (!Directory.Exists(Path.GetDirectoryName(tffn)))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(tffn));
                        }

                        // Для последующего обращения к управлению печатью
                        var activeSheet = GetProperty(WorkBook, "ActiveSheet");

                        // Формат для печати PDF (xlTypePDF=0)  (for printing in PDF)
                        var usedRange = GetProperty(activeSheet, "UsedRange");
                        var columsCollection = GetProperty(usedRange, "Columns");
                        // Count arrives as an object from the late-bound call, and ChangeType
                        // converts it to int.
                        int columnInUsedRange = (int)Convert.ChangeType(GetProperty(columsCollection, "Count"), typeof(int));

                        // With more than one used column the workbook is exported as it stands.
                        // With exactly one, the print area is first set to the used range, e.g. a
                        // used range of A1:A40 puts its address $A$1:$A$40 into PrintArea.
                        if (columnInUsedRange != 1)
                        {
                            // The first argument 0 selects the PDF type. The workbook, not the
                            // sheet, is the object exported.
                            InvokeMethod(WorkBook, "ExportAsFixedFormat", [0, tffn]);
                        }
                        else
                        {
                            var pageSetup = GetProperty(activeSheet, "PageSetup");
                            var currentPri = GetProperty(pageSetup, "PrintArea");

                            // The changed print area exists only in the open workbook, which
                            // CloseWorkbook later closes without saving.
                            SetProperty(pageSetup, "PrintArea", GetProperty(usedRange, "Address"));
                            InvokeMethod(WorkBook, "ExportAsFixedFormat", [0, tffn]);
                        }
                    }
                    catch (Exception ex)
                    {
                        // This per-target message names the failing path, and the outer catch
                        // wraps it once more.
                        throw new Exception(string.Format(Resources.ErrorExportingPdfBySource, tffn, ex.Message));
                    }
                });
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorExportingDocumentToPdf, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Follows the same loop as ExportToPdf, but each target receives the active sheet's own
        /// export with no print-area change. The method is public, yet it relies on OpenDocument
        /// having set WorkBook first.
        /// </summary>
        public void ExportActiveSheetsToPdf(List<string> targetFullFileNames)
        {
            try
            {
                // Формат для печати PDF (xlTypePDF=0)  (for printing in PDF)
                targetFullFileNames.ForEach(tffn =>
                {
                    try
                    {
                        if (String.IsNullOrWhiteSpace(tffn))
                        {
                            throw new ArgumentNullException(Resources.PathCanNotBeEmptyForExcelPublishing);
                        }

                        if (!Directory.Exists(Path.GetDirectoryName(tffn)))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(tffn));
                        }

                        // Экспортируется ActiveSheet (Активный лист)
                        var activeSheet = GetProperty(WorkBook, "ActiveSheet");
                        InvokeMethod(activeSheet, "ExportAsFixedFormat", [0, tffn]);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(string.Format(Resources.ErrorExportingActiveSheetOfDocumentToPdfBySource, tffn, ex.Message));
                    }
                });
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorExportingActiveSheetOfDocumentToPdf, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        public void CloseWorkbook()
        {
            if (WorkBook == null)
            {
                return;
            }
            try
            {
                // Passing false discards unsaved changes, so nothing done during export is written
                // to the source file.
                InvokeMethod(WorkBook, "Close", [false]);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorClosingExcelWorkBook, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        private void Quit()
        {
            try
            {
                // Null when creating the application failed, leaving nothing to quit.
                if (OfficeApplication == null)
                {
                    return;
                }

                // No argument is passed to the late-bound Quit call.
                InvokeMethod(OfficeApplication, "Quit", []);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorClosingExcelApplication, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }
    }
}
