/*
 * Runs the Inventor publisher directly on an InventorServerClass object, in the role of the server
 * object the Job Processor passes in. Each test creates source files through Publishing.File,
 * whose extra strings set up the document's properties, sheets, components and sheet-metal flags.
 * It then builds a module configuration set to the Inventor Server with OnServer and calls
 * Publish. Publish returns the publisher core, so tests can read
 * UpdatedTempPublishingFullFileNames, the files a job actually produced when one target becomes
 * several.
 */
using Inventor;
using Ixsato.InventorPublisher;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.PropertiesSelector;
using Xunit;
using File = System.IO.File;
using Path = System.IO.Path;

namespace Ixsato.Publishers.Tests;

/// <summary>Inventor jobs on the Inventor Server object the Job Processor hands in (the stand-in's).</summary>
public class InventorPublisherTests
{
    /// <summary>
    /// Uses a fresh server for each call. The overload that takes a server lets a test share one
    /// server across jobs or pass null.
    /// </summary>
    private static InventorPublisherCore Publish(PublishingModuleConfiguration config, string source, params string[] targets) =>
        Publish(config, new InventorServerClass(), source, targets);

    private static InventorPublisherCore Publish(PublishingModuleConfiguration config, object server, string source, params string[] targets)
    {
        var core = Publishing.Core();
        var publisher = new InventorPublisherCore(core, Publishing.Entity(config), core.VPLogger, server);
        publisher.Publishing(Publishing.Request(config, source, targets));
        return publisher;
    }

    /// <summary>A module configuration whose publishing application is the Inventor Server.</summary>
    private static T OnServer<T>(Action<BaseInventorSpecificConfiguration>? set = null) where T : PublishingModuleConfiguration, new()
    {
        // set runs after the application has been chosen, so it can change any other setting of
        // the specific configuration.
        var config = new T();
        var specific = (BaseInventorSpecificConfiguration)config.BaseSpecificConfig;
        specific.InventorPublishingApplication = InventorPublishingApplications.InventorServer;
        set?.Invoke(specific);
        return config;
    }

    [Theory]
    [InlineData(typeof(InventorStepConfiguration), "part.stp", "ISO-10303-21;")]
    [InlineData(typeof(InventorSatConfiguration), "part.sat", "SAT of part.ipt")]
    [InlineData(typeof(InventorJtConfiguration), "part.jt", "JT of part.ipt")]
    public void ModelJobWritesTheTranslatorsFile(Type module, string target, string content)
    {
        var folder = Publishing.Folder();
        var part = Publishing.File(folder, "part.ipt", "Property=Design Tracking Properties|Part Number|P-1");
        // The theory supplies the module type, which is created through its parameterless
        // constructor and switched to the server the same way OnServer does.
        var config = (PublishingModuleConfiguration)Activator.CreateInstance(module);
        ((BaseInventorSpecificConfiguration)config.BaseSpecificConfig).InventorPublishingApplication = InventorPublishingApplications.InventorServer;

        Publish(config, part, Path.Combine(folder, "out", target));

        // Each translator must write recognisable content: the STEP header, or a line that names
        // the source part.
        Assert.Contains(content, File.ReadAllText(Path.Combine(folder, "out", target)));
    }

    [Fact]
    public void StlJobWritesTheMesh()
    {
        var folder = Publishing.Folder();
        var part = Publishing.File(folder, "part.ipt");
        var target = Path.Combine(folder, "part.stl");

        // The whole ASCII output is compared: a solid named after the part file, with nothing
        // between solid and endsolid.
        Publish(OnServer<InventorStlConfiguration>(s => ((InventorStlSpecificConfiguration)s).OutputFileType = StlOutputFileType.ASCII), part, target);

        Assert.Equal("solid part\r\nendsolid part\r\n", File.ReadAllText(target));
    }

    [Fact]
    public void DxfJobUnfoldsTheSheetMetalPartAndWritesItsFlatPattern()
    {
        var folder = Publishing.Folder();
        var part = Publishing.File(folder, "plate.ipt", "SheetMetal=Yes");
        var target = Path.Combine(folder, "plate.dxf");

        // The part is sheet metal but has no flat pattern, and CreateFlatPattenAutomatically lets
        // the job unfold it before writing.
        Publish(OnServer<InventorDxfConfiguration>(s =>
        {
            ((InventorDxfSpecificConfiguration)s).CreateFlatPattenAutomatically = true;
            ((InventorDxfSpecificConfiguration)s).Options = "FLAT PATTERN DXF?AcadVersion=2018";
        }), part, target);

        Assert.Contains("plate.ipt flat pattern", File.ReadAllText(target));
    }

