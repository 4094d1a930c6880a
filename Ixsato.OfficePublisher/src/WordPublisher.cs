/*
 * Opens a Word document through late-bound COM calls and exports it to PDF once per target path.
 * Publishing creates the application, opens the source, and then exports the document Word reports
 * as active. GetApplication sets OfficeApplication, which OpenDocument and ExportToPdf read, so
 * the calls must run in that order. Word quits in the finally block, and if quitting throws, a
 * kill of every process named WinWord is attempted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Ixsato.OfficePublisher.Properties;

namespace Ixsato.OfficePublisher
{
    class WordPublisher : BasePublisher
    {
        public WordPublisher(bool visibleApplication = false) : base(visibleApplication) { }

        public override void Publishing(PdfOptions pdfOption)
        {
            try
            {
                GetApplication();
                OpenDocument(pdfOption.SourceFullFileName);
                ExportToPdf(pdfOption.TargetFullFileNames);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.PdfPublishingErrorFromWordsDocument, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
            finally
            {
                // Cleanup errors end in the kill attempt and are swallowed, so only an exception
                // raised by the catch above can propagate.
                try
                {
                    Quit();
                }
                catch (Exception)
                {
                    KillProcesses("WinWord");
                }
            }
        }

        private void GetApplication()
        {
            try
            {
                // An unregistered ProgID yields null here, making CreateInstance throw into the
                // wrapped error below.
                var AppAndWorkbook = Type.GetTypeFromProgID(WordApplicationProgId);
                OfficeApplication = Activator.CreateInstance(AppAndWorkbook);
                SetProperty(OfficeApplication, "visible", VisibleApplication);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorGettingWordApplication, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        private object Documents { get; set; }

        private void OpenDocument(string sourceFullFileName)
        {
            try
            {
                Documents = GetProperty(OfficeApplication, "Documents");

                if (Documents == null)
                {
                    throw new Exception(Resources.InstanceOfObjectDocumentsIsNULL);
                }

                // After this call the Documents property holds the value Open returns, not the
                // collection it was read from.
                Documents = InvokeMethod(Documents, "Open", new object[] { sourceFullFileName });
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorOpeningSourceWordDocument, GetType().Name, MethodBase.GetCurrentMethod().Name, sourceFullFileName, ex.Message));
            }
        }

        private void ExportToPdf(List<string> targetFullFileNames)
        {
            try
            {
                // Read once before the loop, so every target is exported from the same document
                // object.
                object ActiveDocument = GetProperty(OfficeApplication, "ActiveDocument");

                // The first failing target stops the loop; an empty list exports nothing and
                // raises no error.
                targetFullFileNames.ForEach(tffn =>
                {
                    try
                    {
                        if (String.IsNullOrWhiteSpace(tffn))
                        {
                            throw new ArgumentNullException(Resources.PathCanNotBeEmptyForWordPublishing);
                        }

                        // A target given as a bare file name has an empty directory part, so
                        // CreateDirectory throws and that target fails.
                        if (!Directory.Exists(Path.GetDirectoryName(tffn)))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(tffn));
                        }

                        //17 - wdExportFormatPDF (for printing in PDF)
                        InvokeMethod(ActiveDocument, "ExportAsFixedFormat", [tffn, 17]);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(string.Format(Resources.ErrorExportingPdfBySource, tffn, ex.Message));
                    }
                });
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorExportingDocumentToPdf, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        private void Quit()
        {
            try
            {
                // Null only if creating the application failed, leaving nothing to quit.
                if (OfficeApplication == null)
                {
                    return;
                }

                // Three null arguments are passed positionally to Quit, where the Excel publisher
                // passes an empty argument list.
                InvokeMethod(OfficeApplication, "Quit", [null, null, null]);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorClosingWordApplication, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }
    }
}
