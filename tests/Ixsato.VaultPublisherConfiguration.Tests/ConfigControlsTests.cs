/*
 * Tests for the configuration editor controls. Each test builds a control against a TestVault,
 * sets child controls the way a user would and reads the result back, usually through GetValues.
 * Child controls are found by walking the control tree and filtering by type, name or current
 * value. Most tests set the static Messages.Interactive to false before building a control; the
 * culture test changes a thread-wide setting and restores it in finally.
 */
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Connectivity.WebServices;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Properties;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.ConfigControls;
using Ixsato.VaultPublisherConfiguration.Enums;
using Xunit;

namespace Ixsato.VaultPublisherConfiguration.Tests;

public class ConfigControlsTests
{
    /// <summary>
    /// Depth-first walk: each child comes before its own descendants, and the root control itself
    /// is not included.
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
        // Single also checks that the page holds exactly one PDF module editor; it throws if there
        // is none or more than one.
        var module = Descendants(page).OfType<InventorPdfSpecificSettingControl>().Single();
        // The box is found by the 600 set on the configuration above, so this also checks that the
        // editor shows the stored value.
        var resolution = Descendants(module).OfType<NumericUpDown>().Single(n => n.Value == 600);
        resolution.Value = 1200;
        var saved = (PublishingModuleConfiguration)page.GetValues();

        var spec = Assert.IsType<InventorPdfSpecificConfiguration>(saved.BaseSpecificConfig);
        Assert.Equal(1200, spec.VectorResolution);
        // The publishing range is never set in this test, so this checks the value the saved
        // configuration carries for it.
        Assert.Equal(InventorDrawingPublishRanges.AllSheets, spec.PublishingRange);
    }

    [Fact]
    public void WatermarkTextStoresAPlainColorNamePickedFromTheList()
    {
        Messages.Interactive = false;
        using var text = new WatermarkTextSettingControl(new TestVault().Core, new WatermarkTextConfiguration(), [], EntityClassIds.File);

        Descendants(text).OfType<ComboBox>().Single(c => c.Name == "cbColors").SelectedItem = "Red";

        // The null-conditional keeps a missing colour as a failed assertion instead of a
        // NullReferenceException.
        Assert.Equal("Red", ((WatermarkTextConfiguration)text.GetValues()).Color?.ToString());
    }

    [Fact]
    public void ListPropertyShowsTheEntityValueAndHonoursReadOnly()
    {
        var values = new[] { "Draft", "Released" }.Select(v => new PropertyDefinition.EnumeratedValue { Value = v });
        var item = new PropertyItemSettingConfiguration { VdfProperty = new PropertyDefinition { ValueList = values.ToList() } };

        // With readOnly the combo must still select the entity's current value but be disabled.
        var combo = (ComboBox)new PropertyControlsFactory().GetControl(item, new PropInst { Val = "Released" }, readOnly: true);

        Assert.Equal(("Released", false), (combo.SelectedItem, combo.Enabled));
    }

    [Fact]
    public void SliderBoxReadsADotDecimalWhereTheCultureWritesCommas()
    {
        var culture = Thread.CurrentThread.CurrentCulture;
        // German formatting uses a comma as the decimal separator, so a culture-bound parse would
        // not read "2.5" as two and a half.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            using var box = new NumericSliderBox { Minimum = 0, Maximum = 100 };
            Descendants(box).OfType<TextBox>().Single().Text = "2.5";

            // Compared to two decimal places.
            Assert.Equal(2.5, box.Value, 2);
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }

    [Fact]
    public void SliderBoxTakesATypedValueWhoseFirstDigitIsBelowTheMinimum()
    {
        using var box = new NumericSliderBox { Minimum = 10, Maximum = 100 };
        var text = Descendants(box).OfType<TextBox>().Single();

        // "2" alone is below the minimum of 10; the box must not clamp it while typing, or
        // appending "5" would not give 25.
        text.Text = "2";
        text.AppendText("5");
        double typed = box.Value;
        text.Text = "3";
        // OnLeave is protected, so reflection simulates focus leaving; only then is the
        // below-minimum "3" clamped to 10.
        typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(text, [EventArgs.Empty]);

        Assert.Equal((25, 10), (typed, box.Value));
    }

    [Fact]
    public void StlLowResolutionIsCoarserThanMedium()
    {
        Messages.Interactive = false;
        using var stl = new InventorStlSpecificSettingControl(new TestVault().Core, new InventorStlSpecificConfiguration());
        RadioButton Preset(string name) => Descendants(stl).OfType<RadioButton>().Single(r => r.Name == name);

        Preset("rbResolutionMedium").Checked = true;
        // The medium deviation is read first so the low preset can be compared against it.
        double medium = ((InventorStlSpecificConfiguration)stl.GetValues()).SurfaceDeviation;
        Preset("rbResolutionLow").Checked = true;
        var low = (InventorStlSpecificConfiguration)stl.GetValues();

        Assert.Equal(StlResolution.LOW, low.Resolution);
        Assert.True(low.SurfaceDeviation > medium);
    }

    [Fact]
    public void PackAndGoRuleWithoutConfigurationEditsANewOne()
    {
        Messages.Interactive = false;
        // No configuration is passed; GetValues must still return a new PackAndGoConfiguration.
        using var rule = new PackAndGoConfigControl(new TestVault().Core, null, EntityClassIds.File);

        Assert.IsType<PackAndGoConfiguration>(rule.GetValues());
    }

    [Fact]
    public void CustomJobWithAPriorityOutOfRangeKeepsItsParameters()
    {
        Messages.Interactive = false;
        var job = new TrainJobItem { Name = "Stamp", Priority = 0 };
        job.Parameters.Add(new TrainJobParam("Stamp", "Custom parameter", "Released"));
        using var control = new TrainJobControl(new TestVault().Core, job, EntityClassIds.File);

        var saved = (TrainJobItem)control.GetValues();

        // Priority 0 and the custom parameter must both come back unchanged.
        Assert.Equal(("Stamp", "Released", 0), (saved.Parameters.Single().Name, saved.Parameters.Single().Value, saved.Priority));
    }
}
