/*
 * Entry point that picks a Word or Excel publisher from the source file's extension, runs it with
 * the given options and copies back its ResultMessage. The chosen publisher is kept in a property,
 * and the constructor's visibility flag is passed on to it.
 */
using System;
using Ixsato.OfficePublisher.Properties;
using Ixsato.OfficePublisher.Interfaces;
using System.Reflection;
using System.IO;

namespace Ixsato.OfficePublisher
{
    public class PdfPublisher
    {
        public PdfPublisher(bool visibleApplication = false)
        {
            VisibleApplication = visibleApplication;
        }

        public void Publishing(PdfOptions pdfOption)
        {
            try
            {
                OfficePublisher = GetOfficePublisher(pdfOption);

                if (OfficePublisher == null)
                {
                    throw new Exception(string.Format(Resources.UnableToGetMsOfficePublisherForFile, pdfOption.SourceFullFileName));
                }

                OfficePublisher.Publishing(pdfOption);
                ResultMessage = OfficePublisher.ResultMessage;
            }
            catch (Exception ex)
            {
                // Only the message text is rethrown, so callers see a plain Exception whose
                // message already holds the nested context from lower levels.
                throw new Exception(ex.Message);
            }
        }

        private IOfficePublisher OfficePublisher { get; set; }

        public string ResultMessage { get; set; }

        private bool VisibleApplication { get; set; }

        private IOfficePublisher GetOfficePublisher(PdfOptions pdfOption)
        {
            IOfficePublisher officePublisher = null;
            try
            {
                // Lower-casing first makes the match case-insensitive; for example, Report.DOCX
                // yields .docx and gets the Word publisher. A name without an extension falls to
                // the default branch.
                var fileExtension = Path.GetExtension(pdfOption.SourceFullFileName.ToLower());

                switch (fileExtension)
                {
                    case ".doc":
                    case ".docx":
                    case ".docm":
                        officePublisher = new WordPublisher(VisibleApplication);
                        break;
                    case ".xls":
                    case ".xlsx":
                    case ".xlsm":
                        officePublisher = new ExcelPublisher(VisibleApplication);
                        break;

                    default:
                        // Unsupported extensions throw here, and the catch below rewraps the error
                        // with the class and method names.
                        throw new NotImplementedException(string.Format(Resources.IsNotImplementedOfficePublisherForFileExtension, fileExtension));
                }
                return officePublisher;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorWhileGettingMsOfficePublisher, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }
    }
}
