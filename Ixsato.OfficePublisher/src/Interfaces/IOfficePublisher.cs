/*
 * Contract that PdfPublisher calls on each Office-specific publisher.
 */
namespace Ixsato.OfficePublisher.Interfaces
{
    internal interface IOfficePublisher
    {
        void Publishing(PdfOptions pdfOption);

        string ResultMessage { get; set; }
    }
}