    [Fact]
    public void DxfJobPassesTheLayerLineWeightAndColourAsOptions()
    {
        var folder = Publishing.Folder();
        var part = Publishing.File(folder, "plate.ipt", "SheetMetal=Yes", "FlatPattern=Yes");
        var target = Path.Combine(folder, "plate.dxf");

        // The layer line "Outer Profile=Outer:visibility=on;Continuous;1;255,0,0" must be turned
        // into query options after the "?", giving the layer name, the line weight 1 and the
        // colour with its commas replaced by semicolons.
        Publish(OnServer<InventorDxfConfiguration>(s => ((InventorDxfSpecificConfiguration)s).Options =
            "[FLATPATTERN LAYER OPTIONS]\r\nOuter Profile=Outer:visibility=on;Continuous;1;255,0,0\r\n"), part, target);

        Assert.Contains("FLAT PATTERN DXF?OuterProfileLayer=Outer&OuterProfileLayerLineWeight=1&OuterProfileLayerColor=255;0;0", File.ReadAllText(target));
    }

    [Fact]
    public void ServerJobsCloseTheDocumentsTheyOpenAlsoWhenTheyFail()
    {
        var folder = Publishing.Folder();
        var part = Publishing.File(folder, "plate.ipt", "SheetMetal=Yes", "FlatPattern=Yes");
        var drawing = Publishing.File(folder, "plan.idw", "Sheet=Front:1");
        // One server is shared by every job, including two that must fail: STEP from a drawing and
        // BOM from a part. A final count of zero shows that each job closed what it opened, on
        // success and on failure.
        var server = new InventorServerClass();

        Publish(OnServer<InventorStepConfiguration>(), server, part, Path.Combine(folder, "plate.stp"));
        Publish(OnServer<InventorSatConfiguration>(), server, part, Path.Combine(folder, "plate.sat"));
        Publish(OnServer<InventorStlConfiguration>(), server, part, Path.Combine(folder, "plate.stl"));
        Publish(OnServer<InventorJtConfiguration>(), server, part, Path.Combine(folder, "plate.jt"));
        Publish(OnServer<InventorDxfConfiguration>(s => ((InventorDxfSpecificConfiguration)s).Options = "FLAT PATTERN DXF?AcadVersion=2018"), server, part, Path.Combine(folder, "plate.dxf"));
        Publish(OnServer<InventorDrawingToAutoCadConfiguration>(), server, drawing, Path.Combine(folder, "out", "plan.dwg"));
        Publish(OnServer<InventorPdfConfiguration>(), server, drawing, Path.Combine(folder, "plan.pdf"));
        Assert.Throws<Exception>(() => Publish(OnServer<InventorStepConfiguration>(), server, drawing, Path.Combine(folder, "plan.stp")));
        Assert.Throws<Exception>(() => Publish(OnServer<InventorBomConfiguration>(), server, part, Path.Combine(folder, "plate.csv")));

        Assert.Equal(0, server.Documents.Count);
    }

    [Fact]
    public void PdfJobPrintsTheSheetRange()
    {
        var folder = Publishing.Folder();
        var drawing = Publishing.File(folder, "plan.idw", "Sheet=Front:1", "Sheet=Side:2", "Sheet=Top:3");
        var target = Path.Combine(folder, "plan.pdf");

        // SheetRange 2 to 3 over three sheets is expected to print two pages.
        Publish(OnServer<InventorPdfConfiguration>(s =>
        {
            var pdf = (InventorPdfSpecificConfiguration)s;
            pdf.PublishingRange = InventorDrawingPublishRanges.SheetRange;
            pdf.PublishFromPage = 2;
            pdf.PublishToPage = 3;
        }), drawing, target);

        Assert.Equal(2, Publishing.PdfPages(target));
    }

    [Fact]
    public void RasterJobDrawsEachSheetIntoItsOwnImage()
    {
        var folder = Publishing.Folder();
        var drawing = Publishing.File(folder, "plan.idw", "Sheet=Front:1", "Sheet=Side:2");

        // The plan.png target becomes one image per sheet, named with _1 and _2 suffixes. The
        // second image's longer side must be 800 pixels.
        var core = Publish(OnServer<InventorRasterConfiguration>(), drawing, Path.Combine(folder, "plan.png"));

        Assert.Equal(new[] { "plan_1.png", "plan_2.png" }, core.UpdatedTempPublishingFullFileNames.Select(Path.GetFileName));
        // using disposes the image, so the file is not held open after the test.
        using var image = System.Drawing.Image.FromFile(core.UpdatedTempPublishingFullFileNames[1]);
        Assert.Equal(800, Math.Max(image.Width, image.Height));
    }

