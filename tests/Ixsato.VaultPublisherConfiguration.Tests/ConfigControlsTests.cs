using System.Globalization;
using System.Windows.Forms;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.ConfigControls;
using Ixsato.VaultPublisherConfiguration.Enums;
using Xunit;

namespace Ixsato.VaultPublisherConfiguration.Tests;

public class ConfigControlsTests
{
    /// <summary>
    /// Depth first, each parent before its children, so nested controls are found at any level.
    /// </summary>
    private static IEnumerable<Control> Descendants(Control control) =>
        control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

    [Fact]
    public void ModuleSettingsShowTheConfigurationAndWriteBackAChange()
    {
        Messages.Interactive = false;
        var vault = new TestVault();
        var pdf = new InventorPdfConfiguration { Id = 1, DisplayName = "Drawings as PDF" };
        ((InventorPdfSpecificConfiguration)pdf.BaseSpecificConfig).VectorResolution = 600;

        // The module configuration page, as the list of a module's configurations opens it.
        using var page = new SettingsControl(vault.Core, pdf, EntityClassIds.File);
        var module = Descendants(page).OfType<InventorPdfSpecificSettingControl>().Single();
        // The box is found by the 600 it was loaded with, so the page must show the
        // configuration's value first.
        var resolution = Descendants(module).OfType<NumericUpDown>().Single(n => n.Value == 600);
        resolution.Value = 1200;
        // Settings that were not touched keep their defaults, such as AllSheets for the range.
        var saved = (PublishingModuleConfiguration)page.GetValues();

        var spec = Assert.IsType<InventorPdfSpecificConfiguration>(saved.BaseSpecificConfig);
        Assert.Equal(1200, spec.VectorResolution);
        Assert.Equal(InventorDrawingPublishRanges.AllSheets, spec.PublishingRange);
    }

    [Fact]
    public void SliderBoxReadsADotDecimalWhereTheCultureWritesCommas()
    {
        var culture = Thread.CurrentThread.CurrentCulture;
        // German writes a comma as decimal separator; "2.5" must still read as 2.5 and not as 25.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            using var box = new NumericSliderBox { Minimum = 0, Maximum = 100 };
            Descendants(box).OfType<TextBox>().Single().Text = "2.5";

            Assert.Equal(2.5, box.Value, 2);
        }
        finally
        {
            // Restored in finally so later tests on this thread run in the original culture.
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }
}
