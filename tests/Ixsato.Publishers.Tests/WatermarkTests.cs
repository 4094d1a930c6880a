/*
 * Checks that the watermark builder stamps picture and text watermarks onto the temporary PDFs of
 * a publishing request, that the font resolver maps a family and weight to a font file, and that a
 * missing picture fails with its path in the message. Each test makes a one-page PDF in its own
 * temporary folder and passes it through Stamp as both the source and the only target. It then
 * reads the page's content stream back and looks for PDF operators. The font tests copy DejaVu
 * files found under /usr/share/fonts into a folder and point the resolver at it through a
 * process-wide environment variable.
 */
using System.Drawing;
using System.Reflection;
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.Watermarks;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;

namespace Ixsato.Publishers.Tests;

/// <summary>Watermarks stamped on the temporary PDFs of a publishing request.</summary>
public class WatermarkTests
{
    /// <summary>A one-page A4 PDF, as a publisher leaves it.</summary>
    private static string Pdf(string folder)
    {
        // The name is fixed, so a second call in the same folder overwrites the first PDF.
        var file = Path.Combine(folder, "plan.pdf");
        using var pdf = new PdfDocument();
        pdf.AddPage();
        pdf.Save(file);
        return file;
    }

    /// <summary>
    /// The same path is both the request's source and its only temporary target, so the builder
    /// rewrites the file that the test later reads back.
    /// </summary>
    private static void Stamp(PublisherConfigurationCore core, string pdf, params BaseWatermarkConfiguration[] watermarks)
    {
        var config = new InventorPdfConfiguration();
        // Watermarks are added in argument order, and passing one instance twice asks for two
        // stamps.
        config.CustomProcessesSettings.Watermarks.WatermarkConfigurations.AddRange(watermarks);
        new WatermarkBuilder(core).CreateWatermark(Publishing.Request(config, pdf, pdf));
    }

    /// <summary>The page's content, as PDF operators.</summary>
    private static string Content(string pdf) =>
        PdfReader.Open(pdf, PdfDocumentOpenMode.Modify).Pages[0].Contents.CreateSingleContent().Stream.ToString();

    [Fact]
    public void PictureWatermarkIsDrawnOnEachPage()
    {
        var folder = Publishing.Folder();
        var picture = Path.Combine(folder, "stamp.png");
        // The blank 30×20 bitmap is disposed as soon as it is saved, so the PNG is closed before
        // the builder opens it.
        using (var bitmap = new Bitmap(30, 20)) bitmap.Save(picture, System.Drawing.Imaging.ImageFormat.Png);
        var pdf = Pdf(folder);

        // With FileLocations.Local the picture is taken from the PictureFileName path, placed at a
        // specific location.
        Stamp(Publishing.Core(), pdf, new WatermarkPictureConfiguration { Enable = true, WatermarkType = WatermarkTypes.Picture, LocationType = WatermarkLocationTypes.Specific, FileLocation = FileLocations.Local, PictureFileName = picture });

        // "Do" is the PDF operator that paints an XObject, such as an image. The leading space
        // keeps it from matching the end of a longer token.
        Assert.Contains(" Do", Content(pdf));
    }

    [Fact]
    public void TextWatermarksAreEachRotatedFromTheUprightPage()
    {
        var folder = Publishing.Folder();
        var fonts = Directory.CreateDirectory(Path.Combine(folder, "Fonts")).FullName;
        // The regular DejaVu file is copied under the name of the generic sans-serif family, so
        // the resolver finds a file for whatever family name the FontItem reports. Indexing [0]
        // throws if no DejaVuSans.ttf is installed.
        var family = new FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif);
        File.Copy(Directory.GetFiles("/usr/share/fonts", "DejaVuSans.ttf", SearchOption.AllDirectories)[0], Path.Combine(fonts, family.Name + ".ttf"));
        // The variable is process-wide; a later test that sets it replaces this folder.
        Environment.SetEnvironmentVariable(DynamicFontResolver.FontsFolderVariable, fonts);
        var core = Publishing.Core();
        // In a job, building the requests sets the file the name builder names and the central configuration sets the
        // watermark's font and colour; until the job handler runs these tests, both are set here directly.
        typeof(Ixsato.VaultPublisherConfiguration.Services.NamingBuilderLibrary).GetProperty("ProcessingFile", BindingFlags.NonPublic | BindingFlags.Instance)!
            .SetValue(core.NamingBuilder, new EntityItem(null));
        var text = new WatermarkTextConfiguration { Enable = true, LocationType = WatermarkLocationTypes.BottomRight };
        // Font and Color are set by name through reflection. The null-forgiving GetProperty fails
        // with NullReferenceException if either property is renamed.
        foreach (var (name, value) in new (string, object)[] { ("Font", new FontItem(family)), ("Color", new ColorItem(Color.Red)) })
            typeof(WatermarkTextConfiguration).GetProperty(name)!.SetValue(text, value);
        var pdf = Pdf(folder);

        // The one text configuration is passed twice, so two rotations are expected in the
        // content.
        Stamp(core, pdf, text, text);

        // A rotation (cm) multiplies the current one: each must start a new graphics state (q) of the upright page.
        var lines = Content(pdf).Split('\n');
        var rotations = Enumerable.Range(1, lines.Length - 1).Where(i => lines[i].EndsWith(" cm")).ToList();
        Assert.Equal(2, rotations.Count);
        Assert.All(rotations, i => Assert.Equal("q", lines[i - 1]));
        // "/F0 12 Tf" selects the first embedded font at size 12.
        Assert.Contains("/F0 12 Tf", lines);
    }

    [Fact]
    public void FontResolverPicksTheRegularAndTheBoldFileOfAFamily()
    {
        var fonts = Directory.CreateDirectory(Path.Combine(Publishing.Folder(), "Fonts")).FullName;
        var regular = Path.Combine(fonts, "arial.ttf");
        var bold = Path.Combine(fonts, "arialbd.ttf");
        // Both files hold DejaVu data under arial names, so the check shows that the resolver
        // picks a file by its name and the bold flag, not by the font inside it.
        File.Copy(Directory.GetFiles("/usr/share/fonts", "DejaVuSans.ttf", SearchOption.AllDirectories)[0], regular);
        File.Copy(Directory.GetFiles("/usr/share/fonts", "DejaVuSans-Bold.ttf", SearchOption.AllDirectories)[0], bold);
        Environment.SetEnvironmentVariable(DynamicFontResolver.FontsFolderVariable, fonts);
        var resolver = new DynamicFontResolver();

        // The face name returned by ResolveTypeface is the key that GetFont turns back into the
        // bytes of the matching file.
        Assert.Equal(File.ReadAllBytes(regular), resolver.GetFont(resolver.ResolveTypeface("Arial", false, false)!.FaceName));
        Assert.Equal(File.ReadAllBytes(bold), resolver.GetFont(resolver.ResolveTypeface("Arial", true, false)!.FaceName));
    }

    [Fact]
    public void MissingPictureFailsNamingThePicture()
    {
        var folder = Publishing.Folder();
        var picture = Path.Combine(folder, "missing.png");

        // Assert.Throws<Exception> passes only when the thrown type is exactly System.Exception,
        // not a subclass.
        var error = Assert.Throws<Exception>(() => Stamp(Publishing.Core(), Pdf(folder), new WatermarkPictureConfiguration { Enable = true, WatermarkType = WatermarkTypes.Picture, FileLocation = FileLocations.Local, PictureFileName = picture }));

        Assert.Contains($"The image file name '{picture}' does not exist.", error.Message);
    }
}