    [Fact]
    public void BomJobWritesTheConfiguredColumnsOfEachRow()
    {
        var folder = Publishing.Folder();
        // The components are created first so the assembly can refer to them by file name with a
        // quantity.
        Publishing.File(folder, "a.ipt", "Property=Design Tracking Properties|Part Number|A-1");
        Publishing.File(folder, "b.ipt", "Property=Design Tracking Properties|Part Number|B-1");
        var assembly = Publishing.File(folder, "top.iam", "Component=a.ipt|2", "Component=b.ipt|1");
        var target = Path.Combine(folder, "top.csv");

        // The columns mix BOM properties (Item, Qty Item) with an Inventor property read from a
        // property set. The header row uses the display names, fields are separated by ";", and
        // rows follow component order with item numbers from 1.
        Publish(OnServer<InventorBomConfiguration>(s => ((InventorBomSpecificConfiguration)s).BomColumns =
        [
            new InventorPropertyInfo { PropertyName = "Item", PropertyDisplayName = "Item", BomPropertyType = BomPropertyType.BomProperty },
            new InventorPropertyInfo { PropertySetGuid = "Design Tracking Properties", PropertyName = "Part Number", PropertyDisplayName = "Part number", BomPropertyType = BomPropertyType.InventorProperty },
            new InventorPropertyInfo { PropertyName = "Qty Item", PropertyDisplayName = "Quantity", BomPropertyType = BomPropertyType.BomProperty },
        ]), assembly, target);

        Assert.Equal(new[] { "Item;Part number;Quantity", "1;A-1;2", "2;B-1;1" }, File.ReadAllLines(target));
    }

    [Fact]
    public void DwgJobWritesAFileASheetAndReportsTheirNames()
    {
        var folder = Publishing.Folder();
        var drawing = Publishing.File(folder, "plan.idw", "Sheet=Front:1", "Sheet=Side:2");

        var core = Publish(OnServer<InventorDrawingToAutoCadConfiguration>(), drawing, Path.Combine(folder, "out", "plan.dwg"));

        // The drawing-to-DWG job writes one file per sheet, named by sheet name, whereas the
        // raster job numbers its files.
        Assert.Equal(new[] { "plan_Front.dwg", "plan_Side.dwg" }, core.UpdatedTempPublishingFullFileNames.Select(Path.GetFileName));
        Assert.All(core.UpdatedTempPublishingFullFileNames, f => Assert.True(File.Exists(f)));
    }

    [Fact]
    public void ModelJobRejectsADrawingAndAServerJobNeedsTheServer()
    {
        var folder = Publishing.Folder();
        var drawing = Publishing.File(folder, "plan.idw", "Sheet=Front:1");

        var notModel = Assert.Throws<Exception>(() => Publish(OnServer<InventorStepConfiguration>(), drawing, Path.Combine(folder, "plan.stp")));
        // Casting null to object picks the overload that takes a server instead of the params
        // overload.
        var noServer = Assert.Throws<Exception>(() => Publish(OnServer<InventorStepConfiguration>(), (object)null!, drawing, Path.Combine(folder, "plan.stp")));

        // Both failures throw a plain Exception, so the two cases are told apart by their
        // messages.
        Assert.Contains("is not an Inventor model", notModel.Message);
        Assert.Contains("The Inventor Server is null", noServer.Message);
    }

    [Fact]
    public void BomErrorKeepsItsDetails()
    {
        var folder = Publishing.Folder();
        var part = Publishing.File(folder, "a.ipt");

        // A BOM job on a plain part with no columns set must fail, and its message must keep both
        // the configuration error and the publication error text.
        var error = Assert.Throws<Exception>(() => Publish(OnServer<InventorBomConfiguration>(), part, Path.Combine(folder, "a.csv")));

        Assert.Contains("BomInventorServerPublisher.Publishing: Error in BOM configuration: ", error.Message);
        Assert.Contains("Error in BOM publication: ", error.Message);
    }

    [Fact]
    public void ServerJobSkipsTheRuleScriptsOfTheDesktopApplication()
    {
        var folder = Publishing.Folder();
        var part = Publishing.File(folder, "part.ipt");
        var rule = Publishing.File(folder, "rule.iLogicVb", "' a rule");
        var config = OnServer<InventorStepConfiguration>();
        // An enabled custom application points at a rule file. The server job must skip it and
        // still write the STEP file.
        config.CustomProcessesSettings.ApplicationProcess.CustomApplications.Add(new CustomApplicationConfiguration { Enable = true, ApplicationPath = rule });

        Publish(config, part, Path.Combine(folder, "part.stp"));

        Assert.True(File.Exists(Path.Combine(folder, "part.stp")));
    }
}
