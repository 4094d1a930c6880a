using Ixsato.OfficePublisher;
using Xunit;

namespace Ixsato.OfficePublisher.Tests;

public class PdfPublisherTests
{
    // Word and Excel are reached by ProgID, which cannot be activated here: the publisher chosen by
    // the extension reports that its application could not be created; other extensions are refused.
    [Theory]
    [InlineData("/tmp/src/Spec.DOCX", "WordPublisher.GetApplication", "приложение Word")]
    [InlineData("/tmp/src/List.xlsm", "ExcelPublisher.GetApplication", "приложение Excel")]
    [InlineData("/tmp/src/Note.txt", "PdfPublisher.GetOfficePublisher", "Для расширения файлов .txt не реализован")]
    public void PublishingChoosesThePublisherByExtension(string source, string where, string message)
    {
        var options = new PdfOptions(source, ["/tmp/pub/out.pdf"]);

        var ex = Assert.Throws<Exception>(() => new PdfPublisher().Publishing(options));

        Assert.Contains(where, ex.Message);
        Assert.Contains(message, ex.Message);
    }
}
