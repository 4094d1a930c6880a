/*
 * Runs the AutoCAD publisher directly, without a vault, against the console programs built under
 * the solution's AutoCAD folder. The static constructor sets that folder as AutoCAD's install path
 * before any test runs. Each test builds a module configuration with Dwg or Pdf, creates a source
 * drawing through the shared Publishing helpers, calls Publish, and then checks the files written
 * to the targets.
 */
using Ixsato.AutoCadPublisher;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Xunit;

namespace Ixsato.Publishers.Tests;

/// <summary>AutoCAD jobs through the accoreconsole stand-in, the folder the setting names as AutoCAD's.</summary>
public class AutoCadPublisherTests
{
    private static readonly string ConsoleFolder = Path.Combine(Publishing.Root, "stubs", "AutoCAD", "AcCoreConsole", "bin", "Debug");

    static AutoCadPublisherTests() =>
        Environment.SetEnvironmentVariable(AutoCadPdfSpecificConfiguration.AutoCadInstallPathVariable, ConsoleFolder);

    private static void Publish(PublishingModuleConfiguration config, string source, params string[] targets)
    {
        var core = Publishing.Core();
        // Uses a new core and entity for each call. The request pairs the source with every
        // target, and tests read the targets as soon as this returns.
        new AutoCadPublisherCore(core, Publishing.Entity(config), core.VPLogger).Publishing(Publishing.Request(config, source, targets));
    }

    private static AutoCadDwgConfiguration Dwg(AutoCadDwgSupportVersions version)
    {
        var config = new AutoCadDwgConfiguration();
        // BaseSpecificConfig is cast to the DWG-specific type to choose the console and the target
        // version.
        var specific = (AutoCadDwgSpecificConfiguration)config.BaseSpecificConfig;
        specific.PublishingApplication = AutoCadPublishingApplications.AcCoreConsole;
        specific.TargetAutoCadDwgVersion = version;
        return config;
    }

    private static AutoCadPdfConfiguration Pdf(AutoCadPublishingApplications application, AutoCadPublishRanges range, int from = 0, int to = 0)
    {
        var config = new AutoCadPdfConfiguration();
        var specific = (AutoCadPdfSpecificConfiguration)config.BaseSpecificConfig;
        specific.PublishingApplication = application;
        specific.PublishRange = range;
        // from and to default to 0; the tests set them only together with
        // AutoCadPublishRanges.Range.
        specific.PublishFromPage = from;
        specific.PublishToPage = to;
        return config;
    }

    [Fact]
    public void DxfJobSavesTheDrawingInTheTargetVersion()
    {
        var folder = Publishing.Folder();
        var drawing = Publishing.File(folder, "plan.dwg", "Layout=A1");
        var target = Path.Combine(folder, "out", "plan.dxf");

        Publish(Dwg(AutoCadDwgSupportVersions.DXF_V_2018), drawing, target);

        // $ACADVER is the DXF header variable for the drawing version; the expected group code and
        // version follow it with CRLF line ends.
        Assert.Contains("$ACADVER\r\n1\r\n2018", File.ReadAllText(target));
    }

    [Fact]
    public void PdfJobThroughTheAutoCadConsolePublishesAllLayoutsToEachTarget()
    {
        var folder = Publishing.Folder();
        var drawing = Publishing.File(folder, "plan.dwg", "Layout=A1", "Layout=A2");
        var targets = new[] { Path.Combine(folder, "out", "plan.pdf"), Path.Combine(folder, "vault", "plan.pdf") };

        Publish(Pdf(AutoCadPublishingApplications.AcCoreConsole, AutoCadPublishRanges.PublishAllLayouts), drawing, targets);

        // Each target must receive both layouts of the drawing.
        Assert.All(targets, t => Assert.Equal(2, Publishing.PdfPages(t)));
    }

    [Fact]
    public void PdfJobThroughTheTrueViewConsolePublishesTheLayoutRange()
    {
        var folder = Publishing.Folder();
        var drawing = Publishing.File(folder, "plan.dwg", "Layout=A", "Layout=B", "Layout=C", "Layout=D");
        var targets = new[] { Path.Combine(folder, "out", "plan.pdf"), Path.Combine(folder, "vault", "plan.pdf") };

        // With layouts A to D and the range 1 to 3, each target is expected to hold two pages.
        Publish(Pdf(AutoCadPublishingApplications.TrueViewCoreConsole, AutoCadPublishRanges.Range, 1, 3), drawing, targets);

        Assert.All(targets, t => Assert.Equal(2, Publishing.PdfPages(t)));
    }

    [Fact]
    public void ConsoleJobFailsWhenTheConsoleFails()
    {
        var folder = Publishing.Folder();
        var target = Path.Combine(folder, "plan.dwg");

        // The source drawing does not exist, so the console fails, and the error must name the
        // target it could not produce.
        var error = Assert.Throws<Exception>(() => Publish(Dwg(AutoCadDwgSupportVersions.am2018), Path.Combine(folder, "missing.dwg"), target));

        Assert.Contains("failed to publish '" + target + "'", error.Message);
    }

    [Fact]
    public void RasterModuleIsNotSupported()
    {
        var config = new AutoCadRasterConfiguration();

        // The raster module is rejected, so neither the source nor the target needs to exist.
        var error = Assert.Throws<Exception>(() => Publish(config, "plan.dwg", "plan.bmp"));

        Assert.Contains("is not supported by the AutoCAD publisher", error.Message);
    }
}
